using System.ComponentModel;

namespace DataAccess.Entities;

/// <summary>
/// Adds a reason code to the standard Cancel flag, so a handler can say why a save was stopped.
/// </summary>
public class CancelMessageEventArgs : CancelEventArgs {
    /// <summary>
    /// Для определения причины отмены
    /// </summary>
    public SampleCancelEditMessage Message { get; set; }
}
