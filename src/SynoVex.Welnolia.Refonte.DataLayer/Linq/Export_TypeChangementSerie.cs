/*
 * Represents one Export.TypeChangementSerie row for LINQ to SQL, with its Id, CodeInterne and
 * Libelle columns and the Export_IndexSerie rows that refer to it through IdTypeChangementSerie.
 * Property setters notify subscribers before and after a real change, and the child set calls back
 * into this object whenever an Export_IndexSerie is added or removed, so both ends of the
 * relationship agree.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.TypeChangementSerie")]
	public class Export_TypeChangementSerie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		/// <summary>
		/// The association attribute names this field as its Storage, so LINQ to SQL fills it
		/// directly rather than through the property setter.
		/// </summary>
		private EntitySet<Export_IndexSerie> _Export_IndexSerie;
		
		public Export_TypeChangementSerie()
		{
			this._Export_IndexSerie = new EntitySet<Export_IndexSerie>(new Action<Export_IndexSerie>(this.attach_Export_IndexSerie), new Action<Export_IndexSerie>(this.detach_Export_IndexSerie));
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
					// A string assigned here is compared by value, so assigning equal text held in
					// another string object raises no events.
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
					// Changed is raised only after the field holds the new value, so a handler
					// reading Libelle sees the updated text.
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexSerie_TypeChangementSerie", Storage="_Export_IndexSerie", ThisKey="Id", OtherKey="IdTypeChangementSerie", DeleteRule="NO ACTION")]
		public EntitySet<Export_IndexSerie> Export_IndexSerie
		{
			get
			{
				return this._Export_IndexSerie;
			}
			set
			{
				// Assigning an empty collection detaches every current child, running the detach
				// callback once for each of them.
				this._Export_IndexSerie.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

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
		
		private void attach_Export_IndexSerie(Export_IndexSerie entity)
		{
			this.SendPropertyChanging();
			// Pointing the child back at this instance keeps the child's reference equal to the
			// set that now holds it.
			entity.Export_TypeChangementSerie = this;
		}
		
		private void detach_Export_IndexSerie(Export_IndexSerie entity)
		{
			this.SendPropertyChanging();
			entity.Export_TypeChangementSerie = null;
		}
	}
}
