/*
 * Builds a report workspace for one device task. It flattens the task's methodics and each
 * methodic's positions into rows of dsDeviceTask. It then registers the table with the report
 * viewer, points the viewer at DeviceTask.rdlc under the configured reports folder, and refreshes
 * it.
 */
using System.IO;
using Rotor.Reports.DataSources;
using Rotor.Properties;
using DataAccess.Entities;
using Rotor.CommonControls;
using Utilities.MVVM;

namespace Rotor.Process.Analysis.ViewModel
{
    public class vmDeviceTaskReport : MultiViewWorkspace<MSReportingReportViewer>
    {
        public vmDeviceTaskReport(DeviceTask task)
        {
            var ds = new dsDeviceTask();
            foreach (var m in task.DeviceTaskMethodics)
            {
                foreach (var p in m.DeviceTaskMethodicPositions)
                {
                    // One row is added per position. A missing serie shows "-", and the position
                    // shows the sample number, else the reagent name, else "-".
                    ds.DeviceTask.AddDeviceTaskRow(task.Id.ToString(), task.Device.Name, task.Comment, m.Id.ToString(),
                        m.Methodic.Name, m.Serie == null ? "-" : m.Serie.Serie, p.PositionNum.ToString(),
                        p.Sample == null ? p.Reagent == null ? "-" : p.Reagent.Name : p.Sample.Number,
                        task.CreatedOn.ToShortDateString(), task.ModifiedOn.ToShortDateString());
                }
            }

            MainContent.AddDataSource(ds, "dsDeviceTask_DeviceTask");
            MainContent.ReportPath = Path.Combine(Settings.Default.ReportsPath, "DeviceTask.rdlc");
            // Refresh runs after both the data source and the report path are set.
            MainContent.Refresh();
        }
    }
}
