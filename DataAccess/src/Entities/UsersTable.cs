/*
 * Registers the Users table with SubSonic, mapping each User property to a column with its type,
 * nullability and length, so that SubSonic can read and write User objects.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: Users
/// </summary>
public class UsersTable : DatabaseTable {
    public UsersTable() : this(null) { }

    public UsersTable(IDataProvider provider) : base("Users", provider) {
        ClassName = "User";
        SchemaName = "ROTOR_DB_dbo";
        // Among the non-key columns only Rights, CreatedOn and ModifiedOn are required. Login,
        // Password, Info, CreatedBy and ModifiedBy are nullable text capped at 255 characters.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Login", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Password", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Info", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Rights", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
