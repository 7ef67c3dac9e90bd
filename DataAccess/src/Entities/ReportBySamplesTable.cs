/*
 * Describes the ReportBySamples view to SubSonic's schema layer so that queries over the view can
 * be built and read. For each column it gives the name, type, nullability and length. Columns
 * keeps the columns in the order the constructor adds them. Static properties give the column
 * names as strings, and one property gives the fully quoted name of sid. No column is marked as
 * primary key.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// View: ReportBySamples
/// </summary>
public class ReportBySamplesTable : DatabaseTable {
    /// <summary>
    /// Parameterless form; forwards to the provider constructor with a null provider.
    /// </summary>
    public ReportBySamplesTable() : this(null) { }

    /// <summary>
    /// ClassName registers the singular ReportBySample for the row type. SchemaName holds the same
    /// schema as the quoted name in sidColumnQualifiedName, so change both together.
    /// </summary>
    public ReportBySamplesTable(IDataProvider provider) : base("ReportBySamples", provider) {
        ClassName = "ReportBySample";
        SchemaName = "ROTOR_DB_dbo";
        // Columns without IsNullable, such as sid, bid, mid, Status, SamplingDate and CreatedOn,
        // are declared non-nullable. Strings without MaxLength, such as Description, carry no
        // declared length limit.
        Columns.Add(new DatabaseColumn("sid", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Prefix", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("Number", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("Suffix", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1025 });
        Columns.Add(new DatabaseColumn("IdPatientA", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("SenderInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("SenderOrganization", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1025 });
        Columns.Add(new DatabaseColumn("SamplingDate", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("CreatedOn", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("bid", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("Name", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("Info", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("AdditionalInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("PatientExtId", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Birthday", this) { DataType = DbType.DateTime, IsNullable = true });
        Columns.Add(new DatabaseColumn("Sex", this) { DataType = DbType.Int32, IsNullable = true });
        Columns.Add(new DatabaseColumn("methodicName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ShortName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Status", this) { DataType = DbType.Int32 });
        Columns.Add(new DatabaseColumn("Code", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("Description", this) { DataType = DbType.String, IsNullable = true });
        Columns.Add(new DatabaseColumn("mid", this) { DataType = DbType.Int64 });
    }

    /// <summary>
    /// Each name constant returns the raw column name exactly as registered in the constructor,
    /// including lower-case forms such as sid, bid and methodicName, so renaming a column means
    /// updating both places.
    /// </summary>
    public static string sidColumn => "sid";

    /// <summary>
    /// Backtick-quoted schema, view and column, for SQL text where a bare sid could be ambiguous,
    /// for example when the view is joined with another source.
    /// </summary>
    public static string sidColumnQualifiedName => "`ROTOR_DB_dbo`.`ReportBySamples`.`sid`";

    public static string PrefixColumn => "Prefix";

    public static string NumberColumn => "Number";

    public static string SuffixColumn => "Suffix";

    public static string IdPatientAColumn => "IdPatientA";

    public static string SenderInfoColumn => "SenderInfo";

    public static string SenderOrganizationColumn => "SenderOrganization";

    public static string SamplingDateColumn => "SamplingDate";

    public static string CreatedOnColumn => "CreatedOn";

    public static string bidColumn => "bid";

    public static string NameColumn => "Name";

    public static string InfoColumn => "Info";

    public static string AdditionalInfoColumn => "AdditionalInfo";

    public static string PatientExtIdColumn => "PatientExtId";

    public static string BirthdayColumn => "Birthday";

    public static string SexColumn => "Sex";

    public static string methodicNameColumn => "methodicName";

    public static string ShortNameColumn => "ShortName";

    public static string StatusColumn => "Status";

    public static string CodeColumn => "Code";
}
