// Stand-in for the Utilities library: the base of the view models.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Utilities.MVVM;

public class ViewModelBase : INotifyPropertyChanged, IDisposable {
    string displayName;

    /// <summary>The name the view model is shown under.</summary>
    public string DisplayName {
        get => displayName;
        set {
            displayName = value;
            OnPropertyChanged("DisplayName");
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName) {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>Raises PropertyChanged for the property the lambda reads, e.g. o =&gt; o.Name.</summary>
    protected void OnPropertyChanged<T>(Expression<Func<T, object>> property) {
        var body = property.Body;
        while (body is UnaryExpression u) body = u.Operand;
        OnPropertyChanged(((MemberExpression)body).Member.Name);
    }

    public void Dispose() {
        OnDispose();
    }

    protected virtual void OnDispose() { }
}
