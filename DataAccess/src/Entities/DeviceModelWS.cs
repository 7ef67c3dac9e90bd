/*
 * Wraps a DeviceModel record for editing. The constructors copy its seven columns into
 * change-notifying properties. Update writes them back, saves, and then applies pending edits to
 * two child collections, Devices and Methodics. UpdateLite writes the columns back without saving
 * or touching children. Each child collection is built over the entity's own collection on first
 * read, and UpdateFK processes only collections that were read.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System;
using SubSonic.Schema;
namespace DataAccess.Entities
{
	public class DeviceModelWS
	{
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private DeviceModel entity;
		public DeviceModel Entity
		{
			get { return entity; }
			private set { entity = value; }
		}
		public DeviceModelWS(DeviceModel entity)
		{
			this.Entity = entity;
			this.Init();
		}

		private void Init()
		{
			this.Id = this.Entity.Id;
			this.DLLPath = this.Entity.DLLPath;
			this.CreatedOn = this.Entity.CreatedOn;
			this.ModifiedOn = this.Entity.ModifiedOn;
			this.CreatedBy = this.Entity.CreatedBy;
			this.ModifiedBy = this.Entity.ModifiedBy;
			this.Name = this.Entity.Name;
		}
		/// <summary>
		/// Save runs before UpdateFK, so Device and Methodic rows are written after the parent
		/// record.
		/// </summary>
		public void Update()
		{

			this.Entity.Id = this.Id;
			this.Entity.DLLPath = this.DLLPath;
			this.Entity.CreatedOn = this.CreatedOn;
			this.Entity.ModifiedOn = this.ModifiedOn;
			this.Entity.CreatedBy = this.CreatedBy;
			this.Entity.ModifiedBy = this.ModifiedBy;
			this.Entity.Name = this.Name;
			this.Entity.Save();
			this.UpdateFK();
		}

		/// <summary>
		/// Leaves saving to the caller; pending child edits are not applied.
		/// </summary>
		public void UpdateLite()
		{

			this.Entity.Id = this.Id;
			this.Entity.DLLPath = this.DLLPath;
			this.Entity.CreatedOn = this.CreatedOn;
			this.Entity.ModifiedOn = this.ModifiedOn;
			this.Entity.CreatedBy = this.CreatedBy;
			this.Entity.ModifiedBy = this.ModifiedBy;
			this.Entity.Name = this.Name;
		}

		/// <summary>
		/// Starts from a new DeviceModel, so Init copies that record's initial values.
		/// </summary>
		public DeviceModelWS()
		{
			this.Entity = new DeviceModel();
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

		/// <summary>
		/// Stays null until Devices is first read, and while null, UpdateFK skips device changes.
		/// </summary>
		private ChangesCollection<Device> DevicesList;
		public ICollection<Device> Devices
		{
			get
			{
				if (this.DevicesList == null)
				{
					this.DevicesList = new ChangesCollection<Device>(this.Entity.Devices);
				}
				return this.DevicesList;
			}
		}
		/// <summary>
		/// Same lazy pattern as Devices, over Entity.Methodics, and likewise skipped by UpdateFK
		/// until read.
		/// </summary>
		private ChangesCollection<Methodic> MethodicsList;
		public ICollection<Methodic> Methodics
		{
			get
			{
				if (this.MethodicsList == null)
				{
					this.MethodicsList = new ChangesCollection<Methodic>(this.Entity.Methodics);
				}
				return this.MethodicsList;
			}
		}

		/// <summary>
		/// For each collection that exists, removed children are deleted before added ones are
		/// linked to this model (Device.Model, Methodic.DeviceModel) and saved. Devices are handled
		/// before methodics.
		/// </summary>
		private void UpdateFK()
		{
			if (this.DevicesList != null)
			{
				foreach (Device entity in this.DevicesList.RemovedList)
				{
					entity.Delete();
				}
				foreach (Device entity in this.DevicesList.AddedList)
				{
					entity.Model = this.Entity;
					entity.Save();
				}
			}
			if (this.MethodicsList != null)
			{
				foreach (Methodic entity in this.MethodicsList.RemovedList)
				{
					entity.Delete();
				}
				foreach (Methodic entity in this.MethodicsList.AddedList)
				{
					entity.DeviceModel = this.Entity;
					entity.Save();
				}
			}
		}

		private long idValue;
		public long Id
		{
			get { return idValue; }
			set
			{
				// Assigning an equal value raises no event; a different value raises
				// PropertyChanged with the property's name, as in every setter below.
				if (idValue != value)
				{
					idValue = value; OnPropertyChanged("Id");
				}
			}
		}
		private string dLLPathValue;
		public string DLLPath
		{
			get { return dLLPathValue; }
			set
			{
				if (dLLPathValue != value)
				{
					dLLPathValue = value; OnPropertyChanged("DLLPath");
				}
			}
		}
		private DateTime createdOnValue;
		public DateTime CreatedOn
		{
			get { return createdOnValue; }
			set
			{
				// DateTime inequality compares ticks only, so changing just the Kind is not
				// treated as a change.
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
		private string nameValue;
		public string Name
		{
			get { return nameValue; }
			set
			{
				if (nameValue != value)
				{
					nameValue = value; OnPropertyChanged("Name");
				}
			}
		}
	}
}
