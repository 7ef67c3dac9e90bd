/*
 * Lists device tasks that still have a result in the Old status. It joins tasks to sample results
 * and keeps only that status. NewQuery builds the base select. ConstructQuery then adds ordering,
 * the search expression, the filter and the exclusions, using helpers from the base provider.
 */
using DataAccess.Entities;
using DataAccess.Enums;
using SubSonic.Query;

namespace DataAccess.Providers;

public class DeviceTasksWithResultsProvider : ItemsProvider<DeviceTask> {
    /// <summary>
    /// Build sql query entity
    /// </summary>
    protected override SqlQuery NewQuery() {
        // The join gives one row per result. DISTINCT, placed before the first column, folds these
        // back into one row per task. This works because the only other joined column, result
        // status, is fixed to Old by the Where.
        return new Select(new ROTOR_DB_dboDB().Provider,
                    "DISTINCT " + DeviceTasksTable.IdColumnQualifiedName,
                    DeviceTasksTable.IdCompatibilityColumnQualifiedName,
                    DeviceTasksTable.IdDeviceColumnQualifiedName,
                    DeviceTasksTable.LaunchDateColumnQualifiedName,
                    DeviceTasksTable.ModifiedByColumnQualifiedName,
                    DeviceTasksTable.ModifiedOnColumnQualifiedName,
                    DeviceTasksTable.RotorIndexColumnQualifiedName,
                    DeviceTasksTable.CommentColumnQualifiedName,
                    DeviceTasksTable.CreatedByColumnQualifiedName,
                    DeviceTasksTable.CreatedOnColumnQualifiedName,
                    SampleResultsTable.ResultStatusColumnQualifiedName
                )
                    .From<DeviceTask>()
                    .InnerJoin<SampleResult>(DeviceTasksTable.IdColumn, SampleResultsTable.IdTaskColumn)
                    .Where(SampleResultsTable.ResultStatusColumn).IsEqualTo((int)ResultStatus.Old)
                    ;
    }

    /// <summary>
    /// Ordering is added first. The search, filter and exclusion steps then add conditions to the
    /// same query, alongside the status condition set in NewQuery.
    /// </summary>
    protected override SqlQuery ConstructQuery() {
        SqlQuery _query = AddOrderBy(NewQuery());

        //Тут указывается свой набор условий для данного конкретного справочника
        _query = _query.Where<DeviceTask>(SearchExpression);

        _query = AddFilterCondition(_query);
        _query = AddNotInItems(_query);
        return _query;
    }
}
