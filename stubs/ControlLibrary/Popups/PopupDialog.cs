// Stand-in for the ControlLibrary library: a modal window that shows a workspace.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Utilities.MVVM;

namespace ControlLibrary.Popups;

/// <summary>
/// Shows a workspace in a modal window over the window in front: its Content, under its
/// DisplayName. The window closes when the workspace asks to close (RequestClose), or by Close().
/// </summary>
public static class PopupDialog {
    static readonly List<Window> windows = new List<Window>();

    /// <summary>Shows the workspace in a large window; returns when the window has closed.</summary>
    public static void Show(IMultiViewWorkspace workspace) {
        Show(workspace, false);
    }

    /// <summary>Shows the workspace in a window only as large as its content.</summary>
    public static void ShowMinimized(IMultiViewWorkspace workspace) {
        Show(workspace, true);
    }

    /// <summary>Closes the popup opened last.</summary>
    public static void Close() {
        windows.LastOrDefault()?.Close();
    }

    static void Show(IMultiViewWorkspace workspace, bool minimized) {
        var window = new Window { Owner = DialogOwner.Find(), ShowInTaskbar = false };
        window.WindowStartupLocation = window.Owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
        if (minimized) {
            window.SizeToContent = SizeToContent.WidthAndHeight;
        } else {
            window.Width = SystemParameters.WorkArea.Width * 0.8;
            window.Height = SystemParameters.WorkArea.Height * 0.8;
        }
        window.SetBinding(Window.ContentProperty, new Binding("Content") { Source = workspace });
        window.SetBinding(Window.TitleProperty, new Binding("DisplayName") { Source = workspace });

        EventHandler requestClose = (sender, e) => window.Close();
        workspace.RequestClose += requestClose;
        window.Closed += (sender, e) => {
            windows.Remove(window);
            workspace.RequestClose -= requestClose;
            BindingOperations.ClearAllBindings(window);
        };
        windows.Add(window);
        window.ShowDialog();
    }
}
