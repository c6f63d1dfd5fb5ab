/*
 * Maps one row of the Export.TypeChangementActeurJuridique lookup to a change-tracked object. The
 * row holds a byte key, an internal code and a label, plus the Export_IndexActeurJuridique rows
 * whose IdTypeChangementActeurJuridique equals its Id. The collection's attach and detach
 * callbacks point each added row at this object and each removed row at null. Editing the link
 * from this end therefore keeps both ends agreeing.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Lookup row naming one kind of change recorded in Export.IndexActeurJuridique.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.TypeChangementActeurJuridique")]
	public partial class Export_TypeChangementActeurJuridique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// TinyInt key, so ids run from 0 to 255; it is not database-generated, so the caller sets
		/// it before insert.
		/// </summary>
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		private EntitySet<Export_IndexActeurJuridique> _Export_IndexActeurJuridique;
		
		public Export_TypeChangementActeurJuridique()
		{
			this._Export_IndexActeurJuridique = new EntitySet<Export_IndexActeurJuridique>(new Action<Export_IndexActeurJuridique>(this.attach_Export_IndexActeurJuridique), new Action<Export_IndexActeurJuridique>(this.detach_Export_IndexActeurJuridique));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither the 32-character limit nor null; it stores whatever differs
		/// from the current value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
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
		/// With DeleteRule NO ACTION the database refuses to delete a type still referenced by
		/// index rows rather than removing them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexActeurJuridique_TypeChangementActeurJuridique", Storage="_Export_IndexActeurJuridique", ThisKey="Id", OtherKey="IdTypeChangementActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Export_IndexActeurJuridique> Export_IndexActeurJuridique
		{
			get
			{
				return this._Export_IndexActeurJuridique;
			}
			set
			{
				// Assign replaces the whole contents with the given rows, so the detach and attach
				// callbacks run for rows leaving and entering.
				this._Export_IndexActeurJuridique.Assign(value);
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
		
		private void attach_Export_IndexActeurJuridique(Export_IndexActeurJuridique entity)
		{
			// PropertyChanging is raised first so a tracking context records this type as modified
			// before the row's reference is moved to it.
			this.SendPropertyChanging();
			entity.Export_TypeChangementActeurJuridique = this;
		}
		
		private void detach_Export_IndexActeurJuridique(Export_IndexActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Export_TypeChangementActeurJuridique = null;
		}
	}
}
