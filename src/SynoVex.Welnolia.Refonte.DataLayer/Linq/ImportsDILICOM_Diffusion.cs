/*
 * Maps the ImportsDILICOM.Diffusion lookup table, a one-character code with a label. It also holds
 * the ImportsDILICOM_Article rows whose Diffusion column refers to that code. The EntitySet is
 * wired with attach and detach callbacks. Adding an article to the collection sets the article's
 * back-reference to this row, and removing it clears that reference.
 */
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.Diffusion")]
	public class ImportsDILICOM_Diffusion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Code;
		
		private string _Libelle;
		
		private EntitySet<ImportsDILICOM_Article> _ImportsDILICOM_Article;
		
		public ImportsDILICOM_Diffusion()
		{
			// The callbacks run when an article is added to or removed from the set, which keeps
			// each article's ImportsDILICOM_Diffusion in step with membership.
			this._ImportsDILICOM_Article = new EntitySet<ImportsDILICOM_Article>(new Action<ImportsDILICOM_Article>(this.attach_ImportsDILICOM_Article), new Action<ImportsDILICOM_Article>(this.detach_ImportsDILICOM_Article));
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
		
		/// <summary>
		/// DeleteRule SET NULL describes the foreign key: deleting a code leaves its articles with
		/// a null Diffusion instead of deleting them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Article_Diffusion", Storage="_ImportsDILICOM_Article", ThisKey="Code", OtherKey="Diffusion", DeleteRule="SET NULL")]
		public EntitySet<ImportsDILICOM_Article> ImportsDILICOM_Article
		{
			get
			{
				return this._ImportsDILICOM_Article;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than swapping the
				// instance, so the attach and detach callbacks still fire.
				this._ImportsDILICOM_Article.Assign(value);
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
		
		private void attach_ImportsDILICOM_Article(ImportsDILICOM_Article entity)
		{
			// Raises PropertyChanging on this row before the article is pointed at it.
			this.SendPropertyChanging();
			entity.ImportsDILICOM_Diffusion = this;
		}
		
		private void detach_ImportsDILICOM_Article(ImportsDILICOM_Article entity)
		{
			this.SendPropertyChanging();
			// Clears the removed article's reference so it no longer points at this code.
			entity.ImportsDILICOM_Diffusion = null;
		}
	}
}
