/*
 * Registers the SerieValues table with SubSonic: an auto-increment Int64 Id, the two required
 * Int64 keys IdSerie and IdConfParam, and Value as nullable text.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: SerieValues
/// </summary>
public class SerieValuesTable : DatabaseTable {
    public SerieValuesTable() : this(null) { }

    public SerieValuesTable(IDataProvider provider) : base("SerieValues", provider) {
        ClassName = "SerieValue";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdSerie", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdConfParam", this) { DataType = DbType.Int64 });
        // Every value is stored as text of up to 255 characters, and the table has no separate
        // column for its type.
        Columns.Add(new DatabaseColumn("Value", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
