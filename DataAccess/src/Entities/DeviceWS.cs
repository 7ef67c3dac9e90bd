/*
 * Keeps an editable, change-notifying copy of a Device record's columns next to the wrapped
 * entity. The constructors set Entity and copy its columns through Init. Update writes them back,
 * saves, and then applies changes made through the DeviceTasks collection. Model and DeviceTasks
 * load from Entity on first read and stay cached.
 */
using System;
using System.Collections.Generic;
using SubSonic;
using SubSonic.Schema;
using System.Collections;
using System.ComponentModel;

namespace DataAccess.Entities {
    /// <summary>
    /// Change-notifying wrapper for Device entity.
    /// </summary>
    
    [Serializable]
    public class DeviceWS: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. Setters call it only when the
        /// stored value actually changes.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        #region Dependants
        /// <summary>
        /// Stays null until DeviceTasks is read. While it is null, UpdateFK does nothing.
        /// </summary>
        ChangesCollection<DeviceTask> DeviceTasksList;
        #endregion //Dependants
        #region Associations
        DeviceModel modelValue;
        /// <summary>
        /// Loads Entity.Model on first read and caches it. A null cache counts as not loaded. The
        /// setter keeps IdModel in step, setting it to the model's Id or to -1 for null, and only
        /// IdModel raises PropertyChanged.
        /// </summary>
        public DeviceModel Model {
            get {
                if (modelValue == null)
                {
                    modelValue = Entity.Model;
                }
                return modelValue;
            }
            set {
                if (value == null)
                {
                    IdModel = -1;
                    modelValue = null; 
                }
                else
                {
                    IdModel = value.Id;
                    modelValue = value;
                }
            }
        }
        #endregion //Associations

        #region Properties

        long idValue;
        /// <summary>
        /// Each column property raises PropertyChanged with its own name only when the new value
        /// differs. Strings compare by content and DateTime values by value.
        /// </summary>
        public long Id
        {
            get { return idValue; }
            set
            {
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }

        }
        
        string nameValue;
        public string Name
        {
            get { return nameValue; }
            set
            {
                if (nameValue != value)
                {
                    nameValue = value;
                    OnPropertyChanged("Name");
                }
            }

        }
        
        long idModelValue;
        public long IdModel
        {
            get { return idModelValue; }
            set
            {
                if (idModelValue != value)
                {
                    idModelValue = value;
                    OnPropertyChanged("IdModel");
                }
            }

        }
        
        int statusValue;
        public int Status
        {
            get { return statusValue; }
            set
            {
                if (statusValue != value)
                {
                    statusValue = value;
                    OnPropertyChanged("Status");
                }
            }

        }
        
        DateTime createdOnValue;
        public DateTime CreatedOn
        {
            get { return createdOnValue; }
            set
            {
                if (createdOnValue != value)
                {
                    createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }

        }
        
        DateTime modifiedOnValue;
        public DateTime ModifiedOn
        {
            get { return modifiedOnValue; }
            set
            {
                if (modifiedOnValue != value)
                {
                    modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }

        }
        
        string createdByValue;
        public string CreatedBy
        {
            get { return createdByValue; }
            set
            {
                if (createdByValue != value)
                {
                    createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
            }

        }
        
        string modifiedByValue;
        public string ModifiedBy
        {
            get { return modifiedByValue; }
            set
            {
                if (modifiedByValue != value)
                {
                    modifiedByValue = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }

        }
        #endregion //Properties

        #region Entity property

        Device entity;

        /// <summary>
        /// The private setter means only the constructors replace the wrapped record.
        /// </summary>
        public Device Entity
        {
            get { return entity; }
            private set { entity = value; }
        }
        #endregion //Entity property
        /// <summary>
        /// Init reads every column from Entity, so Entity is set first. Passing null makes Init
        /// throw a NullReferenceException.
        /// </summary>
        public DeviceWS(Device entity)
        {
            Entity = entity;
            Init();
        }
        private void Init()
        {
            Id = this.Entity.Id;
            Name = this.Entity.Name;
            IdModel = this.Entity.IdModel;
            Status = this.Entity.Status;
            CreatedOn = this.Entity.CreatedOn;
            ModifiedOn = this.Entity.ModifiedOn;
            CreatedBy = this.Entity.CreatedBy;
            ModifiedBy = this.Entity.ModifiedBy;
        }
        /// <summary>
        /// Updates the current Entity in database
        /// </summary>
        public void Update()
        {
            // Copies back the eight columns that Init read before saving.
            this.Entity.Id = this.Id;
            this.Entity.Name = this.Name;
            this.Entity.IdModel = this.IdModel;
            this.Entity.Status = this.Status;
            this.Entity.CreatedOn = this.CreatedOn;
            this.Entity.ModifiedOn = this.ModifiedOn;
            this.Entity.CreatedBy = this.CreatedBy;
            this.Entity.ModifiedBy = this.ModifiedBy;
            // The device is saved before UpdateFK, so added tasks are saved after the record they
            // point to.
            this.Entity.Save();
            UpdateFK();
            }
        /// <summary>
        /// Updates the current Entity in database lite version (without submits).
        /// </summary>
        public void UpdateLite()
        {
            // Changes Entity in memory only. Nothing is saved and DeviceTasks changes are left
            // pending.
            this.Entity.Id = this.Id;
            this.Entity.Name = this.Name;
            this.Entity.IdModel = this.IdModel;
            this.Entity.Status = this.Status;
            this.Entity.CreatedOn = this.CreatedOn;
            this.Entity.ModifiedOn = this.ModifiedOn;
            this.Entity.CreatedBy = this.CreatedBy;
            this.Entity.ModifiedBy = this.ModifiedBy;
        }
        /// <summary>
        /// Creates instance that wraps empty Entity and not intended to be stored.
        /// </summary>
        public DeviceWS()
        {
            // Init copies whatever values the new entity starts with.
            Entity = new Device();
            Init();

        }
        /// <summary>
        /// Entity columns, primary key and Entity name used in queries.
        /// </summary>
        public IList<IColumn> Columns { get { return Entity.Columns; } }

        /// <summary>
        /// Standard ToString method.
        /// </summary>
        public override string ToString()
        {
            // If Entity is null, this falls back to object's type-name text.
            if (Entity!= null)
            {
                 return Entity.ToString();
            }
            else
                return base.ToString();
        }
        #region Dependants implementation
        public ICollection<DeviceTask> DeviceTasks { 
            get {
                // The first read wraps Entity.DeviceTasks in a ChangesCollection and caches it, so
                // edits made through the returned instance are the ones UpdateFK applies.
                if (DeviceTasksList == null) {
                    DeviceTasksList = new ChangesCollection<DeviceTask>(Entity.DeviceTasks);
                }
                return DeviceTasksList; 
            } 
        }
        #endregion //Dependants implementation
        #region FK update
        /// <summary>
        /// Updates existing or saves into database new objects which are in Dependants or Foreign keys collections.
        /// </summary>
        private void UpdateFK()
        {
            #region Dependants
            // Deletes each removed task. Then each added task gets Entity as its Device and is
            // saved.
            if (DeviceTasksList != null) {
                foreach (DeviceTask item in DeviceTasksList.RemovedList) {
                    item.Delete();
                }
                foreach (DeviceTask item in DeviceTasksList.AddedList) {
                    item.Device = Entity;
                    item.Save();
                }
            }
            #endregion //Dependants
        }
        #endregion FK update
    }
}
