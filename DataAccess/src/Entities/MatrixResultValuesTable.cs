/*
 * Describes the MatrixResultValues table for SubSonic and maps it to MatrixResultValue. Its layout
 * mirrors MatrixClauseValues, with IdMatrixResultColumn in place of the clause column key.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: MatrixResultValues
/// </summary>
public class MatrixResultValuesTable : DatabaseTable {
    public MatrixResultValuesTable() : this(null) { }

    public MatrixResultValuesTable(IDataProvider provider) : base("MatrixResultValues", provider) {
        ClassName = "MatrixResultValue";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdMatrixRecord", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdAvailableValue", this) { DataType = DbType.Int64, IsNullable = true });
        // TestValue is nullable and capped at 255 characters.
        Columns.Add(new DatabaseColumn("TestValue", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IdMatrixResultColumn", this) { DataType = DbType.Int64 });
    }

    /// <summary>
    /// The record column name is exposed for fetching all result values of one matrix record.
    /// </summary>
    public static string IdMatrixRecordColumn => "IdMatrixRecord";
}
