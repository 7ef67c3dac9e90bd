using DataAccess.Enums;

namespace DataAccess.Entities;

public partial class DeviceTask {
    /// <summary>
    /// True when the task is stored (has an Id) and has run on the device (Burned or Checked), so
    /// its run holds the measurements a calculation works from. A task that was never run, or
    /// whose run failed, cannot be recalculated.
    /// </summary>
    public bool CanBeCalculated {
        get { return Id > 0 && (Status == (int)DeviceTaskStatus.Burned || Status == (int)DeviceTaskStatus.Checked); }
    }
}
