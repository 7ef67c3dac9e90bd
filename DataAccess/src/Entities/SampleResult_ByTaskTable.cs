/*
 * Describes the SampleResult_ByTask view to SubSonic. Its first nine columns repeat the
 * SampleResults columns. They are followed by Prefix, Number, Suffix, MethodicName, IdMethodic and
 * IdSample, so one row carries a result alongside sample number parts and methodic data.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// View: SampleResult_ByTask
/// </summary>
public class SampleResult_ByTaskTable : DatabaseTable {
    public SampleResult_ByTaskTable() : this(null) { }

    public SampleResult_ByTaskTable(IDataProvider provider) : base("SampleResult_ByTask", provider) {
        ClassName = "SampleResult_ByTask";
        SchemaName = "ROTOR_DB_dbo";
        // Id is marked as primary key and auto-increment exactly as in SampleResultsTable, so the
        // view's key has the same shape as the table's.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdOrder", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTaskMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdTask", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("ResultStatus", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // These three string columns repeat the lengths declared in SamplesTable, including 1025
        // for Suffix, so the two definitions agree.
        Columns.Add(new DatabaseColumn("Prefix", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("Number", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("Suffix", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1025 });
        Columns.Add(new DatabaseColumn("MethodicName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // IdMethodic and IdSample are non-nullable Int64, while MethodicName, like the other text
        // columns, is nullable.
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("IdSample", this) { DataType = DbType.Int64 });
    }
}
