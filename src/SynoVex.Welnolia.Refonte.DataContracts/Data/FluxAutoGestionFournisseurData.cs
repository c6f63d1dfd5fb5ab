/*
 * Holds one row of values, mostly strings and flags each paired with its own Color and
 * BackgroundColor strings, and reports changes through INotifyPropertyChanged. Every property with
 * a backing field uses the same setter pattern: compare, store, then call NotifyPropertyChanged
 * with its own name, so an unchanged value raises nothing. Id, IdFournisseur, the two dates and
 * idUtilisateurModification are auto-properties and raise no event. The constructor sets only Id,
 * and ShallowCopy gives a separate row object that keeps the same subscribers.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data {
	[DataContract]
	public class FluxAutoGestionFournisseurData : INotifyPropertyChanged {
		/// <summary>
		/// Raises PropertyChanged with the given name; the null-conditional call makes it a no-op
		/// while nobody has subscribed, for example when setters run during deserialization.
		/// </summary>
		public void NotifyPropertyChanged(string info) {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
		}

		/// <summary>
		/// MemberwiseClone copies every field, including the delegate behind PropertyChanged, so a
		/// handler attached to the original is also called when the copy changes, with the copy as
		/// sender; strings and bools need no deeper copy.
		/// </summary>
		public FluxAutoGestionFournisseurData ShallowCopy() {
			return (FluxAutoGestionFournisseurData) MemberwiseClone();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[DataMember]
		public int Id {
			get;
			set;
		}

		[DataMember]
		public int IdFournisseur {
			get;
			set;
		}

		/// <summary>
		/// Auto-properties like this one change without any PropertyChanged event, so a bound view
		/// does not see updates to them.
		/// </summary>
		[DataMember]
        public DateTime DateCreation {
			get;
			set;
		}

		[DataMember]
        public DateTime DateModification {
			get;
			set;
		}

		/// <summary>
		/// Its serialized name follows the property name as written, lower-case first letter
		/// included, since DataMember sets no Name.
		/// </summary>
		[DataMember]
		public int idUtilisateurModification {
			get;
			set;
		}

		private string m_Fournisseur;
		[DataMember]
		public string Fournisseur {
			get {
				return m_Fournisseur;
			}
			set {
				// String == compares values ordinally, so assigning an equal string is ignored,
				// while null and empty count as different and do raise the event.
				if (m_Fournisseur == value)
					return;

				m_Fournisseur = value;
				// The literal must match the property name exactly for bindings to pick up the
				// change; renaming the property without updating it stops those updates.
				NotifyPropertyChanged("Fournisseur");
			}
		}

		private string m_FournisseurColor;
		[DataMember]
        public string FournisseurColor {
			get {
				return m_FournisseurColor;
			}
			set {
				if (m_FournisseurColor == value)
					return;

				m_FournisseurColor = value;
				NotifyPropertyChanged("FournisseurColor");
			}
		}

		private string m_FournisseurBackgroundColor;
		[DataMember]
        public string FournisseurBackgroundColor {
			get { return m_FournisseurBackgroundColor; }
			set {
				if (m_FournisseurBackgroundColor == value)
					return;

				m_FournisseurBackgroundColor = value;
				NotifyPropertyChanged("FournisseurBackgroundColor");
			}
		}

		/// <summary>
		/// Starts false, so setting false on a new row raises nothing because the check sees no
		/// change.
		/// </summary>
		private bool m_actif;
        [DataMember]
		public bool Actif {
			get { return m_actif; }
			set {
				if (m_actif == value)
					return;

				m_actif = value;
				NotifyPropertyChanged("Actif");
			}
		}

		private string m_ActifColor;
		[DataMember]
        public string ActifColor {
			get {
				return m_ActifColor;
			}
			set {
				if (m_ActifColor == value)
					return;

				m_ActifColor = value;
				NotifyPropertyChanged("ActifColor");
			}
		}

		private string m_ActifBackgroundColor;
		[DataMember]
        public string ActifBackgroundColor {
			get { return m_ActifBackgroundColor; }
			set {
				if (m_ActifBackgroundColor == value)
					return;

				m_ActifBackgroundColor = value;
				NotifyPropertyChanged("ActifBackgroundColor");
			}
		}

		private bool m_MajDilicom;
		[DataMember]
		public bool MajDilicom {
			get { return m_MajDilicom; }
			set {
				if (m_MajDilicom == value)
					return;

				m_MajDilicom = value;
				NotifyPropertyChanged("MajDilicom");
			}
		}

		private string m_MajDilicomColor;
		[DataMember]
        public string MajDilicomColor {
			get {
				return m_MajDilicomColor;
			}
			set {
				if (m_MajDilicomColor == value)
					return;

				m_MajDilicomColor = value;
				NotifyPropertyChanged("MajDilicomColor");
			}
		}

		private string m_MajDilicomBackgroundColor;
		[DataMember]
        public string MajDilicomBackgroundColor {
			get { return m_MajDilicomBackgroundColor; }
			set {
				if (m_MajDilicomBackgroundColor == value)
					return;

				m_MajDilicomBackgroundColor = value;
				NotifyPropertyChanged("MajDilicomBackgroundColor");
			}
		}

        private bool m_EligibleAPLH;
		[DataMember]
		public bool EligibleAPLH {
			get { return m_EligibleAPLH; }
			set {
				if (m_EligibleAPLH == value)
					return;

				m_EligibleAPLH = value;
				NotifyPropertyChanged("EligibleAPLH");
			}
		}

		private string m_EligibleAPLHColor;
		[DataMember]
        public string EligibleAPLHColor {
			get {
				return m_EligibleAPLHColor;
			}
			set {
				if (m_EligibleAPLHColor == value)
					return;

				m_EligibleAPLHColor = value;
				NotifyPropertyChanged("EligibleAPLHColor");
			}
		}

		private string m_EligibleAPLHBackgroundColor;
		[DataMember]
        public string EligibleAPLHBackgroundColor {
			get { return m_EligibleAPLHBackgroundColor; }
			set {
				if (m_EligibleAPLHBackgroundColor == value)
					return;

				m_EligibleAPLHBackgroundColor = value;
				NotifyPropertyChanged("EligibleAPLHBackgroundColor");
			}
		}

		private bool m_EligibleLDSLH;
		[DataMember]
		public bool EligibleLDSLH {
			get { return m_EligibleLDSLH; }
			set {
				if (m_EligibleLDSLH == value)
					return;

				m_EligibleLDSLH = value;
				NotifyPropertyChanged("EligibleLDSLH");
			}
		}

		private string m_EligibleLDSLHColor;
		[DataMember]
        public string EligibleLDSLHColor {
			get {
				return m_EligibleLDSLHColor;
			}
			set {
				if (m_EligibleLDSLHColor == value)
					return;
				m_EligibleLDSLHColor = value;
				NotifyPropertyChanged("EligibleLDSLHColor");
			}
		}

		private string m_EligibleLDSLHBackgroundColor;
		[DataMember]
        public string EligibleLDSLHBackgroundColor {
			get { return m_EligibleLDSLHBackgroundColor; }
			set {
				if (m_EligibleLDSLHBackgroundColor == value)
					return;

				m_EligibleLDSLHBackgroundColor = value;
				NotifyPropertyChanged("EligibleLDSLHBackgroundColor");
			}
		}

		private bool m_Export;
		[DataMember]
		public bool Export {
			get { return m_Export; }
			set {
				if (m_Export == value)
					return;

				m_Export = value;
				NotifyPropertyChanged("Export");
			}
		}

		private string m_ExportColor;
		[DataMember]
        public string ExportColor {
			get {
				return m_ExportColor;
			}
			set {
				if (m_ExportColor == value)
					return;

				m_ExportColor = value;
				NotifyPropertyChanged("ExportColor");
			}
		}

		private string m_ExportBackgroundColor;
		[DataMember]
        public string ExportBackgroundColor {
			get { return m_ExportBackgroundColor; }
			set {
				if (m_ExportBackgroundColor == value)
					return;

				m_ExportBackgroundColor = value;
				NotifyPropertyChanged("ExportBackgroundColor");
			}
		}

		private string m_ExportName;
		[DataMember]
        public string ExportName {
			get {
				return m_ExportName;
			}
			set {
				if (m_ExportName == value)
					return;

				m_ExportName = value;
				NotifyPropertyChanged("ExportName");
			}
		}

		private string m_ExportNameColor;
		[DataMember]
        public string ExportNameColor {
			get {
				return m_ExportNameColor;
			}
			set {
				if (m_ExportNameColor == value)
					return;

				m_ExportNameColor = value;
				NotifyPropertyChanged("ExportNameColor");
			}
		}

		private string m_ExportNameBackgroundColor;
		[DataMember]
        public string ExportNameBackgroundColor {
			get { return m_ExportNameBackgroundColor; }
			set {
				if (m_ExportNameBackgroundColor == value)
					return;

				m_ExportNameBackgroundColor = value;
				NotifyPropertyChanged("ExportNameBackgroundColor");
			}
		}

		/// <summary>
		/// DataContractSerializer does not call constructors, so it needs no parameterless one;
		/// every other field keeps its default, null for strings and false for flags, until set.
		/// </summary>
		public FluxAutoGestionFournisseurData(int pId) {
            Id = pId;
		}
	}
}
