/*
 * Describes the Methodics table for SubSonic and maps it to Methodic. It lists every column in the
 * same order and with the same types as the entity's properties: Int64 for long, Int32 for int,
 * DateTime, and String with lengths. The static members give plain and fully qualified column
 * names for building queries. A qualified name is the schema, table and column joined by dots,
 * each part wrapped in backticks. Any change to the entity's columns has to be repeated here.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: Methodics
/// </summary>
public class MethodicsTable : DatabaseTable {
    /// <summary>
    /// The parameterless constructor passes a null provider to the main constructor.
    /// </summary>
    public MethodicsTable() : this(null) { }

    public MethodicsTable(IDataProvider provider) : base("Methodics", provider) {
        ClassName = "Methodic";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ShortName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // Description is the only String column here without MaxLength, so it is the one text
        // column with no declared length limit.
        Columns.Add(new DatabaseColumn("Description", this) { DataType = DbType.String, IsNullable = true });
        Columns.Add(new DatabaseColumn("Code", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IdGroup", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdCompatibility", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdDeviceModel", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdLastUsedSerie", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdFilterFunction", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdResultCalculationFunction", this) { DataType = DbType.Int64, IsNullable = true });
        // PublicationDate is the only nullable DateTime column, which matches the entity's
        // DateTime? property.
        Columns.Add(new DatabaseColumn("PublicationDate", this) { DataType = DbType.DateTime, IsNullable = true });
        Columns.Add(new DatabaseColumn("Status", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Version", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IsAllowReuseCalibration", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("PrintTemplateFilePath", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    public static string IdColumn => "Id";

    /// <summary>
    /// The qualified names can be placed directly into query text where a column must be
    /// unambiguous, for example in a join with other tables.
    /// </summary>
    public static string IdColumnQualifiedName => "`ROTOR_DB_dbo`.`Methodics`.`Id`";

    public static string NameColumnQualifiedName => "`ROTOR_DB_dbo`.`Methodics`.`Name`";

    /// <summary>
    /// ShortName is the one column exposed both bare and qualified.
    /// </summary>
    public static string ShortNameColumn => "ShortName";

    public static string ShortNameColumnQualifiedName => "`ROTOR_DB_dbo`.`Methodics`.`ShortName`";

    public static string CodeColumnQualifiedName => "`ROTOR_DB_dbo`.`Methodics`.`Code`";

    public static string StatusColumnQualifiedName => "`ROTOR_DB_dbo`.`Methodics`.`Status`";
}
