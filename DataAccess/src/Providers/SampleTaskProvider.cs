/*
 * Lists authorized sample results together with their sample, patient, methodic, task and order
 * ids. The list can be narrowed to one task, one patient or both. These optional ids are read only
 * in ConstructQuery, so they must be set before the query is built. After that, the base
 * provider's filter and exclusion helpers are applied.
 */
using DataAccess.Entities;
using DataAccess.Enums;
using SubSonic.Query;

namespace DataAccess.Providers;

public class SampleTaskProvider : ItemsProvider<SampleTask> {
    /// <summary>
    /// When set, only results belonging to this task are kept; when null, tasks are not filtered.
    /// </summary>
    public long? IdTask { get; set; }
    /// <summary>
    /// When set, only samples of this patient are kept. The filter goes through the left-joined
    /// patient id, so samples with no patient are then excluded.
    /// </summary>
    public long? IdPatient { get; set; }

    /// <summary>
    /// Build sql query entity
    /// </summary>
    protected override SqlQuery NewQuery() {
        // The query gives one row per authorized result. For example, a sample with orders for two
        // methodics, each with an authorized result, yields two rows with the same Id and
        // different IdResult.
        return new Select(new ROTOR_DB_dboDB().Provider,
                    SamplesTable.IdColumnQualifiedName + " AS Id",
                    SamplesTable.PrefixColumnQualifiedName,
                    SamplesTable.NumberColumnQualifiedName,
                    SamplesTable.SuffixColumnQualifiedName,
                    PatientsTable.InfoColumnQualifiedName,
                    PatientsTable.AdditionalInfoColumnQualifiedName,
                    PatientsTable.ExternalIdColumnQualifiedName + " AS PatientExtId",
                    PatientsTable.IdColumnQualifiedName + " AS IdPatient",
                    MethodicsTable.ShortNameColumn + " AS MethodicName",
                    MethodicsTable.IdColumnQualifiedName + " AS IdMethodic",
                    SampleResultsTable.ResultStatusColumnQualifiedName,
                    SampleResultsTable.IdTaskColumnQualifiedName,
                    SampleResultsTable.IdColumnQualifiedName + " AS IdResult",
                    SampleOrdersTable.IdColumnQualifiedName + " AS IdOrder"
                )
                    .From<SampleOrder>()
                    .InnerJoin<Sample>(SampleOrdersTable.IdSampleColumn, SamplesTable.IdColumn)
                    .InnerJoin<SampleResult>(SampleOrdersTable.IdColumn, SampleResultsTable.IdOrderColumn)
                    .LeftOuterJoin<Patient>(SamplesTable.IdPatientColumn, PatientsTable.IdColumn)
                    .InnerJoin<Methodic>(SampleOrdersTable.IdMethodicColumn, MethodicsTable.IdColumn)
                    .Where(SampleResultsTable.ResultStatusColumn).IsEqualTo((int)ResultStatus.Authorized)
                    ;
    }

    protected override SqlQuery ConstructQuery() {
        // A sample has a row per result: the result id keeps the pages apart.
        SqlQuery _query = AddOrderBy(NewQuery()).OrderAsc(SampleResultsTable.IdColumnQualifiedName);

        //Тут указывается свой набор условий для данного конкретного справочника
        if (IdTask.HasValue)
        {
            // And is used because NewQuery already holds the Where on result status, so each
            // optional filter narrows that condition further.
            _query.And(SampleResultsTable.IdTaskColumnQualifiedName).IsEqualTo(IdTask.Value);

        }
        if (IdPatient.HasValue) {
            _query.And(PatientsTable.IdColumnQualifiedName).IsEqualTo(IdPatient.Value);

        }

        // The base filter and exclusion steps run after the optional task and patient conditions,
        // so they add to those conditions.
        _query = AddFilterCondition(_query);
        _query = AddNotInItems(_query);
        return _query;
    }
}
