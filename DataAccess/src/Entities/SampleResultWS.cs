/*
 * Wraps a SampleResult entity in an editable copy of its fields that raises PropertyChanged
 * whenever one of them actually changes. Both constructors copy the entity's values into backing
 * fields through Init. Update writes the fields back, saves the entity, and then applies pending
 * changes in the SampleResultSets collection. UpdateLite only writes the fields back. Order, Task
 * and TaskMethodic are lazily read from the entity, and assigning one keeps the matching Id field
 * in step, storing -1 for null.
 */
namespace DataAccess.Entities
{
    public class SampleResultWS
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skips raising the event when nothing is subscribed. Without this check, invoking the
        /// null delegate would throw.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public SampleResult Entity { get; private set; }

        /// <summary>
        /// Init runs inside the constructor, before any handler can be attached, so copying the
        /// initial values raises no visible notifications.
        /// </summary>
        public SampleResultWS(SampleResult entity)
        {
            Entity = entity;
            Init();
        }

        private void Init()
        {
            Id = Entity.Id;
            IdOrder = Entity.IdOrder;
            IdTaskMethodic = Entity.IdTaskMethodic;
            IdTask = Entity.IdTask;
            ResultStatus = Entity.ResultStatus;
            CreatedOn = Entity.CreatedOn;
            ModifiedOn = Entity.ModifiedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedBy = Entity.ModifiedBy;
        }

