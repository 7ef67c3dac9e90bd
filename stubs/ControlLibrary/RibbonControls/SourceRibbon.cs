// Stand-in for the ControlLibrary library: the main window's ribbon, WPF's own.
using System.Windows.Controls.Ribbon;

namespace ControlLibrary.RibbonControls;

public class SourceRibbon : Ribbon { }
