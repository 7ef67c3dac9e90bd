/*
 * Describes the MatrixResultColumns table for SubSonic and maps it to MatrixResultColumn. IdMatrix
 * and IdTest are required, and IdReagent is nullable.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: MatrixResultColumns
/// </summary>
public class MatrixResultColumnsTable : DatabaseTable {
    public MatrixResultColumnsTable() : this(null) { }

    public MatrixResultColumnsTable(IDataProvider provider) : base("MatrixResultColumns", provider) {
        ClassName = "MatrixResultColumn";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdMatrix", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdReagent", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdTest", this) { DataType = DbType.Int64 });
    }

    /// <summary>
    /// The IdMatrix column name is used to select every result column of one matrix.
    /// </summary>
    public static string IdMatrixColumn => "IdMatrix";
}
