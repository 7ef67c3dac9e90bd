namespace DataAccess.Entities;

/// <summary>
/// Row of SampleTaskProvider: a sample with one of its authorized results. The sample
/// and patient columns come through Sample_Patient (Id, Prefix, Number, Suffix, IdPatient,
/// PatientExtId, and AdditionalInfo, which the query fills from the patient); the properties below
/// take the other aliases of SampleTaskProvider.NewQuery.
/// </summary>
public class SampleTask : Sample_Patient {
    /// <summary>
    /// Patients.Info of the sample's patient; null when the sample has no patient.
    /// </summary>
    public string Info { get; set; }

    /// <summary>
    /// Methodics.ShortName of the ordered methodic.
    /// </summary>
    public string MethodicName { get; set; }

    public long IdMethodic { get; set; }

    /// <summary>
    /// SampleResults.ResultStatus (a DataAccess.Enums.ResultStatus value).
    /// </summary>
    public int ResultStatus { get; set; }

    /// <summary>
    /// SampleResults.IdTask: the device task that produced the result.
    /// </summary>
    public long IdTask { get; set; }

    /// <summary>
    /// SampleResults.Id.
    /// </summary>
    public long IdResult { get; set; }

    /// <summary>
    /// SampleOrders.Id.
    /// </summary>
    public long IdOrder { get; set; }

    /// <summary>
    /// Rows are the same when their result is: a sample is listed once for each of its results.
    /// </summary>
    public override bool Equals(object obj) => obj is SampleTask other && other.IdResult == IdResult;

    public override int GetHashCode() => IdResult.GetHashCode();
}
