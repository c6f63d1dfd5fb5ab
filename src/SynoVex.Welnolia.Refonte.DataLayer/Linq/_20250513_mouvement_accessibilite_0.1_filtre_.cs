/*
 * Maps a table of product-feature text columns linked to an optional movement id, plus a processed
 * flag and its date. No column is marked as a primary key, so LINQ to SQL can read these rows but
 * SubmitChanges refuses to insert, update or delete them. Setters only store the value, skipping
 * equal ones, and raise no change events.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="[dbo].[20250513_mouvement_accessibilite_0.1_filtre]")]
	public class ___20250513_mouvement_accessibilite_0_1_filtre_ : EntityBase
	{
		/// <summary>
		/// Nullable int not mapped as a key, so nothing in this mapping makes it unique.
		/// </summary>
		private System.Nullable<int> _IdMouvement;
		
		private string _ProductFormFeature09;
		
		private string _ProductContentType;
		
		private string _ProductFormFeature12;
		
		/// <summary>
		/// A bit column read as bool?, so null, false and true are three distinct states; the time
		/// of processing is kept separately in DateDeTraitement.
		/// </summary>
		private System.Nullable<bool> _Traite;
		
		private System.Nullable<System.DateTime> _DateDeTraitement;

		public ___20250513_mouvement_accessibilite_0_1_filtre_()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMouvement", DbType="Int")]
		public System.Nullable<int> IdMouvement
		{
			get
			{
				return this._IdMouvement;
			}
			set
			{
				if ((this._IdMouvement != value))
				{
					this._IdMouvement = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) sets no length limit; UpdateCheck.Never keeps these three large text
		/// columns out of any update concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductFormFeature09", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ProductFormFeature09
		{
			get
			{
				return this._ProductFormFeature09;
			}
			set
			{
				if ((this._ProductFormFeature09 != value))
				{
					this._ProductFormFeature09 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductContentType", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ProductContentType
		{
			get
			{
				return this._ProductContentType;
			}
			set
			{
				if ((this._ProductContentType != value))
				{
					this._ProductContentType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductFormFeature12", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ProductFormFeature12
		{
			get
			{
				return this._ProductFormFeature12;
			}
			set
			{
				if ((this._ProductFormFeature12 != value))
				{
					this._ProductFormFeature12 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Traite", DbType="Bit")]
		public System.Nullable<bool> Traite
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDeTraitement", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateDeTraitement
		{
			get
			{
				return this._DateDeTraitement;
			}
			set
			{
				if ((this._DateDeTraitement != value))
				{
					this._DateDeTraitement = value;
				}
			}
		}
	}
}
