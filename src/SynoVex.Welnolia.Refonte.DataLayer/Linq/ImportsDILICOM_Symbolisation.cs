/*
 * Maps the ImportsDILICOM.Symbolisation table: a one-character Code key, a label of up to 50
 * characters, and the set of ImportsDILICOM_Article rows whose Symbolisation column refers to this
 * Code. Property setters write only when the value differs, and they bracket the write with
 * PropertyChanging and PropertyChanged for change tracking. Membership of the article set drives
 * the article side: adding an article points its ImportsDILICOM_Symbolisation at this instance,
 * and removing one sets it to null.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.Symbolisation")]
	public class ImportsDILICOM_Symbolisation : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Code;
		
		private string _Libelle;
		
		private EntitySet<ImportsDILICOM_Article> _ImportsDILICOM_Article;
		
		public ImportsDILICOM_Symbolisation()
		{
			// The set is created once per instance and never replaced; the property setter copies
			// into it instead.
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
				// Strings are compared by value, so assigning an equal code raises no events and
				// marks nothing as changed.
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
		/// Linked through Code to the article's Symbolisation column; under the SET NULL rule, a
		/// deleted Symbolisation row leaves its articles with a null Symbolisation.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Article_Symbolisation", Storage="_ImportsDILICOM_Article", ThisKey="Code", OtherKey="Symbolisation", DeleteRule="SET NULL")]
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
			// Raises PropertyChanging before the article is relinked, so listeners on this entity
			// also see a pending change.
			this.SendPropertyChanging();
			entity.ImportsDILICOM_Symbolisation = this;
		}
		
		private void detach_ImportsDILICOM_Article(ImportsDILICOM_Article entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_Symbolisation = null;
		}
	}
}
#pragma warning restore 1591
