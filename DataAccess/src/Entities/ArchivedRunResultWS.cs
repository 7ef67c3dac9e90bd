/*
 * Holds an editable copy of one ArchivedRunResult entity's four ids and raises PropertyChanged
 * when one changes. The constructors copy the entity's ids into the backing fields. Update copies
 * them back and saves the entity, while UpdateLite copies them without saving. All four ids are
 * plain longs, so none of them can hold null.
 */
namespace DataAccess.Entities {
	using System.Collections.Generic;
	using SubSonic.Schema;
	using System.ComponentModel;

	/// <summary>
	/// Modèle web pour représenter une ArchivedRunResult.
	/// </summary>
	public class ArchivedRunResultWS {

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Retourne l'instance de la classe source.
		/// </summary>
		public ArchivedRunResult Entity { get; private set; }

		public ArchivedRunResultWS(ArchivedRunResult entity) {
			Entity = entity;
			Init();
		}

		/// <summary>
		/// Runs only from the constructors, before any handler can subscribe, so no change events
		/// reach anyone.
		/// </summary>
		private void Init() {
			Id = Entity.Id;
			IdReagent = Entity.IdReagent;
			IdTaskMethodic = Entity.IdTaskMethodic;
			IdTask = Entity.IdTask;
		}

		public void Update() {
			Entity.Id = Id;
			Entity.IdReagent = IdReagent;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.IdTask = IdTask;
			// Save runs after all four ids are copied; the empty UpdateFK adds nothing after it.
			Entity.Save();
			UpdateFK();
		}

		/// <summary>
		/// Copies the four ids back without calling Save on the entity.
		/// </summary>
		public void UpdateLite() {
			Entity.Id = Id;
			Entity.IdReagent = IdReagent;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.IdTask = IdTask;
		}

		public ArchivedRunResultWS() {
			Entity = new ArchivedRunResult();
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

		private long idReagentValue;
		public long IdReagent {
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
	}
}
