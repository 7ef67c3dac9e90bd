/*
 * Registers the DeviceTasks table with SubSonic's schema model under ROTOR_DB_dbo. It exposes its
 * column names as static strings: one bare Id name, plus backtick-quoted schema.table.column names
 * for most other columns.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: DeviceTasks
/// </summary>
public class DeviceTasksTable : DatabaseTable {
    public DeviceTasksTable() : this(null) { }

    public DeviceTasksTable(IDataProvider provider) : base("DeviceTasks", provider) {
        ClassName = "DeviceTask";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the auto-incremented Int64 key that the IdTask columns of the DeviceTaskMethodic,
        // RunResult and SampleResult rows refer to.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdDevice", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Comment", this) { DataType = DbType.String, IsNullable = true });
        Columns.Add(new DatabaseColumn("RotorIndex", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Status", this) { DataType = DbType.Int32 });
        // IdCompatibility is non-nullable, so every task row carries a compatibility key.
        Columns.Add(new DatabaseColumn("IdCompatibility", this) { DataType = DbType.Int64 });
        // LaunchDate is the only nullable date column, matching DateTime? on DeviceTask.
        Columns.Add(new DatabaseColumn("LaunchDate", this) { DataType = DbType.DateTime, IsNullable = true });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // IsArchived is declared Int16, in step with the short property.
        Columns.Add(new DatabaseColumn("IsArchived", this) { DataType = DbType.Int16 });
    }

    /// <summary>
    /// Id is offered both bare and qualified. The qualified forms repeat the schema and table
    /// literals used in the constructor, so those must change together.
    /// </summary>
    public static string IdColumn => "Id";

    public static string IdColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTasks`.`Id`";

    public static string IdDeviceColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTasks`.`IdDevice`";

    public static string CommentColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTasks`.`Comment`";

    public static string RotorIndexColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTasks`.`RotorIndex`";

    public static string IdCompatibilityColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTasks`.`IdCompatibility`";

    public static string LaunchDateColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTasks`.`LaunchDate`";

    public static string CreatedOnColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTasks`.`CreatedOn`";

    public static string ModifiedOnColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTasks`.`ModifiedOn`";

    public static string CreatedByColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTasks`.`CreatedBy`";

    public static string ModifiedByColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTasks`.`ModifiedBy`";
}
