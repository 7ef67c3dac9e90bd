/*
 * Describes the ChannelSettings table for SubSonic with four columns matching the ChannelSetting
 * properties, plus a static IdColumn naming the primary key.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ChannelSettings
/// </summary>
public class ChannelSettingsTable : DatabaseTable {
    public ChannelSettingsTable() : this(null) { }

    public ChannelSettingsTable(IDataProvider provider) : base("ChannelSettings", provider) {
        ClassName = "ChannelSetting";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("ChannelName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // CalculationSettings has no MaxLength, unlike the 255-character ChannelName.
        Columns.Add(new DatabaseColumn("CalculationSettings", this) { DataType = DbType.String, IsNullable = true });
        // IdMethodic is required; it is the key that the Methodic property resolves.
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
    }

    public static string IdColumn => "Id";
}
