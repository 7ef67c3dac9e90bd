/*
 * Describes the MatrixClauseColumnThreasholdValues table to SubSonic: its name, its schema, the
 * entity class it maps to, and each column's type, nullability and length. The column list has to
 * stay in step with the properties of MatrixClauseColumnThreasholdValue.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: MatrixClauseColumnThreasholdValues
/// </summary>
public class MatrixClauseColumnThreasholdValuesTable : DatabaseTable {
    public MatrixClauseColumnThreasholdValuesTable() : this(null) { }

    public MatrixClauseColumnThreasholdValuesTable(IDataProvider provider) : base("MatrixClauseColumnThreasholdValues", provider) {
        ClassName = "MatrixClauseColumnThreasholdValue";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the auto-incremented Int64 primary key, so the database assigns it on insert.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdConfigurableParameter", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdResultFunctionParameter", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("ThreasholdValue", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    /// <summary>
    /// Returns the column name as a string for use when building queries, so a rename has to change
    /// this value as well.
    /// </summary>
    public static string IdColumn => "Id";
}
