/*
 * Lists sample results with their sample number parts, patient and methodic name. NewQuery joins
 * results to orders, samples, patients and methodics. ConstructQuery adds ordering, the search
 * expression, the filter and the exclusions, using the base provider's helpers, in that order.
 */
using DataAccess.Entities;
using SubSonic.Query;

namespace DataAccess.Providers;

public class SampleResultItemsProvider : ItemsProvider<SampleResultList> {
    /// <summary>
    /// Build sql query entity
    /// </summary>
    protected override SqlQuery NewQuery() {
        // Columns are aliased so each row carries the names Id, CreatedOn, Prefix, Number, Suffix,
        // PatientExtCode, PatientFIO and MethodicName. The patient join is a left outer join, so a
        // sample with no patient still gives a row with null patient fields. The inner joins drop
        // any result that lacks an order, a sample or a methodic.
        return new Select(new ROTOR_DB_dboDB().Provider,
                    SampleResultsTable.IdColumnQualifiedName + " AS Id",
                    SampleResultsTable.CreatedOnColumnQualifiedName + " AS CreatedOn",
                    SamplesTable.PrefixColumnQualifiedName + " AS Prefix",
                    SamplesTable.NumberColumnQualifiedName + " AS Number",
                    SamplesTable.SuffixColumnQualifiedName + " AS Suffix",
                    PatientsTable.ExternalIdColumnQualifiedName + " AS PatientExtCode",
                    PatientsTable.InfoColumnQualifiedName + " AS PatientFIO",
                    MethodicsTable.NameColumnQualifiedName + " AS MethodicName"
                )
                    .From<SampleResult>()
                    .InnerJoin<SampleOrder>(SampleResultsTable.IdOrderColumn, SampleOrdersTable.IdColumn)
                    .InnerJoin<Sample>(SampleOrdersTable.IdSampleColumn, SamplesTable.IdColumn)
                    .LeftOuterJoin<Patient>(SamplesTable.IdPatientColumn, PatientsTable.IdColumn)
                    .InnerJoin<Methodic>(SampleOrdersTable.IdMethodicColumn, MethodicsTable.IdColumn);
    }

    /// <summary>
    /// Unlike the task-based providers, this base select has no Where of its own, so the search
    /// expression is the first condition.
    /// </summary>
    protected override SqlQuery ConstructQuery() {
        SqlQuery _query = AddOrderBy(NewQuery());

        //Тут указывается свой набор условий для данного конкретного справочника
        _query = _query.Where<SampleResultList>(SearchExpression);
        _query = AddFilterCondition(_query);
        _query = AddNotInItems(_query);
        return _query;
    }
}
