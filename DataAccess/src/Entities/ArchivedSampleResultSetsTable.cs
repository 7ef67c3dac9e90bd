/*
 * Describes the ArchivedSampleResultSets table for SubSonic with five columns named after the
 * ArchivedSampleResultSet properties. The column set is the same as in ArchivedRunResultSetsTable.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ArchivedSampleResultSets
/// </summary>
public class ArchivedSampleResultSetsTable : DatabaseTable {
    public ArchivedSampleResultSetsTable() : this(null) { }

    public ArchivedSampleResultSetsTable(IDataProvider provider) : base("ArchivedSampleResultSets", provider) {
        ClassName = "ArchivedSampleResultSet";
        SchemaName = "ROTOR_DB_dbo";
        // Id auto-increments as the primary key, and IdResult and IsError have no IsNullable flag.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdResult", this) { DataType = DbType.Int64 });
        // Both text columns are nullable and capped at 255 characters.
        Columns.Add(new DatabaseColumn("ResultValue", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IsError", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("ErrorMessage", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
