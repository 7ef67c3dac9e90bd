/*
 * Registers the RunResultSets table with SubSonic's schema layer under the class name
 * RunResultSet, with columns in the same order as the entity's fields. It declares an
 * auto-increment key Id, required IdResult and IsError, nullable ResultValue and ErrorMessage, and
 * the audit columns. String columns are limited to 255 characters.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: RunResultSets
/// </summary>
public class RunResultSetsTable : DatabaseTable {
    /// <summary>
    /// Forwards to the provider constructor with a null provider.
    /// </summary>
    public RunResultSetsTable() : this(null) { }

    public RunResultSetsTable(IDataProvider provider) : base("RunResultSets", provider) {
        ClassName = "RunResultSet";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        // IdResult is non-nullable, consistent with the long key the entity uses for its Result
        // parent.
        Columns.Add(new DatabaseColumn("IdResult", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("ResultValue", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IsError", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("ErrorMessage", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
