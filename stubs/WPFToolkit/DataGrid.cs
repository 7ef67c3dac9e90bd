// Stand-in for the WPFToolkit library: its data grid and the two columns the views name, as
// WPF's own classes under the toolkit's names.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]

namespace Microsoft.Windows.Controls;

public class DataGrid : System.Windows.Controls.DataGrid { }

public class DataGridComboBoxColumn : System.Windows.Controls.DataGridComboBoxColumn { }

public class DataGridTemplateColumn : System.Windows.Controls.DataGridTemplateColumn { }
