/*
 * Maps a row of ObvoLio.SerieLiaison, a link between two series notices whose key is made of
 * IdObvoLioSerie, IdObvoLioSerieLie and IdTypeLiaison together. IdObvoLioSerie and IdTypeLiaison
 * are foreign keys backed by the ObvoLio_Serie and Serie_TypeLiaison references. Setting a
 * reference copies its key and adds this row to that entity's ObvoLio_SerieLiaison collection. The
 * raw key setters throw once their reference is loaded or assigned. IdObvoLioSerieLie has no
 * matching reference in this class and is set freely.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.SerieLiaison")]
	public partial class ObvoLio_SerieLiaison : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance, so PropertyChanging listeners are not told which property
		/// changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdObvoLioSerie;
		
		private string _IdObvoLioSerieLie;
		
		/// <summary>
		/// Part of the composite key and also the foreign key to Serie_TypeLiaison.Id.
		/// </summary>
		private short _IdTypeLiaison;
		
		private EntityRef<ObvoLio_Serie> _ObvoLio_Serie;
		
		private EntityRef<Serie_TypeLiaison> _Serie_TypeLiaison;
		
		partial void OnIdObvoLioSerieChanging(string value);
		partial void OnIdObvoLioSerieChanged();
		partial void OnIdObvoLioSerieLieChanging(string value);
		partial void OnIdObvoLioSerieLieChanged();
		partial void OnIdTypeLiaisonChanging(short value);
		partial void OnIdTypeLiaisonChanged();
		
		/// <summary>
		/// Both references start empty, so the guarded key setters are allowed until a reference is
		/// loaded or assigned.
		/// </summary>
		public ObvoLio_SerieLiaison()
		{
			this._ObvoLio_Serie = default(EntityRef<ObvoLio_Serie>);
			this._Serie_TypeLiaison = default(EntityRef<Serie_TypeLiaison>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdObvoLioSerie", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdObvoLioSerie
		{
			get
			{
				return this._IdObvoLioSerie;
			}
			set
			{
				if ((this._IdObvoLioSerie != value))
				{
					// Once ObvoLio_Serie is loaded or assigned, the key can only change through that
					// property.
					if (this._ObvoLio_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdObvoLioSerieChanging(value);
					this.SendPropertyChanging();
					this._IdObvoLioSerie = value;
					this.SendPropertyChanged("IdObvoLioSerie");
					this.OnIdObvoLioSerieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdObvoLioSerieLie", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdObvoLioSerieLie
		{
			get
			{
				return this._IdObvoLioSerieLie;
			}
			set
			{
				// Only an equality check guards this part of the key, because no association in
				// this class uses it.
				if ((this._IdObvoLioSerieLie != value))
				{
					this.OnIdObvoLioSerieLieChanging(value);
					this.SendPropertyChanging();
					this._IdObvoLioSerieLie = value;
					this.SendPropertyChanged("IdObvoLioSerieLie");
					this.OnIdObvoLioSerieLieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeLiaison", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdTypeLiaison
		{
			get
			{
				return this._IdTypeLiaison;
			}
			set
			{
				if ((this._IdTypeLiaison != value))
				{
					// Same guard as IdObvoLioSerie, tied to Serie_TypeLiaison.
					if (this._Serie_TypeLiaison.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeLiaisonChanging(value);
					this.SendPropertyChanging();
					this._IdTypeLiaison = value;
					this.SendPropertyChanged("IdTypeLiaison");
					this.OnIdTypeLiaisonChanged();
				}
			}
		}
		
		/// <summary>
		/// Joins IdObvoLioSerie to the series' IdNoticeSerie; many link rows can point at one
		/// series.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieLiaison_ObvoLioSerie", Storage="_ObvoLio_Serie", ThisKey="IdObvoLioSerie", OtherKey="IdNoticeSerie", IsForeignKey=true)]
		public ObvoLio_Serie ObvoLio_Serie
		{
			get
			{
				return this._ObvoLio_Serie.Entity;
			}
			set
			{
				ObvoLio_Serie previousValue = this._ObvoLio_Serie.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old series' collection,
						// so if that removal sets this property to null, the nested call finds
						// nothing to change.
						this._ObvoLio_Serie.Entity = null;
						previousValue.ObvoLio_SerieLiaison.Remove(this);
					}
					this._ObvoLio_Serie.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_SerieLiaison.Add(this);
						// Copies the series key straight into the field, skipping the guarded
						// setter and its IdObvoLioSerie notifications.
						this._IdObvoLioSerie = value.IdNoticeSerie;
					}
					else
					{
						// Clearing the reference sets IdObvoLioSerie to null, the string default.
						this._IdObvoLioSerie = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Serie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieLiaison_TypeLiaison", Storage="_Serie_TypeLiaison", ThisKey="IdTypeLiaison", OtherKey="Id", IsForeignKey=true)]
		public Serie_TypeLiaison Serie_TypeLiaison
		{
			get
			{
				return this._Serie_TypeLiaison.Entity;
			}
			set
			{
				Serie_TypeLiaison previousValue = this._Serie_TypeLiaison.Entity;
				if (((previousValue != value) 
							|| (this._Serie_TypeLiaison.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_TypeLiaison.Entity = null;
						previousValue.ObvoLio_SerieLiaison.Remove(this);
					}
					this._Serie_TypeLiaison.Entity = value;
					if ((value != null))
					{
						// Adds this row to the type's collection before copying its Id into
						// IdTypeLiaison.
						value.ObvoLio_SerieLiaison.Add(this);
						this._IdTypeLiaison = value.Id;
					}
					else
					{
						// Clearing the reference leaves IdTypeLiaison at 0.
						this._IdTypeLiaison = default(short);
					}
					this.SendPropertyChanged("Serie_TypeLiaison");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before both column and relation changes, with the shared empty-name arguments.
		/// </summary>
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
	}
}
#pragma warning restore 1591
