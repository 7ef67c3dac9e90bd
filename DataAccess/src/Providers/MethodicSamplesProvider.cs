using DataAccess.Entities;
using SubSonic.Query;

namespace DataAccess.Providers;

/// <summary>
/// Samples with an order for the methodic that no task methodic has taken yet, or that the given
/// task methodic has taken.
/// </summary>
public class MethodicSamplesProvider : ItemsProvider<Sample> {
    public long MethodicId { get; set; }
    public long? TaskMethodicId { get; set; }

    protected override SqlQuery ConstructQuery() {
        SqlQuery _query = base.ConstructQuery();
        _query.And(SamplesTable.IdColumnQualifiedName).In(
            new Select(new ROTOR_DB_dboDB().Provider, SampleOrdersTable.IdSampleColumnQualifiedName)
                .From<SampleOrder>()
                .Where(o => o.IdMethodic == MethodicId && (o.IdTaskMethodic == null || o.IdTaskMethodic == TaskMethodicId)));
        return _query;
    }
}
