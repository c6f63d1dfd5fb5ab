/*
 * Maps rows of Global.LocalitePaysWelnolia to an integer Id, a code of up to 16 characters and a
 * French label of up to 128. Its setters only store the value and raise no change events.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.LocalitePaysWelnolia")]
	public class Global_LocalitePaysWelnolia : EntityBase
	{
		
		private int _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		public Global_LocalitePaysWelnolia()
		{
		}
		
		/// <summary>
		/// Id is neither generated nor checked for uniqueness here, so whatever value a query
		/// returns is stored as it is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL")]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this._Id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this._Code = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this._LibelleFr = value;
				}
			}
		}
	}
}
