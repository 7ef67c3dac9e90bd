/*
 * Registers the SampleResults table with SubSonic, with one DatabaseColumn per SampleResult
 * property. Static accessors give names for Id, IdOrder, IdTask and ResultStatus, with qualified
 * forms for Id, IdTask, ResultStatus and CreatedOn.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: SampleResults
/// </summary>
public class SampleResultsTable : DatabaseTable {
    public SampleResultsTable() : this(null) { }

    public SampleResultsTable(IDataProvider provider) : base("SampleResults", provider) {
        ClassName = "SampleResult";
        SchemaName = "ROTOR_DB_dbo";
        // The three key columns that follow are non-nullable Int64. This matches the long
        // properties on SampleResult and the unchecked .Id reads in its navigation setters.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdOrder", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTaskMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTask", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("ResultStatus", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    public static string IdColumn => "Id";

    public static string IdColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleResults`.`Id`";

    public static string IdOrderColumn => "IdOrder";

    public static string IdTaskColumn => "IdTask";

    public static string IdTaskColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleResults`.`IdTask`";

    public static string ResultStatusColumn => "ResultStatus";

    /// <summary>
    /// Every qualified name follows one pattern: schema, table and column, each wrapped in
    /// backticks and joined by dots. For example, the ResultStatus column of SampleResults sits
    /// under the schema set in the constructor.
    /// </summary>
    public static string ResultStatusColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleResults`.`ResultStatus`";

    public static string CreatedOnColumnQualifiedName => "`ROTOR_DB_dbo`.`SampleResults`.`CreatedOn`";
}
