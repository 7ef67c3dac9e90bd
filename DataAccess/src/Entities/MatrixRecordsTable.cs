/*
 * Describes the MatrixRecords table for SubSonic: an auto-incremented Id and a required IdMatrix
 * that ties each record to one matrix.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: MatrixRecords
/// </summary>
public class MatrixRecordsTable : DatabaseTable {
    public MatrixRecordsTable() : this(null) { }

    public MatrixRecordsTable(IDataProvider provider) : base("MatrixRecords", provider) {
        ClassName = "MatrixRecord";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdMatrix", this) { DataType = DbType.Int64 });
    }

    /// <summary>
    /// Column names are exposed as strings so queries can filter by record Id or by matrix.
    /// </summary>
    public static string IdColumn => "Id";

    public static string IdMatrixColumn => "IdMatrix";
}
