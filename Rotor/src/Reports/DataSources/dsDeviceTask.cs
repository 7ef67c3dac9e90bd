/*
 * A hand-built DataSet for the device-task report, with one table, DeviceTask, whose ten columns
 * all hold strings, so every value is formatted before a row is added.
 */
using System.Data;

namespace Rotor.Reports.DataSources
{
    /// <summary>
    /// Data of the device-task report (vmDeviceTaskReport): one row per position of each methodic
    /// of the task, every value already written as text.
    /// </summary>
    public class dsDeviceTask : DataSet
    {
        public dsDeviceTask()
        {
            DataSetName = "dsDeviceTask";
            DeviceTask = new DeviceTaskDataTable();
            Tables.Add(DeviceTask);
        }

        public DeviceTaskDataTable DeviceTask { get; private set; }

        public class DeviceTaskDataTable : DataTable
        {
            public DeviceTaskDataTable()
                : base("DeviceTask")
            {
                // The order of these names is the column order. It must match the argument order
                // of AddDeviceTaskRow, because Rows.Add fills columns by position.
                foreach (var name in new[] { "TaskId", "DeviceName", "Comment", "TaskMethodicId", "MethodicName", "Serie",
                                             "PositionNum", "PositionContent", "CreatedOn", "ModifiedOn" })
                {
                    Columns.Add(name, typeof(string));
                }
            }

            public DataRow AddDeviceTaskRow(string taskId, string deviceName, string comment, string taskMethodicId,
                                            string methodicName, string serie, string positionNum, string positionContent,
                                            string createdOn, string modifiedOn)
            {
                // Rows.Add creates the row, appends it to the table and returns it. A null
                // argument leaves that cell at the column default, DBNull.
                return Rows.Add(taskId, deviceName, comment, taskMethodicId, methodicName, serie, positionNum,
                                positionContent, createdOn, modifiedOn);
            }
        }
    }
}
