namespace Rotor.Process.Registration.ViewModel
{
    using System.Linq;
    using System.Windows;
    using DataAccess.Entities;

    public abstract partial class vmSampleListBase<TContentView, T> where TContentView : FrameworkElement, new() where T : Sample_Patient, new()
    {
        /// <summary>
        /// Deletes the selected samples from the database at once and reports it through
        /// SamplesDeleted. vmSampleListWithCancel overrides this to keep the deletions until its
        /// own save.
        /// </summary>
        protected virtual void DoDeleteSamples()
        {
            foreach (var sample in SelectedSamples.ToList())
            {
                sample.Delete();
            }

            SamplesDeleted();
        }
    }
}
