// Stand-in for the ControlLibrary library: a small progress window shown while the program works.
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace ControlLibrary.Popups;

/// <summary>
/// One progress window for the whole program. It runs on a thread of its own, so it keeps painting
/// while the caller's thread is busy, and any thread may show, move or hide it. Show and Hide may
/// be called again in any order: Show shows the window (or keeps it shown) in the mode asked for,
/// Hide hides it when it is shown.
/// </summary>
public static class ProgressBarDialog {
    static readonly object sync = new object();
    static volatile Dispatcher dispatcher;
    static Window window;
    static ProgressBar bar;

    /// <summary>Shows a progress that runs without an end.</summary>
    public static void Show() {
        Run(() => {
            bar.IsIndeterminate = true;
            window.Show();
        });
    }

    /// <summary>Shows a progress from min to max, at min.</summary>
    public static void Show(int min, int max) {
        Run(() => {
            bar.IsIndeterminate = false;
            bar.Minimum = min;
            bar.Maximum = max;
            bar.Value = min;
            window.Show();
        });
    }

    public static void Hide() {
        if (dispatcher != null) Run(() => window.Hide());
    }

    /// <summary>Moves the progress shown by Show(min, max).</summary>
    public static int Value {
        set {
            if (dispatcher != null) Run(() => bar.Value = value);
        }
    }

    static void Run(Action action) {
        lock (sync) {
            if (dispatcher == null) Start();
        }
        dispatcher.Invoke(action);
    }

    static void Start() {
        using var ready = new ManualResetEventSlim();
        var thread = new Thread(() => {
            bar = new ProgressBar { Width = 300, Height = 20, Margin = new Thickness(12) };
            window = new Window {
                Content = new Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Child = bar },
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowInTaskbar = false,
                Topmost = true
            };
            dispatcher = Dispatcher.CurrentDispatcher;
            ready.Set();
            Dispatcher.Run();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        ready.Wait();
    }
}
