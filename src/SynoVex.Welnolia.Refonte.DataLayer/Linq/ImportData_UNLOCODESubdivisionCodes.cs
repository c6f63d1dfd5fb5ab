/*
 * Maps rows of the ImportData.UNLOCODESubdivisionCodes table onto objects carrying a country code,
 * a subdivision code and a name, all as nullable text. The framework fills the Storage-named
 * fields when rows load, and the setters only skip equal values.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {

	[global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportData.UNLOCODESubdivisionCodes")]
	public class ImportData_UNLOCODESubdivisionCodes : EntityBase {

		private string _SUCountry;

		private string _SUCode;

		private string _SUName;

		public ImportData_UNLOCODESubdivisionCodes() {
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SUCountry", DbType = "NVarChar(2)")]
		public string SUCountry {
			get {
				return this._SUCountry;
			}
			set {
				if ((this._SUCountry != value)) {
					this._SUCountry = value;
				}
			}
		}

		/// <summary>
		/// The code is limited to 4 characters and SUCountry to 2. These are the same widths as
		/// Subdivision and Country in ImportData_UNLOCODECodeList.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SUCode", DbType = "NVarChar(4)")]
		public string SUCode {
			get {
				return this._SUCode;
			}
			set {
				if ((this._SUCode != value)) {
					this._SUCode = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SUName", DbType = "NVarChar(255)")]
		public string SUName {
			get {
				return this._SUName;
			}
			set {
				if ((this._SUName != value)) {
					this._SUName = value;
				}
			}
		}
	}
}
