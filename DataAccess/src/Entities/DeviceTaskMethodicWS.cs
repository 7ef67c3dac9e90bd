/*
 * Keeps an editable, change-notifying copy of a DeviceTaskMethodic record's columns next to the
 * wrapped entity. Either constructor sets Entity, then Init copies every column into the wrapper's
 * properties. Callers edit those properties, and Update copies them back, saves the entity and
 * then runs UpdateFK to apply pending changes in the dependant collections. Association properties
 * and collection getters load from Entity on first read and cache the result in private fields.
 * UpdateFK handles a collection only if its getter has been read at least once, because its
 * backing field stays null until then.
 */
using System;
using System.Collections.Generic;
using SubSonic;
using SubSonic.Schema;
using System.Collections;
using System.ComponentModel;

namespace DataAccess.Entities {
    /// <summary>
    /// Change-notifying wrapper for DeviceTaskMethodic entity.
    /// </summary>
    
    [Serializable]
    public class DeviceTaskMethodicWS: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached. Every property setter
        /// below calls it only after storing a value that differs from the old one, so assigning an
        /// equal value raises nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        #region Dependants
        /// <summary>
        /// Stays null until DeviceTaskMethodicPositions is first read. UpdateFK uses that null to
        /// skip this collection entirely.
        /// </summary>
        ChangesCollection<DeviceTaskMethodicPosition> DeviceTaskMethodicPositionsList;
        #endregion //Dependants
        #region Associations
        Methodic methodicValue;
        /// <summary>
        /// Reads the related Methodic from Entity on first access and caches it. A null cache
        /// counts as not loaded, so after null is assigned, the next read goes back to
        /// Entity.Methodic. The setter keeps IdMethodic in step: it becomes the related Id, or -1
        /// when null is assigned. Only that IdMethodic change raises PropertyChanged; no event is
        /// raised under the name Methodic.
        /// </summary>
        public Methodic Methodic {
            get {
                if (methodicValue == null)
                {
                    methodicValue = Entity.Methodic;
                }
                return methodicValue;
            }
            set {
                if (value == null)
                {
                    IdMethodic = -1;
                    methodicValue = null; 
                }
                else
                {
                    IdMethodic = value.Id;
                    methodicValue = value;
                }
            }
        }
        ReagentSerie serieValue;
        /// <summary>
        /// Uses the same lazy load and cache as Methodic. IdSerie is nullable, so assigning null
        /// sets it to null rather than to -1.
        /// </summary>
        public ReagentSerie Serie {
            get {
                if (serieValue == null)
                {
                    serieValue = Entity.Serie;
                }
                return serieValue;
            }
            set {
                if (value == null)
                {
                    IdSerie = default(long?);
                    serieValue = null; 
                }
                else
                {
                    IdSerie = value.Id;
                    serieValue = value;
                }
            }
        }
        DeviceTask taskValue;
        /// <summary>
        /// Follows the Methodic pattern: IdTask becomes the task's Id, or -1 when null is assigned.
        /// </summary>
        public DeviceTask Task {
            get {
                if (taskValue == null)
                {
                    taskValue = Entity.Task;
                }
                return taskValue;
            }
            set {
                if (value == null)
                {
                    IdTask = -1;
                    taskValue = null; 
                }
                else
                {
                    IdTask = value.Id;
                    taskValue = value;
                }
            }
        }
        /// <summary>
        /// Backing fields for the collection getters further down. Like
        /// DeviceTaskMethodicPositionsList, each stays null until its getter is read, and UpdateFK
        /// processes only the non-null ones.
        /// </summary>
        ChangesCollection<GraphComponentValue> GraphComponentValuesList;
        ChangesCollection<ReagentSerie> ReagentSeriesList;
        ChangesCollection<ResultFunctionParameterValue> ResultFunctionParameterValuesList;
        ChangesCollection<RunResult> RunResultsList;
        ChangesCollection<SampleOrder> SampleOrdersList;
        ChangesCollection<SampleResult> SampleResultsList;
        #endregion //Associations

        #region Properties

        long idValue;
        /// <summary>
        /// Every column property follows one pattern: store the new value and raise PropertyChanged
        /// with the property's own name, but only when the value differs from the current one.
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
        
        long idTaskValue;
        public long IdTask
        {
            get { return idTaskValue; }
            set
            {
                if (idTaskValue != value)
                {
                    idTaskValue = value;
                    OnPropertyChanged("IdTask");
                }
            }

        }
        
        long idMethodicValue;
        public long IdMethodic
        {
            get { return idMethodicValue; }
            set
            {
                if (idMethodicValue != value)
                {
                    idMethodicValue = value;
                    OnPropertyChanged("IdMethodic");
                }
            }

        }
        
