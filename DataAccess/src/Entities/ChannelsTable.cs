/*
 * Describes the Channels table for SubSonic with ten columns matching the Channel properties, plus
 * a static IdColumn naming the primary key. The parameterless constructor chains to the main
 * constructor with a null provider.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Table: Channels
/// </summary>
public class ChannelsTable : DatabaseTable {
    public ChannelsTable() : this(null) { }

    public ChannelsTable(IDataProvider provider) : base("Channels", provider) {
        ClassName = "Channel";
        SchemaName = "ROTOR_DB_dbo";
        // Id auto-increments as the primary key.
        Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, AutoIncrement = true });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // IdReactionMix is required, matching the non-nullable key that the ReactionMix property
        // resolves.
        Columns.Add(new DatabaseColumn("IdReactionMix", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("CalibrationPriority", this) { DataType = DbType.Int32 });
        // CalibrationPriority and IsVKO are required Int32 columns, and ChannelBinding is nullable
        // text of up to 255 characters.
        Columns.Add(new DatabaseColumn("IsVKO", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("ChannelBinding", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // The audit dates are required, while CreatedBy and ModifiedBy may be null.
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("ModifiedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ModifiedBy", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }

    /// <summary>
    /// IdColumn returns "Id", matching the primary key column declared above.
    /// </summary>
    public static string IdColumn => "Id";
}
