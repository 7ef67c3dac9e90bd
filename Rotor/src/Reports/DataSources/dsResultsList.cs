/*
 * A hand-built DataSet for the results report: one table, Results, with 29 typed columns, filled
 * one row per result value through AddResultsRow. Id columns are long and date columns are
 * DateTime, and the row method takes them as non-nullable values. An absent id or date therefore
 * cannot be passed as null and has to arrive as an ordinary value, such as -1 or
 * DateTime.MinValue.
 */
using System;
using System.Data;

namespace Rotor.Reports.DataSources
{
    /// <summary>
    /// Data of the results report (vmResultListReport): one row per result value, with the columns
    /// of the ResultList view. Missing values come already replaced (patient -1, sex "", birthday
    /// DateTime.MinValue).
    /// </summary>
    public class dsResultsList : DataSet
    {
        /// <summary>
        /// Both the data set and the table are named, so the table can also be looked up as
        /// Tables["Results"].
        /// </summary>
        public dsResultsList()
        {
            DataSetName = "dsResultsList";
            Results = new ResultsDataTable();
            Tables.Add(Results);
        }

        public ResultsDataTable Results { get; private set; }

        public class ResultsDataTable : DataTable
        {
            public ResultsDataTable()
                : base("Results")
            {
                // Columns are added in the order in which AddResultsRow passes its arguments.
                // Moving one Columns.Add line, or one argument, shifts later values into the wrong
                // columns, or throws when a value cannot be converted to the column's type.
                Columns.Add("SampleId", typeof(long));
                Columns.Add("SamplePrefix", typeof(string));
                Columns.Add("SampleNumber", typeof(string));
                Columns.Add("SampleSuffix", typeof(string));
                Columns.Add("SampleAdditionalInfo", typeof(string));
                Columns.Add("SampleSenderInfo", typeof(string));
                Columns.Add("SampleSenderOrganization", typeof(string));
                Columns.Add("SampleSamplingDate", typeof(DateTime));
                Columns.Add("SampleRegisterDate", typeof(DateTime));
                Columns.Add("BiomaterialId", typeof(long));
                Columns.Add("BiomaterialName", typeof(string));
                // AddResultsRow takes this as a non-nullable long, so a result whose sample has no
                // patient must be given a number such as -1 instead of DBNull.
                Columns.Add("PatientId", typeof(long));
                Columns.Add("PatientInfo", typeof(string));
                Columns.Add("PatientAdditionalInfo", typeof(string));
                Columns.Add("PatientExternalId", typeof(string));
                Columns.Add("PatientSex", typeof(string));
                Columns.Add("PatientBirthday", typeof(DateTime));
                Columns.Add("MethodicId", typeof(long));
                Columns.Add("MethodicName", typeof(string));
                Columns.Add("MethodicShortName", typeof(string));
                Columns.Add("MethodicDescription", typeof(string));
                Columns.Add("MethodicCode", typeof(string));
                Columns.Add("MethodicGroupId", typeof(long));
                Columns.Add("MethodicGroupName", typeof(string));
                Columns.Add("MethodicCompatibilitieId", typeof(long));
                Columns.Add("MethodicCompatibilitieName", typeof(string));
                Columns.Add("ReagentSerie", typeof(string));
                Columns.Add("SampleResultId", typeof(long));
                // The result value is a string column, so any sort or filter on it compares text:
                // "10" orders before "9".
                Columns.Add("SampleResultSetResultValue", typeof(string));
            }

            /// <summary>
            /// Each call adds one row and returns it. String arguments may be null, which stores
            /// the column default, DBNull.
            /// </summary>
            public DataRow AddResultsRow(long sampleId, string samplePrefix, string sampleNumber, string sampleSuffix,
                                         string sampleAdditionalInfo, string sampleSenderInfo, string sampleSenderOrganization,
                                         DateTime sampleSamplingDate, DateTime sampleRegisterDate, long biomaterialId,
                                         string biomaterialName, long patientId, string patientInfo, string patientAdditionalInfo,
                                         string patientExternalId, string patientSex, DateTime patientBirthday, long methodicId,
                                         string methodicName, string methodicShortName, string methodicDescription,
                                         string methodicCode, long methodicGroupId, string methodicGroupName,
                                         long methodicCompatibilitieId, string methodicCompatibilitieName, string reagentSerie,
                                         long sampleResultId, string sampleResultSetResultValue)
            {
                return Rows.Add(sampleId, samplePrefix, sampleNumber, sampleSuffix, sampleAdditionalInfo, sampleSenderInfo,
                                sampleSenderOrganization, sampleSamplingDate, sampleRegisterDate, biomaterialId, biomaterialName,
                                patientId, patientInfo, patientAdditionalInfo, patientExternalId, patientSex, patientBirthday,
                                methodicId, methodicName, methodicShortName, methodicDescription, methodicCode, methodicGroupId,
                                methodicGroupName, methodicCompatibilitieId, methodicCompatibilitieName, reagentSerie,
                                sampleResultId, sampleResultSetResultValue);
            }
        }
    }
}
