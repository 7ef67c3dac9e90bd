namespace DataAccess.Entities;

/// <summary>
/// One test value of a sample result. Its IdResult, IsError, ErrorMessage and ResultValue columns
/// are the members of IResultSetEntity, so result extraction can fill it like a run result set.
/// </summary>
public partial class SampleResultSet : IResultSetEntity
{
}
