/*
 * Code-behind for the biomaterial grid. It saves committed row edits and deletes the selected
 * biomaterials after the user confirms. Both actions first assign SelectedBiomaterial on the
 * vmBiomaterialList view model and then call its save or delete method, so the view model acts on
 * that property rather than taking an argument.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rotor.Helpers;
using Rotor.Process.Registration.ViewModel;
using DataAccess.Entities;

namespace Rotor.Process.Registration.View
{
    public partial class viewBiomaterialList : UserControl
    {
        public viewBiomaterialList()
        {
            InitializeComponent();
        }

        private void DgList_OnRowEditEnding(object sender, System.Windows.Controls.DataGridRowEditEndingEventArgs e)
        {
            // Unlike the methodic list, the save runs synchronously inside RowEditEnding, and only
            // for committed edits; cancelled edits are ignored.
            if (e.EditAction == System.Windows.Controls.DataGridEditAction.Commit)
            {
                ((vmBiomaterialList)DataContext).SelectedBiomaterial = (Biomaterial)e.Row.Item;
                ((vmBiomaterialList)DataContext).SaveBiomaterial();
            }
        }

        private void Delete_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is enabled whenever the grid has any selected row and a view model is
            // bound.
            e.CanExecute = DataContext != null && dgList.SelectedItem != null;
        }

        private void Delete_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (Shugar.YesNoConfirm(Properties.Resources.ConfirmDeleteBiomaterialMessage))
            {
                // The selection is copied first, so the loop does not walk the grid's live
                // selection while deletions are running.
                var selectedItems = new List<Biomaterial>(dgList.SelectedItems.Count);

                foreach (var selectedItem in dgList.SelectedItems)
                    selectedItems.Add(selectedItem as Biomaterial);

                // Any selected item that is not a Biomaterial becomes null through the "as" cast
                // and is skipped; every other item is set as the selection and deleted one at a
                // time.
                foreach (var biomaterial in selectedItems)
                    if (biomaterial != null)
                    {
                        ((vmBiomaterialList)DataContext).SelectedBiomaterial = biomaterial;
                        ((vmBiomaterialList)DataContext).DeleteBiomaterial();
                    }
            }
        }
    }
}
