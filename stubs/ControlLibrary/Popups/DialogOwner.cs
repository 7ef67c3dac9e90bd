// Stand-in for the ControlLibrary library: the window a dialog is shown over.
using System.Linq;
using System.Windows;

namespace ControlLibrary.Popups;

static class DialogOwner {
    /// <summary>The program's active window, or its main window, or null when neither is shown.</summary>
    internal static Window Find() {
        var app = Application.Current;
        var owner = app?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? app?.MainWindow;
        return owner != null && owner.IsVisible ? owner : null;
    }
}
