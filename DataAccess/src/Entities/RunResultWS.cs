/*
 * Wraps one RunResult entity as change-notifying properties, with the same copy-in on construction
 * and copy-back on Update or UpdateLite as the other wrappers. Three lazily fetched relations,
 * Reagent, Task and TaskMethodic, keep their id properties in step when assigned. RunResultSets
 * exposes the child RunResultSet rows through a ChangesCollection. On Update, after the parent is
 * saved, UpdateFK deletes the children listed as removed and saves those listed as added after
 * pointing them at this entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DataAccess.Entities
{
    public class RunResultWS
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Never reassigned after construction, so every relation and collection below is read from
        /// this one entity.
        /// </summary>
        public RunResult Entity { get; private set; }

        public RunResultWS(RunResult entity)
        {
            // A null entity makes Init throw a NullReferenceException on its first read of Entity.
            Entity = entity;
            Init();
        }

        private void Init()
        {
            Id = Entity.Id;
            IdReagent = Entity.IdReagent;
            IdTaskMethodic = Entity.IdTaskMethodic;
            IdTask = Entity.IdTask;
            CreatedOn = Entity.CreatedOn;
            ModifiedOn = Entity.ModifiedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedBy = Entity.ModifiedBy;
        }

        /// <summary>
        /// Save runs before UpdateFK so the parent row is stored before its added children are
        /// saved with a reference to it.
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.IdReagent = IdReagent;
            Entity.IdTaskMethodic = IdTaskMethodic;
            Entity.IdTask = IdTask;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;

            Entity.Save();
            UpdateFK();
        }

        /// <summary>
        /// Copies values only; the RunResultSets changes are not applied and nothing is saved.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.IdReagent = IdReagent;
            Entity.IdTaskMethodic = IdTaskMethodic;
            Entity.IdTask = IdTask;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
        }

        public RunResultWS()
        {
            Entity = new RunResult();
            Init();
        }

        /// <summary>
        /// Passes the entity's SubSonic column schema through unchanged.
        /// </summary>
        public IList<SubSonic.Schema.IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }

        /// <summary>
        /// Text comes from the entity; the base fallback applies only if Entity is null.
        /// </summary>
        public override string ToString()
        {
            if (Entity != null) return Entity.ToString();
            else return base.ToString();
        }

        /// <summary>
        /// Cached Reagent; it is fetched again from Entity.Reagent while it is null.
        /// </summary>
        Reagent reagentValue;
        public Reagent Reagent
        {
            get
            {
                if (reagentValue == null)
                {
                    reagentValue = Entity.Reagent;
                }
                return reagentValue;
            }
            set
            {
                // A null reagent is stored as IdReagent -1; Task and TaskMethodic below use the
                // same -1 marker.
                if (value == null)
                {
                    IdReagent = -1;
                    reagentValue = null;
                }
                else
                {
                    // Only the id reaches the entity, and only when Update or UpdateLite copies
                    // IdReagent across.
                    IdReagent = value.Id;
                    reagentValue = value;
                }
            }
        }

        DeviceTask taskValue;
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

        DeviceTaskMethodic taskMethodicValue;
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
                    IdTaskMethodic = -1;
                    taskMethodicValue = null;
                }
                else
                {
                    IdTaskMethodic = value.Id;
                    taskMethodicValue = value;
                }
            }
        }

        /// <summary>
        /// Stays null until RunResultSets is first read, which is how UpdateFK tells that the
        /// children were never touched.
        /// </summary>
        ChangesCollection<RunResultSet> RunResultSetsList;
        public ICollection<RunResultSet> RunResultSets
        {
            get
            {
                if (RunResultSetsList == null)
                {
                    // Built once over Entity.RunResultSets; later reads return the same instance,
                    // so UpdateFK reads AddedList and RemovedList from the collection callers
                    // edited.
                    RunResultSetsList = new ChangesCollection<RunResultSet>(Entity.RunResultSets);
                }
                return RunResultSetsList;
            }
        }

        private void UpdateFK()
        {
            // If the collection was never read there is nothing to apply, and the method returns
            // without touching the database.
            if (RunResultSetsList != null)
            {
                // Removals are applied first, each by deleting the child row.
                foreach (var entity in RunResultSetsList.RemovedList)
                {
                    entity.Delete();
                }
                foreach (var entity in RunResultSetsList.AddedList)
                {
                    // Each added child is linked to this entity through its Result property before
                    // its own Save, so it is stored under this parent.
                    entity.Result = Entity;
                    entity.Save();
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
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        long idReagentValue;
        public long IdReagent
        {
            get
            {
                return idReagentValue;
            }
            set
            {
                if (idReagentValue != value)
                {
                    idReagentValue = value;
                    OnPropertyChanged("IdReagent");
                }
            }
        }

        long idTaskMethodicValue;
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

        long idTaskValue;
        public long IdTask
        {
            get
            {
                return idTaskValue;
            }
            set
            {
                // Same change-only rule as every property in this class: setting IdTask from 3 to
                // 3 raises nothing, while setting it from 3 to 4 raises one IdTask event.
                if (idTaskValue != value)
                {
                    idTaskValue = value;
                    OnPropertyChanged("IdTask");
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

        DateTime modifiedOnValue;
        public DateTime ModifiedOn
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

        string createdByValue;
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

        string modifiedByValue;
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
