/*
 * Registers the EnumerableValues table with SubSonic's schema model under ROTOR_DB_dbo. Its nine
 * columns follow the EnumerableValue properties by name, with CreatedBy placed before ModifiedOn
 * as in the entity.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: EnumerableValues
/// </summary>
public class EnumerableValuesTable : DatabaseTable {
    public EnumerableValuesTable() : this(null) { }

    public EnumerableValuesTable(IDataProvider provider) : base("EnumerableValues", provider) {
        ClassName = "EnumerableValue";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        // IdTest is non-nullable, so every value belongs to one Test key.
        Columns.Add(new DatabaseColumn("IdTest", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Value", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Designation", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // Code is listed last, after the audit columns. Like the other strings, it may be null and
        // is capped at 255 characters.
        Columns.Add(new DatabaseColumn("Code", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    /// <summary>
    /// The key is the only column given a static name here.
    /// </summary>
    public static string IdColumn => "Id";
}
