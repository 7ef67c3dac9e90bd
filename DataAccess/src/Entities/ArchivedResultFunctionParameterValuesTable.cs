/*
 * Describes the ArchivedResultFunctionParameterValues table for SubSonic with eight columns, each
 * named after an ArchivedResultFunctionParameterValue property. The entity class name and schema
 * name are recorded before the columns.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ArchivedResultFunctionParameterValues
/// </summary>
public class ArchivedResultFunctionParameterValuesTable : DatabaseTable {
    public ArchivedResultFunctionParameterValuesTable() : this(null) { }

    public ArchivedResultFunctionParameterValuesTable(IDataProvider provider) : base("ArchivedResultFunctionParameterValues", provider) {
        ClassName = "ArchivedResultFunctionParameterValue";
        SchemaName = "ROTOR_DB_dbo";
        // Id auto-increments as the primary key, and IdDeviceTaskMethodic is the only required
        // link column.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdDeviceTaskMethodic", this) { DataType = DbType.Int64 });
        // Both name columns are nullable strings capped at 255 characters.
        Columns.Add(new DatabaseColumn("ResultFunctionParameterName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ChannelName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // These three IsNullable Int64 columns pair with the long? properties IdReactionMix,
        // IdSample and IdReagent.
        Columns.Add(new DatabaseColumn("IdReactionMix", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdSample", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdReagent", this) { DataType = DbType.Int64, IsNullable = true });
        // Value is kept as text of up to 255 characters, so longer values do not fit this column.
        Columns.Add(new DatabaseColumn("Value", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
