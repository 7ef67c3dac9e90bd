/*
 * Registers the DeviceModels table with SubSonic's schema model. It gives the table name, the
 * entity class name, the ROTOR_DB_dbo schema and seven columns whose names must match the
 * DeviceModel properties.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: DeviceModels
/// </summary>
public class DeviceModelsTable : DatabaseTable {
    public DeviceModelsTable() : this(null) { }

    public DeviceModelsTable(IDataProvider provider) : base("DeviceModels", provider) {
        ClassName = "DeviceModel";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("DLLPath", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // The audit date columns are declared non-nullable, matching the DateTime properties. The
        // audit user names may be null and are capped at 255 characters.
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
