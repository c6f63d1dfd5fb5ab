/*
 * Maps four tables to LINQ to SQL entity classes that report edits through INotifyPropertyChanging
 * and INotifyPropertyChanged. Each column setter does nothing when the value is equal. Otherwise
 * it runs in a fixed order: its On...Changing hook, PropertyChanging, the field write,
 * PropertyChanged with the property name, then its On...Changed hook. Association setters keep
 * both ends linked: they detach this entity from the old related object, attach it to the new one
 * through the reverse collection or reference, and copy the key column when this class holds the
 * foreign key.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.NoticeBiblioResponsabilite")]
	public partial class ObvoLio_NoticeBiblioResponsabilite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every setter in this class, so PropertyChanging always carries an empty
		/// property name. Listeners learn only that the entity is about to change, not which
		/// member; LINQ to SQL relies on this event to copy original values before the first edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNotice;
		
		private string _IdNoticeAutorite;
		
		private short _Fonction;
		
		/// <summary>
		/// Reference to the parent record that may be loaded lazily; IdNotice must equal the
		/// parent's IdNotice, and the ObvoLio_NoticeBiblio setter keeps it so by copying the key.
		/// </summary>
		private EntityRef<ObvoLio_NoticeBiblio> _ObvoLio_NoticeBiblio;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks with no body here; when none is implemented, the language drops the calls
    /// entirely. Each Changing hook receives the incoming value before the field is written, so an
    /// implementation can validate it or throw to refuse it.
    /// </summary>
    partial void OnCreated();
    partial void OnIdNoticeChanging(string value);
    partial void OnIdNoticeChanged();
    partial void OnIdNoticeAutoriteChanging(string value);
    partial void OnIdNoticeAutoriteChanged();
    partial void OnFonctionChanging(short value);
    partial void OnFonctionChanged();
    #endregion

		public ObvoLio_NoticeBiblioResponsabilite()
		{
			// Starts with no loaded or assigned value, so HasLoadedOrAssignedValue is false and
			// IdNotice can be set freely until the reference is loaded or assigned.
			this._ObvoLio_NoticeBiblio = default(EntityRef<ObvoLio_NoticeBiblio>);
			// Runs last so that an OnCreated implementation sees the reference already
			// initialised.
			OnCreated();
		}

		/// <summary>
		/// One of three primary key columns with IdNoticeAutorite and Fonction, so the same pair of
		/// ids may repeat only with a different Fonction value.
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
				// String inequality compares by value, so assigning an equal string raises no
				// events and runs no hooks.
				if ((this._IdNotice != value))
				{
					if (this._ObvoLio_NoticeBiblio.HasLoadedOrAssignedValue)
					{
						// The key column cannot change while the parent record is loaded or
						// assigned, because the association setter owns this value; change the
						// parent through ObvoLio_NoticeBiblio instead, which rewrites the key itself.
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The hook runs before PropertyChanging, so a throwing hook stops the change
					// before anything is tracked or stored.
					this.OnIdNoticeChanging(value);
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
					this.OnIdNoticeChanged();
				}
			}
		}
		
		/// <summary>
		/// No association in this class uses this column, so unlike IdNotice it has no foreign-key
		/// guard and can change at any time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNoticeAutorite", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNoticeAutorite
		{
			get
			{
				return this._IdNoticeAutorite;
			}
			set
			{
				if ((this._IdNoticeAutorite != value))
				{
					this.OnIdNoticeAutoriteChanging(value);
					this.SendPropertyChanging();
					this._IdNoticeAutorite = value;
					this.SendPropertyChanged("IdNoticeAutorite");
					this.OnIdNoticeAutoriteChanged();
				}
			}
		}
		
		/// <summary>
		/// A short cannot be null, so no CanBeNull setting is given, unlike the two string key
		/// columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fonction", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Fonction
		{
			get
			{
				return this._Fonction;
			}
			set
			{
				if ((this._Fonction != value))
				{
					this.OnFonctionChanging(value);
					this.SendPropertyChanging();
					this._Fonction = value;
					this.SendPropertyChanged("Fonction");
					this.OnFonctionChanged();
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey=true means this entity holds the key: its IdNotice joins to the parent's
		/// IdNotice, and the setter below writes that column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeBiblioResponsabilite_NoticeBiblio", Storage="_ObvoLio_NoticeBiblio", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
		public ObvoLio_NoticeBiblio ObvoLio_NoticeBiblio
		{
			get
			{
				return this._ObvoLio_NoticeBiblio.Entity;
			}
			set
			{
				ObvoLio_NoticeBiblio previousValue = this._ObvoLio_NoticeBiblio.Entity;
				// Proceeds when the entity differs, or when the reference was never loaded or
				// assigned. Assigning null to a fresh object therefore still marks the reference
				// as assigned and clears IdNotice.
				if (((previousValue != value) 
							|| (this._ObvoLio_NoticeBiblio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this entity from the old parent's
						// collection matters. If that removal calls back into this setter with
						// null, previousValue already equals null and the check above ends the
						// loop.
						this._ObvoLio_NoticeBiblio.Entity = null;
						previousValue.ObvoLio_NoticeBiblioResponsabilite.Remove(this);
					}
					this._ObvoLio_NoticeBiblio.Entity = value;
					if ((value != null))
					{
						// The assignment comes before the add, so a callback into this setter with
						// the same parent finds it already stored and does nothing.
						value.ObvoLio_NoticeBiblioResponsabilite.Add(this);
						// Writes the field directly, bypassing the IdNotice setter, which would
						// throw now that the reference is assigned; no IdNotice change event is
						// raised.
						this._IdNotice = value.IdNotice;
					}
					else
					{
						// A null parent leaves IdNotice as null, not an empty string; the column
						// is NOT NULL, so the record cannot be saved in that state.
						this._IdNotice = default(string);
					}
					// Only the association name is reported, even when IdNotice changed along with
					// it.
					this.SendPropertyChanged("ObvoLio_NoticeBiblio");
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
				// A new args object is created for each call because each carries its property
				// name, unlike the shared changing args.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.NoticePubliEnSerie")]
	public partial class ObvoLio_NoticePubliEnSerie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNotice;
		
		/// <summary>
		/// Foreign key to ObvoLio_Mouvement.Id; it stays 0 until a movement is assigned and returns
		/// to 0 when the reference is cleared.
		/// </summary>
		private int _IdDernierMouvement;
		
		private bool _Supprime;
		
		private EntityRef<ObvoLio_Mouvement> _ObvoLio_Mouvement;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdNoticeChanging(string value);
    partial void OnIdNoticeChanged();
    partial void OnIdDernierMouvementChanging(int value);
    partial void OnIdDernierMouvementChanged();
    partial void OnSupprimeChanging(bool value);
    partial void OnSupprimeChanged();
    #endregion

		public ObvoLio_NoticePubliEnSerie()
		{
			this._ObvoLio_Mouvement = default(EntityRef<ObvoLio_Mouvement>);
			OnCreated();
		}

		/// <summary>
		/// Sole primary key; no association here uses it, so the setter has no guard.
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
		
		/// <summary>
		/// Points to the most recent movement for this record; it is kept in step with the
		/// ObvoLio_Mouvement reference and set from its Id when that is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDernierMouvement", DbType="Int NOT NULL")]
		public int IdDernierMouvement
		{
			get
			{
				return this._IdDernierMouvement;
			}
			set
			{
				if ((this._IdDernierMouvement != value))
				{
					// Same rule as the record key above: once the movement reference holds a
					// value, only the ObvoLio_Mouvement setter may change this column.
					if (this._ObvoLio_Mouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdDernierMouvementChanging(value);
					this.SendPropertyChanging();
					this._IdDernierMouvement = value;
					this.SendPropertyChanged("IdDernierMouvement");
					this.OnIdDernierMouvementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Supprime", DbType="Bit NOT NULL")]
		public bool Supprime
		{
			get
			{
				return this._Supprime;
			}
			set
			{
				if ((this._Supprime != value))
				{
					this.OnSupprimeChanging(value);
					this.SendPropertyChanging();
					this._Supprime = value;
					this.SendPropertyChanged("Supprime");
					this.OnSupprimeChanged();
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey=true: this entity holds IdDernierMouvement, which joins to the movement's
		/// Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticePubliEnSerie_Mouvement", Storage="_ObvoLio_Mouvement", ThisKey="IdDernierMouvement", OtherKey="Id", IsForeignKey=true)]
		public ObvoLio_Mouvement ObvoLio_Mouvement
		{
			get
			{
				return this._ObvoLio_Mouvement.Entity;
			}
			set
			{
				ObvoLio_Mouvement previousValue = this._ObvoLio_Mouvement.Entity;
				// The same entry test as the parent setter of the responsibility record: a real
				// change, or a first assignment even of null.
				if (((previousValue != value) 
							|| (this._ObvoLio_Mouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the removal, so a callback from the old
						// movement's collection finds nothing left to change.
						this._ObvoLio_Mouvement.Entity = null;
						previousValue.ObvoLio_NoticePubliEnSerie.Remove(this);
					}
					this._ObvoLio_Mouvement.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_NoticePubliEnSerie.Add(this);
						// Bypasses the guarded IdDernierMouvement setter, which would throw here,
						// and raises no event for that column.
						this._IdDernierMouvement = value.Id;
					}
					else
					{
						// Clearing the movement writes 0 to the key column.
						this._IdDernierMouvement = default(int);
					}
					this.SendPropertyChanged("ObvoLio_Mouvement");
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.NoticeSerie")]
	public partial class ObvoLio_NoticeSerie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Id;
		
		private System.Data.Linq.Binary _Unimarc;
		
		private bool _Supprimer;
		
		private EntityRef<ObvoLio_Serie> _ObvoLio_Serie;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(string value);
    partial void OnIdChanged();
    partial void OnUnimarcChanging(System.Data.Linq.Binary value);
    partial void OnUnimarcChanged();
    partial void OnSupprimerChanging(bool value);
    partial void OnSupprimerChanged();
    #endregion

		public ObvoLio_NoticeSerie()
		{
			this._ObvoLio_Serie = default(EntityRef<ObvoLio_Serie>);
			OnCreated();
		}

		/// <summary>
		/// Sole primary key; ObvoLio_Serie points at it through IdNoticeSerie, so this side has no
		/// guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Id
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
		
		/// <summary>
		/// UpdateCheck.Never keeps this large binary value out of the optimistic concurrency check
		/// when the row is updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unimarc", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Unimarc
		{
			get
			{
				return this._Unimarc;
			}
			set
			{
				if ((this._Unimarc != value))
				{
					this.OnUnimarcChanging(value);
					this.SendPropertyChanging();
					this._Unimarc = value;
					this.SendPropertyChanged("Unimarc");
					this.OnUnimarcChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Supprimer", DbType="Bit NOT NULL")]
		public bool Supprimer
		{
			get
			{
				return this._Supprimer;
			}
			set
			{
				if ((this._Supprimer != value))
				{
					this.OnSupprimerChanging(value);
					this.SendPropertyChanging();
					this._Supprimer = value;
					this.SendPropertyChanged("Supprimer");
					this.OnSupprimerChanged();
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey=false: the key is held on ObvoLio_Serie.IdNoticeSerie, so this setter
		/// copies no key and only links the two objects. IsUnique makes the link one-to-one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_NoticeSerie", Storage="_ObvoLio_Serie", ThisKey="Id", OtherKey="IdNoticeSerie", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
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
						// The reference is cleared first, so that if the old series' setter calls
						// back here with null, the check above finds no change and stops.
						this._ObvoLio_Serie.Entity = null;
						previousValue.ObvoLio_NoticeSerie = null;
					}
					this._ObvoLio_Serie.Entity = value;
					if ((value != null))
					{
						// Sets the reverse reference so each object points to the other; no column
						// of this entity changes.
						value.ObvoLio_NoticeSerie = this;
					}
					this.SendPropertyChanged("ObvoLio_Serie");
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.Oeuvre")]
	public partial class ObvoLio_Oeuvre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNotice;
		
		private string _EmploiRameau;
		
		private string _TypeEmploiRameau;
		
		private string _SubGeo;
		
		/// <summary>
		/// Nullable DateTime with no NOT NULL, so null means no creation time is stored.
		/// </summary>
		private System.Nullable<System.DateTime> _QuandCreation;
		
		private bool _RenvoiOrientation;
		
		private bool _RenvoiEquivalence;
		
		private string _NoteApplication;
		
		private string _ARK;
		
		private bool _Adaptation;
		
		/// <summary>
		/// Child rows whose IdNotice matches this record's; the constructor builds the set with
		/// attach and detach callbacks.
		/// </summary>
		private EntitySet<ObvoLio_OeuvreForme> _ObvoLio_OeuvreForme;
		
		/// <summary>
		/// One-to-one reference whose key is held on the other entity, as the association on
		/// Matiere_OeuvreNoticeObvoLio below shows.
		/// </summary>
		private EntityRef<Matiere_OeuvreNoticeObvoLio> _Matiere_OeuvreNoticeObvoLio;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdNoticeChanging(string value);
    partial void OnIdNoticeChanged();
    partial void OnEmploiRameauChanging(string value);
    partial void OnEmploiRameauChanged();
    partial void OnTypeEmploiRameauChanging(string value);
    partial void OnTypeEmploiRameauChanged();
    partial void OnSubGeoChanging(string value);
    partial void OnSubGeoChanged();
    partial void OnQuandCreationChanging(System.Nullable<System.DateTime> value);
    partial void OnQuandCreationChanged();
    partial void OnRenvoiOrientationChanging(bool value);
    partial void OnRenvoiOrientationChanged();
    partial void OnRenvoiEquivalenceChanging(bool value);
    partial void OnRenvoiEquivalenceChanged();
    partial void OnNoteApplicationChanging(string value);
    partial void OnNoteApplicationChanged();
    partial void OnARKChanging(string value);
    partial void OnARKChanged();
    partial void OnAdaptationChanging(bool value);
    partial void OnAdaptationChanged();
    #endregion

		public ObvoLio_Oeuvre()
		{
			// The two callbacks run whenever an item is added to or removed from the set, so each
			// child's ObvoLio_Oeuvre reference follows its membership.
			this._ObvoLio_OeuvreForme = new EntitySet<ObvoLio_OeuvreForme>(new Action<ObvoLio_OeuvreForme>(this.attach_ObvoLio_OeuvreForme), new Action<ObvoLio_OeuvreForme>(this.detach_ObvoLio_OeuvreForme));
			this._Matiere_OeuvreNoticeObvoLio = default(EntityRef<Matiere_OeuvreNoticeObvoLio>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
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
		
		/// <summary>
		/// Char(1) NOT NULL: each of the three columns starting here holds a one-character string
		/// and must not be null when saved.
		/// </summary>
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
		/// Nullable and excluded from concurrency checks by UpdateCheck.Never, like the binary
		/// column in ObvoLio_NoticeSerie.
		/// </summary>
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
		
		/// <summary>
		/// NOT NULL with a 100-character limit; the setter itself checks neither.
		/// </summary>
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
		
		/// <summary>
		/// No IsForeignKey: each child holds the IdNotice key, and this side only exposes the
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreForme_Oeuvre", Storage="_ObvoLio_OeuvreForme", ThisKey="IdNotice", OtherKey="IdNotice", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_OeuvreForme> ObvoLio_OeuvreForme
		{
			get
			{
				return this._ObvoLio_OeuvreForme;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object, so
				// the attach and detach callbacks still run for each item.
				this._ObvoLio_OeuvreForme.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey=false with IsUnique: a one-to-one link whose key column is held on
		/// Matiere_OeuvreNoticeObvoLio, so this setter writes no column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreNoticeObvoLio_ObvoLioOeuvre", Storage="_Matiere_OeuvreNoticeObvoLio", ThisKey="IdNotice", OtherKey="IdNotice", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_OeuvreNoticeObvoLio Matiere_OeuvreNoticeObvoLio
		{
			get
			{
				return this._Matiere_OeuvreNoticeObvoLio.Entity;
			}
			set
			{
				Matiere_OeuvreNoticeObvoLio previousValue = this._Matiere_OeuvreNoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_OeuvreNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_OeuvreNoticeObvoLio.Entity = null;
						// The reference is cleared first so a callback through the old object's
						// setter sees no change and stops.
						previousValue.ObvoLio_Oeuvre = null;
					}
					this._Matiere_OeuvreNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						// Sets the reverse reference so each object points to the other.
						value.ObvoLio_Oeuvre = this;
					}
					this.SendPropertyChanged("Matiere_OeuvreNoticeObvoLio");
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
		
		private void attach_ObvoLio_OeuvreForme(ObvoLio_OeuvreForme entity)
		{
			// Raises PropertyChanging on this parent so the change is noted before the child's
			// back reference is set.
			this.SendPropertyChanging();
			entity.ObvoLio_Oeuvre = this;
		}
		
		/// <summary>
		/// Mirror of attach_ObvoLio_OeuvreForme, run when a form leaves the set.
		/// </summary>
		private void detach_ObvoLio_OeuvreForme(ObvoLio_OeuvreForme entity)
		{
			this.SendPropertyChanging();
			// Clears the child's back reference so it no longer points to this record.
			entity.ObvoLio_Oeuvre = null;
		}
	}
}
#pragma warning restore 1591
