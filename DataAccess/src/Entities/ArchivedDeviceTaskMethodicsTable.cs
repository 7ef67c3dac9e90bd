/*
 * Describes the ArchivedDeviceTaskMethodics table for SubSonic, with one DatabaseColumn per
 * ArchivedDeviceTaskMethodic property in the same order. The entity class name and schema name are
 * recorded before the columns are added.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ArchivedDeviceTaskMethodics
/// </summary>
public class ArchivedDeviceTaskMethodicsTable : DatabaseTable {
    public ArchivedDeviceTaskMethodicsTable() : this(null) { }

    public ArchivedDeviceTaskMethodicsTable(IDataProvider provider) : base("ArchivedDeviceTaskMethodics", provider) {
        ClassName = "ArchivedDeviceTaskMethodic";
        SchemaName = "ROTOR_DB_dbo";
        // The primary key Id auto-increments. IdTask, IdMethodic, ReagentsState and Status carry
        // no IsNullable flag, matching their non-nullable long and int properties.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdTask", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
        // IdSerie is the only nullable key column and pairs with the long? IdSerie property.
        Columns.Add(new DatabaseColumn("IdSerie", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("ReagentsState", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Color", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Status", this) { DataType = DbType.Int32 });
        // ErrorMessage, like Color, is capped at 255 characters.
        Columns.Add(new DatabaseColumn("ErrorMessage", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
