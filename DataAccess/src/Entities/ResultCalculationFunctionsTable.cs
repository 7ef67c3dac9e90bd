/*
 * Registers the ResultCalculationFunctions table with SubSonic's schema layer under the class name
 * ResultCalculationFunction, with an auto-increment Int64 primary key Id and a nullable FileName
 * of at most 255 characters. The parameterless constructor forwards a null provider.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ResultCalculationFunctions
/// </summary>
public class ResultCalculationFunctionsTable : DatabaseTable {
    public ResultCalculationFunctionsTable() : this(null) { }

    public ResultCalculationFunctionsTable(IDataProvider provider) : base("ResultCalculationFunctions", provider) {
        ClassName = "ResultCalculationFunction";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("FileName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
