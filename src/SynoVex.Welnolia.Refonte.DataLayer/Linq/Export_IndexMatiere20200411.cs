/*
 * Maps the same four columns as Export_IndexMatiere, but with no link to the change kind and no
 * database-generated key.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Copy of Export.IndexMatiere kept on 11 April 2020; read only, so it carries no change notification.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.IndexMatiere20200411")]
	public partial class Export_IndexMatiere20200411 : EntityBase
	{
		private int _Id;
		
		private byte _IdTypeChangementMatiere;
		
		private int _IdMatiere;
		
		private System.DateTime _Quand;
		
		/// <summary>
		/// Id is a plain key here, not an identity, so rows inserted through this class must carry
		/// their own Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Because there is no PropertyChanging, LINQ to SQL cannot learn of edits as they
				// happen. Instead, it compares each tracked row with a copy of its loaded values
				// when changes are submitted.
				if ((this._Id != value))
				{
					this._Id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangementMatiere", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangementMatiere
		{
			get
			{
				return this._IdTypeChangementMatiere;
			}
			set
			{
				if ((this._IdTypeChangementMatiere != value))
				{
					this._IdTypeChangementMatiere = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMatiere", DbType="Int NOT NULL")]
		public int IdMatiere
		{
			get
			{
				return this._IdMatiere;
			}
			set
			{
				if ((this._IdMatiere != value))
				{
					this._IdMatiere = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this._Quand = value;
				}
			}
		}
	}
}
