/*
 * Declares add, update and save operations, each taking a username.
 */
namespace DataAccess.Entities;

public interface ILogRecord
{
    void Add(string username);
    void Update(string username);
    void Save(string username);
}
