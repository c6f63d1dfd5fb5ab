/*
 * Maps each row of the ImportData.UNLOCODECountryCodes table onto an object for LINQ to SQL, with
 * all columns as nullable text. A two-character country code sits beside four unbounded
 * NVarChar(MAX) subdivision columns and a sort-order column. On load the framework writes the
 * Storage-named fields directly, and the setters only skip equal values.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {

	[global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportData.UNLOCODECountryCodes")]
	public class ImportData_UNLOCODECountryCodes : EntityBase {

		private string _CountryCode;

		private string _CountryName;

		private string _SubdivisionDesc;

		private string _SubdivisionListSource;

		private string _SubdivisionCodeSource;

		private string _SubdivisionRemarks;

		private string _COSuSortOrder;

		public ImportData_UNLOCODECountryCodes() {
		}

		/// <summary>
		/// The value is limited to 2 characters, the same width as Country in
		/// ImportData_UNLOCODECodeList and SUCountry in ImportData_UNLOCODESubdivisionCodes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CountryCode", DbType = "NVarChar(2)")]
		public string CountryCode {
			get {
				return this._CountryCode;
			}
			set {
				if ((this._CountryCode != value)) {
					this._CountryCode = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CountryName", DbType = "NVarChar(255)")]
		public string CountryName {
			get {
				return this._CountryName;
			}
			set {
				if ((this._CountryName != value)) {
					this._CountryName = value;
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never is set on each of the four NVarChar(MAX) columns in this class. It
		/// keeps their large text out of the concurrency check LINQ to SQL places in an UPDATE's
		/// WHERE clause, so changes to them never cause a conflict on their own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SubdivisionDesc", DbType = "NVarChar(MAX)", UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string SubdivisionDesc {
			get {
				return this._SubdivisionDesc;
			}
			set {
				if ((this._SubdivisionDesc != value)) {
					this._SubdivisionDesc = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SubdivisionListSource", DbType = "NVarChar(MAX)", UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string SubdivisionListSource {
			get {
				return this._SubdivisionListSource;
			}
			set {
				if ((this._SubdivisionListSource != value)) {
					this._SubdivisionListSource = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SubdivisionCodeSource", DbType = "NVarChar(MAX)", UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string SubdivisionCodeSource {
			get {
				return this._SubdivisionCodeSource;
			}
			set {
				if ((this._SubdivisionCodeSource != value)) {
					this._SubdivisionCodeSource = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SubdivisionRemarks", DbType = "NVarChar(MAX)", UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string SubdivisionRemarks {
			get {
				return this._SubdivisionRemarks;
			}
			set {
				if ((this._SubdivisionRemarks != value)) {
					this._SubdivisionRemarks = value;
				}
			}
		}

		/// <summary>
		/// The sort order is stored as text, so ordering by it is lexical rather than numeric. For
		/// example, "10" sorts before "9" unless the values are converted first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_COSuSortOrder", DbType = "NVarChar(255)")]
		public string COSuSortOrder {
			get {
				return this._COSuSortOrder;
			}
			set {
				if ((this._COSuSortOrder != value)) {
					this._COSuSortOrder = value;
				}
			}
		}
	}
}
