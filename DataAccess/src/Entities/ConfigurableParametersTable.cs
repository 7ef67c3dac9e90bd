/*
 * Describes the ConfigurableParameters table to SubSonic's schema model. The constructor names the
 * table, the entity class and the ROTOR_DB_dbo schema. It then registers each column with its
 * database type, nullability and length, in the same order and with the same names as the
 * ConfigurableParameter properties.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ConfigurableParameters
/// </summary>
public class ConfigurableParametersTable : DatabaseTable {
    public ConfigurableParametersTable() : this(null) { }

    public ConfigurableParametersTable(IDataProvider provider) : base("ConfigurableParameters", provider) {
        ClassName = "ConfigurableParameter";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the auto-incremented Int64 key. The numeric columns carry no IsNullable flag,
        // which matches the non-nullable int and long properties.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Type", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Designation", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IsSerieValue", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Value", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    public static string IdColumn => "Id";
}