        long? idSerieValue;
        /// <summary>
        /// The != on long? is lifted: null against null counts as equal and raises nothing, while
        /// null against a number counts as a change. For example, going from null to 5 raises
        /// IdSerie.
        /// </summary>
        public long? IdSerie
        {
            get { return idSerieValue; }
            set
            {
                if (idSerieValue != value)
                {
                    idSerieValue = value;
                    OnPropertyChanged("IdSerie");
                }
            }

        }
        
        int reagentsStateValue;
        public int ReagentsState
        {
            get { return reagentsStateValue; }
            set
            {
                if (reagentsStateValue != value)
                {
                    reagentsStateValue = value;
                    OnPropertyChanged("ReagentsState");
                }
            }

        }
        
        string colorValue;
        /// <summary>
        /// String != compares contents, so assigning an equal string held in a different instance
        /// raises no notification.
        /// </summary>
        public string Color
        {
            get { return colorValue; }
            set
            {
                if (colorValue != value)
                {
                    colorValue = value;
                    OnPropertyChanged("Color");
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
        
        string errorMessageValue;
        public string ErrorMessage
        {
            get { return errorMessageValue; }
            set
            {
                if (errorMessageValue != value)
                {
                    errorMessageValue = value;
                    OnPropertyChanged("ErrorMessage");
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

        DeviceTaskMethodic entity;

        /// <summary>
        /// The wrapped record. The setter is private, so only the constructors assign it. Init,
        /// Update, UpdateLite, Columns, ToString and the association and collection getters all
        /// read through it.
        /// </summary>
        public DeviceTaskMethodic Entity
        {
            get { return entity; }
            private set { entity = value; }
        }
        #endregion //Entity property
        /// <summary>
        /// Entity is set before Init because Init reads every column from it. A null entity makes
        /// Init throw a NullReferenceException at its first read. No handler can be attached yet,
        /// so the setters that Init calls raise no events.
        /// </summary>
        public DeviceTaskMethodicWS(DeviceTaskMethodic entity)
        {
            Entity = entity;
            Init();
        }
        private void Init()
        {
            Id = this.Entity.Id;
            IdTask = this.Entity.IdTask;
            IdMethodic = this.Entity.IdMethodic;
            IdSerie = this.Entity.IdSerie;
            ReagentsState = this.Entity.ReagentsState;
            Color = this.Entity.Color;
            Status = this.Entity.Status;
            ErrorMessage = this.Entity.ErrorMessage;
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
            // Copies back the same twelve columns that Init read, so the record written by Save
            // holds the wrapper's current values.
            this.Entity.Id = this.Id;
            this.Entity.IdTask = this.IdTask;
            this.Entity.IdMethodic = this.IdMethodic;
            this.Entity.IdSerie = this.IdSerie;
            this.Entity.ReagentsState = this.ReagentsState;
            this.Entity.Color = this.Color;
            this.Entity.Status = this.Status;
            this.Entity.ErrorMessage = this.ErrorMessage;
            this.Entity.CreatedOn = this.CreatedOn;
            this.Entity.ModifiedOn = this.ModifiedOn;
            this.Entity.CreatedBy = this.CreatedBy;
            this.Entity.ModifiedBy = this.ModifiedBy;
            // The owner is saved before UpdateFK runs. Dependant rows that get Entity assigned as
            // their parent are therefore saved after the record they point to.
            this.Entity.Save();
            UpdateFK();
            }
        /// <summary>
        /// Updates the current Entity in database lite version (without submits).
        /// </summary>
        public void UpdateLite()
        {
            // Only copies the wrapper's values into Entity. Nothing is saved, and pending
            // collection changes wait for a later Update.
            this.Entity.Id = this.Id;
            this.Entity.IdTask = this.IdTask;
            this.Entity.IdMethodic = this.IdMethodic;
            this.Entity.IdSerie = this.IdSerie;
            this.Entity.ReagentsState = this.ReagentsState;
            this.Entity.Color = this.Color;
            this.Entity.Status = this.Status;
            this.Entity.ErrorMessage = this.ErrorMessage;
            this.Entity.CreatedOn = this.CreatedOn;
            this.Entity.ModifiedOn = this.ModifiedOn;
            this.Entity.CreatedBy = this.CreatedBy;
            this.Entity.ModifiedBy = this.ModifiedBy;
        }
        /// <summary>
        /// Creates instance that wraps empty Entity and not intended to be stored.
        /// </summary>
        public DeviceTaskMethodicWS()
        {
            // Init then copies whatever values the newly created entity starts with.
            Entity = new DeviceTaskMethodic();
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
            // If Entity is null, this falls back to object's default, which is the type's full
            // name.
            if (Entity!= null)
            {
                 return Entity.ToString();
            }
            else
                return base.ToString();
        }
        #region Dependants implementation
        public ICollection<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions { 
            get {
                // The first read wraps Entity's DeviceTaskMethodicPositions in a ChangesCollection
                // and keeps it. Later reads return that same instance, so the RemovedList and
                // AddedList it reports are what UpdateFK sees.
                if (DeviceTaskMethodicPositionsList == null) {
                    DeviceTaskMethodicPositionsList = new ChangesCollection<DeviceTaskMethodicPosition>(Entity.DeviceTaskMethodicPositions);
                }
                return DeviceTaskMethodicPositionsList; 
            } 
        }
        /// <summary>
        /// The remaining collection getters use the same first-read wrapping, each over its own
        /// Entity collection.
        /// </summary>
        public ICollection<GraphComponentValue> GraphComponentValues { 
            get {
                if (GraphComponentValuesList == null) {
                    GraphComponentValuesList = new ChangesCollection<GraphComponentValue>(Entity.GraphComponentValues);
                }
                return GraphComponentValuesList; 
            } 
        }
        public ICollection<ReagentSerie> ReagentSeries { 
            get {
                if (ReagentSeriesList == null) {
                    ReagentSeriesList = new ChangesCollection<ReagentSerie>(Entity.ReagentSeries);
                }
                return ReagentSeriesList; 
            } 
        }
        public ICollection<ResultFunctionParameterValue> ResultFunctionParameterValues { 
            get {
                if (ResultFunctionParameterValuesList == null) {
                    ResultFunctionParameterValuesList = new ChangesCollection<ResultFunctionParameterValue>(Entity.ResultFunctionParameterValues);
                }
                return ResultFunctionParameterValuesList; 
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
        public ICollection<SampleOrder> SampleOrders { 
            get {
                if (SampleOrdersList == null) {
                    SampleOrdersList = new ChangesCollection<SampleOrder>(Entity.SampleOrders);
                }
                return SampleOrdersList; 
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
            // Removed items are deleted first. Then each added item gets Entity as its
            // TaskMethodic and is saved, so the new row points at this record.
            if (DeviceTaskMethodicPositionsList != null) {
                foreach (DeviceTaskMethodicPosition item in DeviceTaskMethodicPositionsList.RemovedList) {
                    item.Delete();
                }
                foreach (DeviceTaskMethodicPosition item in DeviceTaskMethodicPositionsList.AddedList) {
                    item.TaskMethodic = Entity;
                    item.Save();
                }
            }
            if (GraphComponentValuesList != null) {
                foreach (GraphComponentValue item in GraphComponentValuesList.RemovedList) {
                    item.Delete();
                }
                foreach (GraphComponentValue item in GraphComponentValuesList.AddedList) {
                    item.DeviceTaskMethodic = Entity;
                    item.Save();
                }
            }
            if (ReagentSeriesList != null) {
                foreach (ReagentSerie item in ReagentSeriesList.RemovedList) {
                    item.Delete();
                }
                foreach (ReagentSerie item in ReagentSeriesList.AddedList) {
                    // ReagentSerie links back through CalibrationTaskMethodic, so that is the
                    // reference set on added series.
                    item.CalibrationTaskMethodic = Entity;
                    item.Save();
                }
            }
            if (ResultFunctionParameterValuesList != null) {
                foreach (ResultFunctionParameterValue item in ResultFunctionParameterValuesList.RemovedList) {
                    item.Delete();
                }
                foreach (ResultFunctionParameterValue item in ResultFunctionParameterValuesList.AddedList) {
                    // GraphComponentValue and ResultFunctionParameterValue both link back through
                    // DeviceTaskMethodic. RunResult, SampleOrder and SampleResult use TaskMethodic
                    // instead.
                    item.DeviceTaskMethodic = Entity;
                    item.Save();
                }
            }
            if (RunResultsList != null) {
                foreach (RunResult item in RunResultsList.RemovedList) {
                    item.Delete();
                }
                foreach (RunResult item in RunResultsList.AddedList) {
                    item.TaskMethodic = Entity;
                    item.Save();
                }
            }
            if (SampleOrdersList != null) {
                foreach (SampleOrder item in SampleOrdersList.RemovedList) {
                    item.Delete();
                }
                foreach (SampleOrder item in SampleOrdersList.AddedList) {
                    item.TaskMethodic = Entity;
                    item.Save();
                }
            }
            // Collections are processed one after another. An exception from any Delete or Save
            // stops the rest, after the owner record has already been saved.
            if (SampleResultsList != null) {
                foreach (SampleResult item in SampleResultsList.RemovedList) {
                    item.Delete();
                }
                foreach (SampleResult item in SampleResultsList.AddedList) {
                    item.TaskMethodic = Entity;
                    item.Save();
                }
            }
            #endregion //Dependants
        }
        #endregion FK update
    }
}
