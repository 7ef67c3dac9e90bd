/*
 * Registers the FilterFunctionParameterValues table with SubSonic's schema model. It declares an
 * auto-incremented Id, two non-nullable Int64 keys and a nullable Value capped at 255 characters,
 * all named as in the entity.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: FilterFunctionParameterValues
/// </summary>
public class FilterFunctionParameterValuesTable : DatabaseTable {
    public FilterFunctionParameterValuesTable() : this(null) { }

    public FilterFunctionParameterValuesTable(IDataProvider provider) : base("FilterFunctionParameterValues", provider) {
        ClassName = "FilterFunctionParameterValue";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdFilterFunctionParameter", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Value", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    /// <summary>
    /// This bare name of the parameter key column must stay equal to the name registered in the
    /// constructor.
    /// </summary>
    public static string IdFilterFunctionParameterColumn => "IdFilterFunctionParameter";
}
