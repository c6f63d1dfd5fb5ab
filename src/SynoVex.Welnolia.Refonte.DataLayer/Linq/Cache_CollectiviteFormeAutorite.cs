/*
 * Maps one row of the Cache.CollectiviteFormeAutorite table to an object that LINQ to SQL can
 * track: an integer key, a status key, an optional byte code, two XML columns and a rowversion.
 * Each column setter returns early when the value is unchanged. Otherwise it raises
 * PropertyChanging, stores the field and then raises PropertyChanged, so a listening DataContext
 * sees the change before it happens. The status can be set through the raw IdStatut key or through
 * the Cache_Statut reference. Once the reference holds an entity, only the reference may change
 * it, and its setter keeps the status's own collection of these rows in step.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Formes autoritées d'une collectivité dédicacée à la recherche
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Cache.CollectiviteFormeAutorite")]
	public class Cache_CollectiviteFormeAutorite : EntityBase, ICacheTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Primary key, not marked as database-generated, so the value held here is the one an
		/// insert sends.
		/// </summary>
		private int _IdCollectivite;

		private byte _IdStatut;

		private System.Nullable<byte> _Code;

		private System.Xml.Linq.XElement _Forme;
		
		private System.Xml.Linq.XElement _Subdivision;

		private System.Data.Linq.Binary _Version;

		/// <summary>
		/// Starts as a default EntityRef, so HasLoadedOrAssignedValue is false until a context
		/// loads the status or the Cache_Statut setter assigns one.
		/// </summary>
		private EntityRef<Cache_Statut> _Cache_Statut;

		public Cache_CollectiviteFormeAutorite()
		{
			this._Cache_Statut = default(EntityRef<Cache_Statut>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				if ((this._IdCollectivite != value))
				{
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatut", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdStatut
		{
			get
			{
				return this._IdStatut;
			}
			set
			{
				if ((this._IdStatut != value))
				{
					// Once a status entity is loaded or assigned, a different raw key would
					// contradict it, so the write is refused. Change the status through
					// Cache_Statut instead, or set IdStatut before the reference is touched.
					if (this._Cache_Statut.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> Code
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

		/// <summary>
		/// Forme and Subdivision hold XML documents and may be null; assigning a different XElement
		/// instance counts as a change even if its content is identical, because the setter
		/// compares references.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Forme", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Forme
		{
			get
			{
				return this._Forme;
			}
			set
			{
				if ((this._Forme != value))
				{
					this.SendPropertyChanging();
					this._Forme = value;
					this.SendPropertyChanged("Forme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subdivision", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Subdivision
		{
			get
			{
				return this._Subdivision;
			}
			set
			{
				if ((this._Subdivision != value))
				{
					this.SendPropertyChanging();
					this._Subdivision = value;
					this.SendPropertyChanged("Subdivision");
				}
			}
		}

		/// <summary>
		/// Rowversion filled by the database: it drives optimistic concurrency in place of
		/// comparing the other columns, all set to UpdateCheck.Never, and AutoSync.Always reloads
		/// it after each insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CollectiviteFormeAutorite_Statut", Storage="_Cache_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
		public Cache_Statut Cache_Statut
		{
			get
			{
				return this._Cache_Statut.Entity;
			}
			set
			{
				Cache_Statut previousValue = this._Cache_Statut.Entity;
				// The second test lets the first assignment proceed even when it equals the
				// current entity, for example null on a fresh row, so the reference becomes marked
				// as assigned.
				if (((previousValue != value) 
							|| (this._Cache_Statut.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old status loses this row before the new one gains it, so the row is
					// never listed under two statuses at once.
					if ((previousValue != null))
					{
						this._Cache_Statut.Entity = null;
						previousValue.Cache_CollectiviteFormeAutorite.Remove(this);
					}
					this._Cache_Statut.Entity = value;
					if ((value != null))
					{
						value.Cache_CollectiviteFormeAutorite.Add(this);
						// The key follows the reference: assigning a status whose Id is 3 leaves
						// IdStatut at 3.
						this._IdStatut = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0 rather than keeping the
						// previous status's id.
						this._IdStatut = default(byte);
					}
					this.SendPropertyChanged("Cache_Statut");
				}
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
		/// <summary>
		/// A single shared instance serves every PropertyChanging raise, so no allocation happens
		/// per change, and it names no particular property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
