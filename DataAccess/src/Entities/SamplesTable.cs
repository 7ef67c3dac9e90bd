/*
 * Registers the Samples table with SubSonic as the storage for Sample: table and schema name,
 * class name, and one column per Sample property with its type, nullability and length. Static
 * accessors give the Id and IdPatient names, plus qualified names for Id and the three number
 * parts Prefix, Number and Suffix.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: Samples
/// </summary>
public class SamplesTable : DatabaseTable {
    public SamplesTable() : this(null) { }

    /// <summary>
    /// Columns follow Sample's property order. Sample_PatientTable and SampleResult_ByTaskTable
    /// repeat several of these definitions, so any length or type change belongs in those lists
    /// too.
    /// </summary>
    public SamplesTable(IDataProvider provider) : base("Samples", provider) {
        ClassName = "Sample";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the auto-increment primary key, so new Sample rows get their Id from the database
        // on insert.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Prefix", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("Number", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("Suffix", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1025 });
        // IdPatient is the only nullable key, while IdBiomaterial is required, matching Sample's
        // long? and long properties.
        Columns.Add(new DatabaseColumn("IdPatient", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdBiomaterial", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("AdditionalInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("SenderInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("SenderOrganization", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1025 });
        Columns.Add(new DatabaseColumn("SamplingDate", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    public static string IdColumn => "Id";

    public static string IdColumnQualifiedName => "`ROTOR_DB_dbo`.`Samples`.`Id`";

    /// <summary>
    /// Prefix, Number and Suffix have qualified names so that a query joining Samples with a view
    /// that has the same column names can address these columns without ambiguity.
    /// </summary>
    public static string PrefixColumnQualifiedName => "`ROTOR_DB_dbo`.`Samples`.`Prefix`";

    public static string NumberColumnQualifiedName => "`ROTOR_DB_dbo`.`Samples`.`Number`";

    public static string SuffixColumnQualifiedName => "`ROTOR_DB_dbo`.`Samples`.`Suffix`";

    public static string IdPatientColumn => "IdPatient";
}
