/*
 * View model for the biomaterial list. It loads every biomaterial into Entities when it is
 * constructed. Save and delete act on SelectedBiomaterial, which the view sets. A biomaterial that
 * still has samples is never deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entities;
using Utilities.MVVM;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Rotor.Process.Registration.View;
using DataAccess.Enums;

namespace Rotor.Process.Registration.ViewModel
{
    public class vmBiomaterialList : MultiViewWorkspace<viewBiomaterialList>
    {
        public ObservableCollection<Biomaterial> Entities { get; private set; }
                    
        public vmBiomaterialList()
        {
            DisplayName = Rotor.Properties.Resources.BiomaterialList;

            Entities = new ObservableCollection<Biomaterial>();
            // Entities is a snapshot taken at construction and does not reflect biomaterials added
            // later by other code.
            foreach (Biomaterial biomaterial in Biomaterial.All())
            {
                Entities.Add(biomaterial);
            }
        }

        private Biomaterial selectedBiomaterial;
        public Biomaterial SelectedBiomaterial 
        {
            get { return selectedBiomaterial; }
            // The setter raises no change notification.
            set { selectedBiomaterial = value; }
        }
              
        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool canDo()
        {
            return true;
        }

        public void SaveBiomaterial()
        {
            SelectedBiomaterial.Save();
        }

        public void DeleteBiomaterial()
        {
            // If the biomaterial has any samples, the method returns silently without deleting it.
            if (SelectedBiomaterial.Samples.Count() > 0) return;

            SelectedBiomaterial.Delete();
            // The database delete runs first, so the list loses the row only after Delete returns
            // without throwing.
            Entities.Remove(SelectedBiomaterial);
            OnPropertyChanged("Entities");
        }


    }
}
