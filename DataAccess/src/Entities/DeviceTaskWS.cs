/*
 * Keeps an editable, change-notifying copy of a DeviceTask record's columns next to the wrapped
 * entity. The constructors set Entity and call Init to copy each column into the wrapper's
 * properties. Update copies them back, saves the entity and then runs UpdateFK, which deletes
 * removed items and saves added items in each collection whose getter has been read. Compatibility
 * and Device load from Entity on first read and stay cached.
 */
using System;
using System.Collections.Generic;
using SubSonic;
using SubSonic.Schema;
using System.Collections;
using System.ComponentModel;

namespace DataAccess.Entities {
    /// <summary>
    /// Change-notifying wrapper for DeviceTask entity.
    /// </summary>
    
    [Serializable]
    public class DeviceTaskWS: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached. Setters call it only after a real
        /// change of value.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        #region Dependants
        /// <summary>
        /// Stays null until DeviceTaskMethodics is first read, which tells UpdateFK whether there
        /// is anything to process.
        /// </summary>
        ChangesCollection<DeviceTaskMethodic> DeviceTaskMethodicsList;
        #endregion //Dependants
        #region Associations
        MethodicCompatibility compatibilityValue;
        /// <summary>
        /// Loads from Entity.Compatibility on first read and caches the result. A cached null
        /// counts as not loaded. The setter sets IdCompatibility to the related Id, or -1 for null,
        /// and only that Id change raises PropertyChanged.
        /// </summary>
        public MethodicCompatibility Compatibility {
            get {
                if (compatibilityValue == null)
                {
                    compatibilityValue = Entity.Compatibility;
                }
                return compatibilityValue;
            }
            set {
                if (value == null)
                {
                    IdCompatibility = -1;
                    compatibilityValue = null; 
                }
                else
                {
                    IdCompatibility = value.Id;
                    compatibilityValue = value;
                }
            }
        }
        Device deviceValue;
        /// <summary>
        /// Same pattern as Compatibility: IdDevice becomes the device's Id, or -1 when null is
        /// assigned.
        /// </summary>
        public Device Device {
            get {
                if (deviceValue == null)
                {
                    deviceValue = Entity.Device;
                }
                return deviceValue;
            }
            set {
                if (value == null)
                {
                    IdDevice = -1;
                    deviceValue = null; 
                }
                else
                {
                    IdDevice = value.Id;
                    deviceValue = value;
                }
            }
        }
        /// <summary>
        /// Backing fields for RunResults and SampleResults. Each stays null until its getter is
        /// read.
        /// </summary>
        ChangesCollection<RunResult> RunResultsList;
        ChangesCollection<SampleResult> SampleResultsList;
        #endregion //Associations

        #region Properties

        long idValue;
        /// <summary>
        /// Each column property stores the value and raises PropertyChanged with its own name only
        /// when the new value differs from the old one.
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
        
        long idDeviceValue;
        public long IdDevice
        {
            get { return idDeviceValue; }
            set
            {
                if (idDeviceValue != value)
                {
                    idDeviceValue = value;
                    OnPropertyChanged("IdDevice");
                }
            }

        }
        
        string commentValue;
        public string Comment
        {
            get { return commentValue; }
            set
            {
                if (commentValue != value)
                {
                    commentValue = value;
                    OnPropertyChanged("Comment");
                }
            }

        }
        
