using System;

namespace DataAccess.Entities;

/// <summary>
/// Row of SampleResultItemsProvider: one sample result with its sample number, patient and
/// methodic. The property names are the column aliases of SampleResultItemsProvider.NewQuery.
/// </summary>
public class SampleResultList {
    /// <summary>
    /// SampleResults.Id.
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// SampleResults.CreatedOn.
    /// </summary>
    public DateTime CreatedOn { get; set; }

    public string Prefix { get; set; }

    public string Number { get; set; }

    public string Suffix { get; set; }

    /// <summary>
    /// Patients.ExternalId; null when the sample has no patient.
    /// </summary>
    public string PatientExtCode { get; set; }

    /// <summary>
    /// Patients.Info; null when the sample has no patient.
    /// </summary>
    public string PatientFIO { get; set; }

    /// <summary>
    /// Methodics.Name.
    /// </summary>
    public string MethodicName { get; set; }
}
