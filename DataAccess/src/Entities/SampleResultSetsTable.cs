/*
 * Registers the SampleResultSets table with SubSonic, listing every column of SampleResultSet with
 * its database type, nullability and maximum length. It also exposes some column names as static
 * strings. The qualified names spell out schema, table and column, each in backticks, for places
 * where a column must be named without ambiguity.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: SampleResultSets
/// </summary>
public class SampleResultSetsTable : DatabaseTable {
    public SampleResultSetsTable() : this(null) { }

    public SampleResultSetsTable(IDataProvider provider) : base("SampleResultSets", provider) {
        ClassName = "SampleResultSet";
        SchemaName = "ROTOR_DB_dbo";
        // ResultValue and ErrorMessage are both declared with MaxLength 255, so longer text
        // exceeds the declared column size.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdResult", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("ResultValue", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // Int32, matching the int IsError property. The entity and this column list have to be
        // changed together.
        Columns.Add(new DatabaseColumn("IsError", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("ErrorMessage", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    /// <summary>
    /// IdResult and ResultValue come as bare and qualified pairs, while Id, CreatedOn and CreatedBy
    /// come only in qualified form.
    /// </summary>
    public static string IdColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleResultSets`.`Id`";

    public static string IdResultColumn => "IdResult";

    public static string IdResultColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleResultSets`.`IdResult`";

    public static string ResultValueColumn => "ResultValue";

    public static string ResultValueColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleResultSets`.`ResultValue`";

    public static string CreatedOnColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleResultSets`.`CreatedOn`";

    public static string CreatedByColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleResultSets`.`CreatedBy`";
}
