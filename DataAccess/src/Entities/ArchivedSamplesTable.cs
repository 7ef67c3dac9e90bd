/*
 * Describes the ArchivedSamples table for SubSonic with ten columns named after the ArchivedSample
 * properties. The class name and schema name are recorded before the columns.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ArchivedSamples
/// </summary>
public class ArchivedSamplesTable : DatabaseTable {
    public ArchivedSamplesTable() : this(null) { }

    public ArchivedSamplesTable(IDataProvider provider) : base("ArchivedSamples", provider) {
        ClassName = "ArchivedSample";
        SchemaName = "ROTOR_DB_dbo";
        // Id auto-increments as the primary key.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        // The identifier parts get wider limits than most text columns: Prefix and Number take
        // 1024 characters and Suffix takes 1025.
        Columns.Add(new DatabaseColumn("Prefix", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("Number", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("Suffix", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1025 });
        // IdPatient is the only nullable key, and IdBiomaterial is required.
        Columns.Add(new DatabaseColumn("IdPatient", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdBiomaterial", this) { DataType = DbType.Int64 });
        // AdditionalInfo is capped at 255 characters, SenderInfo at 1024 and SenderOrganization at
        // 1025.
        Columns.Add(new DatabaseColumn("AdditionalInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("SenderInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("SenderOrganization", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1025 });
        // SamplingDate is required, matching the non-nullable DateTime property.
        Columns.Add(new DatabaseColumn("SamplingDate", this) { DataType = DbType.DateTime });
    }
}
