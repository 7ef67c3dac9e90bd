namespace DataAccess.Entities;

public partial class SampleResult {
    public SampleResult() {
    }

    /// <summary>
    /// Used by the view class SampleResult_ByTask to reach another database.
    /// </summary>
    public SampleResult(string connectionString, string providerName) : base(connectionString, providerName) {
    }
}
