/*
 * Maps the Enregistrement.Marche table for LINQ to SQL. Each row has a database identity key and
 * refers to an Enregistrement_EAN, a Global_Localite through IdPays, and a Global_Devise, with an
 * optional publication date and edition year. Three EntitySet collections hold child rows keyed by
 * IdMarche. The constructor wires each set to attach and detach callbacks that set or clear the
 * child's Enregistrement_Marche reference, so adding or removing through a collection updates both
 * ends. Foreign-key setters use the same EntityRef guard as the other mapped classes, and
 * association setters write the key field directly and keep the parent's collection in step.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Marche")]
	public partial class Enregistrement_Marche : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args, so PropertyChanging does not identify the member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdEAN;
		
		private int _IdPays;
		
		private int _IdDevise;
		
		private System.Nullable<System.DateTime> _DateParution;
		
		private System.Nullable<int> _AnneeEdition;
		
		private EntitySet<Enregistrement_Distribution> _Enregistrement_Distribution;

        private EntityRef<Global_Devise> _Global_Devise;

		private EntityRef<Enregistrement_EAN> _Enregistrement_EAN;

		private EntityRef<Global_Localite> _Global_Localite;

		private EntitySet<ImportsDILICOM_DesambiguisationMarche> _ImportsDILICOM_DesambiguisationMarche;

		private EntitySet<ImportsDILICOM_EnregistrementMarche> _ImportsDILICOM_EnregistrementMarche;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdEANChanging(int value);
    partial void OnIdEANChanged();
    partial void OnIdPaysChanging(int value);
    partial void OnIdPaysChanged();
    partial void OnIdDeviseChanging(int value);
    partial void OnIdDeviseChanged();
    partial void OnDateParutionChanging(System.Nullable<System.DateTime> value);
    partial void OnDateParutionChanged();
    partial void OnAnneeEditionChanging(System.Nullable<int> value);
    partial void OnAnneeEditionChanged();
    #endregion

		public Enregistrement_Marche()
		{
			// Each EntitySet receives this object's attach and detach methods. The set calls them
			// when an entity is added or removed, so the child's back-reference follows collection
			// edits.
			this._Enregistrement_Distribution = new EntitySet<Enregistrement_Distribution>(new Action<Enregistrement_Distribution>(this.attach_Enregistrement_Distribution), new Action<Enregistrement_Distribution>(this.detach_Enregistrement_Distribution));
            this._Global_Devise = default(EntityRef<Global_Devise>);
			this._Enregistrement_EAN = default(EntityRef<Enregistrement_EAN>);
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._ImportsDILICOM_DesambiguisationMarche = new EntitySet<ImportsDILICOM_DesambiguisationMarche>(new Action<ImportsDILICOM_DesambiguisationMarche>(this.attach_ImportsDILICOM_DesambiguisationMarche), new Action<ImportsDILICOM_DesambiguisationMarche>(this.detach_ImportsDILICOM_DesambiguisationMarche));
			this._ImportsDILICOM_EnregistrementMarche = new EntitySet<ImportsDILICOM_EnregistrementMarche>(new Action<ImportsDILICOM_EnregistrementMarche>(this.attach_ImportsDILICOM_EnregistrementMarche), new Action<ImportsDILICOM_EnregistrementMarche>(this.detach_ImportsDILICOM_EnregistrementMarche));
			OnCreated();
		}
		
		/// <summary>
		/// The identity key is read back after insert through AutoSync.OnInsert. Unlike the link
		/// table, no column here sets UpdateCheck and there is no version member, so LINQ to SQL's
		/// default compares each column's original value when updating.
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
				// Setting Id by hand still notifies, and after an insert the database value is
				// copied over it.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEAN", DbType="Int NOT NULL")]
		public int IdEAN
		{
			get
			{
				return this._IdEAN;
			}
			set
			{
				if ((this._IdEAN != value))
				{
					// Once Enregistrement_EAN is loaded or assigned, the key may change only
					// through that reference; otherwise
					// ForeignKeyReferenceAlreadyHasValueException is thrown.
					if (this._Enregistrement_EAN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEANChanging(value);
					this.SendPropertyChanging();
					this._IdEAN = value;
					this.SendPropertyChanged("IdEAN");
					this.OnIdEANChanged();
				}
			}
		}
		
		/// <summary>
		/// The country key is tied to Global_Localite (ThisKey IdPays, OtherKey Id), so the guard
		/// checks that reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPays", DbType="Int NOT NULL")]
		public int IdPays
		{
			get
			{
				return this._IdPays;
			}
			set
			{
				if ((this._IdPays != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPaysChanging(value);
					this.SendPropertyChanging();
					this._IdPays = value;
					this.SendPropertyChanged("IdPays");
					this.OnIdPaysChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDevise", DbType="Int NOT NULL")]
		public int IdDevise
		{
			get
			{
				return this._IdDevise;
			}
			set
			{
				if ((this._IdDevise != value))
				{
					// Same guard, against Global_Devise.
					if (this._Global_Devise.HasLoadedOrAssignedValue)
					{ 
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdDeviseChanging(value);
					this.SendPropertyChanging();
					this._IdDevise = value;
					this.SendPropertyChanged("IdDevise");
					this.OnIdDeviseChanged();
				}
			}
		}
		
		/// <summary>
		/// For these nullable columns, null means no value, and two nulls compare equal, so setting
		/// null again skips the notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateParution", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateParution
		{
			get
			{
				return this._DateParution;
			}
			set
			{
				if ((this._DateParution != value))
				{
					this.OnDateParutionChanging(value);
					this.SendPropertyChanging();
					this._DateParution = value;
					this.SendPropertyChanged("DateParution");
					this.OnDateParutionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AnneeEdition", DbType="Int")]
		public System.Nullable<int> AnneeEdition
		{
			get
			{
				return this._AnneeEdition;
			}
			set
			{
				// The edition year is a plain int with no range check here; any value, negative or
				// large, is accepted.
				if ((this._AnneeEdition != value))
				{
					this.OnAnneeEditionChanging(value);
					this.SendPropertyChanging();
					this._AnneeEdition = value;
					this.SendPropertyChanged("AnneeEdition");
					this.OnAnneeEditionChanged();
				}
			}
		}
		
		/// <summary>
		/// This is one-to-many, with NO ACTION declared as the delete rule. The setter replaces the
		/// set's contents through Assign rather than swapping the instance, so the callbacks wired
		/// in the constructor stay in place.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Distribution_Marche", Storage="_Enregistrement_Distribution", ThisKey="Id", OtherKey="IdMarche", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Distribution> Enregistrement_Distribution
		{
			get
			{
				return this._Enregistrement_Distribution;
			}
			set
			{
				this._Enregistrement_Distribution.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marche_Devise", Storage="_Global_Devise", ThisKey="IdDevise", OtherKey="Id", IsForeignKey=true)]
		public Global_Devise Global_Devise
		{
			get
			{
                return this._Global_Devise.Entity;
			}
			set
			{
                Global_Devise previousValue = this._Global_Devise.Entity;
				if (((previousValue != value) 
							|| (this._Global_Devise.HasLoadedOrAssignedValue == false)))
				{
					// The setter runs when the currency differs or nothing is loaded or assigned
					// yet. Entity is nulled before this row is removed from the old currency's
					// Enregistrement_Marche collection, so a call back into this setter with null
					// finds nothing to change.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
                        this._Global_Devise.Entity = null;
						previousValue.Enregistrement_Marche.Remove(this);
					}
                    this._Global_Devise.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Marche.Add(this);
						// The key field is written directly, skipping the guarded IdDevise setter
						// and its hooks. For example, a currency with Id 3 sets _IdDevise to 3,
						// and null sets 0.
						this._IdDevise = value.Id;
					}
					else
					{
						this._IdDevise = default(int);
					}
                    this.SendPropertyChanged("Global_Devise");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marche_EAN", Storage="_Enregistrement_EAN", ThisKey="IdEAN", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_EAN Enregistrement_EAN
		{
			get
			{
				return this._Enregistrement_EAN.Entity;
			}
			set
			{
				Enregistrement_EAN previousValue = this._Enregistrement_EAN.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_EAN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_EAN.Entity = null;
						previousValue.Enregistrement_Marche.Remove(this);
					}
					this._Enregistrement_EAN.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Marche.Add(this);
						// Same steps for the EAN: the key copies value.Id, or 0 on null.
						this._IdEAN = value.Id;
					}
					else
					{
						this._IdEAN = default(int);
					}
					this.SendPropertyChanged("Enregistrement_EAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marche_Localite", Storage="_Global_Localite", ThisKey="IdPays", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Enregistrement_Marche.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Marche.Add(this);
						// For the locality, the stored key is IdPays, filled from the locality's
						// Id.
						this._IdPays = value.Id;
					}
					else
					{
						this._IdPays = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares CASCADE, so deleting the Marche row at the database also deletes
		/// these rows. Assign replaces the contents, and the set's detach and attach callbacks run
		/// for the entities removed and added.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_DesambiguisationMarche_Marche", Storage="_ImportsDILICOM_DesambiguisationMarche", ThisKey="Id", OtherKey="IdMarche", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_DesambiguisationMarche> ImportsDILICOM_DesambiguisationMarche
		{
			get
			{
				return this._ImportsDILICOM_DesambiguisationMarche;
			}
			set
			{
				this._ImportsDILICOM_DesambiguisationMarche.Assign(value);
			}
		}
		
		/// <summary>
		/// Same CASCADE rule and Assign behaviour as the set above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_EnregistrementMarche_Marche", Storage="_ImportsDILICOM_EnregistrementMarche", ThisKey="Id", OtherKey="IdMarche", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_EnregistrementMarche> ImportsDILICOM_EnregistrementMarche
		{
			get
			{
				return this._ImportsDILICOM_EnregistrementMarche;
			}
			set
			{
				this._ImportsDILICOM_EnregistrementMarche.Assign(value);
			}
		}

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// PropertyChanging goes out before every change, including from the attach and detach
		/// callbacks, so a tracking context is notified before collection edits as well.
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet calls this when a Distribution is added: it raises PropertyChanging here,
		/// then points the child's Enregistrement_Marche at this object.
		/// </summary>
		private void attach_Enregistrement_Distribution(Enregistrement_Distribution entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Marche = this;
		}
		
		/// <summary>
		/// Called on removal; it clears the child's Enregistrement_Marche reference.
		/// </summary>
		private void detach_Enregistrement_Distribution(Enregistrement_Distribution entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Marche = null;
		}
		
		/// <summary>
		/// Same attach and detach pair, for the DesambiguisationMarche set.
		/// </summary>
		private void attach_ImportsDILICOM_DesambiguisationMarche(ImportsDILICOM_DesambiguisationMarche entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Marche = this;
		}
		
		private void detach_ImportsDILICOM_DesambiguisationMarche(ImportsDILICOM_DesambiguisationMarche entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Marche = null;
		}
		
		/// <summary>
		/// And the same pair for the EnregistrementMarche set.
		/// </summary>
		private void attach_ImportsDILICOM_EnregistrementMarche(ImportsDILICOM_EnregistrementMarche entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Marche = this;
		}
		
		private void detach_ImportsDILICOM_EnregistrementMarche(ImportsDILICOM_EnregistrementMarche entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Marche = null;
		}
	}
}
#pragma warning restore 1591
