/*
 * Registers the FilterFunctions table with SubSonic's schema model under ROTOR_DB_dbo. It lists
 * the six columns in the order and with the names of the FilterFunction properties.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: FilterFunctions
/// </summary>
public class FilterFunctionsTable : DatabaseTable {
    public FilterFunctionsTable() : this(null) { }

    public FilterFunctionsTable(IDataProvider provider) : base("FilterFunctions", provider) {
        ClassName = "FilterFunction";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the auto-incremented key that FilterFunctionParameters.IdFilterFunction holds.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // Description alone has no MaxLength. The other strings, including the two paths, are
        // capped at 255 characters.
        Columns.Add(new DatabaseColumn("Description", this) { DataType = DbType.String, IsNullable = true });
        Columns.Add(new DatabaseColumn("DeviceModelName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ExePath", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ClassPath", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
