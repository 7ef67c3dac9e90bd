/*
 * Registers the DeviceTaskMethodicPositions table with SubSonic's schema model and publishes
 * static column names for building queries by hand. The bare names match the registered columns.
 * The qualified names join the ROTOR_DB_dbo schema, the table and the column with dots, with each
 * part quoted in backticks.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: DeviceTaskMethodicPositions
/// </summary>
public class DeviceTaskMethodicPositionsTable : DatabaseTable {
    public DeviceTaskMethodicPositionsTable() : this(null) { }

    public DeviceTaskMethodicPositionsTable(IDataProvider provider) : base("DeviceTaskMethodicPositions", provider) {
        ClassName = "DeviceTaskMethodicPosition";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdTaskMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("PositionNum", this) { DataType = DbType.Int32 });
        // IdSample and IdReagent are the only nullable numeric columns, matching the long?
        // properties.
        Columns.Add(new DatabaseColumn("IdSample", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdReagent", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("Color", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // The audit dates are non-nullable DateTime columns.
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    /// <summary>
    /// The qualified names repeat the schema and table literals from the constructor, so renaming
    /// either means editing every string below. Some columns get both forms, and others get only
    /// the qualified one.
    /// </summary>
    public static string IdColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTaskMethodicPositions`.`Id`";

    public static string IdTaskMethodicColumn => "IdTaskMethodic";

    public static string IdTaskMethodicColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTaskMethodicPositions`.`IdTaskMethodic`";

    public static string PositionNumColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTaskMethodicPositions`.`PositionNum`";

    public static string IdSampleColumn => "IdSample";

    public static string IdSampleColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTaskMethodicPositions`.`IdSample`";

    public static string IdReagentColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTaskMethodicPositions`.`IdReagent`";

    public static string ColorColumnQualifiedName => "`ROTOR_DB_dbo`.`DeviceTaskMethodicPositions`.`Color`";
}
