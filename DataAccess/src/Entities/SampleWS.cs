using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DataAccess.Entities
{
    /// <summary>
    /// Editable copy of a Sample's identifying fields (Id, prefix, number, suffix, creation date)
    /// plus its SampleOrders children. Additions and removals made through SampleOrders are applied
    /// on Update.
    /// </summary>
    public class SampleWS : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only the constructor assigns Entity. Later direct changes to these fields of Entity are
        /// not seen here and are overwritten by the next Update or UpdateLite.
        /// </summary>
        public Sample Entity { get; private set; }

        public SampleWS(Sample entity)
        {
            // Init reads Entity, so a null entity fails here with NullReferenceException.
            Entity = entity;
            Init();
        }

        private void Init()
        {
            Id = Entity.Id;
            Prefix = Entity.Prefix;
            Number = Entity.Number;
            Suffix = Entity.Suffix;
            CreatedOn = Entity.CreatedOn;
        }

        /// <summary>
        /// Writes the fields back, saves the sample, and only then applies the order changes, so a
        /// new sample has its Id before its orders point to it.
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.Prefix = Prefix;
            Entity.Number = Number;
            Entity.Suffix = Suffix;
            Entity.CreatedOn = CreatedOn;

            Entity.Save();
            UpdateFK();
        }

        /// <summary>
        /// Writes the fields without saving the sample or touching SampleOrders; the caller decides
        /// when Entity is saved.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.Prefix = Prefix;
            Entity.Number = Number;
            Entity.Suffix = Suffix;
            Entity.CreatedOn = CreatedOn;
        }

        /// <summary>
        /// Created on the first read of SampleOrders. If that property is never read, Update
        /// applies no order changes.
        /// </summary>
        ChangesCollection<SampleOrder> SampleOrdersList;
        public ICollection<SampleOrder> SampleOrders
        {
            get
            {
                if (SampleOrdersList == null)
                {
                    SampleOrdersList = new ChangesCollection<SampleOrder>(Entity.SampleOrders);
                }
                return SampleOrdersList;
            }
        }

        /// <summary>
        /// Removed orders are deleted first, then added ones are linked to this sample and saved.
        /// An order changed in place is not saved here.
        /// </summary>
        private void UpdateFK()
        {
            if (SampleOrdersList != null)
            {
                foreach (SampleOrder item in SampleOrdersList.RemovedList)
                {
                    item.Delete();
                }
                foreach (SampleOrder item in SampleOrdersList.AddedList)
                {
                    item.Sample = Entity;
                    item.Save();
                }
            }
        }

        long idValue;
        public long Id
        {
            get
            {
                return idValue;
            }
            set
            {
                // Setters raise PropertyChanged only when the value really changes.
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        string prefixValue;
        public string Prefix
        {
            get
            {
                return prefixValue;
            }
            set
            {
                if (prefixValue != value)
                {
                    prefixValue = value;
                    OnPropertyChanged("Prefix");
                }
            }
        }

        string numberValue;
        public string Number
        {
            get
            {
                return numberValue;
            }
            set
            {
                if (numberValue != value)
                {
                    numberValue = value;
                    OnPropertyChanged("Number");
                }
            }
        }

        string suffixValue;
        public string Suffix
        {
            get
            {
                return suffixValue;
            }
            set
            {
                if (suffixValue != value)
                {
                    suffixValue = value;
                    OnPropertyChanged("Suffix");
                }
            }
        }

        DateTime createdOnValue;
        public DateTime CreatedOn
        {
            get
            {
                return createdOnValue;
            }
            set
            {
                if (createdOnValue != value)
                {
                    createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
    }
}
