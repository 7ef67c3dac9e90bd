/*
 * Describes the SampleOrders table to SubSonic: its name, its schema, the class its rows map to,
 * and each column's type, nullability and length. The static properties give column names, both
 * bare and as fully qualified backtick-quoted identifiers. They are string literals, so a renamed
 * column must be changed both in the column list and in these accessors.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: SampleOrders
/// </summary>
public class SampleOrdersTable : DatabaseTable {
    public SampleOrdersTable() : this(null) { }

    /// <summary>
    /// Columns are added in the same order as the fields of SampleOrder. The nullable ones
    /// (IdTaskMethodic, Reason, Comments, CreatedBy, ModifiedBy) correspond to the nullable or
    /// reference-typed properties on the entity.
    /// </summary>
    public SampleOrdersTable(IDataProvider provider) : base("SampleOrders", provider) {
        ClassName = "SampleOrder";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the only primary key and is flagged auto-increment, so inserts leave its value to
        // the database.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdSample", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTaskMethodic", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("Status", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Reason", this) { DataType = DbType.Int32, IsNullable = true });
        Columns.Add(new DatabaseColumn("Comments", this) { DataType = DbType.String, IsNullable = true });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    public static string IdColumn => "Id";

    /// <summary>
    /// The qualified form is schema.table.column with each part in backticks, built from the schema
    /// set in the constructor and the SampleOrders table name.
    /// </summary>
    public static string IdColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleOrders`.`Id`";

    public static string IdSampleColumn => "IdSample";

    public static string IdSampleColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleOrders`.`IdSample`";

    public static string IdMethodicColumn => "IdMethodic";

    public static string IdMethodicColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleOrders`.`IdMethodic`";

    public static string IdTaskMethodicColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleOrders`.`IdTaskMethodic`";

    public static string StatusColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleOrders`.`Status`";
}
