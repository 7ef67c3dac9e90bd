/*
 * Describes the Patients table for SubSonic and maps it to Patient. The columns mirror the
 * entity's properties in order. Info and AdditionalInfo allow 1024 characters, and the other
 * strings allow 255. The static members return plain and backtick-qualified column names for
 * queries. The qualified names cover Id and the three text fields that identify a patient.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: Patients
/// </summary>
public class PatientsTable : DatabaseTable {
    public PatientsTable() : this(null) { }

    public PatientsTable(IDataProvider provider) : base("Patients", provider) {
        ClassName = "Patient";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        // The two info columns are longer than the other strings. Text over 1024 characters would
        // exceed the declared column length.
        Columns.Add(new DatabaseColumn("Info", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("AdditionalInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("ExternalId", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Sex", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Birthday", this) { DataType = DbType.DateTime, IsNullable = true });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    public static string IdColumn => "Id";

    /// <summary>
    /// Each qualified name joins schema, table and column in backticks, so it stays unambiguous
    /// when Patients is joined with other tables.
    /// </summary>
    public static string IdColumnQualifiedName => "`ROTOR_DB_dbo`.`Patients`.`Id`";

    public static string InfoColumnQualifiedName => "`ROTOR_DB_dbo`.`Patients`.`Info`";

    public static string AdditionalInfoColumnQualifiedName => "`ROTOR_DB_dbo`.`Patients`.`AdditionalInfo`";

    public static string ExternalIdColumnQualifiedName => "`ROTOR_DB_dbo`.`Patients`.`ExternalId`";
}
