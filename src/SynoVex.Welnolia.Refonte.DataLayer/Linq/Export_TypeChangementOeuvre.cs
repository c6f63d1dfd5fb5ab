/*
 * Lets LINQ to SQL read and write rows of Export.TypeChangementOeuvre, each identified by a
 * single-byte Id and carrying a CodeInterne and a Libelle. The Export_IndexOeuvre rows that
 * reference it are exposed as a set whose callbacks keep each child's Export_TypeChangementOeuvre
 * property in agreement with the set. Change events come in pairs: a nameless changing event
 * before a field is overwritten and a named changed event after it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.TypeChangementOeuvre")]
	public class Export_TypeChangementOeuvre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		private EntitySet<Export_IndexOeuvre> _Export_IndexOeuvre;
		
		public Export_TypeChangementOeuvre()
		{
			this._Export_IndexOeuvre = new EntitySet<Export_IndexOeuvre>(new Action<Export_IndexOeuvre>(this.attach_Export_IndexOeuvre), new Action<Export_IndexOeuvre>(this.detach_Export_IndexOeuvre));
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
				// Because the guard uses !=, setting Id from 3 to 3 raises nothing, while setting
				// it from 3 to 4 raises each event once.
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
		/// ThisKey and OtherKey pair this entity's Id with the child's IdTypeChangementOeuvre; a
		/// child whose IdTypeChangementOeuvre is 4 belongs to the set of the instance whose Id is
		/// 4.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexOeuvre_TypeChangementOeuvre", Storage="_Export_IndexOeuvre", ThisKey="Id", OtherKey="IdTypeChangementOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Export_IndexOeuvre> Export_IndexOeuvre
		{
			get
			{
				return this._Export_IndexOeuvre;
			}
			set
			{
				this._Export_IndexOeuvre.Assign(value);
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
		
		/// <summary>
		/// A new PropertyChangedEventArgs is built on each call because, unlike the changing event,
		/// it carries the name of the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Export_IndexOeuvre(Export_IndexOeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Export_TypeChangementOeuvre = this;
		}
		
		private void detach_Export_IndexOeuvre(Export_IndexOeuvre entity)
		{
			// Detaching nulls the child's reference, leaving it with no parent until it is
			// attached again.
			this.SendPropertyChanging();
			entity.Export_TypeChangementOeuvre = null;
		}
	}
}
