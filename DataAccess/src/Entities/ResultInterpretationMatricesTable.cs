/*
 * Registers the ResultInterpretationMatrices table with SubSonic's schema layer under the class
 * name ResultInterpretationMatrix. It declares an auto-increment key Id, non-nullable IdMethodic
 * and IsForReagents, and a nullable Name of up to 255 characters.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ResultInterpretationMatrices
/// </summary>
public class ResultInterpretationMatricesTable : DatabaseTable {
    public ResultInterpretationMatricesTable() : this(null) { }

    public ResultInterpretationMatricesTable(IDataProvider provider) : base("ResultInterpretationMatrices", provider) {
        ClassName = "ResultInterpretationMatrix";
        SchemaName = "ROTOR_DB_dbo";
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("IsForReagents", this) { DataType = DbType.Int32 });
    }

    /// <summary>
    /// Gives the key column name as a string for building queries; it must stay equal to the name
    /// registered above.
    /// </summary>
    public static string IdColumn => "Id";
}
