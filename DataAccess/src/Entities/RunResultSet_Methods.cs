namespace DataAccess.Entities;

/// <summary>
/// One test value of a run (reagent or control) result. Its IdResult, IsError, ErrorMessage and
/// ResultValue columns are the members of IResultSetEntity, as on SampleResultSet.
/// </summary>
public partial class RunResultSet : IResultSetEntity
{
}
