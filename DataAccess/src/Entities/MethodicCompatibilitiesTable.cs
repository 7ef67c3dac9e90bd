/*
 * Describes the MethodicCompatibilities table for SubSonic and maps it to MethodicCompatibility.
 * The schema and naming follow the other table classes.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: MethodicCompatibilities
/// </summary>
public class MethodicCompatibilitiesTable : DatabaseTable {
    public MethodicCompatibilitiesTable() : this(null) { }

    public MethodicCompatibilitiesTable(IDataProvider provider) : base("MethodicCompatibilities", provider) {
        ClassName = "MethodicCompatibility";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        // IdAnalisysTemplate is a required Int64 and Name is nullable with 255 characters,
        // matching the entity's long and string properties.
        Columns.Add(new DatabaseColumn("IdAnalisysTemplate", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
