/*
 * Describes the ArchivedSampleResults table for SubSonic: an auto-incremented Id plus required
 * IdOrder, IdTaskMethodic, IdTask and ResultStatus columns, named exactly like the
 * ArchivedSampleResult properties.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ArchivedSampleResults
/// </summary>
public class ArchivedSampleResultsTable : DatabaseTable {
    /// <summary>
    /// The parameterless constructor chains to the main constructor with a null provider and
    /// produces the same columns.
    /// </summary>
    public ArchivedSampleResultsTable() : this(null) { }

    public ArchivedSampleResultsTable(IDataProvider provider) : base("ArchivedSampleResults", provider) {
        ClassName = "ArchivedSampleResult";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdOrder", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTaskMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTask", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("ResultStatus", this) { DataType = DbType.Int32 });
    }
}
