// Stand-in for the ControlLibrary library: the program's data grid, WPF's own.
using System.Windows.Controls;

namespace ControlLibrary.DataGridExtensions;

public class ExtendedDataGrid : DataGrid { }
