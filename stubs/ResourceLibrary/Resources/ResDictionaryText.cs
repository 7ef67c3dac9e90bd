// Stand-in for the ResourceLibrary library: the common words shown in message boxes.
namespace ResourceLibrary.Resources;

public static class ResDictionaryText {
    /// <summary>The caption of a warning message box.</summary>
    public static string WarningWord => "Внимание";
}
