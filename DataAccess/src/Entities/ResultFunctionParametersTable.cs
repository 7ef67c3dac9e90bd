/*
 * Registers the ResultFunctionParameters table with SubSonic's schema layer under the class name
 * ResultFunctionParameter. It declares an auto-increment Int64 key Id, nullable Name and
 * Designation of up to 255 characters, and non-nullable IdResultCalculationFunction, Type and four
 * flag columns. There are no audit columns, as in the entity.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ResultFunctionParameters
/// </summary>
public class ResultFunctionParametersTable : DatabaseTable {
    public ResultFunctionParametersTable() : this(null) { }

    public ResultFunctionParametersTable(IDataProvider provider) : base("ResultFunctionParameters", provider) {
        ClassName = "ResultFunctionParameter";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Designation", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IdResultCalculationFunction", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Type", this) { DataType = DbType.Int32 });
        // The four flags are declared Int32, not Boolean, so the entity's int properties hold them
        // directly.
        Columns.Add(new DatabaseColumn("IsForEachPoint", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("IsForEachChannel", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("IsForEachSample", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("IsShowWithResults", this) { DataType = DbType.Int32 });
    }
}
