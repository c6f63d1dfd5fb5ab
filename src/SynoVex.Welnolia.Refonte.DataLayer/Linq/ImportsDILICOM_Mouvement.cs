/*
 * Maps the ImportsDILICOM.Mouvement table for LINQ to SQL: a Char(1) key code, a required label,
 * and the one-to-many link to the ImportsDILICOM_MouvementArticle rows whose Mouvement column
 * equals Code. The constructor creates the EntitySet with attach and detach callbacks. Adding an
 * article to the set points the article back at this movement, and removing one clears that back
 * reference. As in the other mapped rows, setters raise change events only when the value differs.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// DILICOM movement code (one letter) and its label; each article movement points at one.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.Mouvement")]
	public partial class ImportsDILICOM_Mouvement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Code;
		
		private string _Libelle;
		
		private EntitySet<ImportsDILICOM_MouvementArticle> _ImportsDILICOM_MouvementArticle;
		
		public ImportsDILICOM_Mouvement()
		{
			// The set must exist before the association property is used. Its callbacks keep both
			// sides of the link in step whenever items are added to or removed from it.
			this._ImportsDILICOM_MouvementArticle = new EntitySet<ImportsDILICOM_MouvementArticle>(new Action<ImportsDILICOM_MouvementArticle>(this.attach_ImportsDILICOM_MouvementArticle), new Action<ImportsDILICOM_MouvementArticle>(this.detach_ImportsDILICOM_MouvementArticle));
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_MouvementArticle_Mouvement", Storage="_ImportsDILICOM_MouvementArticle", ThisKey="Code", OtherKey="Mouvement", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_MouvementArticle> ImportsDILICOM_MouvementArticle
		{
			get
			{
				return this._ImportsDILICOM_MouvementArticle;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the
				// EntitySet instance, so the callbacks set in the constructor stay in place.
				this._ImportsDILICOM_MouvementArticle.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_ImportsDILICOM_MouvementArticle(ImportsDILICOM_MouvementArticle entity)
		{
			// The owner announces a change before the article's reference is set, because adding
			// to the set counts as a change of this entity.
			this.SendPropertyChanging();
			entity.ImportsDILICOM_Mouvement = this;
		}
		
		private void detach_ImportsDILICOM_MouvementArticle(ImportsDILICOM_MouvementArticle entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_Mouvement = null;
		}
	}
}
