/*
 * Maps one row of the Export.TypeChangementEnregistrement table to an object that LINQ to SQL can
 * load, track and save, together with the Export_IndexEnregistrement rows that point to it. Each
 * scalar setter raises PropertyChanging before writing its field and PropertyChanged after, so a
 * DataContext subscribed to these events hears of an edit before the old value is lost. The child
 * collection is wired through attach and detach callbacks that keep each child's back-reference in
 * step with set membership.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.TypeChangementEnregistrement")]
	public class Export_TypeChangementEnregistrement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Primary key stored as TinyInt, so keys run from 0 to 255; a byte cannot hold any value
		/// outside that range.
		/// </summary>
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		private EntitySet<Export_IndexEnregistrement> _Export_IndexEnregistrement;
		
		public Export_TypeChangementEnregistrement()
		{
			this._Export_IndexEnregistrement = new EntitySet<Export_IndexEnregistrement>(new Action<Export_IndexEnregistrement>(this.attach_Export_IndexEnregistrement), new Action<Export_IndexEnregistrement>(this.detach_Export_IndexEnregistrement));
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
				// Assigning the value already held does nothing: no event fires and the entity is
				// not reported as changed.
				if ((this._Id != value))
				{
					// Changing must come before the write; raised afterwards, a tracker would take
					// the new value as the original and miss the edit.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexEnregistrement_TypeChangementEnregistrement", Storage="_Export_IndexEnregistrement", ThisKey="Id", OtherKey="IdTypeChangementEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Export_IndexEnregistrement> Export_IndexEnregistrement
		{
			get
			{
				return this._Export_IndexEnregistrement;
			}
			set
			{
				// Assign replaces the set's contents rather than the set instance, so the attach
				// and detach callbacks still run for each entity added or removed.
				this._Export_IndexEnregistrement.Assign(value);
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
		
		private void attach_Export_IndexEnregistrement(Export_IndexEnregistrement entity)
		{
			// Raising changing on this parent first lets a subscriber here see the membership
			// change before the child's reference is rewritten.
			this.SendPropertyChanging();
			entity.Export_TypeChangementEnregistrement = this;
		}
		
		private void detach_Export_IndexEnregistrement(Export_IndexEnregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Export_TypeChangementEnregistrement = null;
		}
	}
}
