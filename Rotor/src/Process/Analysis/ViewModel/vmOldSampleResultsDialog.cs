/*
 * Dialog view model listing the old results for one order. It loads every sample result with
 * status Old for the given order id and collects the value and error message of each of its result
 * sets for display. The sample name is used only in the dialog title.
 */
using System.Collections.Generic;
using Utilities.MVVM;
using Entities = DataAccess.Entities;
using Rotor.Properties;
using Rotor.Process.Analysis.View;

namespace Rotor.Process.Analysis.ViewModel
{
    public class vmOldSampleResultsDialog : MultiViewWorkspace<viewOldSampleResultsDialog>
    {
        /// <summary>
        /// Results and Errors are parallel lists: index i of each comes from the same result set.
        /// </summary>
        public class SampleWithResults
        {
            public Entities.SampleResult SampleResult { get; set; }
            public List<string> Results { get; set; }
            public List<string> Errors { get; set; }
            public SampleWithResults()
            {
                Results = new List<string>();
                Errors = new List<string>();
            }
        }

        public List<SampleWithResults> OldResults { get; private set; }

        public vmOldSampleResultsDialog(string sampleName, long IdOrder)
        {
            DisplayName = string.Concat(Resources.OldSampleResultsText, ": ", sampleName);
            OldResults = new List<SampleWithResults>();
            // Results are filtered by order id and Old status only; sampleName plays no part in
            // which results are loaded.
            foreach (Entities.SampleResult sr in Entities.SampleResult.Find(o => o.IdOrder == IdOrder && o.ResultStatus == (int)DataAccess.Enums.ResultStatus.Old))
            {
                var r = new SampleWithResults() { SampleResult = sr };
                foreach (Entities.SampleResultSet srs in sr.SampleResultSets)
                {
                    r.Results.Add(srs.ResultValue);
                    // The message is added even when it is null or empty, which keeps Errors
                    // aligned with Results.
                    r.Errors.Add(srs.ErrorMessage);
                }
                OldResults.Add(r);
            }
        }
        
    }
}
