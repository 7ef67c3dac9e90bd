/*
 * Drives a WPF form for registering a new reagent serie or editing an existing one, together with
 * its serie-specific parameter values. Initialize fills ValuesList either from the methodic's
 * configurable parameters or from the stored values, and for a new serie it opens barcode entry or
 * manual value entry. Those child view models report back through callbacks that fill Entity and
 * ValuesList and raise change notifications for the table rows and the foreground brush. Saving
 * writes every value row; for an already saved serie it then offers to recalculate the Burned
 * device task methodics that use it, calibration ones first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rotor.ViewModel;
using DataAccess.Entities;
using Rotor.Process.Analysis.View;
using ControlLibrary.Popups;
using Utilities.MVVM;
using MethodicDescriptionLib.Publication;
using System.Windows.Media;
using System.Windows.Documents;
using System.ComponentModel;
using DataAccess;
using System.IO;
using System.Windows;

namespace Rotor.Process.Analysis.ViewModel
{
    class vmRegisterSerie : vmEditEntityBase<ReagentSerie, viewRegisterSerie>
    {
        /// <summary>
        /// Creates both lists up front, so Initialize can append to ValuesList and BarcodesRows can
        /// enumerate before any barcode is scanned.
        /// </summary>
        public vmRegisterSerie()
        {
            ValuesList = new List<SerieValue>();
            Barcodes = new List<string>();
            ForeBrash = Brushes.White; 
            base.DisplayName = Rotor.Properties.Resources.Serie;
        }
        /// <summary>
        /// Refreshes the serie header text when the serie changes.
        /// </summary>
        void entity_SerieHeaderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("SerieHeaderText");
        }
        #region override base members
        public override void Initialize(ReagentSerie serie)
        {
            base.Initialize(serie);
            // A new serie starts with empty values, one row for each configurable parameter
            // flagged IsSerieValue == 1, and a white foreground. An existing serie shows its
            // stored values in black.
            if (serie.IsNew())
            {
                serie.ExpirationOn = DateTime.Today;
                foreach (var cp in serie.Methodic.ConfigurableParameters)
                    if (cp.IsSerieValue == 1)
                    {
                        ValuesList.Add(new SerieValue{ ConfParam = cp, Serie = serie });
                    }
                ForeBrash = Brushes.White; 
            }
            else
            {
                foreach (var v in serie.SerieValues)
                {
                    ValuesList.Add(v);
                }
                ForeBrash = Brushes.Black; 
            }
                
            // Any change on the entity re-raises SerieHeaderText, so the header follows edits to
            // the serie or its expiry.
            serie.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(entity_SerieHeaderPropertyChanged);
            // The else belongs to the inner if. For a new serie, barcode entry opens when the
            // scanner setting is on and value editing opens when it is off. An existing serie
            // opens neither.
            if (serie.IsNew())
                if (Properties.Settings.Default.UseBarcodeScanner)
                    EnterBarcodes();
                else
                    EditValues();

        }
        public IList<SerieValue> ValuesList { get; set; }
        protected override string EntityName
        {
            get { return Rotor.Properties.Resources.SerieRegistration; }
        }
        protected override bool OnSaveCanExecute(object obj)
        {
            if (Entity == null)
                return false;
            // An unset DateTime equals DateTime.MinValue, so this requires an entered expiry date
            // as well as a non-empty serie string.
            return (Entity.ExpirationOn > DateTime.MinValue && 
                   !string.IsNullOrEmpty(Entity.Serie));
        }
        protected override void OnRecordSaved(ReagentSerie rec)
        {
            // Each value row is pointed at Entity before Save, so rows created for a new serie
            // refer to the serie just saved. The values are written before base.OnRecordSaved
            // runs.
            foreach (var sv in ValuesList)
            {
                sv.Serie = Entity;
                sv.Save();
            }
            base.OnRecordSaved(rec);

            // Recalculation is offered only when the entity is no longer new after saving.
            if (Entity != null && !Entity.IsNew())
            {
                RecalculateDeviceTasks();
            }

        }

        private void RecalculateDeviceTasks()
        {
            var provider = new ROTOR_DB_dboDB().Provider;
            // Selects the task methodics that use this serie and belong to tasks run and waiting for
            // their results to be checked (Burned).
            var query = new SubSonic.Query.Select(provider).From<DataAccess.Entities.DeviceTaskMethodic>()
                .Where(DataAccess.Entities.DeviceTaskMethodicsTable.IdTaskColumn)
                .In(new SubSonic.Query.Select(provider, DeviceTasksTable.IdColumn).From<DeviceTask>()
                        .Where(o => 
                            o.Status == (int)DataAccess.Enums.DeviceTaskStatus.Burned)
                )
                .And(DeviceTaskMethodicsTable.IdSerieColumn).IsEqualTo(Entity.Id);

            // ToList runs the query. An empty result skips the prompt and the progress dialog.
            List<DeviceTaskMethodic> foundTasks = query.ToList<DeviceTaskMethodic>();
            if (foundTasks.Count > 0)
            {
                if (MessageBox.Show(Rotor.Properties.Resources.AskForRecalculateTaskMethodicsAfterReagentSerieSavedMessage,
                        Rotor.Properties.Resources.WelcomeText,
                        MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                            return;
                try
                {
                    // The progress maximum is the count of all found task methodics. One counter
                    // advances through both loops below.
                    ProgressBarDialog.Show(0, foundTasks.Count);

                    // съберем сначала контрольные тасклиста, 
                    // потом РаСТы соответствующие серииям. пересчитаем их.
                    // потом остальные.
                    // Narrows foundTasks to the ones that some reagent serie names as its
                    // calibration task methodic, through the join on IdCalibrationTaskMethodic.
                    var calibrationTaskMethodics = new SubSonic.Query.Select(provider)
                        .From<DataAccess.Entities.DeviceTaskMethodic>()
                        .InnerJoin<ReagentSerie>(DataAccess.Entities.DeviceTaskMethodicsTable.IdColumn,
                            ReagentSeriesTable.IdCalibrationTaskMethodicColumn)
                        .Where(DataAccess.Entities.DeviceTaskMethodicsTable.IdColumn)
                        .In(new SubSonic.Query.Select(provider, DataAccess.Entities.DeviceTaskMethodicsTable.IdColumn)
                                .From<DeviceTaskMethodic>()
                                .Where(DeviceTaskMethodicsTable.IdTaskColumn)
                                .In(new SubSonic.Query.Select(provider, DeviceTasksTable.IdColumn).From<DeviceTask>()
                                        .Where(o =>
                                            o.Status == (int)DataAccess.Enums.DeviceTaskStatus.Burned))
                            )
                            .And(DataAccess.Entities.DeviceTaskMethodicsTable.IdSerieColumn).IsEqualTo(Entity.Id)
                        .ToList<DataAccess.Entities.DeviceTaskMethodic>()
                        .Distinct();

                    // Calibration task methodics are recalculated first. The remaining found task
                    // methodics follow, using the progress value already reached.
                    int intProgress = 0;
                    foreach (var tm in calibrationTaskMethodics)
                    {
                        ProgressBarDialog.Value = ++intProgress;

                        DeviceTaskManager.RecalculateTaskMethodicFromLocalData(tm);

                    }

                    // Except removes the entries it considers equal to the calibration list, using
                    // its default equality comparison.
                    foreach (var tm in foundTasks.Except(calibrationTaskMethodics) )
                    {
                        ProgressBarDialog.Value = ++intProgress;
                        DeviceTaskManager.RecalculateTaskMethodicFromLocalData(tm);
                    }
                    // The task list refresh and the finished event are raised once, after every
                    // recalculation has run.
                    App.EventsManager.RefreshTaskList();
                    App.EventsManager.SendCalculateFinished();
                }
                finally
                {
                    // The dialog is hidden even when a recalculation throws. The exception still
                    // propagates to the caller.
                    ProgressBarDialog.Hide();
                }
            }
        }

        public List<string> Barcodes { get; set; }
        /// <summary>
        /// Opens the manual entry view on the shared ValuesList. It passes this view model's
        /// handlers as callbacks for the entered values and for the serie and expiry.
        /// </summary>
        public void EditValues()
        {
            vmSerieValuesEdit vmSve = new vmSerieValuesEdit(Entity, ValuesList);
            vmSve.ValuesEntered += new Action<IEnumerable<double>>(vm_ValuesEntered);
            vmSve.SerieEntered += new Action<object[]>(vm_SerieEntered);
            ChangeContent(vmSve);
        }

        void vm_SerieEntered(object[] serieAndExpiry)
        {
            // serieAndExpiry[0] must be the serie string and serieAndExpiry[1] the expiry DateTime, or the casts throw.
            Entity.Serie = (string)serieAndExpiry[0];
            Entity.ExpirationOn = (DateTime)serieAndExpiry[1];
            
            // The row properties build new lists on every read, so these notifications make the
            // view rebuild both tables.
            OnPropertyChanged("ParameterRows");
            OnPropertyChanged("BarcodesRows");
            ForeBrash = Brushes.Black;
            OnPropertyChanged("ForeBrash");
        }
        /// <summary>
        /// Assigns values by position. For example, [1.5, 2] sets ValuesList[0] to "1.5" and
        /// ValuesList[1] to "2" in the current culture. Passing more values than rows throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        void vm_ValuesEntered(IEnumerable<double> values)
        {
            int i = 0;
            foreach (var d in values)
                ValuesList[i++].Value = d.ToString();
        }
        /// <summary>
        /// Opens the barcode list view. Its callback returns whether the scanned barcodes were
        /// accepted.
        /// </summary>
        public void EnterBarcodes()
        {
            vmBarcodeList  vmBl = new vmBarcodeList();
            vmBl.BarcodesEntered += new Func<string[], bool>(vm_BarcodesEntered);
            ChangeContent(vmBl);
            
        }

        /// <summary>
        /// Returns false when BarcodeConfiguration.GetValues throws for the scanned codes and
        /// ValuesList.Count. A methodic id that does not match the serie's methodic throws
        /// InvalidDataException, which is not caught here. Fields assigned before that point stay
        /// changed.
        /// </summary>
        bool vm_BarcodesEntered(string[] barcodes)
        {
            BarcodeValue[] values;
            try
            {
               values = BarcodeConfiguration.GetValues(
                   barcodes, 
                   ValuesList.Count);
            }
            catch(Exception)
            {
                return false;
            }

            // idx advances only for parameter values, so system fields between them take no slot.
            // For [IdMethodic, p1, ExpirationDate, p2], p1 goes to ValuesList[0] and p2 to
            // ValuesList[1].
            int idx = 0;
            foreach (var value in values)
            {
                switch (value.SystemType)
                { 
                    case MethodicDescriptionLib.Enums.BarcodeValueSystemType.IdMethodic:
                        // value.Value has to be a boxed long for this unboxing, or an
                        // InvalidCastException is thrown.
                        if (Entity.Methodic.Id != (long)value.Value)
                            throw new InvalidDataException("invalid methodic id");
                        break;
                    case MethodicDescriptionLib.Enums.BarcodeValueSystemType.ExpirationDate:
                        Entity.ExpirationOn = (DateTime)value.Value;
                        break;
                    case MethodicDescriptionLib.Enums.BarcodeValueSystemType.Serie:
                        Entity.Serie = (string)value.Value;
                        break;
                    default :
                        ValuesList[idx++].Value = value.Value.ToString();
                        break;
                }
            }

            // The list holds a copy of the accepted barcodes. It replaces any earlier list and
            // feeds BarcodesRows.
            Barcodes = new List<string>(barcodes);
            OnPropertyChanged("ParameterRows");
            OnPropertyChanged("BarcodesRows");
            // ForeBrash has no change notification of its own, so each setter call is followed by
            // an explicit OnPropertyChanged.
            ForeBrash = Brushes.Black;
            OnPropertyChanged("ForeBrash");
            return true;
        }
        
        public bool CheckBarcode(string barcode)
        {
            // A barcode passes when its control sum from BarcodeConfiguration is zero.
            return BarcodeConfiguration.BarcodeControlSum(barcode) == 0;
        }
        public int GetBarcodesCount()
        {
            return 0; 
        }
        #endregion



        public string SerieHeaderText
        {
            get
            {
                // Line one holds the serie label and the serie string, and line two holds the
                // expiration label and date. The date is left blank while ExpirationOn is still
                // DateTime.MinValue.
                return string.Format("{0} {3}\n{1} - {2}",
                    Rotor.Properties.Resources.ReagentSerieText,
                    Rotor.Properties.Resources.ExpirationDate,
                    entity.ExpirationOn > DateTime.MinValue ? 
                        entity.ExpirationOn.ToShortDateString() : "", entity.Serie);
            }
        }


        /// <summary>
        /// Builds a new two-column row for each value on every read: parameter name, then the value
        /// text.
        /// </summary>
        public List<TableRow> ParameterRows
        {
            get
            {
                List<TableRow> rows = new List<TableRow>();
                foreach (var v in ValuesList)
                {
                    TableRow row = new TableRow();
                    TableCell cell = new TableCell();
                    Paragraph par = new Paragraph();
                    par.Inlines.Add(new Run { Text = v.ConfParam.Name });
                    cell.Blocks.Add(par);
                    
                    row.Cells.Add(cell);
                    cell = new TableCell();
                    par = new Paragraph();
                    par.Inlines.Add(new Run { Text = v.Value});
                    cell.Blocks.Add(par);
                    row.Cells.Add(cell);

                    rows.Add(row);
                }
                return rows;
            }
        }

        /// <summary>
        /// Builds one single-cell row for each barcode on every read. The cell text is the output
        /// of Code128.Encode, not the raw barcode.
        /// </summary>
        public List<TableRow> BarcodesRows
        {
            get
            {
                List<TableRow> rows = new List<TableRow>();
                foreach (var bc in Barcodes)
                {
                    TableRow row = new TableRow();
                    TableCell cell = new TableCell();
                    Paragraph par = new Paragraph();
                    par.Inlines.Add(new Run { Text = Code128.Encode(bc) });
                    cell.Blocks.Add(par);

                    row.Cells.Add(cell);
                    rows.Add(row);
                }
                return rows;
            }
        }

        /// <summary>
        /// Stays white while a new serie has no entered data. It turns black once values or
        /// barcodes are accepted, and is black from the start for an existing serie.
        /// </summary>
        public Brush ForeBrash {get; private set;}
    }
}
