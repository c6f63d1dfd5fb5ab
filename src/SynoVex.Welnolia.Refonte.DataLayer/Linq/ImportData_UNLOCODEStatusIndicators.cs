/*
 * Maps rows of the ImportData.UNLOCODEStatusIndicators table onto objects holding a status code
 * and its description as nullable text. LINQ to SQL writes the Storage-named fields on load.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {

	[global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportData.UNLOCODEStatusIndicators")]
	public class ImportData_UNLOCODEStatusIndicators : EntityBase {

		private string _STStatus;

		private string _STDescription;

		public ImportData_UNLOCODEStatusIndicators() {
		}

		/// <summary>
		/// The value is limited to 2 characters, the same width as Status in
		/// ImportData_UNLOCODECodeList.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_STStatus", DbType = "NVarChar(2)")]
		public string STStatus {
			get {
				return this._STStatus;
			}
			set {
				if ((this._STStatus != value)) {
					this._STStatus = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_STDescription", DbType = "NVarChar(255)")]
		public string STDescription {
			get {
				return this._STDescription;
			}
			set {
				if ((this._STDescription != value)) {
					this._STDescription = value;
				}
			}
		}
	}
}
