/*
 * Maps rows of the ImportData.Iso3166-2-FR-OT table, a Code and LibelleFr pair of nullable
 * NVarChar(255) text, onto objects for LINQ to SQL. The Storage-named fields are written directly
 * on load, and the setters do nothing but skip equal values.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {

	[global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportData.Iso3166-2-FR-OT")]
	public class ImportData_Iso3166_2_FR_OT : EntityBase {

		private string _Code;

		private string _LibelleFr;

		public ImportData_Iso3166_2_FR_OT() {
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Code", DbType = "NVarChar(255)")]
		public string Code {
			get {
				return this._Code;
			}
			set {
				if ((this._Code != value)) {
					this._Code = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LibelleFr", DbType = "NVarChar(255)")]
		public string LibelleFr {
			get {
				return this._LibelleFr;
			}
			set {
				if ((this._LibelleFr != value)) {
					this._LibelleFr = value;
				}
			}
		}
	}
}
