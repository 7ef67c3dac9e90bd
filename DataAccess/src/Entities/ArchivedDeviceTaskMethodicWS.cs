/*
 * Holds an editable copy of one ArchivedDeviceTaskMethodic entity's eight values, from its ids to
 * Status and ErrorMessage, and raises PropertyChanged when one changes. A constructor copies the
 * entity into the backing fields, edits stay in the wrapper, and Update or UpdateLite writes all
 * eight back; only Update then saves the entity. The wrapper never rereads Entity after
 * construction, so changes made on it directly are not reflected in these properties.
 */
namespace DataAccess.Entities {
	using System;
	using System.Collections.Generic;
	using SubSonic.Schema;
	using System.ComponentModel;

	/// <summary>
	/// Modèle web pour représenter une ArchivedDeviceTaskMethodic.
	/// </summary>
	public class ArchivedDeviceTaskMethodicWS {

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Retourne l'instance de la classe source.
		/// </summary>
		public ArchivedDeviceTaskMethodic Entity { get; private set; }

		public ArchivedDeviceTaskMethodicWS(ArchivedDeviceTaskMethodic entity) {
			Entity = entity;
			Init();
		}

		/// <summary>
		/// Called only by the constructors, so the setters below store values while no
		/// PropertyChanged handler can be attached yet.
		/// </summary>
		private void Init() {
			Id = Entity.Id;
			IdTask = Entity.IdTask;
			IdMethodic = Entity.IdMethodic;
			IdSerie = Entity.IdSerie;
			ReagentsState = Entity.ReagentsState;
			Color = Entity.Color;
			Status = Entity.Status;
			ErrorMessage = Entity.ErrorMessage;
		}

		public void Update() {
			Entity.Id = Id;
			Entity.IdTask = IdTask;
			Entity.IdMethodic = IdMethodic;
			Entity.IdSerie = IdSerie;
			Entity.ReagentsState = ReagentsState;
			Entity.Color = Color;
			Entity.Status = Status;
			Entity.ErrorMessage = ErrorMessage;
			// Saves only after every field is copied back. UpdateFK is empty, so Update ends with
			// the save.
			Entity.Save();
			UpdateFK();
		}

		/// <summary>
		/// Copies back like Update but does not call Save on the entity.
		/// </summary>
		public void UpdateLite() {
			Entity.Id = Id;
			Entity.IdTask = IdTask;
			Entity.IdMethodic = IdMethodic;
			Entity.IdSerie = IdSerie;
			Entity.ReagentsState = ReagentsState;
			Entity.Color = Color;
			Entity.Status = Status;
			Entity.ErrorMessage = ErrorMessage;
		}

		/// <summary>
		/// Starts from a new entity, so every property begins at that entity's default values.
		/// </summary>
		public ArchivedDeviceTaskMethodicWS() {
			Entity = new ArchivedDeviceTaskMethodic();
			Init();
		}

		public IList<IColumn> Columns {
			get {
				return Entity.Columns;
			}
		}

		/// <summary>
		/// Falls back to the default object text only when Entity is null; otherwise the entity's
		/// own text is returned.
		/// </summary>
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

		private long idTaskValue;
		public long IdTask {
			get {
				return idTaskValue;
			}
			set {
				if (idTaskValue != value) {
					idTaskValue = value;
					OnPropertyChanged("IdTask");
				}
			}
		}

		private long idMethodicValue;
		public long IdMethodic {
			get {
				return idMethodicValue;
			}
			set {
				if (idMethodicValue != value) {
					idMethodicValue = value;
					OnPropertyChanged("IdMethodic");
				}
			}
		}

		private Nullable<long> idSerieValue;
		public Nullable<long> IdSerie {
			get {
				return idSerieValue;
			}
			set {
				if (idSerieValue != value) {
					idSerieValue = value;
					OnPropertyChanged("IdSerie");
				}
			}
		}

		private int reagentsStateValue;
		public int ReagentsState {
			get {
				return reagentsStateValue;
			}
			set {
				if (reagentsStateValue != value) {
					reagentsStateValue = value;
					OnPropertyChanged("ReagentsState");
				}
			}
		}

		private string colorValue;
		public string Color {
			get {
				return colorValue;
			}
			set {
				// C# string != compares contents, so assigning an equal string from elsewhere
				// raises no event, while changing null to an empty string does raise one.
				if (colorValue != value) {
					colorValue = value;
					OnPropertyChanged("Color");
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

		private string errorMessageValue;
		public string ErrorMessage {
			get {
				return errorMessageValue;
			}
			set {
				if (errorMessageValue != value) {
					errorMessageValue = value;
					OnPropertyChanged("ErrorMessage");
				}
			}
		}
	}
}
