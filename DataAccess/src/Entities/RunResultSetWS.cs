/*
 * Wraps one RunResultSet entity as a set of editable properties that raise PropertyChanged when
 * their value changes. Construction copies each column from Entity into a backing field through
 * the setters. Callers then edit the wrapper and call Update to copy every field back, save the
 * entity and run the foreign-key step, or call UpdateLite to copy back without saving. The Result
 * property lazily fetches the related RunResult from the entity and keeps IdResult in step when it
 * is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DataAccess.Entities
{
    public class RunResultSetWS
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Skips the call when no handler is attached, so every setter can call this
            // unconditionally.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Set only by the constructors; Init reads from it, and Update or UpdateLite write to it.
        /// </summary>
        public RunResultSet Entity { get; private set; }

        public RunResultSetWS(RunResultSet entity)
        {
            Entity = entity;
            // Init goes through the property setters, but no handler can be attached yet, so these
            // assignments raise events that nobody receives.
            Init();
        }

        private void Init()
        {
            Id = Entity.Id;
            IdResult = Entity.IdResult;
            ResultValue = Entity.ResultValue;
            IsError = Entity.IsError;
            ErrorMessage = Entity.ErrorMessage;
            CreatedOn = Entity.CreatedOn;
            ModifiedOn = Entity.ModifiedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedBy = Entity.ModifiedBy;
        }

        /// <summary>
        /// Fields are copied back before Save so the saved row carries the wrapper's current
        /// values, Id and audit columns included; UpdateFK runs only after Save returns.
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.IdResult = IdResult;
            Entity.ResultValue = ResultValue;
            Entity.IsError = IsError;
            Entity.ErrorMessage = ErrorMessage;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;

            Entity.Save();
            UpdateFK();
        }

        /// <summary>
        /// Copies the same fields as Update but neither saves nor runs UpdateFK, so the changes
        /// stay on the in-memory entity until something else saves it.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.IdResult = IdResult;
            Entity.ResultValue = ResultValue;
            Entity.IsError = IsError;
            Entity.ErrorMessage = ErrorMessage;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
        }

        public RunResultSetWS()
        {
            // A fresh entity is created and Init copies its initial values, so a new wrapper
            // starts out equal to an unsaved row.
            Entity = new RunResultSet();
            Init();
        }

        public IList<SubSonic.Schema.IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }

        public override string ToString()
        {
            if (Entity != null) return Entity.ToString();
            else return base.ToString();
        }

        /// <summary>
        /// Cache for Result; null means not yet fetched.
        /// </summary>
        RunResult resultValue;
        public RunResult Result
        {
            get
            {
                // Because null marks the cache as empty, the getter reads Entity.Result whenever
                // the field is null, including after null was assigned, and keeps the first
                // non-null value for later reads.
                if (resultValue == null)
                {
                    resultValue = Entity.Result;
                }
                return resultValue;
            }
            set
            {
                // IdResult is a non-nullable long, so clearing the relation stores -1 in it.
                if (value == null)
                {
                    IdResult = -1;
                    resultValue = null;
                }
                else
                {
                    // Assigning through IdResult raises an IdResult event when the id differs; no
                    // event is raised under the name Result, and Entity.IdResult changes only on
                    // Update or UpdateLite.
                    IdResult = value.Id;
                    resultValue = value;
                }
            }
        }

        private void UpdateFK()
        {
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
                // Raises the event only when the value really changes, so setting Id to 7 when it
                // is already 7 does nothing. The other properties below follow the same pattern.
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        long idResultValue;
        public long IdResult
        {
            get
            {
                return idResultValue;
            }
            set
            {
                if (idResultValue != value)
                {
                    idResultValue = value;
                    OnPropertyChanged("IdResult");
                }
            }
        }

        string resultValueValue;
        public string ResultValue
        {
            get
            {
                return resultValueValue;
            }
            set
            {
                // Strings compare by value, so assigning an equal string from another instance
                // raises no event; null and an empty string count as different.
                if (resultValueValue != value)
                {
                    resultValueValue = value;
                    OnPropertyChanged("ResultValue");
                }
            }
        }

        int isErrorValue;
        public int IsError
        {
            get
            {
                return isErrorValue;
            }
            set
            {
                if (isErrorValue != value)
                {
                    isErrorValue = value;
                    OnPropertyChanged("IsError");
                }
            }
        }

        string errorMessageValue;
        public string ErrorMessage
        {
            get
            {
                return errorMessageValue;
            }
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
