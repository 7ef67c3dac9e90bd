/*
 * Builds the SubSonic description of the AnalisysTemplates table. It sets the table name, the
 * entity class name and the schema name, then adds one DatabaseColumn per AnalisysTemplate
 * property, spelled exactly like the property.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: AnalisysTemplates
/// </summary>
public class AnalisysTemplatesTable : DatabaseTable {
    public AnalisysTemplatesTable() : this(null) { }

    public AnalisysTemplatesTable(IDataProvider provider) : base("AnalisysTemplates", provider) {
        ClassName = "AnalisysTemplate";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the only primary key and is auto-incremented, so the database assigns it on
        // insert. The three text columns below accept null and are capped at 255 characters.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("FileName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("DeviceModelName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
