/*
 * Describes the ArchivedDeviceTasks table for SubSonic with eight columns named after the
 * ArchivedDeviceTask properties. The parameterless constructor chains to the provider overload
 * with a null provider.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ArchivedDeviceTasks
/// </summary>
public class ArchivedDeviceTasksTable : DatabaseTable {
    public ArchivedDeviceTasksTable() : this(null) { }

    public ArchivedDeviceTasksTable(IDataProvider provider) : base("ArchivedDeviceTasks", provider) {
        ClassName = "ArchivedDeviceTask";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the auto-incremented primary key. IdDevice, RotorIndex, Status and IdCompatibility
        // carry no IsNullable flag.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdDevice", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Comment", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("RotorIndex", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Status", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("IdCompatibility", this) { DataType = DbType.Int64 });
        // LaunchDate is the only nullable column, which is why the entity property is DateTime?.
        Columns.Add(new DatabaseColumn("LaunchDate", this) { DataType = DbType.DateTime, IsNullable = true });
        // Int16 here pairs with the short IsArchived property.
        Columns.Add(new DatabaseColumn("IsArchived", this) { DataType = DbType.Int16 });
    }
}
