/*
 * Registers the RunResults table with SubSonic's schema layer under the class name RunResult. It
 * declares an auto-increment Int64 key Id, the three non-nullable keys IdReagent, IdTaskMethodic
 * and IdTask, and the audit columns, in the same order as the entity's fields.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: RunResults
/// </summary>
public class RunResultsTable : DatabaseTable {
    public RunResultsTable() : this(null) { }

    public RunResultsTable(IDataProvider provider) : base("RunResults", provider) {
        ClassName = "RunResult";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        // All three foreign keys are declared non-nullable, consistent with the RunResult entity's
        // long fields and its parent setters that take no null.
        Columns.Add(new DatabaseColumn("IdReagent", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTaskMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTask", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
