/*
 * Maps one row of the Cache.CongresFormeAutorite table: an integer congress key, a status key, an
 * optional byte code, two optional XML columns and a rowversion. Column setters skip equal values
 * and otherwise wrap the write in PropertyChanging and PropertyChanged notifications, which is how
 * LINQ to SQL change tracking learns the row is dirty. The status is kept twice, as the raw
 * IdStatut and as the Cache_Statut reference. The reference setter copies the key and moves this
 * row between the old and new statuses' collections, and the raw setter refuses edits once the
 * reference is populated.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Formes autoritées d'un congrès dédicacée à la recherche
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Cache.CongresFormeAutorite")]
	public class Cache_CongresFormeAutorite : EntityBase, ICacheTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Primary key; it is not database-generated, so it must hold the intended id before the
		/// row is inserted.
		/// </summary>
		private int _IdCongres;

		private byte _IdStatut;

		private System.Nullable<byte> _Code;

		private System.Xml.Linq.XElement _Forme;
		
		private System.Xml.Linq.XElement _Subdivision;

		private System.Data.Linq.Binary _Version;

		/// <summary>
		/// The EntityRef starts empty, so HasLoadedOrAssignedValue stays false until the status is
		/// loaded by a context or assigned through Cache_Statut.
		/// </summary>
		private EntityRef<Cache_Statut> _Cache_Statut;

		public Cache_CongresFormeAutorite()
		{
			this._Cache_Statut = default(EntityRef<Cache_Statut>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCongres", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdCongres
		{
			get
			{
				return this._IdCongres;
			}
			set
			{
				if ((this._IdCongres != value))
				{
					this.SendPropertyChanging();
					this._IdCongres = value;
					this.SendPropertyChanged("IdCongres");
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
					// Throws rather than let IdStatut drift from an already loaded or assigned
					// status entity; go through Cache_Statut once the reference is in use.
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
		/// Nullable because the column allows NULL; comparing two nulls counts as equal, so
		/// assigning null twice raises no notifications.
		/// </summary>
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
		/// Reference comparison on XElement: a new element with the same markup still raises both
		/// notifications and marks the row changed.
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
		/// The database generates this rowversion. LINQ to SQL compares it alone for concurrency on
		/// update, and AutoSync.Always reads the fresh value back after every insert and update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CongresFormeAutorite_Statut", Storage="_Cache_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
		public Cache_Statut Cache_Statut
		{
			get
			{
				return this._Cache_Statut.Entity;
			}
			set
			{
				Cache_Statut previousValue = this._Cache_Statut.Entity;
				// Proceeds when the status differs, or when the reference has never been loaded or
				// assigned, so even a first assignment of null marks it as set.
				if (((previousValue != value) 
							|| (this._Cache_Statut.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Unlink from the previous status first, so that its collection no longer
					// lists this row when the new status's collection adds it.
					if ((previousValue != null))
					{
						this._Cache_Statut.Entity = null;
						previousValue.Cache_CongresFormeAutorite.Remove(this);
					}
					this._Cache_Statut.Entity = value;
					if ((value != null))
					{
						value.Cache_CongresFormeAutorite.Add(this);
						// Keeps the key consistent with the reference, for example a status with
						// Id 5 sets IdStatut to 5.
						this._IdStatut = value.Id;
					}
					else
					{
						// With no status, the key becomes 0 instead of retaining the old status's
						// id.
						this._IdStatut = default(byte);
					}
					this.SendPropertyChanged("Cache_Statut");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every column setter calls this before writing, so listeners can read the old values; the
		/// args name no property.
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
		/// <summary>
		/// Reused for every changing notification instead of allocating new args each time.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
