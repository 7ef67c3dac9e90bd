/*
 * Contract for a sample list view model covering sample add, edit and delete, OrderMethodics and
 * DeleteOrder, an edit begin, commit and cancel cycle, a shown date range, and can-execute checks.
 */
using System;
using System.Windows;

namespace Rotor.Process.Registration.ViewModel
{
    public interface ISampleListViewModel
    {
        bool SampleActionCanExecute();
        bool OrderActionCanExecute();

        void AddSample();
        void EditSample();
        void DeleteSamples();

        void OrderMethodics();
        void DeleteOrder();

        DateTime SamplesShowFromDate { get; }
        DateTime SamplesShowToDate { get; }

        bool SampleEditCommit();
        void SampleEditBegin();
        void SampleEditCancel();

        bool CanDoAnything();
    }
}
