/*
 * Keeps a list of samples and their orders in memory and writes everything to the store in
 * SaveSamples. Samples removed from the list are held in deletedsamples until then. New samples
 * get negative temporary Ids from nextSampleId. Orders for the selected sample are filled in
 * lazily and mirrored into SampleMethodics. SaveSamples works in this order: the OnSave hook and
 * Save for each sample, then creating or deleting its SampleOrder records, then deleting removed
 * samples. It finishes by raising Saved, asking for a sample refresh and closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entities;
using System.Windows;

namespace Rotor.Process.Registration.ViewModel
{
    public abstract class vmSampleListWithCancel<TContentView, T> : vmSampleListBase<TContentView, T>  
        where TContentView : FrameworkElement, new()
        where T : Sample_Patient, ISampleWithOrders, new()
    {
        #region Поля
        public event Action Saved;
            
        /// <summary>
        /// Only samples that were already stored are queued here; they are deleted in SaveSamples.
        /// </summary>
        readonly List<T> deletedsamples = new List<T>();

        /// <summary>
        /// Shared with subclasses, which also hand out temporary Ids from this counter.
        /// </summary>
        protected int nextSampleId = -1;
        #endregion

        protected vmSampleListWithCancel()
        {
            Samples = new System.Collections.ObjectModel.ObservableCollection<T>();
            SampleMethodics = new System.Collections.ObjectModel.ObservableCollection<SampleMethodic>();
        }

        protected override void CheckupExistence(SampleValidateInfo e)
        {
            // Another sample (a different Id) with the same prefix, number and suffix counts as a
            // duplicate. Its CreatedOn must fall from OldSamplesIgnoreLastDays days before
            // e.CreatedOn up to one day after. With a setting of 30, that window runs from 30 days
            // before to 1 day after.
            var existSample =
                Samples.FirstOrDefault(
                    o =>
                    o.Id != e.Id && o.Prefix == e.Prefix && o.Number == e.Number && o.Suffix == e.Suffix &&
                    o.CreatedOn >= e.CreatedOn.AddDays(-Properties.Settings.Default.OldSamplesIgnoreLastDays) &&
                    o.CreatedOn <= e.CreatedOn.AddDays(1));

            e.Args.Cancel = (existSample != null);
            // The message is assigned whether or not Cancel was set.
            e.Args.Message = SampleCancelEditMessage.SameFullIdExists;

            // The base check runs only when no duplicate was found in the local list.
            if (!e.Args.Cancel)
                base.CheckupExistence(e);
        }

        /// <summary>
        /// Save is enabled only when the list holds at least one sample.
        /// </summary>
        public bool SaveSampleCanExecute()
        {
            return (Samples.Count > 0);
        }

        private void OnSaved()
        {
            if (Saved != null)
                Saved();
        }

        /// <summary>
        /// Subclass hook called for each sample just before sample.Save.
        /// </summary>
        protected event Action<T> OnSave;

        public void SaveSamples()
        {
            foreach (var sample in Samples)
            {
                if (OnSave != null)
                    OnSave(sample);

                sample.Save();

                foreach (var order in sample.Orders)
                {
                    // An Id of 0 marks an order not yet stored. The new record's Id is copied back
                    // so the next step matches it against Orders by Id.
                    if (order.Id == 0)
                    {
                        SampleOrder so = new SampleOrder();
                        so.Sample = sample;
                        so.IdMethodic = order.MethodicId;
                        
                        so.Save();
                        order.Id = so.Id;
                    }
                }

                // ToList takes a snapshot, so deleting records does not alter the collection being
                // enumerated. SampleOrders with no Orders entry of the same Id are deleted.
                var delOrders = sample.SampleOrders.ToList().Where(o => !sample.Orders.Any(x => x.Id == o.Id));
                foreach (var so in delOrders)
                {
                    so.Delete();                    
                }
            }

            // Removed samples are deleted only after all listed samples are saved.
            foreach (var sample in deletedsamples)
            {
                sample.Delete();
            }

            OnSaved();
            App.EventsManager.RefreshSamples(this);

            CloseCommand.Execute(null);
        }

        protected override void DoRefreshSampleMethodics()
        {
            SampleMethodics.Clear();
            // With no sample selected (an empty list, or the selection removed) there is nothing to show.
            if (SelectedSample == null)
                return;

            // The first time a sample is shown, its Orders are filled from the provider. The
            // OrdersInitiated flag keeps later refreshes from adding them again.
            if (!SelectedSample.OrdersInitiated)
            {
                foreach (var item in sampleMethodicsprovider.FetchAll())
                {
                    SelectedSample.Orders.Add(item);
                }

                SelectedSample.OrdersInitiated = true;
            }

            foreach (var item in SelectedSample.Orders)
                SampleMethodics.Add(item);
        }

        protected override void SamplesDeleted()
        {

        }
          
        /// <summary>
        /// Each selected sample maps to its own Orders list, not to a copy.
        /// </summary>
        protected override Dictionary<T, IList<SampleMethodic>> GetSelectedSamplesMethodics()
        {
            Dictionary<T,IList<SampleMethodic>> result = new Dictionary<T, IList<SampleMethodic>>();

            foreach (var item in SelectedSamples)
            {
                result.Add(item, item.Orders);
            }

            return result;
        }

        protected override void OrdersCreated(System.Collections.Generic.ICollection<SampleOrder> orders)
        {
            foreach (var item in orders)
            {
                // If the order's sample is not in Samples, IndexOf gives -1 and the indexer
                // throws.
                var sample = Samples[Samples.IndexOf((T)item.Sample)];

                bool find = false;
                // An order is added only when the sample has no order for the same methodic yet.
                foreach (var order in sample.Orders)
                {
                    if (order.MethodicId == item.Methodic.Id)
                    {
                        find = true;
                        break;
                    }
                }
                if (!find)
                {
                    sample.Orders.Add(new SampleMethodic() 
                    {
                        Code = item.Methodic.Code,
                        Id = item.Id,
                        MethodicId = item.IdMethodic,
                        SampleId = item.IdSample,
                        OrderStatus = (DataAccess.Enums.OrderStatus)item.Status,
                        MethodicStatus = (DataAccess.Enums.MethodicStatus)item.Methodic.Status,
                        ShortName = item.Methodic.ShortName
                    });
                }
            }

            // The visible methodics are rebuilt and announced after all orders are merged.
            RefreshSampleMethodics();
            OnPropertyChanged("SampleMethodics");
        }

        protected override void sampleRegistration_SampleSaved(SampleWS sample)
        {
            sample.UpdateLite();

            // An Id of 0 after UpdateLite means the sample is new. It is appended, and both the
            // entity and the wrapper get the next temporary negative Id.
            if (sample.Id == 0)
            {
                Samples.Add((T)sample.Entity);
                sample.Entity.Id = sample.Id = nextSampleId--;
            }

            // Orders not loaded yet are built from SampleOrders; loaded ones hold the unsaved order
            // changes and are kept. A missing IdTaskMethodic becomes -1.
            if (sample.SampleOrders != null && !((T)sample.Entity).OrdersInitiated)
            {
                ((T)sample.Entity).Orders.Clear();
                foreach (var item in sample.SampleOrders)
                {
                    ((T)sample.Entity).Orders.Add(new SampleMethodic() 
                    {
                        Code = item.Methodic.Code,
                        IdTaskMethodic = item.IdTaskMethodic ?? -1,
                        Id = item.Id,
                        MethodicId = item.IdMethodic,
                        MethodicStatus = (DataAccess.Enums.MethodicStatus)item.Methodic.Status,
                        SampleId = item.IdSample,
                        OrderStatus = (DataAccess.Enums.OrderStatus)item.Status,
                        ShortName = item.Methodic.ShortName
                    });
                }
            }

            // The base handler runs after the Orders list is rebuilt, and the methodics are
            // refreshed afterwards.
            base.sampleRegistration_SampleSaved(sample);

            RefreshSampleMethodics();
        }

        protected override void DoDeleteOrders(System.Collections.Generic.ICollection<SampleMethodic> orders)
        {
            // The orders are copied first, since the given collection may be one of those being
            // removed from.
            foreach (var item in orders.ToList())
            {
                SelectedSample.Orders.Remove(item);
                SampleMethodics.Remove(item);
            }
        }

        protected override void DoDeleteSamples()
        {
            // SelectedSamples is copied to an array before any removal, since removing from
            // Samples can change the selection. Unsaved samples are just dropped; saved ones are
            // queued for deletion.
            T[] items = new T[SelectedSamples.Count];
            int index = 0;
            foreach (var item in SelectedSamples)
                items[index++] = item;

            foreach(var item in items)
            {
                if (!item.IsNew())
                    deletedsamples.Add(item);

                Samples.Remove(item);
            }
        }
    }
}
