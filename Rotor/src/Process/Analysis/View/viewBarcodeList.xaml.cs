using System.Windows;
using System.Windows.Controls;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// Entry of the barcodes of a reagent serie (vmBarcodeList).
    /// </summary>
    public partial class viewBarcodeList : UserControl
    {
        public viewBarcodeList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The entry box takes the focus, so a scanner can be used at once.
        /// </summary>
        private void tbNewBarcode_Loaded(object sender, RoutedEventArgs e)
        {
            tbNewBarcode.Focus();
        }
    }
}