        /// <summary>
        /// The entity is saved before UpdateFK runs. If Save throws, none of the pending deletes or
        /// saves of child result sets happen.
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.IdOrder = IdOrder;
            Entity.IdTaskMethodic = IdTaskMethodic;
            Entity.IdTask = IdTask;
            Entity.ResultStatus = ResultStatus;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
            Entity.Save();
            UpdateFK();
        }

        /// <summary>
        /// Performs the same copy-back as Update but without Save or UpdateFK. Nothing is
        /// persisted, and changes to SampleResultSets stay pending until a later Update.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.IdOrder = IdOrder;
            Entity.IdTaskMethodic = IdTaskMethodic;
            Entity.IdTask = IdTask;
            Entity.ResultStatus = ResultStatus;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
        }
        /// <summary>
        /// Starts from a new SampleResult, so the wrapper's fields begin with whatever values that
        /// entity has after construction.
        /// </summary>
        public SampleResultWS()
        {
            Entity = new SampleResult();
            Init();
        }

        /// <summary>
        /// Passes the entity's column list straight through, without copying it.
        /// </summary>
        public System.Collections.Generic.IList<SubSonic.Schema.IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }

        public override string ToString()
        {
            if (Entity != null)
            {
                return Entity.ToString();
            }
            return base.ToString();
        }

        /// <summary>
        /// Holds the order read from Entity.Order, or the one assigned through the setter. While it
        /// is null, every get queries the entity again.
        /// </summary>
        private SampleOrder orderValue;
        public SampleOrder Order
        {
            get
            {
                if (orderValue == null)
                {
                    orderValue = Entity.Order;
                }
                return orderValue;
            }
            // Only IdOrder and the cache change here. The new id reaches Entity.IdOrder only when
            // Update or UpdateLite copies it back. Assigning null clears the cache, so the next
            // get falls back to Entity.Order.
            set
            {
                if (value == null)
                {
                    this.IdOrder = -1;
                    this.orderValue = null;
                }
                else
                {
                    this.IdOrder = value.Id;
                    this.orderValue = value;
                }
            }
        }

        /// <summary>
        /// Uses the same lazy-cache and id-syncing pattern as Order, applied to IdTask.
        /// </summary>
        private DeviceTask taskValue;
        public DeviceTask Task
        {
            get
            {
                if (taskValue == null)
                {
                    taskValue = Entity.Task;
                }
                return taskValue;
            }
            set
            {
                if (value == null)
                {
                    this.IdTask = -1;
                    this.taskValue = null;
                }
                else
                {
                    this.IdTask = value.Id;
                    this.taskValue = value;
                }
            }
        }

        /// <summary>
        /// Uses the same lazy-cache and id-syncing pattern as Order, applied to IdTaskMethodic.
        /// </summary>
        private DeviceTaskMethodic taskMethodicValue;
        public DeviceTaskMethodic TaskMethodic
        {
            get
            {
                if (taskMethodicValue == null)
                {
                    taskMethodicValue = Entity.TaskMethodic;
                }
                return taskMethodicValue;
            }
            set
            {
                if (value == null)
                {
                    this.IdTaskMethodic = -1;
                    this.taskMethodicValue = null;
                }
                else
                {
                    this.IdTaskMethodic = value.Id;
                    this.taskMethodicValue = value;
                }
            }
        }

        /// <summary>
        /// Created on first access to SampleResultSets, wrapping Entity.SampleResultSets. If the
        /// property is never read, this stays null and UpdateFK does nothing.
        /// </summary>
        private ChangesCollection<SampleResultSet> SampleResultSetsList;
        public System.Collections.Generic.ICollection<SampleResultSet> SampleResultSets
        {
            get
            {
                if (SampleResultSetsList == null)
                {
                    SampleResultSetsList = new ChangesCollection<SampleResultSet>(Entity.SampleResultSets);
                }
                return SampleResultSetsList;
            }
        }

        /// <summary>
        /// Deletes every item in RemovedList first, then points each item in AddedList at this
        /// Entity and saves it. For example, with one item removed and two added, the result is one
        /// Delete followed by two Save calls.
        /// </summary>
        private void UpdateFK()
        {
            if (SampleResultSetsList != null)
            {
                foreach (var item in SampleResultSetsList.RemovedList)
                {
                    item.Delete();
                }
                foreach (var item in SampleResultSetsList.AddedList)
                {
                    item.Result = this.Entity;
                    item.Save();
                }
            }
        }

        /// <summary>
        /// Each scalar setter raises PropertyChanged only when the value differs. For example,
        /// setting Id from 5 to 5 raises nothing, while setting it from 5 to 6 raises "Id" once.
        /// </summary>
        private long idValue;
        public long Id
        {
            get
            {
                return idValue;
            }
            set
            {
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private long idOrderValue;
        public long IdOrder
        {
            get
            {
                return idOrderValue;
            }
            set
            {
                if (idOrderValue != value)
                {
                    idOrderValue = value;
                    OnPropertyChanged("IdOrder");
                }
            }
        }

        private long idTaskMethodicValue;
        public long IdTaskMethodic
        {
            get
            {
                return idTaskMethodicValue;
            }
            set
            {
                if (idTaskMethodicValue != value)
                {
                    idTaskMethodicValue = value;
                    OnPropertyChanged("IdTaskMethodic");
                }
            }
        }

        private long idTaskValue;
        public long IdTask
        {
            get
            {
                return idTaskValue;
            }
            set
            {
                if (idTaskValue != value)
                {
                    idTaskValue = value;
                    OnPropertyChanged("IdTask");
                }
            }
        }

        /// <summary>
        /// The status is stored as a plain int with no range check. Any value the entity holds or a
        /// caller assigns is kept unchanged.
        /// </summary>
        private int resultStatusValue;
        public int ResultStatus
        {
            get
            {
                return resultStatusValue;
            }
            set
            {
                if (resultStatusValue != value)
                {
                    resultStatusValue = value;
                    OnPropertyChanged("ResultStatus");
                }
            }
        }

        /// <summary>
        /// DateTime inequality compares only ticks. A value that differs only in Kind counts as
        /// unchanged and raises no notification.
        /// </summary>
        private System.DateTime createdOnValue;
        public System.DateTime CreatedOn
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

        private System.DateTime modifiedOnValue;
        public System.DateTime ModifiedOn
        {
            get
            {
                return modifiedOnValue;
            }
            set
            {
                if (modifiedOnValue != value)
                {
                    modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }

        /// <summary>
        /// String != compares contents, so assigning an equal string with different identity raises
        /// nothing. A change between null and a string does notify.
        /// </summary>
        private string createdByValue;
        public string CreatedBy
        {
            get
            {
                return createdByValue;
            }
            set
            {
                if (createdByValue != value)
                {
                    createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }

        private string modifiedByValue;
        public string ModifiedBy
        {
            get
            {
                return modifiedByValue;
            }
            set
            {
                if (modifiedByValue != value)
                {
                    modifiedByValue = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
    }

}
