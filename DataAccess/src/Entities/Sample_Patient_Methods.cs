using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SubSonic.Repository;

namespace DataAccess.Entities;

public partial class Sample_Patient : ISampleWithOrders {
    readonly List<SampleMethodic> orders = new List<SampleMethodic>();

    /// <summary>
    /// The methodics ordered for this sample as edited in memory; filled once from the database
    /// by the list view model, which then sets OrdersInitiated.
    /// </summary>
    public List<SampleMethodic> Orders {
        get { return orders; }
    }

    public bool OrdersInitiated { get; set; }

    /// <summary>
    /// Prefix, number and suffix written together, e.g. "A" + "123" + "/1" gives "A123/1". A null
    /// part counts as empty.
    /// </summary>
    public string FullId {
        get { return Prefix + Number + Suffix; }
    }

    /// <summary>
    /// Rows of the Sample_Patient view. They are stored samples, so Save updates the Samples row.
    /// </summary>
    public static IList<Sample_Patient> Find(Expression<Func<Sample_Patient, bool>> expression) {
        return new SubSonicRepository<Sample_Patient>(new ROTOR_DB_dboDB()).Find(expression);
    }

    string[] displayBackup;

    /// <summary>
    /// Also keeps the patient and biomaterial display texts, which SampleEditCommit overwrites
    /// before the sample is validated (vmSampleListBase.SampleEditCommit).
    /// </summary>
    public override void BeginEdit() {
        base.BeginEdit();
        displayBackup = new[] { PatientInfo, PatientInfoEx, PatientExtId, BiomaterialName };
    }

    public override void CancelEdit() {
        base.CancelEdit();
        var backup = displayBackup;
        if (backup == null)
            return;
        displayBackup = null;
        PatientInfo = backup[0];
        PatientInfoEx = backup[1];
        PatientExtId = backup[2];
        BiomaterialName = backup[3];
    }
}
