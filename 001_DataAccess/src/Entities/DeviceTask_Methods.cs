using System.Linq;

namespace DataAccess.Entities;

public partial class DeviceTask {
    /// <summary>
    /// True when the task is stored (has an Id) and has run results, the measurements a
    /// calculation works from. A task that was never run, or whose run gave nothing, cannot be
    /// recalculated.
    /// </summary>
    public bool CanBeCalculated {
        get { return Id > 0 && RunResults.Any(); }
    }
}