        int rotorIndexValue;
        public int RotorIndex
        {
            get { return rotorIndexValue; }
            set
            {
                if (rotorIndexValue != value)
                {
                    rotorIndexValue = value;
                    OnPropertyChanged("RotorIndex");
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
        
        long idCompatibilityValue;
        public long IdCompatibility
        {
            get { return idCompatibilityValue; }
            set
            {
                if (idCompatibilityValue != value)
                {
                    idCompatibilityValue = value;
                    OnPropertyChanged("IdCompatibility");
                }
            }

        }
        
        DateTime? launchDateValue;
        /// <summary>
        /// The lifted != on DateTime? treats two nulls as equal. A change between null and a date,
        /// or between two different dates, raises LaunchDate.
        /// </summary>
        public DateTime? LaunchDate
        {
            get { return launchDateValue; }
            set
            {
                if (launchDateValue != value)
                {
                    launchDateValue = value;
                    OnPropertyChanged("LaunchDate");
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
        
        short isArchivedValue;
        /// <summary>
        /// A short compared by value. Any distinct number, such as going from 0 to 1, raises
        /// IsArchived.
        /// </summary>
        public short IsArchived
        {
            get { return isArchivedValue; }
            set
            {
                if (isArchivedValue != value)
                {
                    isArchivedValue = value;
                    OnPropertyChanged("IsArchived");
                }
            }

        }
        #endregion //Properties

        #region Entity property

        DeviceTask entity;

        /// <summary>
        /// Assigned only by the constructors. Every copy, save and lazy load in this class goes
        /// through it.
        /// </summary>
        public DeviceTask Entity
        {
            get { return entity; }
            private set { entity = value; }
        }
        #endregion //Entity property
        /// <summary>
        /// Entity must be set before Init, which reads every column from it. A null argument makes
        /// Init throw a NullReferenceException. No handler is attached yet, so Init raises no
        /// events.
        /// </summary>
        public DeviceTaskWS(DeviceTask entity)
        {
            Entity = entity;
            Init();
        }
        private void Init()
        {
            Id = this.Entity.Id;
            IdDevice = this.Entity.IdDevice;
            Comment = this.Entity.Comment;
            RotorIndex = this.Entity.RotorIndex;
            Status = this.Entity.Status;
            IdCompatibility = this.Entity.IdCompatibility;
            LaunchDate = this.Entity.LaunchDate;
            CreatedOn = this.Entity.CreatedOn;
            ModifiedOn = this.Entity.ModifiedOn;
            CreatedBy = this.Entity.CreatedBy;
            ModifiedBy = this.Entity.ModifiedBy;
            IsArchived = this.Entity.IsArchived;
        }
        /// <summary>
        /// Updates the current Entity in database
        /// </summary>
        public void Update()
        {
            // Writes back the twelve columns that Init read before saving.
            this.Entity.Id = this.Id;
            this.Entity.IdDevice = this.IdDevice;
            this.Entity.Comment = this.Comment;
            this.Entity.RotorIndex = this.RotorIndex;
            this.Entity.Status = this.Status;
            this.Entity.IdCompatibility = this.IdCompatibility;
            this.Entity.LaunchDate = this.LaunchDate;
            this.Entity.CreatedOn = this.CreatedOn;
            this.Entity.ModifiedOn = this.ModifiedOn;
            this.Entity.CreatedBy = this.CreatedBy;
            this.Entity.ModifiedBy = this.ModifiedBy;
            this.Entity.IsArchived = this.IsArchived;
            // The owner is saved first, so UpdateFK attaches and saves dependants only after their
            // parent record.
            this.Entity.Save();
            UpdateFK();
            }
        /// <summary>
        /// Updates the current Entity in database lite version (without submits).
        /// </summary>
        public void UpdateLite()
        {
            // Updates Entity in memory only. No Save is called and collection changes are not
            // applied.
            this.Entity.Id = this.Id;
            this.Entity.IdDevice = this.IdDevice;
            this.Entity.Comment = this.Comment;
            this.Entity.RotorIndex = this.RotorIndex;
            this.Entity.Status = this.Status;
            this.Entity.IdCompatibility = this.IdCompatibility;
            this.Entity.LaunchDate = this.LaunchDate;
            this.Entity.CreatedOn = this.CreatedOn;
            this.Entity.ModifiedOn = this.ModifiedOn;
            this.Entity.CreatedBy = this.CreatedBy;
            this.Entity.ModifiedBy = this.ModifiedBy;
            this.Entity.IsArchived = this.IsArchived;
        }
        /// <summary>
        /// Creates instance that wraps empty Entity and not intended to be stored.
        /// </summary>
        public DeviceTaskWS()
        {
            // Wraps a newly created entity. Init copies whatever values it starts with.
            Entity = new DeviceTask();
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
            // If Entity is null, this returns object's default text, which is the type name.
            if (Entity!= null)
            {
                 return Entity.ToString();
            }
            else
                return base.ToString();
        }
        #region Dependants implementation
        public ICollection<DeviceTaskMethodic> DeviceTaskMethodics { 
            get {
                // The first read wraps Entity.DeviceTaskMethodics in a ChangesCollection. Later
                // reads reuse it, so RemovedList and AddedList reach UpdateFK. RunResults and
                // SampleResults follow the same pattern.
                if (DeviceTaskMethodicsList == null) {
                    DeviceTaskMethodicsList = new ChangesCollection<DeviceTaskMethodic>(Entity.DeviceTaskMethodics);
                }
                return DeviceTaskMethodicsList; 
            } 
        }
        public ICollection<RunResult> RunResults { 
            get {
                if (RunResultsList == null) {
                    RunResultsList = new ChangesCollection<RunResult>(Entity.RunResults);
                }
                return RunResultsList; 
            } 
        }
        public ICollection<SampleResult> SampleResults { 
            get {
                if (SampleResultsList == null) {
                    SampleResultsList = new ChangesCollection<SampleResult>(Entity.SampleResults);
                }
                return SampleResultsList; 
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
            // Deletes removed items first. Then each added item gets Entity as its Task and is
            // saved.
            if (DeviceTaskMethodicsList != null) {
                foreach (DeviceTaskMethodic item in DeviceTaskMethodicsList.RemovedList) {
                    item.Delete();
                }
                foreach (DeviceTaskMethodic item in DeviceTaskMethodicsList.AddedList) {
                    item.Task = Entity;
                    item.Save();
                }
            }
            // Here RunResult and SampleResult link back through Task. In DeviceTaskMethodicWS they
            // link back through TaskMethodic instead.
            if (RunResultsList != null) {
                foreach (RunResult item in RunResultsList.RemovedList) {
                    item.Delete();
                }
                foreach (RunResult item in RunResultsList.AddedList) {
                    item.Task = Entity;
                    item.Save();
                }
            }
            // This is the last collection. If an earlier Delete or Save throws, this collection is
            // not processed, even though the owner is already saved.
            if (SampleResultsList != null) {
                foreach (SampleResult item in SampleResultsList.RemovedList) {
                    item.Delete();
                }
                foreach (SampleResult item in SampleResultsList.AddedList) {
                    item.Task = Entity;
                    item.Save();
                }
            }
            #endregion //Dependants
        }
        #endregion FK update
    }
}
