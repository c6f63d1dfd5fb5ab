/*
 * Maps one row of the Cache.PersonneFormeAutorite table to an object that reports its own changes,
 * keyed by IdPersonne and linked to one Cache_Statut row through IdStatut. Every column setter
 * runs the same steps in the same order: it skips unchanged values, calls the partial Changing
 * hook, raises PropertyChanging, stores the value, raises PropertyChanged with the property name,
 * and calls the partial Changed hook. The IdStatut key and the Cache_Statut reference describe the
 * same link. Setting the reference rewrites the key directly. Setting the key by hand after the
 * reference was loaded or assigned throws.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Cache.PersonneFormeAutorite")]
	public partial class Cache_PersonneFormeAutorite : EntityBase, ICacheTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every PropertyChanging event reuses this one instance, whose property name is empty.
		/// Listeners learn that something is about to change but not which property, and no new
		/// arguments are allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdPersonne;
		
		private byte _IdStatut;
		
		private System.Nullable<byte> _Code;
		
		private System.Xml.Linq.XElement _Forme;
		
		private System.Xml.Linq.XElement _Subdivision;
		
		private System.Data.Linq.Binary _Version;
		
		private EntityRef<Cache_Statut> _Cache_Statut;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdPersonneChanging(int value);
		partial void OnIdPersonneChanged();
		partial void OnIdStatutChanging(byte value);
		partial void OnIdStatutChanged();
		partial void OnCodeChanging(System.Nullable<byte> value);
		partial void OnCodeChanged();
		partial void OnFormeChanging(System.Xml.Linq.XElement value);
		partial void OnFormeChanged();
		partial void OnSubdivisionChanging(System.Xml.Linq.XElement value);
		partial void OnSubdivisionChanged();
		partial void OnVersionChanging(System.Data.Linq.Binary value);
		partial void OnVersionChanged();
		partial void OnCache_StatutChanging(Cache_Statut value);
		partial void OnCache_StatutChanged();
		#endregion

		public Cache_PersonneFormeAutorite()
		{
			// The reference starts neither loaded nor assigned, so the IdStatut setter accepts
			// values until Cache_Statut is read with a loader or assigned.
			this._Cache_Statut = default(EntityRef<Cache_Statut>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPersonne", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdPersonne
		{
			get
			{
				return this._IdPersonne;
			}
			set
			{
				if ((this._IdPersonne != value))
				{
					this.OnIdPersonneChanging(value);
					this.SendPropertyChanging();
					this._IdPersonne = value;
					this.SendPropertyChanged("IdPersonne");
					this.OnIdPersonneChanged();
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
					// Once the Cache_Statut reference has been loaded or assigned, the key may
					// change only through that reference. Changing it here would leave the key and
					// the object disagreeing, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._Cache_Statut.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdStatutChanging(value);
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
					this.OnIdStatutChanged();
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
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Forme", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Forme
		{
			get
			{
				return this._Forme;
			}
			set
			{
				// XElement defines no equality operator, so this is a reference test. A new
				// element with identical content still counts as a change and raises both
				// notifications.
				if ((this._Forme != value))
				{
					this.OnFormeChanging(value);
					this.SendPropertyChanging();
					this._Forme = value;
					this.SendPropertyChanged("Forme");
					this.OnFormeChanged();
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
					this.OnSubdivisionChanging(value);
					this.SendPropertyChanging();
					this._Subdivision = value;
					this.SendPropertyChanged("Subdivision");
					this.OnSubdivisionChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the row version. The database generates it, and AutoSync.Always reads it back
		/// after each insert and update. Because a version member exists, LINQ to SQL uses it for
		/// optimistic concurrency checks, and the other columns set UpdateCheck.Never.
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
					this.OnVersionChanging(value);
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
					this.OnVersionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PersonneFormeAutorite_Statut", Storage="_Cache_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
		public Cache_Statut Cache_Statut
		{
			get
			{
				// Reading Entity can load the Cache_Statut row on demand when this object is
				// attached to a context with deferred loading.
				return this._Cache_Statut.Entity;
			}
			set
			{
				Cache_Statut previousValue = this._Cache_Statut.Entity;
				// The second condition lets the first assignment through even when it equals the
				// current unassigned value, such as null on a new object, so the reference ends up
				// marked as assigned.
				if (((previousValue != value) 
							|| (this._Cache_Statut.HasLoadedOrAssignedValue == false)))
				{
					this.OnCache_StatutChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection. If that removal assigns this property again, the
						// nested call compares null with null and does nothing.
						this._Cache_Statut.Entity = null;
						previousValue.Cache_PersonneFormeAutorite.Remove(this);
					}
					this._Cache_Statut.Entity = value;
					if ((value != null))
					{
						// Adding this row to the new parent's collection keeps both sides of the
						// link in step. The key is then copied directly: a Cache_Statut with Id 3
						// sets _IdStatut to 3, which skips the IdStatut guard and raises no
						// IdStatut notification.
						value.Cache_PersonneFormeAutorite.Add(this);
						this._IdStatut = value.Id;
					}
					else
					{
						// IdStatut is a non-nullable TinyInt, so removing the reference writes 0
						// into the key.
						this._IdStatut = default(byte);
					}
					this.SendPropertyChanged("Cache_Statut");
					this.OnCache_StatutChanged();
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Each call builds new arguments carrying the name the setter passed, so listeners
				// can tell which property changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
