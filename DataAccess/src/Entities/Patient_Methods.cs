using System.Linq;

namespace DataAccess.Entities;

public partial class Patient {
    /// <summary>
    /// The text PatientSelector shows for a patient (its DisplayMemberPath): Info, AdditionalInfo
    /// and ExternalId joined by ", ", the same divider the selector uses, with empty parts left
    /// out. Example: "Ivanov I.I., 1970, 12345".
    /// </summary>
    public string FullInfo {
        get {
            return string.Join(", ", new[] { Info, AdditionalInfo, ExternalId }.Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}
