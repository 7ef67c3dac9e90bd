/*
 * A hand-built DataSet for the sample matrix report: one table, SamplesNMethodics, with 22 typed
 * columns, filled one row per ordered methodic of a sample through AddSamplesNMethodicsRow.
 */
using System;
using System.Data;

namespace Rotor.Reports.DataSources
{
    /// <summary>
    /// Data of the sample matrix report (vmSamplesReport): one row per ordered methodic of a sample,
    /// with the sample, its biomaterial and its patient (-1 when there is none).
    /// </summary>
    public class dsSamplesMatrix : DataSet
    {
        public dsSamplesMatrix()
        {
            DataSetName = "dsSamplesMatrix";
            SamplesNMethodics = new SamplesNMethodicsDataTable();
            Tables.Add(SamplesNMethodics);
        }

        public SamplesNMethodicsDataTable SamplesNMethodics { get; private set; }

        public class SamplesNMethodicsDataTable : DataTable
        {
            public SamplesNMethodicsDataTable()
                : base("SamplesNMethodics")
            {
                // This column order is the positional order that Rows.Add uses in
                // AddSamplesNMethodicsRow, so the two lists must change together; a value that
                // cannot convert to its column's type throws.
                Columns.Add("sid", typeof(long));
                Columns.Add("Prefix", typeof(string));
                Columns.Add("Number", typeof(string));
                Columns.Add("Suffix", typeof(string));
                Columns.Add("SenderInfo", typeof(string));
                Columns.Add("SenderOrganization", typeof(string));
                Columns.Add("SamplingDate", typeof(DateTime));
                Columns.Add("CreatedOn", typeof(DateTime));
                Columns.Add("bid", typeof(long));
                Columns.Add("BiomaterialName", typeof(string));
                Columns.Add("IdPatient", typeof(long));
                Columns.Add("Info", typeof(string));
                Columns.Add("AdditionalInfo", typeof(string));
                Columns.Add("PatientExtId", typeof(string));
                Columns.Add("Birthday", typeof(DateTime));
                // Sex is stored twice, as text here and as a long below. The row method takes both
                // separately, so nothing in this class keeps them consistent.
                Columns.Add("SexText", typeof(string));
                Columns.Add("Sex", typeof(long));
                Columns.Add("MethodicName", typeof(string));
                Columns.Add("ShortName", typeof(string));
                Columns.Add("Status", typeof(string));
                Columns.Add("Code", typeof(string));
                Columns.Add("IsOrdered", typeof(bool));
            }

            public DataRow AddSamplesNMethodicsRow(long sid, string prefix, string number, string suffix, string senderInfo,
                                                   string senderOrganization, DateTime samplingDate, DateTime createdOn, long bid,
                                                   string biomaterialName, long idPatient, string info, string additionalInfo,
                                                   string patientExtId, DateTime birthday, string sexText, long sex,
                                                   string methodicName, string shortName, string status, string code,
                                                   bool isOrdered)
            {
                // Rows.Add creates, appends and returns the row; a null string argument stores
                // DBNull.
                return Rows.Add(sid, prefix, number, suffix, senderInfo, senderOrganization, samplingDate, createdOn, bid,
                                biomaterialName, idPatient, info, additionalInfo, patientExtId, birthday, sexText, sex,
                                methodicName, shortName, status, code, isOrdered);
            }
        }
    }
}
