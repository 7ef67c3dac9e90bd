/*
 * Registers the Tests table with SubSonic, with one DatabaseColumn per Test property. Only the Id
 * column name is exposed as a static accessor.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: Tests
/// </summary>
public class TestsTable : DatabaseTable {
    public TestsTable() : this(null) { }

    public TestsTable(IDataProvider provider) : base("Tests", provider) {
        ClassName = "Test";
        SchemaName = "ROTOR_DB_dbo";
        // The text columns are all nullable with 255 characters. Type and IdMethodic are required,
        // and IdResultCalculationFunction is the one nullable key, matching Test's long? property.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Designation", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Unit", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Type", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdResultCalculationFunction", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("Code", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    public static string IdColumn => "Id";
}
