/*
 * Describes a result row: its id, an integer error flag, an error message and a result value.
 */
namespace DataAccess.Entities;

public interface IResultSetEntity
{
    long IdResult { get; set; }
    int IsError { get; set; }
    string ErrorMessage { get; set; }
    string ResultValue { get; set; }
}
