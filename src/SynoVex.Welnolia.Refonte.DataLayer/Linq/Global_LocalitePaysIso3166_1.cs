/*
 * Maps rows of Global.LocalitePaysIso3166-1 to an integer Id, a code of up to 16 characters and a
 * French label of up to 128. The table name keeps its hyphen in the attribute because a C# class
 * name cannot contain one.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;

	/// <summary>
	/// Same shape as Global_LocalitePaysWelnolia: plain setters and no primary key in the mapping,
	/// so rows are read but not tracked for update.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.LocalitePaysIso3166-1")]
	public class Global_LocalitePaysIso3166_1 : EntityBase
	{
		
		private int _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		public Global_LocalitePaysIso3166_1()
		{
		}
		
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
				// The != operator on strings compares content, so assigning an equal string leaves
				// the stored reference as it is. There is no change event to raise.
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
