/*
 * Registers the FilterFunctionParameters table with SubSonic's schema model. It declares Id, a
 * nullable Name and Designation capped at 255 characters, and a non-nullable IdFilterFunction key.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: FilterFunctionParameters
/// </summary>
public class FilterFunctionParametersTable : DatabaseTable {
    public FilterFunctionParametersTable() : this(null) { }

    public FilterFunctionParametersTable(IDataProvider provider) : base("FilterFunctionParameters", provider) {
        ClassName = "FilterFunctionParameter";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Designation", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IdFilterFunction", this) { DataType = DbType.Int64 });
    }

    /// <summary>
    /// The qualified name quotes schema, table and column in backticks and joins them with dots. It
    /// repeats the literals used in the constructor, so all of them must change together.
    /// </summary>
    public static string IdColumnQualifiedName => "`ROTOR_DB_dbo`.`FilterFunctionParameters`.`Id`";
}
