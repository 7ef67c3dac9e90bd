/*
 * Describes the MethodicGroups table for SubSonic and maps it to MethodicGroup, with an
 * auto-incremented Id and a name.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: MethodicGroups
/// </summary>
public class MethodicGroupsTable : DatabaseTable {
    public MethodicGroupsTable() : this(null) { }

    public MethodicGroupsTable(IDataProvider provider) : base("MethodicGroups", provider) {
        ClassName = "MethodicGroup";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        // Name is nullable and limited to 255 characters.
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
