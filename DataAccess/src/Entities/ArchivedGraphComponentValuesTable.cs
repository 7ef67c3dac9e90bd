/*
 * Describes the ArchivedGraphComponentValues table for SubSonic with five columns matching
 * ArchivedGraphComponentValue. The class name and schema name are set before the columns are
 * added.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ArchivedGraphComponentValues
/// </summary>
public class ArchivedGraphComponentValuesTable : DatabaseTable {
    public ArchivedGraphComponentValuesTable() : this(null) { }

    public ArchivedGraphComponentValuesTable(IDataProvider provider) : base("ArchivedGraphComponentValues", provider) {
        ClassName = "ArchivedGraphComponentValue";
        SchemaName = "ROTOR_DB_dbo";
        // Id auto-increments as the primary key, and both link columns are required Int64.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdDeviceTaskMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdGraphComponent", this) { DataType = DbType.Int64 });
        // X and Y are nullable strings with no MaxLength, unlike the 255-character text columns
        // elsewhere.
        Columns.Add(new DatabaseColumn("X", this) { DataType = DbType.String, IsNullable = true });
        Columns.Add(new DatabaseColumn("Y", this) { DataType = DbType.String, IsNullable = true });
    }
}
