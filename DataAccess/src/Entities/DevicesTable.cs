/*
 * Registers the Devices table with SubSonic's schema model. The constructor names the table, the
 * Device entity class and the ROTOR_DB_dbo schema, then lists the eight columns in property order.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: Devices
/// </summary>
public class DevicesTable : DatabaseTable {
    public DevicesTable() : this(null) { }

    public DevicesTable(IDataProvider provider) : base("Devices", provider) {
        ClassName = "Device";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // IdModel is a non-nullable Int64, so every device row holds a DeviceModel key, matching
        // the long IdModel property.
        Columns.Add(new DatabaseColumn("IdModel", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Status", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
