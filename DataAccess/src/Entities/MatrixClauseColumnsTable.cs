/*
 * Describes the MatrixClauseColumns table for SubSonic and maps it to MatrixClauseColumn. Its
 * columns match the entity: IdMatrixSource is the only required foreign key, and the rest are
 * nullable Int64. The static properties expose raw column names for building queries by name.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: MatrixClauseColumns
/// </summary>
public class MatrixClauseColumnsTable : DatabaseTable {
    /// <summary>
    /// The parameterless constructor chains with a null provider, so whatever null means for the
    /// provider is left to the DatabaseTable base.
    /// </summary>
    public MatrixClauseColumnsTable() : this(null) { }

    public MatrixClauseColumnsTable(IDataProvider provider) : base("MatrixClauseColumns", provider) {
        ClassName = "MatrixClauseColumn";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdChannel", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdMatrixSource", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdNegativeThreasholdValue", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdPositiveThreasholdValue", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdReactionMix", this) { DataType = DbType.Int64, IsNullable = true });
    }

    /// <summary>
    /// These three return the names of the columns used to look up clause columns by source or by
    /// either threshold reference, and must match the names added in the constructor.
    /// </summary>
    public static string IdMatrixSourceColumn => "IdMatrixSource";

    public static string IdNegativeThreasholdValueColumn => "IdNegativeThreasholdValue";

    public static string IdPositiveThreasholdValueColumn => "IdPositiveThreasholdValue";
}
