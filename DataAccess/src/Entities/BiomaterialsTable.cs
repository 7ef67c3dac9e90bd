/*
 * Describes the Biomaterials table for SubSonic with eight columns matching the Biomaterial
 * properties, and exposes the primary key column name as a static IdColumn.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: Biomaterials
/// </summary>
public class BiomaterialsTable : DatabaseTable {
    public BiomaterialsTable() : this(null) { }

    public BiomaterialsTable(IDataProvider provider) : base("Biomaterials", provider) {
        ClassName = "Biomaterial";
        SchemaName = "ROTOR_DB_dbo";
        // Id auto-increments as the primary key.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        // Name allows up to 1024 characters, while Designation and the two audit name columns stop
        // at 255.
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("Designation", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("SystemType", this) { DataType = DbType.Int32 });
        // The audit dates are required DateTime columns, in step with the non-nullable properties.
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    /// <summary>
    /// IdColumn returns the literal "Id", the same name given to the primary key column above.
    /// Changing one without the other makes them disagree.
    /// </summary>
    public static string IdColumn => "Id";
}
