/*
 * Maps one row of the ObvoLio.Personne table to a LINQ to SQL entity whose column setters act only
 * when the new value differs, calling partial hooks and raising change events around the write.
 * The foreign-key columns IdNationalite and IdSexe are paired with the Global_Localite and
 * Global_Sexe references. Setting a reference copies its Id into the key field and keeps the other
 * side's ObvoLio_Personne collection in step. Setting the raw key throws once its reference has
 * been loaded or assigned. IdNotice is the join key both for the ObvoLio_PersonneForme child set
 * and for the one-to-one Personne_NoticeObvoLio reference.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.Personne")]
	public partial class ObvoLio_Personne : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance, so PropertyChanging listeners receive an empty property name:
		/// they learn that something will change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key, also matched by ObvoLio_PersonneForme and Personne_NoticeObvoLio through
		/// the associations below.
		/// </summary>
		private string _IdNotice;
		
		private string _EmploiRameau;
		
		private string _TypeEmploiRameau;
		
		private string _SubGeo;
		
		/// <summary>
		/// Foreign key to Global_Localite.Id. The Global_Localite setter writes this field directly
		/// and sets it to 0 when the reference is cleared.
		/// </summary>
		private int _IdNationalite;
		
		private string _DateNaissance;
		
		private string _DateMort;
		
		/// <summary>
		/// Foreign key to Global_Sexe.Id, written directly by the Global_Sexe setter and set to 0
		/// when that reference becomes null.
		/// </summary>
		private byte _IdSexe;
		
		/// <summary>
		/// Xml columns held as XElement trees. XElement does not overload !=, so the setters
		/// compare references, and editing nodes inside the same element raises no notification.
		/// </summary>
		private System.Xml.Linq.XElement _IdLanguesEcriture;
		
		private System.Xml.Linq.XElement _IdLanguesTraduction;
		
		/// <summary>
		/// The lifted != on Nullable&lt;DateTime&gt; treats null and any value as different, so
		/// going from null to a date or back does notify.
		/// </summary>
		private System.Nullable<System.DateTime> _QuandCreation;
		
		private bool _RenvoiOrientation;
		
		private bool _RenvoiEquivalence;
		
		private string _Source;
		
		private string _NoteApplication;
		
		private string _ARK;
		
		private string _ISNI;
		
		private bool _Adaptation;
		
		/// <summary>
		/// EntityRef fields hold single related rows that may be loaded on first access; their
		/// HasLoadedOrAssignedValue decides whether the matching key setter may still run.
		/// </summary>
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<Global_Sexe> _Global_Sexe;
		
		/// <summary>
		/// Child rows matched on IdNotice; the set calls attach_ and detach_ObvoLio_PersonneForme
		/// whenever a row is added or removed.
		/// </summary>
		private EntitySet<ObvoLio_PersonneForme> _ObvoLio_PersonneForme;
		
		private EntityRef<Personne_NoticeObvoLio> _Personne_NoticeObvoLio;
		
		/// <summary>
		/// Each Changing hook runs before the field is written and receives the new value, and each
		/// Changed hook runs after; a partial method with no implementation is removed along with
		/// its calls.
		/// </summary>
		partial void OnIdNoticeChanging(string value);
		partial void OnIdNoticeChanged();
		partial void OnEmploiRameauChanging(string value);
		partial void OnEmploiRameauChanged();
		partial void OnTypeEmploiRameauChanging(string value);
		partial void OnTypeEmploiRameauChanged();
		partial void OnSubGeoChanging(string value);
		partial void OnSubGeoChanged();
		partial void OnIdNationaliteChanging(int value);
		partial void OnIdNationaliteChanged();
		partial void OnDateNaissanceChanging(string value);
		partial void OnDateNaissanceChanged();
		partial void OnDateMortChanging(string value);
		partial void OnDateMortChanged();
		partial void OnIdSexeChanging(byte value);
		partial void OnIdSexeChanged();
		partial void OnIdLanguesEcritureChanging(System.Xml.Linq.XElement value);
		partial void OnIdLanguesEcritureChanged();
		partial void OnIdLanguesTraductionChanging(System.Xml.Linq.XElement value);
		partial void OnIdLanguesTraductionChanged();
		partial void OnQuandCreationChanging(System.Nullable<System.DateTime> value);
		partial void OnQuandCreationChanged();
		partial void OnRenvoiOrientationChanging(bool value);
		partial void OnRenvoiOrientationChanged();
		partial void OnRenvoiEquivalenceChanging(bool value);
		partial void OnRenvoiEquivalenceChanged();
		partial void OnSourceChanging(string value);
		partial void OnSourceChanged();
		partial void OnNoteApplicationChanging(string value);
		partial void OnNoteApplicationChanged();
		partial void OnARKChanging(string value);
		partial void OnARKChanged();
		partial void OnISNIChanging(string value);
		partial void OnISNIChanged();
		partial void OnAdaptationChanging(bool value);
		partial void OnAdaptationChanged();
		
		/// <summary>
		/// Leaves the single references empty and gives the child set its attach/detach callbacks,
		/// so adding a row to it updates that row's back reference.
		/// </summary>
		public ObvoLio_Personne()
		{
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._Global_Sexe = default(EntityRef<Global_Sexe>);
			this._ObvoLio_PersonneForme = new EntitySet<ObvoLio_PersonneForme>(new Action<ObvoLio_PersonneForme>(this.attach_ObvoLio_PersonneForme), new Action<ObvoLio_PersonneForme>(this.detach_ObvoLio_PersonneForme));
			this._Personne_NoticeObvoLio = default(EntityRef<Personne_NoticeObvoLio>);
		}
		
		/// <summary>
		/// Column setters follow one order: skip if equal, call the Changing hook, raise
		/// PropertyChanging, store, raise PropertyChanged with the name, then call the Changed
		/// hook.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				// String != compares contents, so assigning an equal string raises no events and
				// runs no hooks.
				if ((this._IdNotice != value))
				{
					this.OnIdNoticeChanging(value);
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
					this.OnIdNoticeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmploiRameau", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string EmploiRameau
		{
			get
			{
				return this._EmploiRameau;
			}
			set
			{
				if ((this._EmploiRameau != value))
				{
					this.OnEmploiRameauChanging(value);
					this.SendPropertyChanging();
					this._EmploiRameau = value;
					this.SendPropertyChanged("EmploiRameau");
					this.OnEmploiRameauChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeEmploiRameau", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string TypeEmploiRameau
		{
			get
			{
				return this._TypeEmploiRameau;
			}
			set
			{
				if ((this._TypeEmploiRameau != value))
				{
					this.OnTypeEmploiRameauChanging(value);
					this.SendPropertyChanging();
					this._TypeEmploiRameau = value;
					this.SendPropertyChanged("TypeEmploiRameau");
					this.OnTypeEmploiRameauChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubGeo", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string SubGeo
		{
			get
			{
				return this._SubGeo;
			}
			set
			{
				if ((this._SubGeo != value))
				{
					this.OnSubGeoChanging(value);
					this.SendPropertyChanging();
					this._SubGeo = value;
					this.SendPropertyChanged("SubGeo");
					this.OnSubGeoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNationalite", DbType="Int NOT NULL")]
		public int IdNationalite
		{
			get
			{
				return this._IdNationalite;
			}
			set
			{
				if ((this._IdNationalite != value))
				{
					// Once Global_Localite is loaded or assigned, the key can change only through
					// that reference, and writing it here throws
					// ForeignKeyReferenceAlreadyHasValueException. Reassigning the same value is
					// still allowed, because the equality test runs first.
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdNationaliteChanging(value);
					this.SendPropertyChanging();
					this._IdNationalite = value;
					this.SendPropertyChanged("IdNationalite");
					this.OnIdNationaliteChanged();
				}
			}
		}
		
		/// <summary>
		/// Birth and death dates are kept as VarChar(10) strings rather than DateTime, so no
		/// parsing or range check happens in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateNaissance", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string DateNaissance
		{
			get
			{
				return this._DateNaissance;
			}
			set
			{
				if ((this._DateNaissance != value))
				{
					this.OnDateNaissanceChanging(value);
					this.SendPropertyChanging();
					this._DateNaissance = value;
					this.SendPropertyChanged("DateNaissance");
					this.OnDateNaissanceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateMort", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string DateMort
		{
			get
			{
				return this._DateMort;
			}
			set
			{
				if ((this._DateMort != value))
				{
					this.OnDateMortChanging(value);
					this.SendPropertyChanging();
					this._DateMort = value;
					this.SendPropertyChanged("DateMort");
					this.OnDateMortChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSexe", DbType="TinyInt NOT NULL")]
		public byte IdSexe
		{
			get
			{
				return this._IdSexe;
			}
			set
			{
				if ((this._IdSexe != value))
				{
					// Same guard as IdNationalite, tied to the Global_Sexe reference.
					if (this._Global_Sexe.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSexeChanging(value);
					this.SendPropertyChanging();
					this._IdSexe = value;
					this.SendPropertyChanged("IdSexe");
					this.OnIdSexeChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check when an
		/// update is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesEcriture", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesEcriture
		{
			get
			{
				return this._IdLanguesEcriture;
			}
			set
			{
				if ((this._IdLanguesEcriture != value))
				{
					this.OnIdLanguesEcritureChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesEcriture = value;
					this.SendPropertyChanged("IdLanguesEcriture");
					this.OnIdLanguesEcritureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesTraduction", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesTraduction
		{
			get
			{
				return this._IdLanguesTraduction;
			}
			set
			{
				if ((this._IdLanguesTraduction != value))
				{
					this.OnIdLanguesTraductionChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesTraduction = value;
					this.SendPropertyChanged("IdLanguesTraduction");
					this.OnIdLanguesTraductionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime")]
		public System.Nullable<System.DateTime> QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				if ((this._QuandCreation != value))
				{
					this.OnQuandCreationChanging(value);
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
					this.OnQuandCreationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RenvoiOrientation", DbType="Bit NOT NULL")]
		public bool RenvoiOrientation
		{
			get
			{
				return this._RenvoiOrientation;
			}
			set
			{
				if ((this._RenvoiOrientation != value))
				{
					this.OnRenvoiOrientationChanging(value);
					this.SendPropertyChanging();
					this._RenvoiOrientation = value;
					this.SendPropertyChanged("RenvoiOrientation");
					this.OnRenvoiOrientationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RenvoiEquivalence", DbType="Bit NOT NULL")]
		public bool RenvoiEquivalence
		{
			get
			{
				return this._RenvoiEquivalence;
			}
			set
			{
				if ((this._RenvoiEquivalence != value))
				{
					this.OnRenvoiEquivalenceChanging(value);
					this.SendPropertyChanging();
					this._RenvoiEquivalence = value;
					this.SendPropertyChanged("RenvoiEquivalence");
					this.OnRenvoiEquivalenceChanged();
				}
			}
		}
		
		/// <summary>
		/// The NVarChar(MAX) text columns are likewise left out of the concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.OnSourceChanging(value);
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
					this.OnSourceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoteApplication", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string NoteApplication
		{
			get
			{
				return this._NoteApplication;
			}
			set
			{
				if ((this._NoteApplication != value))
				{
					this.OnNoteApplicationChanging(value);
					this.SendPropertyChanging();
					this._NoteApplication = value;
					this.SendPropertyChanged("NoteApplication");
					this.OnNoteApplicationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ARK", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string ARK
		{
			get
			{
				return this._ARK;
			}
			set
			{
				if ((this._ARK != value))
				{
					this.OnARKChanging(value);
					this.SendPropertyChanging();
					this._ARK = value;
					this.SendPropertyChanged("ARK");
					this.OnARKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ISNI", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ISNI
		{
			get
			{
				return this._ISNI;
			}
			set
			{
				if ((this._ISNI != value))
				{
					this.OnISNIChanging(value);
					this.SendPropertyChanging();
					this._ISNI = value;
					this.SendPropertyChanged("ISNI");
					this.OnISNIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adaptation", DbType="Bit NOT NULL")]
		public bool Adaptation
		{
			get
			{
				return this._Adaptation;
			}
			set
			{
				if ((this._Adaptation != value))
				{
					this.OnAdaptationChanging(value);
					this.SendPropertyChanging();
					this._Adaptation = value;
					this.SendPropertyChanged("Adaptation");
					this.OnAdaptationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_Localite", Storage="_Global_Localite", ThisKey="IdNationalite", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				// The body also runs when value equals previousValue if nothing was loaded or
				// assigned yet, so a first assignment always registers.
				Global_Localite previousValue = this._Global_Localite.Entity;
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before the old parent's collection is told. If that
					// removal sets this property back to null, the nested call finds null equal to
					// null with a value already assigned, and does nothing.
					if ((previousValue != null))
					{
						this._Global_Localite.Entity = null;
						previousValue.ObvoLio_Personne.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						// Adds this entity to the new parent's collection, then copies its Id. For
						// example, a Global_Localite with Id 33 sets IdNationalite to 33 without
						// passing the guarded setter and without a PropertyChanged for
						// IdNationalite.
						value.ObvoLio_Personne.Add(this);
						this._IdNationalite = value.Id;
					}
					else
					{
						// Clearing the reference writes 0, the int default, into IdNationalite
						// rather than keeping the old key.
						this._IdNationalite = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_Sexe", Storage="_Global_Sexe", ThisKey="IdSexe", OtherKey="Id", IsForeignKey=true)]
		public Global_Sexe Global_Sexe
		{
			get
			{
				return this._Global_Sexe.Entity;
			}
			set
			{
				// Same synchronisation as Global_Localite, applied to IdSexe; clearing the
				// reference sets IdSexe to 0.
				Global_Sexe previousValue = this._Global_Sexe.Entity;
				if (((previousValue != value) 
							|| (this._Global_Sexe.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Sexe.Entity = null;
						previousValue.ObvoLio_Personne.Remove(this);
					}
					this._Global_Sexe.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Personne.Add(this);
						this._IdSexe = value.Id;
					}
					else
					{
						this._IdSexe = default(byte);
					}
					this.SendPropertyChanged("Global_Sexe");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PersonneForme_Personne", Storage="_ObvoLio_PersonneForme", ThisKey="IdNotice", OtherKey="IdNotice", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_PersonneForme> ObvoLio_PersonneForme
		{
			get
			{
				return this._ObvoLio_PersonneForme;
			}
			set
			{
				// Assign replaces the set's contents instead of the EntitySet object, so the
				// attach/detach callbacks set in the constructor stay wired.
				this._ObvoLio_PersonneForme.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-one on IdNotice, with this side not marked as the foreign key, so the setter
		/// never writes IdNotice. It only updates the other entity's ObvoLio_Personne reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeObvoLio_Notice", Storage="_Personne_NoticeObvoLio", ThisKey="IdNotice", OtherKey="IdNotice", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Personne_NoticeObvoLio Personne_NoticeObvoLio
		{
			get
			{
				return this._Personne_NoticeObvoLio.Entity;
			}
			set
			{
				Personne_NoticeObvoLio previousValue = this._Personne_NoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Personne_NoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The local reference is cleared first, so if the old notice's setter
						// calls back here with null, the nested call sees null on both sides and
						// stops.
						this._Personne_NoticeObvoLio.Entity = null;
						previousValue.ObvoLio_Personne = null;
					}
					this._Personne_NoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Personne = this;
					}
					this.SendPropertyChanged("Personne_NoticeObvoLio");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every change, including relation changes and child attach/detach, always
		/// with the shared empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The event arguments are built only when someone is subscribed; with no handlers nothing
		/// is allocated.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called when a row is added to ObvoLio_PersonneForme. It signals this entity as changing,
		/// then points the row's ObvoLio_Personne at it.
		/// </summary>
		private void attach_ObvoLio_PersonneForme(ObvoLio_PersonneForme entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Personne = this;
		}
		
		/// <summary>
		/// Called when a row is removed from the set; nulls that row's back reference.
		/// </summary>
		private void detach_ObvoLio_PersonneForme(ObvoLio_PersonneForme entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Personne = null;
		}
	}
}
#pragma warning restore 1591
