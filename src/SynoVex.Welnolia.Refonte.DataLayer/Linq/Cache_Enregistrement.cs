/*
 * Maps one row of the Cache.Enregistrement table: an integer record key, a status key, a
 * rowversion and an optional binary payload. As in the other cache rows, setters ignore unchanged
 * values and otherwise raise PropertyChanging, write, then raise PropertyChanged. The status is
 * exposed both as the raw IdStatut and as the Cache_Statut reference. The reference setter copies
 * the key and updates the old and new status's Cache_Enregistrement collections, and the raw
 * setter is locked once the reference holds a value.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Enregistrements dédicacés à la recherche
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Cache.Enregistrement")]
	public class Cache_Enregistrement : EntityBase, ICacheTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Primary key, not database-generated, so the caller supplies it before insert.
		/// </summary>
		private int _IdEnregistrement;

		private byte _IdStatut;

		private System.Data.Linq.Binary _Version;
		
		private System.Data.Linq.Binary _Data;

		/// <summary>
		/// Default EntityRef, so the reference reports nothing loaded or assigned until a context
		/// or the Cache_Statut setter fills it.
		/// </summary>
		private EntityRef<Cache_Statut> _Cache_Statut;

		public Cache_Enregistrement()
		{
			this._Cache_Statut = default(EntityRef<Cache_Statut>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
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
					// A loaded or assigned status owns the key; changing IdStatut directly at that
					// point throws, so use Cache_Statut instead.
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

		/// <summary>
		/// Database-generated rowversion, the only value LINQ to SQL compares for concurrency here;
		/// AutoSync.Always refreshes it after inserts and updates.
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
		
		/// <summary>
		/// Payload stored as VarBinary(MAX) and nullable; Binary equality compares contents, so an
		/// identical byte sequence raises no notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="VarBinary(MAX)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_Statut", Storage="_Cache_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
		public Cache_Statut Cache_Statut
		{
			get
			{
				return this._Cache_Statut.Entity;
			}
			set
			{
				Cache_Statut previousValue = this._Cache_Statut.Entity;
				// Also runs when the same value is assigned to a reference not yet loaded or
				// assigned, so that the first assignment counts.
				if (((previousValue != value) 
							|| (this._Cache_Statut.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Remove this row from the previous status's collection before attaching it
					// elsewhere, so it never belongs to two statuses.
					if ((previousValue != null))
					{
						this._Cache_Statut.Entity = null;
						previousValue.Cache_Enregistrement.Remove(this);
					}
					this._Cache_Statut.Entity = value;
					if ((value != null))
					{
						value.Cache_Enregistrement.Add(this);
						// The key mirrors the new status, for example a status with Id 2 sets
						// IdStatut to 2.
						this._IdStatut = value.Id;
					}
					else
					{
						// With no status, the key is reset to 0.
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
		/// A single shared instance used for every changing notification, avoiding one allocation
		/// per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
