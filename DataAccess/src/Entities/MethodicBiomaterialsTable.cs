/*
 * Describes the MethodicBiomaterials link table for SubSonic and maps it to MethodicBiomaterial,
 * with two required Int64 keys besides Id.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: MethodicBiomaterials
/// </summary>
public class MethodicBiomaterialsTable : DatabaseTable {
    public MethodicBiomaterialsTable() : this(null) { }

    public MethodicBiomaterialsTable(IDataProvider provider) : base("MethodicBiomaterials", provider) {
        ClassName = "MethodicBiomaterial";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdBiomaterial", this) { DataType = DbType.Int64 });
    }

    /// <summary>
    /// Both foreign-key column names are exposed, so links can be queried from the methodic side or
    /// the biomaterial side.
    /// </summary>
    public static string IdMethodicColumn => "IdMethodic";

    public static string IdBiomaterialColumn => "IdBiomaterial";
}
