using DataAccess.Enums;

namespace Rotor.CommonControls.RepeatAnalyseDialog
{
    /// <summary>
    /// What the user chose in the repeat-analysis dialog: why the orders are repeated, a comment
    /// for them, and (for a whole task) whether a copy of the task is saved to run again.
    /// </summary>
    public class RepeatAnalyseData
    {
        public OrderRepeatReason OrderRepeatReason { get; set; }

        public string Comment { get; set; }

        public bool IsSaveTaskData { get; set; }
    }
}
