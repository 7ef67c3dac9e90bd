using DataAccess.Entities;
using SubSonic.Query;

namespace DataAccess.Providers;

/// <summary>
/// The orders of samples with their methodic's code, name and status, as SampleMethodic rows.
/// </summary>
public class SampleMethodicsProvider : ItemsProvider<SampleMethodic> {
    protected override SqlQuery NewQuery() {
        // The aliases must match the SampleMethodic property names. An order that no task methodic
        // has taken gets IdTaskMethodic -1.
        return new Select(new ROTOR_DB_dboDB().Provider,
                    SampleOrdersTable.IdColumnQualifiedName + " AS Id",
                    SampleOrdersTable.IdMethodicColumnQualifiedName + " AS MethodicId",
                    SampleOrdersTable.IdSampleColumnQualifiedName + " AS SampleId",
                    MethodicsTable.CodeColumnQualifiedName + " AS Code",
                    MethodicsTable.ShortNameColumnQualifiedName + " AS ShortName",
                    MethodicsTable.StatusColumnQualifiedName + " AS MethodicStatus",
                    SampleOrdersTable.StatusColumnQualifiedName + " AS OrderStatus",
                    "IFNULL(" + SampleOrdersTable.IdTaskMethodicColumnQualifiedName + ", -1) AS IdTaskMethodic"
                )
                    .From<SampleOrder>()
                    .InnerJoin<Methodic>(SampleOrdersTable.IdMethodicColumn, MethodicsTable.IdColumn);
    }
}
