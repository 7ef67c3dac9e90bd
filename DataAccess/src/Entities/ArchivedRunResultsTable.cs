/*
 * Describes the ArchivedRunResults table for SubSonic: an auto-incremented Id and three required
 * Int64 link columns, named exactly like the ArchivedRunResult properties.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ArchivedRunResults
/// </summary>
public class ArchivedRunResultsTable : DatabaseTable {
    /// <summary>
    /// The parameterless constructor passes a null provider on to the main constructor, which
    /// builds the same column set either way.
    /// </summary>
    public ArchivedRunResultsTable() : this(null) { }

    public ArchivedRunResultsTable(IDataProvider provider) : base("ArchivedRunResults", provider) {
        ClassName = "ArchivedRunResult";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdReagent", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTaskMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTask", this) { DataType = DbType.Int64 });
    }
}
