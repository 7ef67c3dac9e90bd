/*
 * Holds the results of one run for its views and applies status changes to them. The commands act
 * either on SelectedResults or on the whole ResultList, and each public pair shares one private
 * worker. Authorize and Reject set the chosen status and save every result that is not Old. A
 * repeat analysis marks results Old and sends their orders back as Repeat. After each change the
 * view model raises a change notice for ResultList so bound views reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Utilities.MVVM;
using DataAccess.Entities;
using System.Windows;
using Rotor.Commands;
using System.Diagnostics;
using DataAccess.Enums;

using Rotor.CommonControls.RepeatAnalyseDialog;
using Rotor.Properties;
using ControlLibrary.Popups;
using DataAccess;

using SubSonic.Query;
using System.Windows.Controls;
using System.Linq.Expressions;

namespace Rotor.Process.Analysis.ViewModel
{
    public class RunResults : ViewModelBase
    {
        /// <summary>
        /// Results picked in the grid, the set used by the non-All commands; it starts empty.
        /// </summary>
        public ObservableCollection<SampleResult_ByTask> SelectedResults { get; set; }
        /// <summary>
        /// The single current row, used only by the old-results commands.
        /// </summary>
        public SampleResult_ByTask SelectedResut { get; set; }

    	public IList<SampleResult_ByTask> ResultList { get; set; }
		

        /// <summary>
        /// Lets other code make views re-read ResultList after results change outside this class.
        /// </summary>
        public void OnResultListPropertyChanged()
        {
            OnPropertyChanged(o => o.ResultList);
        }

        private void OnPropertyChanged(Expression<Func<RunResults, object>> e)
        {
            OnPropertyChanged<RunResults>(e);
        }

        /// <summary>
        /// The run these results belong to, set once in the constructor.
        /// </summary>
        private readonly RunData owner;
        public RunData Parent { get { return owner; } }

        public RunResults(string displayName, RunData parent)
        {
            owner = parent;
            DisplayName = displayName;
            SelectedResults = new ObservableCollection<SampleResult_ByTask>();
        }

        #region Методы

        #region Авторизация

        /// <summary>
        /// Any parameter other than Authorize or Reject maps to New.
        /// </summary>
        private static ResultStatus GetStatus(ValidateCommandParameter parameter)
        {
            // Starts as New, so an unmatched parameter leaves it at New.
            var status = ResultStatus.New;
            switch (parameter)
            {
                case ValidateCommandParameter.Authorize:
                    status = ResultStatus.Authorized;
                    break;
                case ValidateCommandParameter.Reject:
                    status = ResultStatus.Rejected;
                    break;
            }
            return status;
        }

        /// <summary>
        /// Each result is saved on its own. A failure part-way leaves the earlier ones already
        /// saved. Results replaced by a repeat (Old) keep their status.
        /// </summary>
        private void Validate(ValidateCommandParameter parameter, IEnumerable<SampleResult_ByTask> results)
        {
            var status = GetStatus(parameter);
            foreach (var result in results.Where(o => o.ResultStatus != (int)ResultStatus.Old))
            {
                result.ResultStatus = (int)status;
                result.Save();
            }
            // The list itself is unchanged, but the notice makes bound views show the saved
            // statuses.
            OnPropertyChanged(o => o.ResultList);
        }

        public void Validate(ValidateCommandParameter parameter)
        {
            Validate(parameter, SelectedResults);
        }

        public void ValidateAll(ValidateCommandParameter parameter)
        {
            Validate(parameter, ResultList);
        }

        public bool CanExecuteValidateCommand(ValidateCommandParameter parameter)
        {
            return CanExecuteValidateCommand(parameter, SelectedResults);
        }

        public bool CanExecuteValidateAllCommand(ValidateCommandParameter parameter)
        {
            return CanExecuteValidateCommand(parameter, ResultList);
        }

        /// <summary>
        /// Authorized counts toward Reject, Rejected toward Authorize, and New toward
        /// both. Other statuses, such as Old, count toward neither. A null or empty set gives
        /// false.
        /// </summary>
        private static bool CanExecuteValidateCommand(ValidateCommandParameter parameter, IEnumerable<SampleResult_ByTask> results)
        {
            // Counts results that Reject could still change, such as Authorized and New ones.
            var reject = 0;
            // Counts results that Authorize could still change, such as Rejected and New ones.
            var resAndIgnore = 0;
            if (results == null) return false;
            foreach (var result in results)
            {
                switch ((ResultStatus)result.ResultStatus)
                {
                    case ResultStatus.Authorized:
                        resAndIgnore++;
                        break;
                    case ResultStatus.Rejected:
                        reject++;
                        break;
                    case ResultStatus.New:
                        resAndIgnore++;
                        reject++;
                        break;
                }

                // Once both counts are positive, the result is true whatever the parameter is. For
                // example, in {Authorized, Rejected} this happens at the second item.
                if (resAndIgnore > 0 && reject > 0) return true;
            }
            // The loop ended without an early return, so the answer depends only on the count for
            // the requested action. For example, {Authorized} gives false for Authorize and true
            // for Reject.
            switch (parameter)
            {
                case ValidateCommandParameter.Authorize:
                    return reject > 0;
                case ValidateCommandParameter.Reject:
                    return resAndIgnore > 0;
                default:
                    return false;
            }
        }
        #endregion

        #region Повторная аналитика

        public bool CanExecuteRepeatAnalyzeAllCommand()
        {
            return CanExecuteRepeatAnalyseCommand(ResultList);
        }

        public bool CanExecuteRepeatAnalyzeCommand()
        {
            return CanExecuteRepeatAnalyseCommand(SelectedResults);
        }

        private static bool CanExecuteRepeatAnalyseCommand(IEnumerable<SampleResult_ByTask> results)
        {
            // Results already marked Old do not count. A null set, or one that is all Old,
            // disables the command.
            return results != null && results.Where(o => o.ResultStatus != (long)ResultStatus.Old).Count() > 0;
        }

        private void RepeatAnalyze(ICollection<SampleResult_ByTask> results)
        {
            // With nothing to repeat, no dialog is shown.
            if(results.Count == 0)
            {
                return;
            }
            var data = RepeatAnalyseDialog.Show(Resources.WelcomeText, false);
            // A null from the dialog ends the call with nothing marked or saved.
            if(data == null)
            {
                return;
            }
            // Old results are filtered out here, so a result already repeated is not repeated
            // again.
            repeatsResults(data, results.Where(o => o.ResultStatus != (long)ResultStatus.Old));
            OnPropertyChanged(o => ResultList);
        }

        public void RepeatAnalyze4All()
        {
            RepeatAnalyze(ResultList);
        }

        public void RepeatAnalyze()
        {
            RepeatAnalyze(SelectedResults);
        }

        /// <summary>
        /// Each result is marked Old, and its order (same sample and methodic) is set to Repeat
        /// with no task methodic, so it can be scheduled again. The list makes sure an order shared
        /// by several results is saved once. A result with no matching order is still marked
        /// Old.
        /// </summary>
        public static void repeatsResults(RepeatAnalyseData data, IEnumerable<SampleResult_ByTask> results)
        {
            var newSampleOrders = new List<SampleOrder>();
            foreach (var sampleResult in results)
            {
                sampleResult.ResultStatus = (int)ResultStatus.Old;
                sampleResult.Save();
                // Checks the orders handled earlier in this call before going to the database, so
                // a second result on the same sample and methodic does not reset or save that
                // order again.
                var sampleOrder = newSampleOrders.SingleOrDefault(o => o.IdSample == sampleResult.IdSample && o.IdMethodic == sampleResult.IdMethodic);
                if(sampleOrder == null)
                {
                    // For example, two results for sample 5 and methodic 2 load and save the order
                    // only for the first one.
                    sampleOrder = SampleOrder.SingleOrDefault(o => o.IdSample == sampleResult.IdSample && o.IdMethodic == sampleResult.IdMethodic);
                    if(sampleOrder != null)
                    {
                        newSampleOrders.Add(sampleOrder);
                        sampleOrder.Status = (int)OrderStatus.Repeat;
                        sampleOrder.Reason = (int)data.OrderRepeatReason;
                        sampleOrder.IdTaskMethodic = null;
                        sampleOrder.Comments = data.Comment;
                        sampleOrder.Save();
                    }
                }
            }
            // Sent once, after every result and order is saved.
            App.EventsManager.RefreshAuthorizedList();
        }

        #endregion


        #region Показать старые результаты
        public bool CanExecuteViewOldResults()
        {
            // Each step guards the next: no current row, or a row with no order, disables the
            // command.
            if (SelectedResut == null) return false;
            if (SelectedResut.Order == null) return false;
            // Only orders with a Reason, as set by repeatsResults, have earlier results to show.
            return SelectedResut.Order.Reason != null;
        }

        public void ViewOldResults()
        {
            // The dialog gets the sample's full label, made of prefix, number and suffix, and the
            // order id that selects its old results.
            var vm = new vmOldSampleResultsDialog(SelectedResut.Prefix + SelectedResut.Number + SelectedResut.Suffix, SelectedResut.IdOrder);
            PopupDialog.Show(vm);
        }
        #endregion

        #endregion

       
    }
}
