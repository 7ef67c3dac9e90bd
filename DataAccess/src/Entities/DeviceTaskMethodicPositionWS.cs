/*
 * Wraps a DeviceTaskMethodicPosition record for editing. The constructors copy its ten columns
 * into change-notifying properties; Update writes them back and saves, and UpdateLite writes them
 * back without saving. Three related objects are exposed and cached: Reagent and Sample, whose
 * keys are nullable, and TaskMethodic, whose key is a plain long. Setting one of them also sets
 * its key property, which reaches the record only at the next Update or UpdateLite. No child
 * collections are kept, so UpdateFK has nothing to do.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System;
using SubSonic.Schema;
namespace DataAccess.Entities
{
	public class DeviceTaskMethodicPositionWS
	{
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private DeviceTaskMethodicPosition entity;
		public DeviceTaskMethodicPosition Entity
		{
			get { return entity; }
			private set { entity = value; }
		}
		/// <summary>
		/// A null entity makes Init throw NullReferenceException.
		/// </summary>
		public DeviceTaskMethodicPositionWS(DeviceTaskMethodicPosition entity)
		{
			this.Entity = entity;
			this.Init();
		}

		private void Init()
		{
			this.Id = this.Entity.Id;
			this.IdTaskMethodic = this.Entity.IdTaskMethodic;
			this.PositionNum = this.Entity.PositionNum;
			this.IdSample = this.Entity.IdSample;
			this.IdReagent = this.Entity.IdReagent;
			this.Color = this.Entity.Color;
			this.CreatedOn = this.Entity.CreatedOn;
			this.ModifiedOn = this.Entity.ModifiedOn;
			this.CreatedBy = this.Entity.CreatedBy;
			this.ModifiedBy = this.Entity.ModifiedBy;
		}
		/// <summary>
		/// Since UpdateFK is empty, this is UpdateLite followed by a Save call.
		/// </summary>
		public void Update()
		{

			this.Entity.Id = this.Id;
			this.Entity.IdTaskMethodic = this.IdTaskMethodic;
			this.Entity.PositionNum = this.PositionNum;
			this.Entity.IdSample = this.IdSample;
			this.Entity.IdReagent = this.IdReagent;
			this.Entity.Color = this.Color;
			this.Entity.CreatedOn = this.CreatedOn;
			this.Entity.ModifiedOn = this.ModifiedOn;
			this.Entity.CreatedBy = this.CreatedBy;
			this.Entity.ModifiedBy = this.ModifiedBy;
			this.Entity.Save();
			this.UpdateFK();
		}

		public void UpdateLite()
		{

			this.Entity.Id = this.Id;
			this.Entity.IdTaskMethodic = this.IdTaskMethodic;
			this.Entity.PositionNum = this.PositionNum;
			this.Entity.IdSample = this.IdSample;
			this.Entity.IdReagent = this.IdReagent;
			this.Entity.Color = this.Color;
			this.Entity.CreatedOn = this.CreatedOn;
			this.Entity.ModifiedOn = this.ModifiedOn;
			this.Entity.CreatedBy = this.CreatedBy;
			this.Entity.ModifiedBy = this.ModifiedBy;
		}

		public DeviceTaskMethodicPositionWS()
		{
			this.Entity = new DeviceTaskMethodicPosition();
			this.Init();
		}
		public IList<IColumn> Columns
		{
			get
			{
				return entity.Columns;
			}
		}
		public override string ToString()
		{
			if (this.Entity != null)
			{
				return this.Entity.ToString();
			}
			return base.ToString();
		}

		private Reagent reagentValue;
		public Reagent Reagent
		{
			get
			{
				// Cached on the first non-null read. After assigning null, IdReagent is null and
				// the read stays null.
				if (this.reagentValue == null && this.IdReagent != null)
				{
					this.reagentValue = this.Entity.Reagent;
				}
				return this.reagentValue;
			}
			// Assigning a reagent with Id 12 sets IdReagent to 12, raising its event, and caches
			// that reagent. Entity.IdReagent changes only at the next Update or UpdateLite.
			set
			{
				if (value == null)
				{
					this.IdReagent = null;
					this.reagentValue = null;
				}
				else
				{
					this.IdReagent = value.Id;
					this.reagentValue = value;
				}
			}
		}
		private Sample sampleValue;
		/// <summary>
		/// Follows the Reagent pattern: assigning null sets IdSample to null, so reads return null.
		/// Setting IdSample directly to a new key does not reload a sample that is already cached.
		/// </summary>
		public Sample Sample
		{
			get
			{
				if (this.sampleValue == null && this.IdSample != null)
				{
					this.sampleValue = this.Entity.Sample;
				}
				return this.sampleValue;
			}
			set
			{
				if (value == null)
				{
					this.IdSample = null;
					this.sampleValue = null;
				}
				else
				{
					this.IdSample = value.Id;
					this.sampleValue = value;
				}
			}
		}
		private DeviceTaskMethodic taskMethodicValue;
		/// <summary>
		/// Unlike Reagent and Sample, the key is a plain long. Assigning null stores -1 in
		/// IdTaskMethodic, and because the getter has no key check, the next read loads
		/// Entity.TaskMethodic again.
		/// </summary>
		public DeviceTaskMethodic TaskMethodic
		{
			get
			{
				if (this.taskMethodicValue == null)
				{
					this.taskMethodicValue = this.Entity.TaskMethodic;
				}
				return this.taskMethodicValue;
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

		private void UpdateFK()
		{
		}

		private long idValue;
		public long Id
		{
			get { return idValue; }
			set
			{
				// An equal value raises no event; any other raises PropertyChanged with the
				// property's name, as in each setter here.
				if (idValue != value)
				{
					idValue = value; OnPropertyChanged("Id");
				}
			}
		}
		private long idTaskMethodicValue;
		public long IdTaskMethodic
		{
			get { return idTaskMethodicValue; }
			set
			{
				if (idTaskMethodicValue != value)
				{
					idTaskMethodicValue = value; OnPropertyChanged("IdTaskMethodic");
				}
			}
		}
		private int positionNumValue;
		public int PositionNum
		{
			get { return positionNumValue; }
			set
			{
				if (positionNumValue != value)
				{
					positionNumValue = value; OnPropertyChanged("PositionNum");
				}
			}
		}
		/// <summary>
		/// The lifted comparison on long? counts null to 5 as a change and null to null as none, so
		/// the event fires only in the first case.
		/// </summary>
		private long? idSampleValue;
		public long? IdSample
		{
			get { return idSampleValue; }
			set
			{
				if (idSampleValue != value)
				{
					idSampleValue = value; OnPropertyChanged("IdSample");
				}
			}
		}
		private long? idReagentValue;
		public long? IdReagent
		{
			get { return idReagentValue; }
			set
			{
				if (idReagentValue != value)
				{
					idReagentValue = value; OnPropertyChanged("IdReagent");
				}
			}
		}
		private string colorValue;
		public string Color
		{
			get { return colorValue; }
			set
			{
				if (colorValue != value)
				{
					colorValue = value; OnPropertyChanged("Color");
				}
			}
		}
		private DateTime createdOnValue;
		public DateTime CreatedOn
		{
			get { return createdOnValue; }
			set
			{
				// DateTime inequality compares ticks only, so a value that differs only in Kind
				// raises no event.
				if (createdOnValue != value)
				{
					createdOnValue = value; OnPropertyChanged("CreatedOn");
				}
			}
		}
		private DateTime modifiedOnValue;
		public DateTime ModifiedOn
		{
			get { return modifiedOnValue; }
			set
			{
				if (modifiedOnValue != value)
				{
					modifiedOnValue = value; OnPropertyChanged("ModifiedOn");
				}
			}
		}
		private string createdByValue;
		public string CreatedBy
		{
			get { return createdByValue; }
			set
			{
				if (createdByValue != value)
				{
					createdByValue = value; OnPropertyChanged("CreatedBy");
				}
			}
		}
		private string modifiedByValue;
		public string ModifiedBy
		{
			get { return modifiedByValue; }
			set
			{
				if (modifiedByValue != value)
				{
					modifiedByValue = value; OnPropertyChanged("ModifiedBy");
				}
			}
		}
	}
}
