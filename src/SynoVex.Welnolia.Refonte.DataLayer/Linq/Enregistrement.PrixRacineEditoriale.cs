/*
 * Maps two database tables, Enregistrement.Prix and Enregistrement.RacineEditoriale, to
 * change-tracked entity classes for LINQ to SQL. Each column property setter compares the new
 * value with the stored one and, only when they differ, raises PropertyChanging, writes the field
 * and raises PropertyChanged. Foreign-key id setters refuse changes once the matching reference
 * has been loaded or assigned, so keys are then changed through the reference properties.
 * Reference setters detach the entity from the old related object, attach it to the new one and
 * copy the key, keeping both sides consistent in memory. Collection children are kept consistent
 * through attach and detach callbacks.
 */
#pragma warning disable 1591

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
	/// One price row: a required tax-inclusive price, up to three optional pre-tax amount and rate
	/// pairs, an optional date range, and links to a distribution, a price type and two optional
	/// indicator rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Prix")]
	public class Enregistrement_Prix : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging raise on this class, so no arguments object is
		/// allocated per change; as a result, listeners never learn which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdDistribution;
		
		private byte _IdTypePrix;
		
		/// <summary>
		/// Both dates are nullable, and nothing in this class checks that DateDebut comes before
		/// DateFin.
		/// </summary>
		private System.Nullable<System.DateTime> _DateDebut;
		
		private System.Nullable<System.DateTime> _DateFin;
		
		private decimal _PrixTTC;
		
		private System.Nullable<decimal> _PrixHT1;
		
		private System.Nullable<decimal> _TVA1;
		
		private System.Nullable<decimal> _PrixHT2;
		
		private System.Nullable<decimal> _TVA2;
		
		private System.Nullable<decimal> _PrixHT3;
		
		private System.Nullable<decimal> _TVA3;
		
		/// <summary>
		/// Nullable keys: null means the price has no row linked for that indicator.
		/// </summary>
		private System.Nullable<byte> _IdIndicateurTVA7;
		
		private System.Nullable<byte> _IdIndicateurTVA5_5;
		
		/// <summary>
		/// These references hold the related entities; the Id fields above hold the same links as
		/// raw keys, and the reference setters keep the two in step.
		/// </summary>
		private EntityRef<Enregistrement_Distribution> _Enregistrement_Distribution;
		
		private EntityRef<Enregistrement_IndicateurTVA5_5> _Enregistrement_IndicateurTVA5_5;
		
		private EntityRef<Enregistrement_IndicateurTVA7> _Enregistrement_IndicateurTVA7;
		
		private EntityRef<Enregistrement_TypePrix> _Enregistrement_TypePrix;

		public Enregistrement_Prix()
    {
			// A default EntityRef has neither loaded nor assigned a value, so
			// HasLoadedOrAssignedValue is false and the raw key setters stay usable until a
			// reference is set or loaded.
			this._Enregistrement_Distribution = default(EntityRef<Enregistrement_Distribution>);
			this._Enregistrement_IndicateurTVA5_5 = default(EntityRef<Enregistrement_IndicateurTVA5_5>);
			this._Enregistrement_IndicateurTVA7 = default(EntityRef<Enregistrement_IndicateurTVA7>);
			this._Enregistrement_TypePrix = default(EntityRef<Enregistrement_TypePrix>);
		}
		
		/// <summary>
		/// The database generates the identity value, and AutoSync.OnInsert reads it back into _Id
		/// after an insert, so a new row shows 0 here until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
    {
			get
      {
				return this._Id;
			}
			set
      {
				// Assigning the current value again raises no events, so the change tracker does
				// not see the entity as modified.
				if ((this._Id != value))
        {
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDistribution", DbType="Int NOT NULL")]
		public int IdDistribution
    {
			get
      {
				return this._IdDistribution;
			}
			set
      {
				if ((this._IdDistribution != value))
        {
					// Once the distribution reference is loaded or assigned, the raw key is
					// locked; changing it would leave key and reference pointing at different
					// rows, so callers must set Enregistrement_Distribution instead.
					if (this._Enregistrement_Distribution.HasLoadedOrAssignedValue)
          {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// PropertyChanging is raised before the field is written so a listener can
					// still capture the original value.
					this.SendPropertyChanging();
					this._IdDistribution = value;
					this.SendPropertyChanged("IdDistribution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypePrix", DbType="TinyInt NOT NULL")]
		public byte IdTypePrix
    {
			get
      {
				return this._IdTypePrix;
			}
			set
      {
				if ((this._IdTypePrix != value))
        {
					if (this._Enregistrement_TypePrix.HasLoadedOrAssignedValue)
          {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypePrix = value;
					this.SendPropertyChanged("IdTypePrix");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateDebut
    {
			get
      {
				return this._DateDebut;
			}
			set
      {
				// Comparison is on nullable values: null to a date counts as a change, null to
				// null does not.
				if ((this._DateDebut != value))
        {
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateFin
    {
			get
      {
				return this._DateFin;
			}
			set
      {
				if ((this._DateFin != value))
        {
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
				}
			}
		}
		
		/// <summary>
		/// Decimal(13,3) keeps three fractional digits and ten integer digits, so the largest
		/// storable value is 9999999999.999.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrixTTC", DbType="Decimal(13,3) NOT NULL")]
		public decimal PrixTTC
    {
			get
      {
				return this._PrixTTC;
			}
			set
      {
				if ((this._PrixTTC != value))
        {
					this.SendPropertyChanging();
					this._PrixTTC = value;
					this.SendPropertyChanged("PrixTTC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrixHT1", DbType="Decimal(13,3)")]
		public System.Nullable<decimal> PrixHT1
    {
			get
      {
				return this._PrixHT1;
			}
			set
      {
				if ((this._PrixHT1 != value))
        {
					this.SendPropertyChanging();
					this._PrixHT1 = value;
					this.SendPropertyChanged("PrixHT1");
				}
			}
		}
		
		/// <summary>
		/// Decimal(4,2) allows two integer digits, so a rate such as 5.5 fits but nothing at or
		/// above 100 can be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TVA1", DbType="Decimal(4,2)")]
		public System.Nullable<decimal> TVA1
    {
			get
      {
				return this._TVA1;
			}
			set
      {
				if ((this._TVA1 != value))
        {
					this.SendPropertyChanging();
					this._TVA1 = value;
					this.SendPropertyChanged("TVA1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrixHT2", DbType="Decimal(13,3)")]
		public System.Nullable<decimal> PrixHT2
    {
			get
      {
				return this._PrixHT2;
			}
			set
      {
				if ((this._PrixHT2 != value))
        {
					this.SendPropertyChanging();
					this._PrixHT2 = value;
					this.SendPropertyChanged("PrixHT2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TVA2", DbType="Decimal(4,2)")]
		public System.Nullable<decimal> TVA2
    {
			get
      {
				return this._TVA2;
			}
			set
      {
				if ((this._TVA2 != value))
        {
					this.SendPropertyChanging();
					this._TVA2 = value;
					this.SendPropertyChanged("TVA2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrixHT3", DbType="Decimal(13,3)")]
		public System.Nullable<decimal> PrixHT3
    {
			get
      {
				return this._PrixHT3;
			}
			set
      {
				if ((this._PrixHT3 != value))
        {
					this.SendPropertyChanging();
					this._PrixHT3 = value;
					this.SendPropertyChanged("PrixHT3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TVA3", DbType="Decimal(4,2)")]
		public System.Nullable<decimal> TVA3
    {
			get
      {
				return this._TVA3;
			}
			set
      {
				if ((this._TVA3 != value))
        {
					this.SendPropertyChanging();
					this._TVA3 = value;
					this.SendPropertyChanged("TVA3");
				}
			}
		}
		
		/// <summary>
		/// Same lock as IdDistribution: once Enregistrement_IndicateurTVA7 is loaded or assigned,
		/// this key must be changed through it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdIndicateurTVA7", DbType="TinyInt")]
		public System.Nullable<byte> IdIndicateurTVA7
    {
			get
      {
				return this._IdIndicateurTVA7;
			}
			set
      {
				if ((this._IdIndicateurTVA7 != value))
        {
					if (this._Enregistrement_IndicateurTVA7.HasLoadedOrAssignedValue)
          {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdIndicateurTVA7 = value;
					this.SendPropertyChanged("IdIndicateurTVA7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdIndicateurTVA5_5", DbType="TinyInt")]
		public System.Nullable<byte> IdIndicateurTVA5_5
    {
			get
      {
				return this._IdIndicateurTVA5_5;
			}
			set
      {
				if ((this._IdIndicateurTVA5_5 != value))
        {
					if (this._Enregistrement_IndicateurTVA5_5.HasLoadedOrAssignedValue)
          {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdIndicateurTVA5_5 = value;
					this.SendPropertyChanged("IdIndicateurTVA5_5");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true means that setting this reference to null marks the price row for
		/// deletion on submit rather than leaving it without a distribution.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Prix_Distribution", Storage="_Enregistrement_Distribution", ThisKey="IdDistribution", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Enregistrement_Distribution Enregistrement_Distribution
    {
			get
      {
				return this._Enregistrement_Distribution.Entity;
			}
			set
      {
				Enregistrement_Distribution previousValue = this._Enregistrement_Distribution.Entity;
				// The second condition lets a first assignment go through even when it equals the
				// current null, so the reference becomes assigned and the key setter locks.
				if (((previousValue != value) 
							|| (this._Enregistrement_Distribution.HasLoadedOrAssignedValue == false)))
        {
					this.SendPropertyChanging();
					if ((previousValue != null))
          {
						// The own field is cleared before removing from the old parent's
						// collection; if that removal calls back into this setter with null,
						// previousValue and value are then both null and the reference is
						// assigned, so the call returns without looping.
						this._Enregistrement_Distribution.Entity = null;
						previousValue.Enregistrement_Prix.Remove(this);
					}
					// The new reference is stored before adding to the parent's collection for the
					// same reason: an attach callback setting this property back to value finds
					// nothing to change.
					this._Enregistrement_Distribution.Entity = value;
					if ((value != null))
          {
						value.Enregistrement_Prix.Add(this);
						// The key is copied from the parent, so if the parent is new and its Id is
						// still 0, the key is 0 until the identity is synced back after insert.
						this._IdDistribution = value.Id;
					}
					else
          {
						// With null, the int key falls back to 0, since a non-nullable column
						// cannot hold null.
						this._IdDistribution = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Distribution");
				}
			}
		}
		
		/// <summary>
		/// Optional link: this association has no DeleteOnNull, so clearing it only sets the
		/// nullable key to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Prix_IndicateurTVA5_5", Storage="_Enregistrement_IndicateurTVA5_5", ThisKey="IdIndicateurTVA5_5", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_IndicateurTVA5_5 Enregistrement_IndicateurTVA5_5
    {
			get
      {
				return this._Enregistrement_IndicateurTVA5_5.Entity;
			}
			set
      {
				Enregistrement_IndicateurTVA5_5 previousValue = this._Enregistrement_IndicateurTVA5_5.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_IndicateurTVA5_5.HasLoadedOrAssignedValue == false)))
        {
					this.SendPropertyChanging();
					if ((previousValue != null))
          {
						this._Enregistrement_IndicateurTVA5_5.Entity = null;
						previousValue.Enregistrement_Prix.Remove(this);
					}
					this._Enregistrement_IndicateurTVA5_5.Entity = value;
					if ((value != null))
          {
						value.Enregistrement_Prix.Add(this);
						this._IdIndicateurTVA5_5 = value.Id;
					}
					else
          {
						// Here the default is null, matching the nullable TinyInt column, so the
						// price no longer refers to an indicator row.
						this._IdIndicateurTVA5_5 = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Enregistrement_IndicateurTVA5_5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Prix_IndicateurTVA7", Storage="_Enregistrement_IndicateurTVA7", ThisKey="IdIndicateurTVA7", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_IndicateurTVA7 Enregistrement_IndicateurTVA7
    {
			get
      {
				return this._Enregistrement_IndicateurTVA7.Entity;
			}
			set
      {
				Enregistrement_IndicateurTVA7 previousValue = this._Enregistrement_IndicateurTVA7.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_IndicateurTVA7.HasLoadedOrAssignedValue == false)))
        {
					this.SendPropertyChanging();
					if ((previousValue != null))
          {
						this._Enregistrement_IndicateurTVA7.Entity = null;
						previousValue.Enregistrement_Prix.Remove(this);
					}
					this._Enregistrement_IndicateurTVA7.Entity = value;
					if ((value != null))
          {
						value.Enregistrement_Prix.Add(this);
						this._IdIndicateurTVA7 = value.Id;
					}
					else
          {
						this._IdIndicateurTVA7 = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Enregistrement_IndicateurTVA7");
				}
			}
		}
		
		/// <summary>
		/// Required link to the price type; IdTypePrix is a non-nullable byte, so clearing the
		/// reference writes key 0 instead of null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Prix_TypePrix", Storage="_Enregistrement_TypePrix", ThisKey="IdTypePrix", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_TypePrix Enregistrement_TypePrix
    {
			get
      {
				return this._Enregistrement_TypePrix.Entity;
			}
			set
      {
				Enregistrement_TypePrix previousValue = this._Enregistrement_TypePrix.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_TypePrix.HasLoadedOrAssignedValue == false)))
        {
					this.SendPropertyChanging();
					if ((previousValue != null))
          {
						this._Enregistrement_TypePrix.Entity = null;
						previousValue.Enregistrement_Prix.Remove(this);
					}
					this._Enregistrement_TypePrix.Entity = value;
					if ((value != null))
          {
						value.Enregistrement_Prix.Add(this);
						this._IdTypePrix = value.Id;
					}
					else
          {
						// Clearing the price type leaves key 0; no check here stops such a row
						// from being submitted.
						this._IdTypePrix = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_TypePrix");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no one subscribes; otherwise passes the shared empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
    {
			if ((this.PropertyChanging != null))
      {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this one allocates arguments carrying the property name on
		/// each raise.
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
	/// One root row: an optional link to a work, collections of sheets and brands that point back
	/// by IdRacineEditoriale, and at most one product and one review child.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.RacineEditoriale")]
	public class Enregistrement_RacineEditoriale : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		/// <summary>
		/// Nullable, so a root may exist with no linked work; the Migration_ columns that follow
		/// are plain values with no associations.
		/// </summary>
		private System.Nullable<int> _IdOeuvre;
		
		/// <summary>
		/// String comparison in the setter is by value; changing null to an empty string counts as
		/// a change and raises events.
		/// </summary>
		private string _Migration_Marques;
		
		private System.Nullable<bool> _Migration_DeProduit;
		
		private System.Nullable<bool> _Migration_DeRevue;
		
		private System.Nullable<bool> _Migration_ContenuCoffret;
		
		/// <summary>
		/// Child collections; the constructor gives them callbacks that fix each child's
		/// back-reference whenever the set changes.
		/// </summary>
		private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		private EntitySet<Enregistrement_RacineEditorialeMarque> _Enregistrement_RacineEditorialeMarque;
		
		/// <summary>
		/// Single-child references for the product and review sides of one-to-one links, whose key
		/// sits on the child row.
		/// </summary>
		private EntityRef<Enregistrement_RacineEditorialeProduit> _Enregistrement_RacineEditorialeProduit;
		
		private EntityRef<Enregistrement_RacineEditorialeRevue> _Enregistrement_RacineEditorialeRevue;

		public Enregistrement_RacineEditoriale()
    {
			// The attach and detach delegates run whenever an entity enters or leaves the set,
			// whether by Add, Remove or Assign.
			this._Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._Enregistrement_RacineEditorialeMarque = new EntitySet<Enregistrement_RacineEditorialeMarque>(new Action<Enregistrement_RacineEditorialeMarque>(this.attach_Enregistrement_RacineEditorialeMarque), new Action<Enregistrement_RacineEditorialeMarque>(this.detach_Enregistrement_RacineEditorialeMarque));
			this._Enregistrement_RacineEditorialeProduit = default(EntityRef<Enregistrement_RacineEditorialeProduit>);
			this._Enregistrement_RacineEditorialeRevue = default(EntityRef<Enregistrement_RacineEditorialeRevue>);
		}
		
		/// <summary>
		/// Same identity behaviour as the price Id: 0 until insert, then synced back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int")]
		public System.Nullable<int> IdOeuvre
    {
			get
      {
				return this._IdOeuvre;
			}
			set
      {
				if ((this._IdOeuvre != value))
        {
					// Locked once Oeuvre_Oeuvre is loaded or assigned, as with the price keys.
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
          {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Marques", DbType="NVarChar(200)")]
		public string Migration_Marques
    {
			get
      {
				return this._Migration_Marques;
			}
			set
      {
				if ((this._Migration_Marques != value))
        {
					this.SendPropertyChanging();
					this._Migration_Marques = value;
					this.SendPropertyChanged("Migration_Marques");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_DeProduit", DbType="Bit")]
		public System.Nullable<bool> Migration_DeProduit
    {
			get
      {
				return this._Migration_DeProduit;
			}
			set
      {
				if ((this._Migration_DeProduit != value))
        {
					this.SendPropertyChanging();
					this._Migration_DeProduit = value;
					this.SendPropertyChanged("Migration_DeProduit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_DeRevue", DbType="Bit")]
		public System.Nullable<bool> Migration_DeRevue
    {
			get
      {
				return this._Migration_DeRevue;
			}
			set
      {
				if ((this._Migration_DeRevue != value))
        {
					this.SendPropertyChanging();
					this._Migration_DeRevue = value;
					this.SendPropertyChanged("Migration_DeRevue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ContenuCoffret", DbType="Bit")]
		public System.Nullable<bool> Migration_ContenuCoffret
    {
			get
      {
				return this._Migration_ContenuCoffret;
			}
			set
      {
				if ((this._Migration_ContenuCoffret != value))
        {
					this.SendPropertyChanging();
					this._Migration_ContenuCoffret = value;
					this.SendPropertyChanged("Migration_ContenuCoffret");
				}
			}
		}
		
		/// <summary>
		/// One-to-many: children match when their IdRacineEditoriale equals this Id; DeleteRule NO
		/// ACTION is only mapping metadata and adds no cascade on this side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_RacineEditoriale", Storage="_Enregistrement_Fiche", ThisKey="Id", OtherKey="IdRacineEditoriale", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> Enregistrement_Fiche
    {
			get
      {
				return this._Enregistrement_Fiche;
			}
			set
      {
				// Assign replaces the set's contents rather than the set object, so the field
				// keeps its callbacks and each removed or added child passes through detach or
				// attach.
				this._Enregistrement_Fiche.Assign(value);
			}
		}
		
		/// <summary>
		/// Same detach-then-attach pattern as the price references, but the old and new works'
		/// collections are updated through Enregistrement_RacineEditoriale.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditoriale_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
    {
			get
      {
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
      {
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
        {
					this.SendPropertyChanging();
					if ((previousValue != null))
          {
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Enregistrement_RacineEditoriale.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
          {
						value.Enregistrement_RacineEditoriale.Add(this);
						// Copies the work's Id into the nullable key; clearing the reference below
						// sets it to null.
						this._IdOeuvre = value.Id;
					}
					else
          {
						this._IdOeuvre = default(Nullable<int>);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditorialeMarque_RacineEditoriale", Storage="_Enregistrement_RacineEditorialeMarque", ThisKey="Id", OtherKey="IdRacineEditoriale", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RacineEditorialeMarque> Enregistrement_RacineEditorialeMarque
    {
			get
      {
				return this._Enregistrement_RacineEditorialeMarque;
			}
			set
      {
				this._Enregistrement_RacineEditorialeMarque.Assign(value);
			}
		}
		
		/// <summary>
		/// This side is not the foreign key: the key column lives on the child, so the setter
		/// writes no key on this row and records the link only by setting the child's
		/// back-reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditorialeProduit_RacineEditoriale", Storage="_Enregistrement_RacineEditorialeProduit", ThisKey="Id", OtherKey="IdRacineEditoriale", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Enregistrement_RacineEditorialeProduit Enregistrement_RacineEditorialeProduit
    {
			get
      {
				return this._Enregistrement_RacineEditorialeProduit.Entity;
			}
			set
      {
				Enregistrement_RacineEditorialeProduit previousValue = this._Enregistrement_RacineEditorialeProduit.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_RacineEditorialeProduit.HasLoadedOrAssignedValue == false)))
        {
					this.SendPropertyChanging();
					if ((previousValue != null))
          {
						// The own field is cleared first so that, if the child's setter reaches
						// back into this one, it finds the state already updated and stops.
						this._Enregistrement_RacineEditorialeProduit.Entity = null;
						// The old child loses its back-reference, so at most one product child
						// points here in memory.
						previousValue.Enregistrement_RacineEditoriale = null;
					}
					this._Enregistrement_RacineEditorialeProduit.Entity = value;
					if ((value != null))
          {
						// The new child's back-reference is set to this root; nothing here
						// detaches that child from any other root it pointed to before.
						value.Enregistrement_RacineEditoriale = this;
					}
					this.SendPropertyChanged("Enregistrement_RacineEditorialeProduit");
				}
			}
		}
		
		/// <summary>
		/// Same one-to-one handling as the product side, for the review child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditorialeRevue_RacineEditoriale", Storage="_Enregistrement_RacineEditorialeRevue", ThisKey="Id", OtherKey="IdRacineEditoriale", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Enregistrement_RacineEditorialeRevue Enregistrement_RacineEditorialeRevue
    {
			get
      {
				return this._Enregistrement_RacineEditorialeRevue.Entity;
			}
			set
      {
				Enregistrement_RacineEditorialeRevue previousValue = this._Enregistrement_RacineEditorialeRevue.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_RacineEditorialeRevue.HasLoadedOrAssignedValue == false)))
        {
					this.SendPropertyChanging();
					if ((previousValue != null))
          {
						this._Enregistrement_RacineEditorialeRevue.Entity = null;
						previousValue.Enregistrement_RacineEditoriale = null;
					}
					this._Enregistrement_RacineEditorialeRevue.Entity = value;
					if ((value != null))
          {
						value.Enregistrement_RacineEditoriale = this;
					}
					this.SendPropertyChanged("Enregistrement_RacineEditorialeRevue");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the changing event with shared empty-name arguments, or does nothing without
		/// subscribers.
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
		/// Called by the EntitySet when a sheet is added: the root raises PropertyChanging only,
		/// then the sheet's back-reference is set so its key follows this root.
		/// </summary>
		private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
    {
			this.SendPropertyChanging();
			entity.Enregistrement_RacineEditoriale = this;
		}
		
		/// <summary>
		/// Called when a sheet leaves the set; nulling its back-reference clears its link to this
		/// root.
		/// </summary>
		private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
    {
			this.SendPropertyChanging();
			entity.Enregistrement_RacineEditoriale = null;
		}
		
		/// <summary>
		/// Same attach step for brand rows added to the brand collection.
		/// </summary>
		private void attach_Enregistrement_RacineEditorialeMarque(Enregistrement_RacineEditorialeMarque entity)
    {
			this.SendPropertyChanging();
			entity.Enregistrement_RacineEditoriale = this;
		}
		
		/// <summary>
		/// Same detach step for brand rows removed from the collection.
		/// </summary>
		private void detach_Enregistrement_RacineEditorialeMarque(Enregistrement_RacineEditorialeMarque entity)
    {
			this.SendPropertyChanging();
			entity.Enregistrement_RacineEditoriale = null;
		}
	}
}
#pragma warning restore 1591
