/*
 * Registers the UserActions table with SubSonic: an auto-increment Int64 Id, required IdUser and
 * Action columns, and the same four audit columns as the other tables. CreatedBy and ModifiedBy
 * are nullable, up to 255 characters. No static column-name accessors are declared for it.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: UserActions
/// </summary>
public class UserActionsTable : DatabaseTable {
    public UserActionsTable() : this(null) { }

    public UserActionsTable(IDataProvider provider) : base("UserActions", provider) {
        ClassName = "UserAction";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        // Non-nullable, so every action row names a user key.
        Columns.Add(new DatabaseColumn("IdUser", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Action", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
