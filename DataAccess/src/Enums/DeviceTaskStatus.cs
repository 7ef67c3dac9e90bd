namespace DataAccess.Enums {
    using System.ComponentModel;
    using System.Resources;
    using Utilities;

    /// <summary>
    /// The converter named here supplies the text shown for each value in user-facing lists.
    /// </summary>
    [TypeConverter(typeof(DeviceTaskStatusEnumConverter))]
    public enum DeviceTaskStatus {
        /// <summary>
        /// Members are numbered implicitly from 0, so reordering renumbers them.
        /// </summary>
        New,
        Burned,
        Checked,
        ErrorOnRun,
        /// <summary>
        /// Waiting in the analyser and being performed by it: states of a run that the journal of
        /// done tasks leaves out; the analyser stand-in runs a task in one go.
        /// </summary>
        Pending,
        Performed
    }
}
