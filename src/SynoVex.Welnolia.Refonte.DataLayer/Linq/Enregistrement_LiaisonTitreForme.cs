/*
 * Maps one row of the Enregistrement.LiaisonTitreForme table for LINQ to SQL. Each row links an
 * Enregistrement_Fiche, a TitreForme_TitreForme and, optionally, a TitreForme_Exposition, and adds
 * a rank byte, a catalogue flag, two ten-character date strings and a rowversion. Each scalar
 * setter skips equal values, runs its partial Changing hook, raises PropertyChanging, stores the
 * field, raises PropertyChanged, then runs its Changed hook. Change tracking depends on the
 * PropertyChanging notice arriving before the field moves. Each foreign-key column is paired with
 * an EntityRef. Once that reference is loaded or assigned, the key can change only through the
 * association setter, which keeps the other side's collection and the key field in step.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LiaisonTitreForme")]
	public partial class Enregistrement_LiaisonTitreForme : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// listeners learn that the object is about to change but not which member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdEnregistrement;
		
		private int _IdTitreForme;
		
		private byte _RangTitreForme;

        private Nullable<int> _IdExposition;
		
		private Nullable<bool> _CatalogueExposition;
		
		private string _DateDebut;
		
		private string _DateFin;
		
		private global::System.Data.Linq.Binary _Version;

        /// <summary>
        /// Each EntityRef starts empty, and its HasLoadedOrAssignedValue decides whether the
        /// matching Id property may still be set directly.
        /// </summary>
        private EntityRef<TitreForme_Exposition> _TitreForme_Exposition;
		
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<TitreForme_TitreForme> _TitreForme_TitreForme;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These are partial hooks: if no other part of the class implements one, the language drops
    /// its calls, so the setters below cost nothing extra.
    /// </summary>
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdEnregistrementChanging(int value);
    partial void OnIdEnregistrementChanged();
    partial void OnIdTitreFormeChanging(int value);
    partial void OnIdTitreFormeChanged();
    partial void OnRangTitreFormeChanging(byte value);
    partial void OnRangTitreFormeChanged();
    partial void OnIdExpositionChanging(System.Nullable<int> value);
    partial void OnIdExpositionChanged();
    partial void OnCatalogueExpositionChanging(System.Nullable<bool> value);
    partial void OnCatalogueExpositionChanged();
    partial void OnDateDebutChanging(string value);
    partial void OnDateDebutChanged();
    partial void OnDateFinChanging(string value);
    partial void OnDateFinChanged();
    partial void OnVersionChanging(System.Data.Linq.Binary value);
    partial void OnVersionChanged();
    #endregion

        /// <summary>
        /// Resets the three references to empty EntityRef values and calls OnCreated last, so a
        /// partial implementation sees them already initialised.
        /// </summary>
        public Enregistrement_LiaisonTitreForme()
		{
            this._TitreForme_Exposition = default(EntityRef<TitreForme_Exposition>);
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._TitreForme_TitreForme = default(EntityRef<TitreForme_TitreForme>);
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity key on insert, and AutoSync.OnInsert copies it back
		/// into _Id, so a new object reads 0 until the insert is submitted, unless it is set by
		/// hand.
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
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
                    // Once Enregistrement_Fiche is loaded or assigned, that reference owns the
                    // key, and changing the key here would split the two, so
                    // ForeignKeyReferenceAlreadyHasValueException is thrown instead. Setting the
                    // same value passes the equality test first and never throws.
                    if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.OnIdEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTitreForme", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdTitreForme
		{
			get
			{
				return this._IdTitreForme;
			}
			set
			{
				if ((this._IdTitreForme != value))
				{
                    // Same guard as IdEnregistrement, applied against the TitreForme_TitreForme
                    // reference.
                    if (this._TitreForme_TitreForme.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.OnIdTitreFormeChanging(value);
					this.SendPropertyChanging();
					this._IdTitreForme = value;
					this.SendPropertyChanged("IdTitreForme");
					this.OnIdTitreFormeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the rank holds 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangTitreForme", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte RangTitreForme
		{
			get
			{
				return this._RangTitreForme;
			}
			set
			{
				if ((this._RangTitreForme != value))
				{
					this.OnRangTitreFormeChanging(value);
					this.SendPropertyChanging();
					this._RangTitreForme = value;
					this.SendPropertyChanged("RangTitreForme");
					this.OnRangTitreFormeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdExposition", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdExposition
		{
			get
			{
				return this._IdExposition;
			}
			set
			{
				if ((this._IdExposition != value))
				{
                    // For this nullable key, null compared with null counts as equal, so clearing
                    // an already empty IdExposition does nothing. The guard checks
                    // TitreForme_Exposition.
                    if (this._TitreForme_Exposition.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.OnIdExpositionChanging(value);
					this.SendPropertyChanging();
					this._IdExposition = value;
					this.SendPropertyChanged("IdExposition");
					this.OnIdExpositionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CatalogueExposition", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> CatalogueExposition
		{
			get
			{
				return this._CatalogueExposition;
			}
			set
			{
				if ((this._CatalogueExposition != value))
				{
					this.OnCatalogueExpositionChanging(value);
					this.SendPropertyChanging();
					this._CatalogueExposition = value;
					this.SendPropertyChanged("CatalogueExposition");
					this.OnCatalogueExpositionChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(10) stores the string as given, with no parsing here, and the column accepts at
		/// most ten characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.OnDateDebutChanging(value);
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
					this.OnDateDebutChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string DateFin
		{
			get
			{
				return this._DateFin;
			}
			set
			{
				if ((this._DateFin != value))
				{
					this.OnDateFinChanging(value);
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
					this.OnDateFinChanged();
				}
			}
		}
		
		/// <summary>
		/// The database sets this rowversion, and AutoSync.Always reloads it after every insert and
		/// update. As the version member, it is what LINQ to SQL compares to detect concurrent
		/// edits, while every other column carries UpdateCheck.Never.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary Version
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTitreForme_Exposition", Storage="_TitreForme_Exposition", ThisKey="IdExposition", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_Exposition TitreForme_Exposition
		{
            get { return this._TitreForme_Exposition.Entity; }
			set
			{
                TitreForme_Exposition previousValue = this._TitreForme_Exposition.Entity;
				// The setter runs when the target differs or nothing was loaded or assigned yet,
				// so assigning null to a fresh reference still marks it as assigned and clears the
				// key.
				if (((previousValue != value) 
							|| (this._TitreForme_Exposition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
                        // The reference is cleared before this object is removed from the old
                        // exposition's collection. If that removal calls back into this setter
                        // with null, the equality test then finds nothing to change and the
                        // recursion stops.
                        this._TitreForme_Exposition.Entity = null;
                        previousValue.Enregistrement_LiaisonTitreForme.Remove(this);
					}
                    this._TitreForme_Exposition.Entity = value;
					if ((value != null))
					{
                        // This Add comes after Entity is set for the same reason. The key is
                        // written to the field directly, skipping both the IdExposition setter
                        // (whose guard would now throw) and its partial hooks. For example, an
                        // exposition with Id 12 gives _IdExposition 12, and null gives a null key.
                        value.Enregistrement_LiaisonTitreForme.Add(this);
                        this._IdExposition = value.Id;
					}
					else
					{
                        this._IdExposition = default(Nullable<int>);
					}
                    this.SendPropertyChanged("TitreForme_Exposition");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTitreForme_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_LiaisonTitreForme.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonTitreForme.Add(this);
						// The key follows the parent's IdEnregistrement rather than an Id,
						// matching OtherKey, and null resets it to 0 instead of leaving the old
						// key.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_LiaisonTitreForme_TitreForme", Storage = "_TitreForme_TitreForme", ThisKey = "IdTitreForme", OtherKey = "Id", IsForeignKey = true)]
		public TitreForme_TitreForme TitreForme_TitreForme
		{
			get
			{
				return this._TitreForme_TitreForme.Entity;
			}
			set
			{
				TitreForme_TitreForme previousValue = this._TitreForme_TitreForme.Entity;
				if (((previousValue != value) 
							|| (this._TitreForme_TitreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TitreForme_TitreForme.Entity = null;
						previousValue.Enregistrement_LiaisonTitreForme.Remove(this);
					}
					this._TitreForme_TitreForme.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonTitreForme.Add(this);
						// Same pattern for TitreForme_TitreForme: a value with Id 7 sets
						// _IdTitreForme to 7, and null sets it to 0.
						this._IdTitreForme = value.Id;
					}
					else
					{
						this._IdTitreForme = default(int);
					}
					this.SendPropertyChanged("TitreForme_TitreForme");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each change so a tracking DataContext can take the original values first;
		/// with no subscriber, nothing happens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new event args object carries the changed member's name. Association setters pass the
		/// reference name, not the key name, even though the key field changed too.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
