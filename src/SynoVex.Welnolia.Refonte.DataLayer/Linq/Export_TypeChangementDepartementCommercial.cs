/*
 * Maps one row of the Export.TypeChangementDepartementCommercial lookup to a change-tracked
 * object. It holds a byte key, a CodeInterne and a Libelle, and the
 * Export_IndexDepartementCommercial rows joined on IdTypeChangementDepartementCommercial. Each
 * scalar setter ignores an equal value and otherwise raises PropertyChanging, stores, then raises
 * PropertyChanged. The collection reports membership changes through attach and detach, which set
 * each row's back reference to this type or to none.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Lookup row naming one kind of change recorded in Export.IndexDepartementCommercial.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.TypeChangementDepartementCommercial")]
	public partial class Export_TypeChangementDepartementCommercial : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		/// <summary>
		/// Child side of FK_IndexDepartementCommercial_TypeChangementDepartementCommercial; the
		/// rows hold the foreign key and this set mirrors it.
		/// </summary>
		private EntitySet<Export_IndexDepartementCommercial> _Export_IndexDepartementCommercial;
		
		public Export_TypeChangementDepartementCommercial()
		{
			this._Export_IndexDepartementCommercial = new EntitySet<Export_IndexDepartementCommercial>(new Action<Export_IndexDepartementCommercial>(this.attach_Export_IndexDepartementCommercial), new Action<Export_IndexDepartementCommercial>(this.detach_Export_IndexDepartementCommercial));
		}
		
		/// <summary>
		/// Changing Id on a type that already has rows does not rewrite their
		/// IdTypeChangementDepartementCommercial, because this setter never touches the collection.
		/// </summary>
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
		
		/// <summary>
		/// Label text capped at 32 characters by the column; this setter checks neither length nor
		/// null.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexDepartementCommercial_TypeChangementDepartementCommercial", Storage="_Export_IndexDepartementCommercial", ThisKey="Id", OtherKey="IdTypeChangementDepartementCommercial", DeleteRule="NO ACTION")]
		public EntitySet<Export_IndexDepartementCommercial> Export_IndexDepartementCommercial
		{
			get
			{
				return this._Export_IndexDepartementCommercial;
			}
			set
			{
				// The set object itself is never swapped: Assign refills the existing one, keeping
				// the callbacks wired in the constructor.
				this._Export_IndexDepartementCommercial.Assign(value);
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
		
		private void attach_Export_IndexDepartementCommercial(Export_IndexDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			// The event fires before the row changes so a listening context can snapshot this type
			// first; then the row's reference is set to this.
			entity.Export_TypeChangementDepartementCommercial = this;
		}
		
		private void detach_Export_IndexDepartementCommercial(Export_IndexDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Export_TypeChangementDepartementCommercial = null;
		}
	}
}
