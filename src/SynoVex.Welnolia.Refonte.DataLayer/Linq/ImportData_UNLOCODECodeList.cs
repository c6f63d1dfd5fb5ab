/*
 * Maps each row of the ImportData.UNLOCODECodeList table onto an object whose properties mirror
 * its text columns one for one. Every column is nullable text of its own declared width, so any
 * value, including dates and coordinates, arrives as an unparsed string. LINQ to SQL fills the
 * fields named by each Storage setting on load, and the setters only skip equal values. No column
 * declared here is marked as a primary key.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {

	[global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportData.UNLOCODECodeList")]
	public class ImportData_UNLOCODECodeList : EntityBase {

		private string _Change;

		private string _Country;

		private string _Location;

		private string _Name;

		/// <summary>
		/// This field has no access modifier, but class members default to private in C#, so it is
		/// as private as the others.
		/// </summary>
		string _NameWoDiacritics;

		private string _Subdivision;

		private string _Status;

		private string _Function;

		private string _Date;

		private string _IATA;

		private string _Coordinates;

		private string _Remarks;

		public ImportData_UNLOCODECodeList() {
		}

		/// <summary>
		/// Column widths vary here: Change 3, Country 2, Location 5 and Subdivision 4 characters.
		/// Nothing on the C# side enforces these limits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Change", DbType = "NVarChar(3)")]
		public string Change {
			get {
				return this._Change;
			}
			set {
				if ((this._Change != value)) {
					this._Change = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Country", DbType = "NVarChar(2)")]
		public string Country {
			get {
				return this._Country;
			}
			set {
				if ((this._Country != value)) {
					this._Country = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Location", DbType = "NVarChar(5)")]
		public string Location {
			get {
				return this._Location;
			}
			set {
				if ((this._Location != value)) {
					this._Location = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Name", DbType = "NVarChar(255)")]
		public string Name {
			get {
				return this._Name;
			}
			set {
				if ((this._Name != value)) {
					this._Name = value;
				}
			}
		}

		/// <summary>
		/// This is an independent column. Nothing here derives it from Name, so keeping the two
		/// consistent falls to whatever fills the table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NameWoDiacritics", DbType = "NVarChar(255)")]
		public string NameWoDiacritics {
			get {
				return this._NameWoDiacritics;
			}
			set {
				if ((this._NameWoDiacritics != value)) {
					this._NameWoDiacritics = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Subdivision", DbType = "NVarChar(4)")]
		public string Subdivision {
			get {
				return this._Subdivision;
			}
			set {
				if ((this._Subdivision != value)) {
					this._Subdivision = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Status", DbType = "NVarChar(2)")]
		public string Status {
			get {
				return this._Status;
			}
			set {
				if ((this._Status != value)) {
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Function", DbType = "NVarChar(10)")]
		public string Function {
			get {
				return this._Function;
			}
			set {
				if ((this._Function != value)) {
					this._Function = value;
				}
			}
		}

		/// <summary>
		/// The column is NVarChar(4) text mapped to string rather than DateTime, so no date parsing
		/// happens when a row is loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Date", DbType = "NVarChar(4)")]
		public string Date {
			get {
				return this._Date;
			}
			set {
				if ((this._Date != value)) {
					this._Date = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IATA", DbType = "NVarChar(4)")]
		public string IATA {
			get {
				return this._IATA;
			}
			set {
				if ((this._IATA != value)) {
					this._IATA = value;
				}
			}
		}

		/// <summary>
		/// Coordinates are kept as up to 20 characters of text, with no numeric parsing or
		/// validation in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Coordinates", DbType = "NVarChar(20)")]
		public string Coordinates {
			get {
				return this._Coordinates;
			}
			set {
				if ((this._Coordinates != value)) {
					this._Coordinates = value;
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never keeps this unbounded NVarChar(MAX) column out of the optimistic
		/// concurrency comparison that LINQ to SQL adds to the WHERE clause of its UPDATE
		/// statements.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Remarks", DbType = "NVarChar(MAX)", UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string Remarks {
			get {
				return this._Remarks;
			}
			set {
				if ((this._Remarks != value)) {
					this._Remarks = value;
				}
			}
		}
	}
}
