/*
 * Describes the MatrixSources table for SubSonic and maps it to MatrixSource. IdMatrix is the only
 * required foreign key, and the other references and the name column are nullable.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: MatrixSources
/// </summary>
public class MatrixSourcesTable : DatabaseTable {
    /// <summary>
    /// Chains to the provider constructor with null.
    /// </summary>
    public MatrixSourcesTable() : this(null) { }

    public MatrixSourcesTable(IDataProvider provider) : base("MatrixSources", provider) {
        ClassName = "MatrixSource";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdMatrix", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("DeviceResultName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IdResultFunctionParameter", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdTest", this) { DataType = DbType.Int64, IsNullable = true });
    }

    /// <summary>
    /// The Id and IdMatrix column names are exposed as strings for queries by key or by owning
    /// matrix.
    /// </summary>
    public static string IdColumn => "Id";

    public static string IdMatrixColumn => "IdMatrix";
}
