/*
 * Maps three SQL tables to LINQ to SQL entity classes: label rows for an editorial department
 * appellation, label rows for a brand appellation, and link rows joining a brand to an ISBN
 * segment. Each class keeps its column values in private fields. Their setters raise
 * PropertyChanging before a real change and PropertyChanged after it, which is how the data
 * context's change tracking learns of edits. Each foreign-key id is kept in step with its
 * navigation property. Setting the navigation property rewrites the id field and moves this row
 * between the parents' collections, while a direct id edit is refused once the reference is loaded
 * or assigned. Concurrency rests on one rowversion column per table rather than on per-column
 * update checks.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Row of Societe.LibelleDepartementEditorial holding a required long form and three foreign
	/// keys, each paired with a navigation property that must agree with it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.LibelleDepartementEditorial")]
	public class Societe_LibelleDepartementEditorial : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared args with an empty property name, reused by every SendPropertyChanging call so
		/// nothing is allocated per change; listeners learn only that this object is about to
		/// change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAppellationDepartementEditorial;
		
		private byte _IdTypeLibelle;
		
		private string _FormeLongue;
		
		private int _IdLocalitePays;
		
		private System.Data.Linq.Binary _Version;
		
		/// <summary>
		/// Backing reference for the appellation parent; its HasLoadedOrAssignedValue flag is what
		/// locks IdAppellationDepartementEditorial against direct edits.
		/// </summary>
		private EntityRef<Societe_AppellationDepartementEditorial> _Societe_AppellationDepartementEditorial;
		
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<Societe_TypeLibelle> _Societe_TypeLibelle;

		public Societe_LibelleDepartementEditorial()
		{
			// default(EntityRef<T>) starts each reference empty, neither loaded nor assigned, so
			// the id setters accept direct values until a parent is loaded or assigned.
			this._Societe_AppellationDepartementEditorial = default(EntityRef<Societe_AppellationDepartementEditorial>);
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._Societe_TypeLibelle = default(EntityRef<Societe_TypeLibelle>);
		}

		/// <summary>
		/// Identity key filled in by the database; AutoSync.OnInsert copies the generated value
		/// back after insert, so a new row reads 0 until changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Equal values skip both events, so reassigning the same id does not mark the row
				// as changed.
				if ((this._Id != value))
				{
					// Changing fires before the field is written, so listeners can still read the
					// old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never here and on the other columns leaves the rowversion column as the only
		/// value checked when an update is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAppellationDepartementEditorial", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdAppellationDepartementEditorial
		{
			get
			{
				return this._IdAppellationDepartementEditorial;
			}
			set
			{
				if ((this._IdAppellationDepartementEditorial != value))
				{
					// Once the parent reference has been loaded, for example by reading
					// Societe_AppellationDepartementEditorial, or assigned, the id can change only
					// through that property; writing a different number here then throws.
					if (this._Societe_AppellationDepartementEditorial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAppellationDepartementEditorial = value;
					this.SendPropertyChanged("IdAppellationDepartementEditorial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeLibelle", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdTypeLibelle
		{
			get
			{
				return this._IdTypeLibelle;
			}
			set
			{
				// The column is TinyInt, so ids run 0 to 255; this setter is locked in the same
				// way as the other foreign keys, but by the label-type reference.
				if ((this._IdTypeLibelle != value))
				{
					if (this._Societe_TypeLibelle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeLibelle = value;
					this.SendPropertyChanged("IdTypeLibelle");
				}
			}
		}
		
		/// <summary>
		/// Required column: NOT NULL with CanBeNull=false, and at most 256 characters per the
		/// DbType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormeLongue", DbType="NVarChar(256) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string FormeLongue
		{
			get
			{
				return this._FormeLongue;
			}
			set
			{
				// String != compares content, so assigning an equal string from another source
				// raises no events.
				if ((this._FormeLongue != value))
				{
					this.SendPropertyChanging();
					this._FormeLongue = value;
					this.SendPropertyChanged("FormeLongue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLocalitePays", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdLocalitePays
		{
			get
			{
				return this._IdLocalitePays;
			}
			set
			{
				if ((this._IdLocalitePays != value))
				{
					// Same lock, here tied to the locality reference.
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLocalitePays = value;
					this.SendPropertyChanged("IdLocalitePays");
				}
			}
		}
		
		/// <summary>
		/// Rowversion written by the server on every change; AutoSync.Always reloads it after
		/// insert and update, and IsVersion makes it the value compared on submit, so a row changed
		/// elsewhere since it was read fails with a change conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsVersion=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		/// Foreign-key side of the link to the appellation; ThisKey and OtherKey pair
		/// IdAppellationDepartementEditorial with the parent's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleDepartementEditorial_AppellationDepartementEditorial", Storage="_Societe_AppellationDepartementEditorial", ThisKey="IdAppellationDepartementEditorial", OtherKey="Id", IsForeignKey=true)]
		public Societe_AppellationDepartementEditorial Societe_AppellationDepartementEditorial
		{
			get
			{
				return this._Societe_AppellationDepartementEditorial.Entity;
			}
			set
			{
				Societe_AppellationDepartementEditorial previousValue = this._Societe_AppellationDepartementEditorial.Entity;
				// The second test lets a first assignment through even when the value matches:
				// assigning null to a never-loaded reference still marks it assigned and sets the
				// id to 0.
				if (((previousValue != value) 
							|| (this._Societe_AppellationDepartementEditorial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if the removal calls back
						// into this setter, previousValue is already null and the removal is not
						// repeated.
						this._Societe_AppellationDepartementEditorial.Entity = null;
						previousValue.Societe_LibelleDepartementEditorial.Remove(this);
					}
					this._Societe_AppellationDepartementEditorial.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's collection keeps both sides of the relation
						// consistent in memory.
						value.Societe_LibelleDepartementEditorial.Add(this);
						// The backing field is written directly, bypassing the id setter, so there
						// is no lock exception and no IdAppellationDepartementEditorial
						// notification; a parent with Id 42 leaves the field at 42.
						this._IdAppellationDepartementEditorial = value.Id;
					}
					else
					{
						// With no parent, the key falls back to 0.
						this._IdAppellationDepartementEditorial = default(int);
					}
					this.SendPropertyChanged("Societe_AppellationDepartementEditorial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleDepartementEditorial_Localite", Storage="_Global_Localite", ThisKey="IdLocalitePays", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				Global_Localite previousValue = this._Global_Localite.Entity;
				// Same pattern as the appellation setter: leave the old locality's collection,
				// join the new one, then copy its Id into IdLocalitePays, or 0 for null.
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Localite.Entity = null;
						previousValue.Societe_LibelleDepartementEditorial.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Societe_LibelleDepartementEditorial.Add(this);
						this._IdLocalitePays = value.Id;
					}
					else
					{
						this._IdLocalitePays = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleDepartementEditorial_TypeLibelle", Storage="_Societe_TypeLibelle", ThisKey="IdTypeLibelle", OtherKey="Id", IsForeignKey=true)]
		public Societe_TypeLibelle Societe_TypeLibelle
		{
			get
			{
				return this._Societe_TypeLibelle.Entity;
			}
			set
			{
				Societe_TypeLibelle previousValue = this._Societe_TypeLibelle.Entity;
				// The key here is a byte, so value.Id goes straight into _IdTypeLibelle; null
				// resets it to default(byte), which is 0.
				if (((previousValue != value) 
							|| (this._Societe_TypeLibelle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_TypeLibelle.Entity = null;
						previousValue.Societe_LibelleDepartementEditorial.Remove(this);
					}
					this._Societe_TypeLibelle.Entity = value;
					if ((value != null))
					{
						value.Societe_LibelleDepartementEditorial.Add(this);
						this._IdTypeLibelle = value.Id;
					}
					else
					{
						this._IdTypeLibelle = default(byte);
					}
					this.SendPropertyChanged("Societe_TypeLibelle");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each change so the change tracker can record the row's original values;
		/// with no subscribers nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// New args are built on each call and carry the property name, unlike the shared changing
		/// args.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// A localized label for a brand. It also owns the ISBN segment attributions that point to it
	/// through IdLibelleMarqueVELRALOR.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.LibelleMarque")]
	public class Societe_LibelleMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Same shared empty-name args as in the department label class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAppellationMarque;
		
		private byte _IdTypeLibelle;
		
		private string _FormeLongue;
		
		private string _FormeNormee;
		
		private int _IdLocalitePays;
		
		private System.Data.Linq.Binary _Version;
		
		/// <summary>
		/// Child collection of the attributions whose IdLibelleMarqueVELRALOR matches this label's
		/// Id.
		/// </summary>
		private EntitySet<Velralor_AttributionSegmentISBN> _Velralor_AttributionSegmentISBN;
		
		private EntityRef<Societe_AppellationMarque> _Societe_AppellationMarque;
		
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<Societe_TypeLibelle> _Societe_TypeLibelle;

		public Societe_LibelleMarque()
		{
			// The two callbacks run when attributions are added to or removed from the set, so
			// adding one here also points its Societe_LibelleMarque at this label.
			this._Velralor_AttributionSegmentISBN = new EntitySet<Velralor_AttributionSegmentISBN>(new Action<Velralor_AttributionSegmentISBN>(this.attach_Velralor_AttributionSegmentISBN), new Action<Velralor_AttributionSegmentISBN>(this.detach_Velralor_AttributionSegmentISBN));
			this._Societe_AppellationMarque = default(EntityRef<Societe_AppellationMarque>);
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._Societe_TypeLibelle = default(EntityRef<Societe_TypeLibelle>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAppellationMarque", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdAppellationMarque
		{
			get
			{
				return this._IdAppellationMarque;
			}
			set
			{
				if ((this._IdAppellationMarque != value))
				{
					if (this._Societe_AppellationMarque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAppellationMarque = value;
					this.SendPropertyChanged("IdAppellationMarque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeLibelle", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdTypeLibelle
		{
			get
			{
				return this._IdTypeLibelle;
			}
			set
			{
				if ((this._IdTypeLibelle != value))
				{
					if (this._Societe_TypeLibelle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeLibelle = value;
					this.SendPropertyChanged("IdTypeLibelle");
				}
			}
		}
		
		/// <summary>
		/// Unlike the department label, FormeLongue here may be null and is limited to 255
		/// characters; FormeNormee is the required text column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormeLongue", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string FormeLongue
		{
			get
			{
				return this._FormeLongue;
			}
			set
			{
				if ((this._FormeLongue != value))
				{
					this.SendPropertyChanging();
					this._FormeLongue = value;
					this.SendPropertyChanged("FormeLongue");
				}
			}
		}
		
		/// <summary>
		/// Required, at most 256 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormeNormee", DbType="NVarChar(256) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string FormeNormee
		{
			get
			{
				return this._FormeNormee;
			}
			set
			{
				if ((this._FormeNormee != value))
				{
					this.SendPropertyChanging();
					this._FormeNormee = value;
					this.SendPropertyChanged("FormeNormee");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLocalitePays", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdLocalitePays
		{
			get
			{
				return this._IdLocalitePays;
			}
			set
			{
				if ((this._IdLocalitePays != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLocalitePays = value;
					this.SendPropertyChanged("IdLocalitePays");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsVersion=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		/// Many side of the relation; DeleteRule NO ACTION means deleting a label does not cascade
		/// to its attributions.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AttributionSegmentISBN_LibelleMarque", Storage="_Velralor_AttributionSegmentISBN", ThisKey="Id", OtherKey="IdLibelleMarqueVELRALOR", DeleteRule="NO ACTION")]
		public EntitySet<Velralor_AttributionSegmentISBN> Velralor_AttributionSegmentISBN
		{
			get
			{
				return this._Velralor_AttributionSegmentISBN;
			}
			set
			{
				// Assign refills the existing set instead of replacing the field, so the attach
				// and detach callbacks wired in the constructor stay in effect.
				this._Velralor_AttributionSegmentISBN.Assign(value);
			}
		}
		
		/// <summary>
		/// Same detach, attach and copy-id pattern; it moves this label between the
		/// Societe_LibelleMarque collections of brand appellations and keeps IdAppellationMarque
		/// equal to the new parent's Id, or 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleMarque_AppellationMarque", Storage="_Societe_AppellationMarque", ThisKey="IdAppellationMarque", OtherKey="Id", IsForeignKey=true)]
		public Societe_AppellationMarque Societe_AppellationMarque
		{
			get
			{
				return this._Societe_AppellationMarque.Entity;
			}
			set
			{
				Societe_AppellationMarque previousValue = this._Societe_AppellationMarque.Entity;
				if (((previousValue != value) 
							|| (this._Societe_AppellationMarque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_AppellationMarque.Entity = null;
						previousValue.Societe_LibelleMarque.Remove(this);
					}
					this._Societe_AppellationMarque.Entity = value;
					if ((value != null))
					{
						value.Societe_LibelleMarque.Add(this);
						this._IdAppellationMarque = value.Id;
					}
					else
					{
						this._IdAppellationMarque = default(int);
					}
					this.SendPropertyChanged("Societe_AppellationMarque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleMarque_Localite", Storage="_Global_Localite", ThisKey="IdLocalitePays", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				Global_Localite previousValue = this._Global_Localite.Entity;
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Localite.Entity = null;
						previousValue.Societe_LibelleMarque.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Societe_LibelleMarque.Add(this);
						this._IdLocalitePays = value.Id;
					}
					else
					{
						this._IdLocalitePays = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleMarque_TypeLibelle", Storage="_Societe_TypeLibelle", ThisKey="IdTypeLibelle", OtherKey="Id", IsForeignKey=true)]
		public Societe_TypeLibelle Societe_TypeLibelle
		{
			get
			{
				return this._Societe_TypeLibelle.Entity;
			}
			set
			{
				Societe_TypeLibelle previousValue = this._Societe_TypeLibelle.Entity;
				if (((previousValue != value) 
							|| (this._Societe_TypeLibelle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_TypeLibelle.Entity = null;
						previousValue.Societe_LibelleMarque.Remove(this);
					}
					this._Societe_TypeLibelle.Entity = value;
					if ((value != null))
					{
						value.Societe_LibelleMarque.Add(this);
						this._IdTypeLibelle = value.Id;
					}
					else
					{
						this._IdTypeLibelle = default(byte);
					}
					this.SendPropertyChanged("Societe_TypeLibelle");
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
		/// Run by the set on add: SendPropertyChanging first, so this label is recorded as
		/// changing, then the attribution's reference is pointed at this label.
		/// </summary>
		private void attach_Velralor_AttributionSegmentISBN(Velralor_AttributionSegmentISBN entity)
		{
			this.SendPropertyChanging();
			entity.Societe_LibelleMarque = this;
		}
		
		/// <summary>
		/// Run by the set on removal; clearing the attribution's reference leaves it with no label
		/// in memory.
		/// </summary>
		private void detach_Velralor_AttributionSegmentISBN(Velralor_AttributionSegmentISBN entity)
		{
			this.SendPropertyChanging();
			entity.Societe_LibelleMarque = null;
		}
	}
	
	/// <summary>
	/// Link row whose primary key is the pair IdMarque plus IdSegmentISBN, so each brand and
	/// segment combination appears at most once; both key parts are also foreign keys.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.LienMarqueSegmentISBN")]
	public class Societe_LienMarqueSegmentISBN : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdMarque;
		
		private int _IdSegmentISBN;
		
		private System.Nullable<System.DateTime> _DateDebut;
		
		private bool _EnvoyerAgenceInternationale;
		
		private System.Data.Linq.Binary _Version;
		
		private System.Nullable<int> _Ingres_sg_itri;
		
		private EntityRef<Societe_Marque> _Societe_Marque;
		
		private EntityRef<Velralor_SegmentISBN> _Velralor_SegmentISBN;
		/// <summary>
		/// Both references start empty, so the key setters stay writable until a brand or segment
		/// is loaded or assigned.
		/// </summary>
		public Societe_LienMarqueSegmentISBN()
		{
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			this._Velralor_SegmentISBN = default(EntityRef<Velralor_SegmentISBN>);
		}

		/// <summary>
		/// Key part with no database generation; it must be set, directly or through
		/// Societe_Marque, before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					// Changing this key part after the brand reference is loaded or assigned
					// throws; go through Societe_Marque instead.
					if (this._Societe_Marque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSegmentISBN", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdSegmentISBN
		{
			get
			{
				return this._IdSegmentISBN;
			}
			set
			{
				if ((this._IdSegmentISBN != value))
				{
					if (this._Velralor_SegmentISBN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSegmentISBN = value;
					this.SendPropertyChanged("IdSegmentISBN");
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime stores time to the minute, so seconds set here are rounded when saved;
		/// null writes NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="SmallDateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL; a new row holds false until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnvoyerAgenceInternationale", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EnvoyerAgenceInternationale
		{
			get
			{
				return this._EnvoyerAgenceInternationale;
			}
			set
			{
				if ((this._EnvoyerAgenceInternationale != value))
				{
					this.SendPropertyChanging();
					this._EnvoyerAgenceInternationale = value;
					this.SendPropertyChanged("EnvoyerAgenceInternationale");
				}
			}
		}
		
		/// <summary>
		/// Same rowversion handling as in the label classes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsVersion=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		/// Nullable Int column; the lifted != treats two nulls as equal, so setting null over null
		/// raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_sg_itri", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Ingres_sg_itri
		{
			get
			{
				return this._Ingres_sg_itri;
			}
			set
			{
				if ((this._Ingres_sg_itri != value))
				{
					this.SendPropertyChanging();
					this._Ingres_sg_itri = value;
					this.SendPropertyChanged("Ingres_sg_itri");
				}
			}
		}
		
		/// <summary>
		/// Setting the brand rewrites IdMarque, one half of this row's primary key, and moves the
		/// row between the Societe_LienMarqueSegmentISBN collections of brands.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienMarqueSegmentISBN_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true)]
		public Societe_Marque Societe_Marque
		{
			get
			{
				return this._Societe_Marque.Entity;
			}
			set
			{
				Societe_Marque previousValue = this._Societe_Marque.Entity;
				if (((previousValue != value) 
							|| (this._Societe_Marque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Marque.Entity = null;
						previousValue.Societe_LienMarqueSegmentISBN.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.Societe_LienMarqueSegmentISBN.Add(this);
						this._IdMarque = value.Id;
					}
					else
					{
						this._IdMarque = default(int);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienMarqueSegmentISBN_SegmentISBN", Storage="_Velralor_SegmentISBN", ThisKey="IdSegmentISBN", OtherKey="Id", IsForeignKey=true)]
		public Velralor_SegmentISBN Velralor_SegmentISBN
		{
			get
			{
				return this._Velralor_SegmentISBN.Entity;
			}
			set
			{
				Velralor_SegmentISBN previousValue = this._Velralor_SegmentISBN.Entity;
				// Same pattern for the segment side: IdSegmentISBN takes value.Id, or 0 for null,
				// and the row moves between the segments' collections.
				if (((previousValue != value) 
							|| (this._Velralor_SegmentISBN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Velralor_SegmentISBN.Entity = null;
						previousValue.Societe_LienMarqueSegmentISBN.Remove(this);
					}
					this._Velralor_SegmentISBN.Entity = value;
					if ((value != null))
					{
						value.Societe_LienMarqueSegmentISBN.Add(this);
						this._IdSegmentISBN = value.Id;
					}
					else
					{
						this._IdSegmentISBN = default(int);
					}
					this.SendPropertyChanged("Velralor_SegmentISBN");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the shared empty-name args, as the other classes do.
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
