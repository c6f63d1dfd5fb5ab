/*
 * Represents a row of Export.TypeChangementMarque for LINQ to SQL, with a byte key, two required
 * 32-character Unicode strings and the set of Export_IndexMarque rows whose IdTypeChangementMarque
 * equals its Id. Setters announce edits through PropertyChanging and PropertyChanged only when the
 * value actually differs, which lets a DataContext follow changes through events. Adding a child
 * to the set or removing one runs callbacks that rewrite that child's own reference to this type.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.TypeChangementMarque")]
	public class Export_TypeChangementMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		private EntitySet<Export_IndexMarque> _Export_IndexMarque;
		
		public Export_TypeChangementMarque()
		{
			// The set is created empty in the constructor, so the property getter never returns
			// null, even for an instance built in code rather than loaded.
			this._Export_IndexMarque = new EntitySet<Export_IndexMarque>(new Action<Export_IndexMarque>(this.attach_Export_IndexMarque), new Action<Export_IndexMarque>(this.detach_Export_IndexMarque));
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
		/// Links Id here to IdTypeChangementMarque on the child table; under NO ACTION the database
		/// refuses to delete this row while a child still refers to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexMarque_TypeChangementMarque", Storage="_Export_IndexMarque", ThisKey="Id", OtherKey="IdTypeChangementMarque", DeleteRule="NO ACTION")]
		public EntitySet<Export_IndexMarque> Export_IndexMarque
		{
			get
			{
				return this._Export_IndexMarque;
			}
			set
			{
				this._Export_IndexMarque.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// One shared instance with an empty property name serves every changing notification,
		/// since no name is passed; this avoids an allocation on each setter call.
		/// </summary>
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
		
		private void attach_Export_IndexMarque(Export_IndexMarque entity)
		{
			this.SendPropertyChanging();
			entity.Export_TypeChangementMarque = this;
		}
		
		private void detach_Export_IndexMarque(Export_IndexMarque entity)
		{
			// Clearing the child's reference keeps it from still pointing at a parent whose set no
			// longer holds it.
			this.SendPropertyChanging();
			entity.Export_TypeChangementMarque = null;
		}
	}
}
