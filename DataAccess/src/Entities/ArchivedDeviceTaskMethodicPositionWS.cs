/*
 * Holds an editable copy of one ArchivedDeviceTaskMethodicPosition entity's six values and raises
 * PropertyChanged when one of them changes. The constructors copy the entity's values into the
 * backing fields. Edits then stay in the wrapper until Update or UpdateLite writes all six back,
 * and only Update goes on to call the entity's Save. Values changed directly on Entity after
 * construction are not seen here, because Init runs only from the constructors.
 */
namespace DataAccess.Entities {
	using System;
	using System.Collections.Generic;
	using SubSonic.Schema;
	using System.ComponentModel;

	/// <summary>
	/// Modèle web pour représenter une ArchivedDeviceTaskMethodicPosition.
	/// </summary>
	public class ArchivedDeviceTaskMethodicPositionWS {

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Retourne l'instance de la classe source.
		/// </summary>
		public ArchivedDeviceTaskMethodicPosition Entity { get; private set; }

		public ArchivedDeviceTaskMethodicPositionWS(ArchivedDeviceTaskMethodicPosition entity) {
			Entity = entity;
			Init();
		}

		/// <summary>
		/// Runs only inside a constructor, before any handler can subscribe, so the setters fill
		/// the fields without anyone being notified. A null entity given to the other constructor
		/// fails here on Entity.Id.
		/// </summary>
		private void Init() {
			Id = Entity.Id;
			IdTaskMethodic = Entity.IdTaskMethodic;
			PositionNum = Entity.PositionNum;
			IdSample = Entity.IdSample;
			IdReagent = Entity.IdReagent;
			Color = Entity.Color;
		}

		public void Update() {
			Entity.Id = Id;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.PositionNum = PositionNum;
			Entity.IdSample = IdSample;
			Entity.IdReagent = IdReagent;
			Entity.Color = Color;
			// Save comes after all six values are copied, so the entity is saved with every value
			// in place. UpdateFK has an empty body, so nothing follows the save.
			Entity.Save();
			UpdateFK();
		}

		/// <summary>
		/// Same copy as Update but without Save, leaving the entity changed in memory until a
		/// caller saves it.
		/// </summary>
		public void UpdateLite() {
			Entity.Id = Id;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.PositionNum = PositionNum;
			Entity.IdSample = IdSample;
			Entity.IdReagent = IdReagent;
			Entity.Color = Color;
		}

		public ArchivedDeviceTaskMethodicPositionWS() {
			Entity = new ArchivedDeviceTaskMethodicPosition();
			Init();
		}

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

		private long idTaskMethodicValue;
		public long IdTaskMethodic {
			get {
				return idTaskMethodicValue;
			}
			set {
				if (idTaskMethodicValue != value) {
					idTaskMethodicValue = value;
					OnPropertyChanged("IdTaskMethodic");
				}
			}
		}

		private int positionNumValue;
		public int PositionNum {
			get {
				return positionNumValue;
			}
			set {
				if (positionNumValue != value) {
					positionNumValue = value;
					OnPropertyChanged("PositionNum");
				}
			}
		}

		private Nullable<long> idSampleValue;
		public Nullable<long> IdSample {
			get {
				return idSampleValue;
			}
			set {
				// Lifted != on nullable longs: setting null over null raises nothing, while 5 over
				// null or null over 5 raises IdSample.
				if (idSampleValue != value) {
					idSampleValue = value;
					OnPropertyChanged("IdSample");
				}
			}
		}

		private Nullable<long> idReagentValue;
		public Nullable<long> IdReagent {
			get {
				return idReagentValue;
			}
			set {
				if (idReagentValue != value) {
					idReagentValue = value;
					OnPropertyChanged("IdReagent");
				}
			}
		}

		private string colorValue;
		public string Color {
			get {
				return colorValue;
			}
			set {
				if (colorValue != value) {
					colorValue = value;
					OnPropertyChanged("Color");
				}
			}
		}
	}
}
