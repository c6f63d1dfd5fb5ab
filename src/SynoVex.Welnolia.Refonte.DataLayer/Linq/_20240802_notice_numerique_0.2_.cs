/*
 * Maps a bracketed dbo table whose name contains a dot to four nullable columns, read and written
 * as plain fields. No column is marked IsPrimaryKey, so LINQ to SQL can query this table but
 * rejects inserts, updates and deletes through SubmitChanges.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="[dbo].[20240802_notice_numerique_0.2]")]
	public class ___20240802_notice_numerique_0_2_ : EntityBase
	{
		private string _Notice_id;

		private string _Ean;

		private string _Source;

		/// <summary>
		/// Here the processed marker is a date, null until set.
		/// </summary>
		private System.Nullable<System.DateTime> _Traite;
		
		public ___20240802_notice_numerique_0_2_()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="notice_id", Storage="_Notice_id", DbType="VarChar(50)")]
		public string Notice_id
		{
			get
			{
				return this._Notice_id;
			}
			set
			{
				// Setters skip equal values but raise no events, as the class implements neither
				// notification interface.
				if ((this._Notice_id != value))
				{
					this._Notice_id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ean", Storage="_Ean", DbType="VarChar(50)")]
		public string Ean
		{
			get
			{
				return this._Ean;
			}
			set
			{
				if ((this._Ean != value))
				{
					this._Ean = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="source", Storage="_Source", DbType="VarChar(50)")]
		public string Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this._Source = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="traite", Storage="_Traite", DbType="DateTime")]
		public System.Nullable<System.DateTime> Traite
		{
			get
			{
				return this._Traite;
			}
			set
			{
				if ((this._Traite != value))
				{
					this._Traite = value;
				}
			}
		}
	}
}
