/*
 * Holds an editable copy of one ArchivedResultFunctionParameterValue entity's eight values: its
 * own id, the device task methodic id, the parameter and channel names, three optional ids and the
 * Value text. The constructors copy the entity into the backing fields. Each setter raises
 * PropertyChanged only on a real change. Update or UpdateLite copies everything back, and Update
 * then saves the entity.
 */
namespace DataAccess.Entities {
	using System;
	using System.Collections.Generic;
	using SubSonic.Schema;
	using System.ComponentModel;

	/// <summary>
	/// Modèle web pour représenter une ArchivedResultFunctionParameterValue.
	/// </summary>
	public class ArchivedResultFunctionParameterValueWS {

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Retourne l'instance de la classe source.
		/// </summary>
		public ArchivedResultFunctionParameterValue Entity { get; private set; }

		public ArchivedResultFunctionParameterValueWS(ArchivedResultFunctionParameterValue entity) {
			Entity = entity;
			Init();
		}

		/// <summary>
		/// Runs from the constructors only, so the copied values land in the fields while no
		/// handler can have subscribed.
		/// </summary>
		private void Init() {
			Id = Entity.Id;
			IdDeviceTaskMethodic = Entity.IdDeviceTaskMethodic;
			ResultFunctionParameterName = Entity.ResultFunctionParameterName;
			ChannelName = Entity.ChannelName;
			IdReactionMix = Entity.IdReactionMix;
			IdSample = Entity.IdSample;
			IdReagent = Entity.IdReagent;
			Value = Entity.Value;
		}

		public void Update() {
			Entity.Id = Id;
			Entity.IdDeviceTaskMethodic = IdDeviceTaskMethodic;
			Entity.ResultFunctionParameterName = ResultFunctionParameterName;
			Entity.ChannelName = ChannelName;
			Entity.IdReactionMix = IdReactionMix;
			Entity.IdSample = IdSample;
			Entity.IdReagent = IdReagent;
			Entity.Value = Value;
			// All eight values are copied before Save, so the saved entity matches the wrapper.
			// UpdateFK is empty, so nothing runs after the save.
			Entity.Save();
			UpdateFK();
		}

		/// <summary>
		/// Same copy as Update with no Save, leaving the entity changed but unsaved.
		/// </summary>
		public void UpdateLite() {
			Entity.Id = Id;
			Entity.IdDeviceTaskMethodic = IdDeviceTaskMethodic;
			Entity.ResultFunctionParameterName = ResultFunctionParameterName;
			Entity.ChannelName = ChannelName;
			Entity.IdReactionMix = IdReactionMix;
			Entity.IdSample = IdSample;
			Entity.IdReagent = IdReagent;
			Entity.Value = Value;
		}

		/// <summary>
		/// Creates a fresh entity, so the wrapper starts from that entity's defaults, including
		/// whatever Id it has before any save.
		/// </summary>
		public ArchivedResultFunctionParameterValueWS() {
			Entity = new ArchivedResultFunctionParameterValue();
			Init();
		}

		/// <summary>
		/// Delegates to the entity, so the list reflects its schema, not the wrapper's copied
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

		private long idDeviceTaskMethodicValue;
		public long IdDeviceTaskMethodic {
			get {
				return idDeviceTaskMethodicValue;
			}
			set {
				if (idDeviceTaskMethodicValue != value) {
					idDeviceTaskMethodicValue = value;
					OnPropertyChanged("IdDeviceTaskMethodic");
				}
			}
		}

		private string resultFunctionParameterNameValue;
		public string ResultFunctionParameterName {
			get {
				return resultFunctionParameterNameValue;
			}
			set {
				// String != compares text, so setting the same name again raises nothing, while
				// null and an empty name count as different.
				if (resultFunctionParameterNameValue != value) {
					resultFunctionParameterNameValue = value;
					OnPropertyChanged("ResultFunctionParameterName");
				}
			}
		}

		private string channelNameValue;
		public string ChannelName {
			get {
				return channelNameValue;
			}
			set {
				if (channelNameValue != value) {
					channelNameValue = value;
					OnPropertyChanged("ChannelName");
				}
			}
		}

		private Nullable<long> idReactionMixValue;
		public Nullable<long> IdReactionMix {
			get {
				return idReactionMixValue;
			}
			set {
				// Nullable != treats null as unequal to any number: null to 3 raises
				// IdReactionMix, null to null does not.
				if (idReactionMixValue != value) {
					idReactionMixValue = value;
					OnPropertyChanged("IdReactionMix");
				}
			}
		}

		private Nullable<long> idSampleValue;
		public Nullable<long> IdSample {
			get {
				return idSampleValue;
			}
			set {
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

		private string valueValue;
		public string Value {
			get {
				return valueValue;
			}
			set {
				if (valueValue != value) {
					valueValue = value;
					OnPropertyChanged("Value");
				}
			}
		}
	}
}
