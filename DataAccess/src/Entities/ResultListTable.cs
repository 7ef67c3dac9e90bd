/*
 * Registers the ResultList view with SubSonic's schema layer under the class name ResultList. Each
 * of its 29 columns gets a name, type and nullability, and most string columns also get a maximum
 * length. The column list matches the fields of the ResultList entity one to one and in order, so
 * a change to the view needs matching edits in both. No column is marked as primary key, and
 * unlike ReportBySamplesTable it defines no static column-name properties.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// View: ResultList
/// </summary>
public class ResultListTable : DatabaseTable {
    /// <summary>
    /// Forwards to the provider constructor with a null provider.
    /// </summary>
    public ResultListTable() : this(null) { }

    /// <summary>
    /// ClassName equals the view name here, whereas ReportBySamplesTable registers a singular form.
    /// </summary>
    public ResultListTable(IDataProvider provider) : base("ResultList", provider) {
        ClassName = "ResultList";
        SchemaName = "ROTOR_DB_dbo";
        // The id columns and the two sample dates are declared non-nullable, matching the entity's
        // long and DateTime fields. The patient id, sex and birthday columns are nullable and map
        // to long?, int? and DateTime?.
        Columns.Add(new DatabaseColumn("SampleId", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("SamplePrefix", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("SampleNumber", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("SampleSuffix", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1025 });
        // SampleAdditionalInfo is limited to 255 characters while the neighbouring sample strings
        // allow 1024 or more, so read each limit per column.
        Columns.Add(new DatabaseColumn("SampleAdditionalInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("SampleSenderInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("SampleSenderOrganization", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1025 });
        Columns.Add(new DatabaseColumn("SampleSamplingDate", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("SampleRegisterDate", this) { DataType = DbType.DateTime });
        Columns.Add(new DatabaseColumn("BiomaterialId", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("BiomaterialName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("PatientId", this) { DataType = DbType.Int64, IsNullable = true });
        Columns.Add(new DatabaseColumn("PatientInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("PatientAdditionalInfo", this) { DataType = DbType.String, IsNullable = true, MaxLength = 1024 });
        Columns.Add(new DatabaseColumn("PatientExternalId", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("PatientSex", this) { DataType = DbType.Int32, IsNullable = true });
        Columns.Add(new DatabaseColumn("PatientBirthday", this) { DataType = DbType.DateTime, IsNullable = true });
        Columns.Add(new DatabaseColumn("MethodicId", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("MethodicName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("MethodicShortName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        // MethodicDescription has no MaxLength, so no length limit is declared for it.
        Columns.Add(new DatabaseColumn("MethodicDescription", this) { DataType = DbType.String, IsNullable = true });
        Columns.Add(new DatabaseColumn("MethodicCode", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("MethodicGroupId", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("MethodicGroupName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("MethodicCompatibilitieId", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("MethodicCompatibilitieName", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("ReagentSerie", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
        Columns.Add(new DatabaseColumn("SampleResultId", this) { DataType = DbType.Int64 });
        Columns.Add(new DatabaseColumn("SampleResultSetResultValue", this) { DataType = DbType.String, IsNullable = true, MaxLength = 255 });
    }
}
