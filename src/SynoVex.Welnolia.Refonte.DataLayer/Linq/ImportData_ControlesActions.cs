/*
 * Maps each row of the ImportData.ControlesActions table onto one object for LINQ to SQL queries,
 * with one property per column. On load, the framework writes straight into the private field
 * named by each Storage setting. Application code reads and writes through the properties instead.
 * The objects share no state and need no call order. Each setter only skips assigning a value
 * equal to the current one, and none raises change notifications or validates its input.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {

	/// <summary>
	/// The Name gives the schema and the table, ImportData and ControlesActions. No column declared
	/// in this class is marked IsPrimaryKey.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportData.ControlesActions")]
	public class ImportData_ControlesActions : EntityBase {

		/// <summary>
		/// Each backing field must keep the exact name quoted in its column's Storage setting. LINQ
		/// to SQL looks the field up by that string when it builds the mapping, so a rename on one
		/// side only breaks the mapping at runtime, not at compile time.
		/// </summary>
		private short _Id;

		private bool _Bloquant;

		private byte _Priorite;

		private bool _Forcage;

		/// <summary>
		/// This is the only nullable numeric field because IdCalipse is the only numeric column
		/// whose DbType lacks NOT NULL.
		/// </summary>
		private System.Nullable<int> _IdCalipse;

		private string _NoWelnolia;

		private string _Import;

		private string _CaFd;

		private string _Libelle;

		private string _Emetteur;

		private string _CircuitEtEcranOrigine;

		private string _Service;

		private string _Destinataire;

		private string _BLO;

		private string _PRI;

		private string _ACC;

		private string _Type;

		private string _PremierEcranDeTraitement;

		private string _F;

		private string _ReaffectationInterne;

		private string _EvenementsLibelle;

		private string _EvenementsCode;

		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create one instance per materialized
		/// row. Fields hold their defaults (0, false, null) until the row's values are written in.
		/// </summary>
		public ImportData_ControlesActions() {
		}

		/// <summary>
		/// No Name is given, so the column name defaults to the property name, as for every column
		/// in this class. Renaming the property therefore changes which column it maps to.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", DbType = "SmallInt NOT NULL")]
		public short Id {
			get {
				return this._Id;
			}
			set {
				// The comparison only avoids rewriting an equal value; nothing else happens on
				// set.
				if ((this._Id != value)) {
					this._Id = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Bloquant", DbType = "Bit NOT NULL")]
		public bool Bloquant {
			get {
				return this._Bloquant;
			}
			set {
				if ((this._Bloquant != value)) {
					this._Bloquant = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Priorite", DbType = "TinyInt NOT NULL")]
		public byte Priorite {
			get {
				return this._Priorite;
			}
			set {
				if ((this._Priorite != value)) {
					this._Priorite = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Forcage", DbType = "Bit NOT NULL")]
		public bool Forcage {
			get {
				return this._Forcage;
			}
			set {
				if ((this._Forcage != value)) {
					this._Forcage = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdCalipse", DbType = "Int")]
		public System.Nullable<int> IdCalipse {
			get {
				return this._IdCalipse;
			}
			set {
				// Nullable comparison is lifted here. Null against null counts as equal and skips
				// the write, while null against 5 counts as different and assigns.
				if ((this._IdCalipse != value)) {
					this._IdCalipse = value;
				}
			}
		}

		/// <summary>
		/// CanBeNull = false declares this column non-nullable to the mapping, matching the NOT
		/// NULL in DbType. The setter itself still accepts null. NVarChar(255) caps the stored text
		/// at 255 characters, and nothing here truncates longer strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NoWelnolia", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string NoWelnolia {
			get {
				return this._NoWelnolia;
			}
			set {
				// String != compares contents ordinally. Assigning an equal but distinct string
				// instance therefore leaves the field untouched.
				if ((this._NoWelnolia != value)) {
					this._NoWelnolia = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Import", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string Import {
			get {
				return this._Import;
			}
			set {
				if ((this._Import != value)) {
					this._Import = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CaFd", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string CaFd {
			get {
				return this._CaFd;
			}
			set {
				if ((this._CaFd != value)) {
					this._CaFd = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Libelle", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string Libelle {
			get {
				return this._Libelle;
			}
			set {
				if ((this._Libelle != value)) {
					this._Libelle = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Emetteur", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string Emetteur {
			get {
				return this._Emetteur;
			}
			set {
				if ((this._Emetteur != value)) {
					this._Emetteur = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CircuitEtEcranOrigine", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string CircuitEtEcranOrigine {
			get {
				return this._CircuitEtEcranOrigine;
			}
			set {
				if ((this._CircuitEtEcranOrigine != value)) {
					this._CircuitEtEcranOrigine = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Service", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string Service {
			get {
				return this._Service;
			}
			set {
				if ((this._Service != value)) {
					this._Service = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Destinataire", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string Destinataire {
			get {
				return this._Destinataire;
			}
			set {
				if ((this._Destinataire != value)) {
					this._Destinataire = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_BLO", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string BLO {
			get {
				return this._BLO;
			}
			set {
				if ((this._BLO != value)) {
					this._BLO = value;
				}
			}
		}

		/// <summary>
		/// PRI and F are the only text columns declared without NOT NULL and without CanBeNull =
		/// false. They are the text values that may legitimately come back null from the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PRI", DbType = "NVarChar(255)")]
		public string PRI {
			get {
				return this._PRI;
			}
			set {
				if ((this._PRI != value)) {
					this._PRI = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ACC", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string ACC {
			get {
				return this._ACC;
			}
			set {
				if ((this._ACC != value)) {
					this._ACC = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Type", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string Type {
			get {
				return this._Type;
			}
			set {
				if ((this._Type != value)) {
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PremierEcranDeTraitement", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string PremierEcranDeTraitement {
			get {
				return this._PremierEcranDeTraitement;
			}
			set {
				if ((this._PremierEcranDeTraitement != value)) {
					this._PremierEcranDeTraitement = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_F", DbType = "NVarChar(255)")]
		public string F {
			get {
				return this._F;
			}
			set {
				if ((this._F != value)) {
					this._F = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ReaffectationInterne", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string ReaffectationInterne {
			get {
				return this._ReaffectationInterne;
			}
			set {
				if ((this._ReaffectationInterne != value)) {
					this._ReaffectationInterne = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EvenementsLibelle", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string EvenementsLibelle {
			get {
				return this._EvenementsLibelle;
			}
			set {
				if ((this._EvenementsLibelle != value)) {
					this._EvenementsLibelle = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EvenementsCode", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
		public string EvenementsCode {
			get {
				return this._EvenementsCode;
			}
			set {
				if ((this._EvenementsCode != value)) {
					this._EvenementsCode = value;
				}
			}
		}
	}
}
