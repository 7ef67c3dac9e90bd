// Stand-in for the report viewer (a local report renderer fed from DataSets): no report renderer is
// served, so this view shows the rows of the data sources it is given, one tab per source, and only
// names the report definition (.rdlc) it was pointed at; the definition is neither read nor rendered.
using System.Collections.Generic;
using System.Data;
using System.Windows.Controls;

namespace Rotor.CommonControls
{
    public partial class MSReportingReportViewer : UserControl
    {
        /// <summary>
        /// The tables to show, under the names the report definition would know them by.
        /// </summary>
        private readonly List<KeyValuePair<string, DataTable>> sources = new List<KeyValuePair<string, DataTable>>();

        public MSReportingReportViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The report definition the rows belong to.
        /// </summary>
        public string ReportPath { get; set; }

        /// <summary>
        /// Adds a data source. The name is "&lt;DataSet&gt;_&lt;Table&gt;", e.g. "dsDeviceTask_DeviceTask",
        /// and the table after the underscore is the one shown; the first table when there is no such table.
        /// </summary>
        public void AddDataSource(DataSet dataSet, string name)
        {
            var tableName = name.Substring(name.IndexOf('_') + 1);
            var table = dataSet.Tables.Contains(tableName) ? dataSet.Tables[tableName] : dataSet.Tables[0];
            sources.Add(new KeyValuePair<string, DataTable>(name, table));
        }

        /// <summary>
        /// Shows the report path and the rows of every data source added so far.
        /// </summary>
        public void Refresh()
        {
            tbReportPath.Text = ReportPath;
            tcSources.Items.Clear();
            foreach (var source in sources)
            {
                tcSources.Items.Add(new TabItem
                    {
                        Header = source.Key,
                        Content = new DataGrid { ItemsSource = source.Value.DefaultView, IsReadOnly = true, AutoGenerateColumns = true }
                    });
            }
            if (tcSources.Items.Count > 0)
                tcSources.SelectedIndex = 0;
        }
    }
}
