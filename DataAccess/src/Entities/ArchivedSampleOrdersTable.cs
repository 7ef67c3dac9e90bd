/*
 * Describes the ArchivedSampleOrders table for SubSonic with seven columns matching the
 * ArchivedSampleOrder properties. The class name and schema name are set before the columns are
 * added.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ArchivedSampleOrders
/// </summary>
public class ArchivedSampleOrdersTable : DatabaseTable {
    public ArchivedSampleOrdersTable() : this(null) { }

    public ArchivedSampleOrdersTable(IDataProvider provider) : base("ArchivedSampleOrders", provider) {
        ClassName = "ArchivedSampleOrder";
        SchemaName = "ROTOR_DB_dbo";
        // Id auto-increments as the primary key. IdSample, IdMethodic and Status are required.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdSample", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
        // IdTaskMethodic and Reason are the nullable numeric columns and pair with the long? and
        // int? entity properties.
        Columns.Add(new DatabaseColumn("IdTaskMethodic", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("Status", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Reason", this) { DataType = DbType.Int32, IsNullable = true });
        // Comments is nullable text of up to 255 characters.
        Columns.Add(new DatabaseColumn("Comments", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
