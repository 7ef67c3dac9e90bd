/*
 * Registers the ResultFunctionParameterValues table with SubSonic's schema layer under the class
 * name ResultFunctionParameterValue. It lists the same columns, in the same order, as the fields
 * of that entity. Among the foreign keys only IdDeviceTaskMethodic is non-nullable, matching the
 * long and long? types in the entity. String columns are limited to 255 characters.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ResultFunctionParameterValues
/// </summary>
public class ResultFunctionParameterValuesTable : DatabaseTable {
    public ResultFunctionParameterValuesTable() : this(null) { }

    public ResultFunctionParameterValuesTable(IDataProvider provider) : base("ResultFunctionParameterValues", provider) {
        ClassName = "ResultFunctionParameterValue";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the only primary key column and is auto-incremented, so inserts leave its value to
        // the database.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdDeviceTaskMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("ChannelName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IdReactionMix", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdSample", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdReagent", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("Value", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // ResultFunctionParameterName comes after the audit columns, in the same position as in
        // the entity.
        Columns.Add(new DatabaseColumn("ResultFunctionParameterName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
