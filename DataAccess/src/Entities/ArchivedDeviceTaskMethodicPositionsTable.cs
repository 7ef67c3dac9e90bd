/*
 * Describes the ArchivedDeviceTaskMethodicPositions table for SubSonic. It declares six columns
 * whose names and nullability mirror the ArchivedDeviceTaskMethodicPosition properties, after
 * first setting the class name and schema name.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: ArchivedDeviceTaskMethodicPositions
/// </summary>
public class ArchivedDeviceTaskMethodicPositionsTable : DatabaseTable {
    public ArchivedDeviceTaskMethodicPositionsTable() : this(null) { }

    public ArchivedDeviceTaskMethodicPositionsTable(IDataProvider provider) : base("ArchivedDeviceTaskMethodicPositions", provider) {
        ClassName = "ArchivedDeviceTaskMethodicPosition";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the auto-incremented primary key, so a new row's Id comes from the database rather
        // than from the caller.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("IdTaskMethodic", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("PositionNum", this) { DataType = DbType.Int32 });
        // The two IsNullable Int64 columns here are the ones typed long? on the entity. Keep this
        // flag and the entity's long? type in step.
        Columns.Add(new DatabaseColumn("IdSample", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("IdReagent", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("Color", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
