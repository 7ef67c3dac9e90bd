/*
 * Describes the MatrixClauseValues table for SubSonic and maps it to MatrixClauseValue.
 * IdMatrixRecord and IdMatrixClauseColumn are required Int64 keys, and IdAvailableValue and
 * ClauseValue are nullable.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: MatrixClauseValues
/// </summary>
public class MatrixClauseValuesTable : DatabaseTable {
    public MatrixClauseValuesTable() : this(null) { }

    public MatrixClauseValuesTable(IDataProvider provider) : base("MatrixClauseValues", provider) {
        ClassName = "MatrixClauseValue";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdMatrixRecord", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdAvailableValue", this) { DataType = DbType.Int64, IsNullable = true });
        // ClauseValue is limited to 255 characters, which bounds any free-text value written into
        // a clause cell.
        Columns.Add(new DatabaseColumn("ClauseValue", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IdMatrixClauseColumn", this) { DataType = DbType.Int64 });
    }

    /// <summary>
    /// The record column name is exposed for fetching all clause values of one matrix record.
    /// </summary>
    public static string IdMatrixRecordColumn => "IdMatrixRecord";
}
