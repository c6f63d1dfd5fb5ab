/*
 * Maps rows of the ImportData.UNLOCODEFunctionClassifiers table onto objects pairing a short code
 * with its description, both nullable text. Loading fills the Storage-named fields directly.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {

	[global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportData.UNLOCODEFunctionClassifiers")]
	public class ImportData_UNLOCODEFunctionClassifiers : EntityBase {

		private string _FunctionCode;

		private string _FunctionDescription;

		public ImportData_UNLOCODEFunctionClassifiers() {
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FunctionCode", DbType = "NVarChar(2)")]
		public string FunctionCode {
			get {
				return this._FunctionCode;
			}
			set {
				if ((this._FunctionCode != value)) {
					this._FunctionCode = value;
				}
			}
		}

		/// <summary>
		/// The description column is NVarChar(250), not the 255 used by most text columns in these
		/// classes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FunctionDescription", DbType = "NVarChar(250)")]
		public string FunctionDescription {
			get {
				return this._FunctionDescription;
			}
			set {
				if ((this._FunctionDescription != value)) {
					this._FunctionDescription = value;
				}
			}
		}
	}
}
