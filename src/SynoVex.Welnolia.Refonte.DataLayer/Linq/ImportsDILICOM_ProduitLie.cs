/*
 * Maps the ImportsDILICOM.ProduitLie lookup table for LINQ to SQL: a single-character Code key, a
 * label, and the ImportsDILICOM_Article rows whose ProduitLie column equals that Code. Setters
 * compare before assigning, so PropertyChanging and PropertyChanged are raised only when a value
 * really changes. The callbacks of the article set keep each article's reference pointing at this
 * row.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.ProduitLie")]
	public class ImportsDILICOM_ProduitLie : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One empty-name argument object, reused by every PropertyChanging event.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private string _Code;
		
		private string _Libelle;

        private EntitySet<ImportsDILICOM_Article> _ImportsDILICOM_Article;
		
		public ImportsDILICOM_ProduitLie()
		{
			// The callbacks run when an article is added to or removed from the set.
			this._ImportsDILICOM_Article = new EntitySet<ImportsDILICOM_Article>(new Action<ImportsDILICOM_Article>(this.attach_ImportsDILICOM_Article), new Action<ImportsDILICOM_Article>(this.detach_ImportsDILICOM_Article));
		}
		
		/// <summary>
		/// Primary key of exactly one character (Char(1)).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(1) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}

        /// <summary>
        /// DeleteRule SET NULL records the constraint's rule that deleting this code clears the
        /// ProduitLie column of the matching articles.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Article_ProduitLie", Storage="_ImportsDILICOM_Article", ThisKey="Code", OtherKey="ProduitLie", DeleteRule="SET NULL")]
		public EntitySet<ImportsDILICOM_Article> ImportsDILICOM_Article
		{
			get
			{
				return this._ImportsDILICOM_Article;
			}
			set
			{
				this._ImportsDILICOM_Article.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on this row, then points the added article at it.
		/// </summary>
		private void attach_ImportsDILICOM_Article(ImportsDILICOM_Article entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_ProduitLie = this;
		}
		
		/// <summary>
		/// Clears the removed article's reference to this row.
		/// </summary>
		private void detach_ImportsDILICOM_Article(ImportsDILICOM_Article entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_ProduitLie = null;
		}
	}
}
