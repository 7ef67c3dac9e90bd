/*
 * Holds an editable copy of one ArchivedDeviceTask entity's eight values, including its device id,
 * rotor index, launch date and archive flag, and raises PropertyChanged on each real change.
 * Values flow from the entity into the backing fields in the constructors. They go back to the
 * entity only through Update or UpdateLite, with Update also calling Save. Between those points
 * the wrapper and Entity can hold different values.
 */
namespace DataAccess.Entities {
	using System;
	using System.Collections.Generic;
	using SubSonic.Schema;
	using System.ComponentModel;

	/// <summary>
	/// Modèle web pour représenter une ArchivedDeviceTask.
	/// </summary>
	public class ArchivedDeviceTaskWS {

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Retourne l'instance de la classe source.
		/// </summary>
		public ArchivedDeviceTask Entity { get; private set; }

		public ArchivedDeviceTaskWS(ArchivedDeviceTask entity) {
			Entity = entity;
			Init();
		}

		/// <summary>
		/// Only the constructors call this, so the setters fill the fields before any handler is
		/// attached.
		/// </summary>
		private void Init() {
			Id = Entity.Id;
			IdDevice = Entity.IdDevice;
			Comment = Entity.Comment;
			RotorIndex = Entity.RotorIndex;
			Status = Entity.Status;
			IdCompatibility = Entity.IdCompatibility;
			LaunchDate = Entity.LaunchDate;
			IsArchived = Entity.IsArchived;
		}

		public void Update() {
			Entity.Id = Id;
			Entity.IdDevice = IdDevice;
			Entity.Comment = Comment;
			Entity.RotorIndex = RotorIndex;
			Entity.Status = Status;
			Entity.IdCompatibility = IdCompatibility;
			Entity.LaunchDate = LaunchDate;
			Entity.IsArchived = IsArchived;
			// The entity receives all eight values before Save is called; the empty UpdateFK adds
			// nothing after it.
			Entity.Save();
			UpdateFK();
		}

		/// <summary>
		/// Copies back exactly as Update does but skips Save, so the entity changes only in memory.
		/// </summary>
		public void UpdateLite() {
			Entity.Id = Id;
			Entity.IdDevice = IdDevice;
			Entity.Comment = Comment;
			Entity.RotorIndex = RotorIndex;
			Entity.Status = Status;
			Entity.IdCompatibility = IdCompatibility;
			Entity.LaunchDate = LaunchDate;
			Entity.IsArchived = IsArchived;
		}

		public ArchivedDeviceTaskWS() {
			Entity = new ArchivedDeviceTask();
			Init();
		}

		/// <summary>
		/// Reads the column list straight from the entity rather than from the wrapper's copied
		/// values.
		/// </summary>
		public IList<IColumn> Columns {
			get {
				return Entity.Columns;
			}
		}

		public override string ToString() {
			if (Entity != null) {
				return Entity.ToString();
			}
			else return base.ToString();
		}

		private void UpdateFK() {
		}

		private long idValue;
		public long Id {
			get {
				return idValue;
			}
			set {
				if (idValue != value) {
					idValue = value;
					OnPropertyChanged("Id");
				}
			}
		}

		private long idDeviceValue;
		public long IdDevice {
			get {
				return idDeviceValue;
			}
			set {
				if (idDeviceValue != value) {
					idDeviceValue = value;
					OnPropertyChanged("IdDevice");
				}
			}
		}

		private string commentValue;
		public string Comment {
			get {
				return commentValue;
			}
			set {
				if (commentValue != value) {
					commentValue = value;
					OnPropertyChanged("Comment");
				}
			}
		}

		private int rotorIndexValue;
		public int RotorIndex {
			get {
				return rotorIndexValue;
			}
			set {
				if (rotorIndexValue != value) {
					rotorIndexValue = value;
					OnPropertyChanged("RotorIndex");
				}
			}
		}

		private int statusValue;
		public int Status {
			get {
				return statusValue;
			}
			set {
				if (statusValue != value) {
					statusValue = value;
					OnPropertyChanged("Status");
				}
			}
		}

		private long idCompatibilityValue;
		public long IdCompatibility {
			get {
				return idCompatibilityValue;
			}
			set {
				if (idCompatibilityValue != value) {
					idCompatibilityValue = value;
					OnPropertyChanged("IdCompatibility");
				}
			}
		}

		private Nullable<DateTime> launchDateValue;
		public Nullable<DateTime> LaunchDate {
			get {
				return launchDateValue;
			}
			set {
				// Nullable DateTime compares by value: two nulls or two equal dates raise nothing,
				// while a date replacing null raises LaunchDate.
				if (launchDateValue != value) {
					launchDateValue = value;
					OnPropertyChanged("LaunchDate");
				}
			}
		}

		/// <summary>
		/// Kept as a short, matching the entity's IsArchived, and copied unchanged in both
		/// directions with no conversion to bool.
		/// </summary>
		private short isArchivedValue;
		public short IsArchived {
			get {
				return isArchivedValue;
			}
			set {
				if (isArchivedValue != value) {
					isArchivedValue = value;
					OnPropertyChanged("IsArchived");
				}
			}
		}
	}
}
