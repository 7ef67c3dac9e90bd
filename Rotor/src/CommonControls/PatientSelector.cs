/*
 * Patient selection control whose ItemsSource is bound to its own Patients property, and each read
 * of that property builds a new virtualizing collection over an items provider. Search matches the
 * start of the Info, AdditionalInfo and ExternalId paths, and items display FullInfo. A created
 * object that is a Patient is saved and the filter is reapplied.
 */
using System;
using Utilities.DataVirtualization;
using DataAccess.Entities;
using System.Windows.Data;
using DataAccess.Providers;
using ControlLibrary.SelectionControls;
using DataAccess;

namespace Rotor.CommonControls
{
    public class PatientSelector : SingleSelectionControl
    {
                
        public VirtualizingCollection<Patient> Patients
        {
            get
            {
                return new VirtualizingCollection<Patient>(new ItemsProvider<Patient>());
            }
        }

        public PatientSelector()
        {
            SearchMode = SearchMode.Begins;
            OnCreatedNew += new Action<object>(PatientSelector_OnCreatedNew);
            DisplayMemberPath = "FullInfo";
            SearchMemberPathes.Add("Info");
            SearchMemberPathes.Add("AdditionalInfo");
            SearchMemberPathes.Add("ExternalId");
            PropertiesDivider = ",";
            SetBinding(ItemsSourceProperty, new Binding("Patients") { Source = this });
        }

        void PatientSelector_OnCreatedNew(object obj)
        {
            Patient newPatient = obj as Patient;
            // Created objects of any other type are ignored.
            if (newPatient != null)
            {
                newPatient.Save();
                ApplyFilter();
            }
        }
    }
}
