/*
 * Registers the DeviceTaskMethodics table with SubSonic's schema model. It declares twelve columns
 * in the order and with the names of the DeviceTaskMethodic properties. It also exposes bare
 * column names for the key and the three foreign keys.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: DeviceTaskMethodics
/// </summary>
public class DeviceTaskMethodicsTable : DatabaseTable {
    public DeviceTaskMethodicsTable() : this(null) { }

    public DeviceTaskMethodicsTable(IDataProvider provider) : base("DeviceTaskMethodics", provider) {
        ClassName = "DeviceTaskMethodic";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdTask", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
        // IdSerie is the only nullable key, matching the long? property and the optional Serie
        // parent.
        Columns.Add(new DatabaseColumn("IdSerie", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("ReagentsState", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Color", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Status", this) { DataType = DbType.Int32 });
        // ErrorMessage has no MaxLength, while the other strings here are capped at 255
        // characters.
        Columns.Add(new DatabaseColumn("ErrorMessage", this) { DataType = DbType.String, IsNullable = true });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    /// <summary>
    /// These bare names must stay equal to the column names registered in the constructor.
    /// </summary>
    public static string IdColumn => "Id";

    public static string IdTaskColumn => "IdTask";

    public static string IdMethodicColumn => "IdMethodic";

    public static string IdSerieColumn => "IdSerie";
}
