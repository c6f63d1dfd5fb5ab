/*
 * Maps rows of the ImportData.Iso3166-2-FR-MD table onto objects for LINQ to SQL. The framework
 * fills the fields named by each Storage setting on load, and the setters just skip equal values.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {

	[global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportData.Iso3166-2-FR-MD")]
	public class ImportData_Iso3166_2_FR_MD : EntityBase {

		private string _Code;

		private string _LibelleFr;

		private string _CodeRegion;

		public ImportData_Iso3166_2_FR_MD() {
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

		/// <summary>
		/// This column is the one the table has beyond the Code and LibelleFr pair shared with the
		/// MR, ORD, OT and TC classes. Like those two, it is nullable NVarChar(255).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CodeRegion", DbType = "NVarChar(255)")]
		public string CodeRegion {
			get {
				return this._CodeRegion;
			}
			set {
				if ((this._CodeRegion != value)) {
					this._CodeRegion = value;
				}
			}
		}
	}
}
