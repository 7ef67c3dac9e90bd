// Stand-in for the Utilities library: workspaces (view models shown with a view of their own) and commands.
using System;
using System.Windows;
using System.Windows.Input;

namespace Utilities.MVVM;

public class RelayCommand<T> : ICommand {
    readonly Action<T> execute;
    readonly Predicate<T> canExecute;

    public RelayCommand(Action<T> execute, Predicate<T> canExecute = null) {
        this.execute = execute;
        this.canExecute = canExecute;
    }

    public event EventHandler CanExecuteChanged {
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }

    public bool CanExecute(object parameter) => canExecute == null || canExecute((T)parameter);
    public void Execute(object parameter) => execute((T)parameter);
}

public class ObjectRelayCommand : RelayCommand<object> {
    public ObjectRelayCommand(Action<object> execute, Predicate<object> canExecute = null) : base(execute, canExecute) { }
}

/// <summary>A view model that can ask its host to close it.</summary>
public class WorkspaceViewModel : ViewModelBase {
    ICommand closeCommand;

    public ICommand CloseCommand => closeCommand ??= new ObjectRelayCommand(_ => RequestClose?.Invoke(this, EventArgs.Empty));

    public event EventHandler RequestClose;
}

public interface IMultiViewWorkspace {
    /// <summary>What the workspace shows now.</summary>
    FrameworkElement Content { get; }

    event EventHandler RequestClose;
}

/// <summary>
/// A workspace with a view of its own (MainContent, whose DataContext is the workspace). Another
/// workspace can take its place for a while: ChangeContent shows that one until it asks to close.
/// </summary>
public class MultiViewWorkspace<TView> : WorkspaceViewModel, IMultiViewWorkspace where TView : FrameworkElement, new() {
    TView mainContent;
    IMultiViewWorkspace shown;

    public TView MainContent => mainContent ??= new TView { DataContext = this };

    public FrameworkElement Content => shown?.Content ?? MainContent;

    public event Action MainContentRestored;

    public void ChangeContent(IMultiViewWorkspace workspace) {
        shown = workspace;
        workspace.RequestClose += Restore;
        if (workspace is ViewModelBase model) model.PropertyChanged += ShownChanged;
        OnPropertyChanged("Content");
    }

    void ShownChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
        if (e.PropertyName == "Content") OnPropertyChanged("Content");
    }

    void Restore(object sender, EventArgs e) {
        var workspace = (IMultiViewWorkspace)sender;
        workspace.RequestClose -= Restore;
        if (workspace is ViewModelBase model) model.PropertyChanged -= ShownChanged;
        if (shown != workspace) return;
        shown = null;
        OnPropertyChanged("Content");
        MainContentRestored?.Invoke();
    }
}
