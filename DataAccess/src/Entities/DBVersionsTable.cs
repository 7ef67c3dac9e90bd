/*
 * Registers the DBVersions table and its three columns with SubSonic's schema model under the
 * ROTOR_DB_dbo schema.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: DBVersions
/// </summary>
public class DBVersionsTable : DatabaseTable {
    public DBVersionsTable() : this(null) { }

    public DBVersionsTable(IDataProvider provider) : base("DBVersions", provider) {
        ClassName = "DBVersion";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Version", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // Comments has no MaxLength, while Version is capped at 255 characters.
        Columns.Add(new DatabaseColumn("Comments", this) { DataType = DbType.String, IsNullable = true });
    }
}
