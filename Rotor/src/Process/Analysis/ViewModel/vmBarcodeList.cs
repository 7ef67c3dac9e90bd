using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using Rotor.Process.Analysis.View;
using Rotor.Properties;
using Utilities.MVVM;

namespace Rotor.Process.Analysis.ViewModel
{
    /// <summary>
    /// Entry of the barcodes printed on a reagent serie, typed or read by a scanner one after
    /// another. Each one is checked by Barcode (digits only, control sum 0). On Ok the owner
    /// decodes them through BarcodesEntered; the list closes only when it accepts them.
    /// </summary>
    public class vmBarcodeList : MultiViewWorkspace<viewBarcodeList>
    {
        public event Func<string[], bool> BarcodesEntered;

        private string newBarcode;

        public vmBarcodeList()
        {
            DisplayName = Resources.BarcodeList;
            Barcodes = new ObservableCollection<Barcode>();
        }

        public ObservableCollection<Barcode> Barcodes { get; private set; }

        /// <summary>
        /// The barcode being typed; a scanner ends it with Enter, which adds it to the list.
        /// </summary>
        public string NewBarcode
        {
            get { return newBarcode; }
            set
            {
                newBarcode = value;
                OnPropertyChanged("NewBarcode");
            }
        }

        public ObjectRelayCommand AddCommand
        {
            get { return new ObjectRelayCommand(o => Add(), o => !string.IsNullOrEmpty(NewBarcode)); }
        }

        public ObjectRelayCommand RemoveCommand
        {
            get { return new ObjectRelayCommand(o => Barcodes.Remove((Barcode)o), o => o is Barcode); }
        }

        public ObjectRelayCommand OkCommand
        {
            get { return new ObjectRelayCommand(o => Ok(), o => Barcodes.Count > 0 && Barcodes.All(b => string.IsNullOrEmpty(b.Error))); }
        }

        private void Add()
        {
            Barcodes.Add(new Barcode { Value = NewBarcode.Trim() });
            NewBarcode = string.Empty;
        }

        /// <summary>
        /// Barcodes of another methodic are refused by the owner with an InvalidDataException;
        /// they are reported like any barcodes it cannot decode, and the list stays open.
        /// </summary>
        private void Ok()
        {
            string[] values = Barcodes.Select(o => o.Value).ToArray();
            string message = Resources.StringError;
            bool accepted = false;
            try
            {
                accepted = BarcodesEntered != null && BarcodesEntered(values);
            }
            catch (InvalidDataException ex)
            {
                message = ex.Message;
            }

            if (accepted)
                CloseCommand.Execute(null);
            else
                MessageBox.Show(message, Resources.ErrorWord, MessageBoxButton.OK, MessageBoxImage.Stop);
        }
    }
}
