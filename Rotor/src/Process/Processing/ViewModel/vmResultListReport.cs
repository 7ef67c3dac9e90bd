/*
 * Report workspace for a set of sample result ids. The ids are matched against ResultList.All() on
 * SampleResultId, and each match becomes one row of dsResultsList. The table is bound to the
 * viewer, a report template is chosen by report type, and the viewer is refreshed. The
 * one-argument constructor defaults to InternalDoc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rotor.CommonControls;
using Rotor.Reports.DataSources;
using Rotor.Properties;
using DataAccess.Entities;
using Entities = DataAccess.Entities;
using System.IO;
using Utilities.MVVM;

namespace Rotor.Process.Processing.ViewModel
{
    public class vmResultListReport : MultiViewWorkspace<MSReportingReportViewer>
    {
        public vmResultListReport(IEnumerable<long> results) : this(results, ResultListReportType.InternalDoc)
        { }

        public vmResultListReport(IEnumerable<long> results, ResultListReportType blank)
        {
            var ds = new dsResultsList();
            // The static type of results is IEnumerable<long>, so this is Enumerable.Join,
            // evaluated in memory when the loop runs. Ids without a match are dropped, a repeated
            // id yields repeated rows, and output follows the order of the ids.
            var resultsToReport = results.Join(Entities.ResultList.All(), n => n, res => res.SampleResultId, (n, res) => res);
            foreach (var r in resultsToReport)
            {
                // Null patient fields are replaced with fixed values: PatientId becomes -1, sex
                // becomes "", and birthday becomes DateTime.MinValue.
                ds.Results.AddResultsRow(r.SampleId, r.SamplePrefix, r.SampleNumber, r.SampleSuffix, r.SampleAdditionalInfo,
                    r.SampleSenderInfo, r.SampleSenderOrganization,
                    r.SampleSamplingDate, r.SampleRegisterDate, r.BiomaterialId, r.BiomaterialName,
                    r.PatientId == null ? -1 : r.PatientId.Value, r.PatientInfo, r.PatientAdditionalInfo,
                    r.PatientExternalId, r.PatientSex == null ? "" : r.PatientSex.Value.ToString(),
                    r.PatientBirthday == null ? DateTime.MinValue : r.PatientBirthday.Value, r.MethodicId,
                    r.MethodicName, r.MethodicShortName, r.MethodicDescription, r.MethodicCode, r.MethodicGroupId,
                    r.MethodicGroupName, r.MethodicCompatibilitieId, r.MethodicCompatibilitieName, r.ReagentSerie,
                    r.SampleResultId, r.SampleResultSetResultValue);
            }

            MainContent.AddDataSource(ds, "dsResultsList_Results");
            // Only InternalDoc sets a report path here; Blank and any other value leave ReportPath
            // untouched.
            switch (blank)
            {
                case ResultListReportType.Blank:
                    break;
                case ResultListReportType.InternalDoc:
                    MainContent.ReportPath = Path.Combine(Settings.Default.ReportsPath, "ResultsList.rdlc");
                    break;
                default:
                    break;
            }
            MainContent.Refresh();
        }
    }
}
