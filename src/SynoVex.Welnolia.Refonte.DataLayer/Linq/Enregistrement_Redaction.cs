/*
 * Maps one row of the Enregistrement.Redaction table to a LINQ to SQL entity. Its properties read
 * and write private backing fields and report changes through INotifyPropertyChanging and
 * INotifyPropertyChanged, so a DataContext can track edits. Scalar setters raise PropertyChanging
 * before storing and PropertyChanged after, and only when the value really differs. Foreign-key
 * columns are paired with EntityRef fields: once a related object is loaded or assigned, the raw
 * key can no longer be set, and assigning the object instead rewrites the key field and updates
 * the other side. Two EntitySet collections of child rows use attach and detach callbacks to keep
 * each child's back-reference on this row.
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
	/// Every column below declares UpdateCheck.Never, so when saving, optimistic concurrency rests
	/// on the rowversion Version column alone.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Redaction")]
	public class Enregistrement_Redaction : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args instance with an empty property name is reused for every
		/// PropertyChanging notification, so raising it allocates nothing; listeners learn only
		/// that this entity is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key, and also the key that links to Enregistrement_Enregistrement and the key
		/// both child collections join on.
		/// </summary>
		private int _IdEnregistrement;
		
		/// <summary>
		/// Null means no related user; otherwise it holds the Id of
		/// IdUtilisateurRedacteurSysteme_Utilisateur.
		/// </summary>
		private System.Nullable<int> _IdUtilisateurRedacteur;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.DateTime _QuandLivraisonPrevu;
		
		private System.Nullable<System.DateTime> _QuandLivraison;
		
		private System.Nullable<int> _IdMarque;
		
		private bool _HasMarques;
		
		private bool _HasEnregistrements;
		
		private string _EanNatif;
		
		private bool _IsOeuvre;
		
		private bool _IsProduit;
		
		private bool _IsRevue;
		
		private bool _IsNouveautePure;
		
		private System.Nullable<int> _IdEnregistrementCreerUnVolume;
		
		private System.Nullable<System.DateTime> _QuandScan;
		
		private System.Nullable<int> _IdUtilisateurScan;
		
		private System.Nullable<byte> _IdEtatBackup;
		
		private System.Nullable<System.DateTime> _DateEmbargoBackup;
		
		private System.Nullable<bool> _HasTDM;
		
		private System.Nullable<bool> _HasCouverture;
		
		private System.Nullable<bool> _HasCommunication;
		
		private System.Nullable<byte> _IdFlux;
		
		/// <summary>
		/// Holds the database rowversion bytes; the database generates the value, not this class.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		private System.Nullable<System.DateTime> _DateParution;
		
		private System.Nullable<bool> _IsScanDirect;
		
		private System.Nullable<System.DateTime> _QuandUtilisateurRedacteur;
		
		/// <summary>
		/// Each EntityRef is paired with one key field, and its HasLoadedOrAssignedValue flag
		/// decides whether that key may still be set directly.
		/// </summary>
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Lot_Flux> _Lot_Flux;
		
		private EntityRef<Societe_Marque> _Societe_Marque;
		
		/// <summary>
		/// Three references to the same user type, each bound to a different key column:
		/// IdUtilisateurCreation here, then IdUtilisateurRedacteur and IdUtilisateurScan below.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRedacteurSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurScanSysteme_Utilisateur;
		
		/// <summary>
		/// Child rows whose IdEnregistrement matches this row's IdEnregistrement.
		/// </summary>
		private EntitySet<Enregistrement_RedactionLiaisonTitreForme> _Enregistrement_RedactionLiaisonTitreForme;
		
		private EntitySet<Enregistrement_RedactionTitre> _Enregistrement_RedactionTitre;
		
		/// <summary>
		/// Leaves every EntityRef unloaded and builds both child sets with callbacks, so a child
		/// added to or removed from either set has its Enregistrement_Redaction reference set or
		/// cleared right away.
		/// </summary>
		public Enregistrement_Redaction()
		{
			// default(EntityRef<T>) is an empty reference with no loaded or assigned value, so the
			// key setters accept keys until an object is loaded or assigned.
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Lot_Flux = default(EntityRef<Lot_Flux>);
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRedacteurSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurScanSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			// The callbacks must be wired here, before any child is added, or added children would
			// not point back at this row.
			this._Enregistrement_RedactionLiaisonTitreForme = new EntitySet<Enregistrement_RedactionLiaisonTitreForme>(new Action<Enregistrement_RedactionLiaisonTitreForme>(this.attach_Enregistrement_RedactionLiaisonTitreForme), new Action<Enregistrement_RedactionLiaisonTitreForme>(this.detach_Enregistrement_RedactionLiaisonTitreForme));
			this._Enregistrement_RedactionTitre = new EntitySet<Enregistrement_RedactionTitre>(new Action<Enregistrement_RedactionTitre>(this.attach_Enregistrement_RedactionTitre), new Action<Enregistrement_RedactionTitre>(this.detach_Enregistrement_RedactionTitre));
		}
		
		/// <summary>
		/// Guarded like a foreign key because the same value links this row to
		/// Enregistrement_Enregistrement.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				// Equal values return early, so no change events fire and the DataContext records
				// no edit.
				if ((this._IdEnregistrement != value))
				{
					// Once the related Enregistrement_Enregistrement is loaded or assigned,
					// changing the key alone would leave object and key disagreeing, so the setter
					// throws; change it through the Enregistrement_Enregistrement property, which
					// writes _IdEnregistrement itself.
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// PropertyChanging must come before the store so a tracking DataContext can
					// capture the original value first.
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurRedacteur", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurRedacteur
		{
			get
			{
				return this._IdUtilisateurRedacteur;
			}
			set
			{
				// Lifted nullable comparison: null to null counts as equal and fires nothing,
				// while null to 5 or 5 to 7 goes on to the guard below.
				if ((this._IdUtilisateurRedacteur != value))
				{
					if (this._IdUtilisateurRedacteurSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurRedacteur = value;
					this.SendPropertyChanged("IdUtilisateurRedacteur");
				}
			}
		}
		
		/// <summary>
		/// No related object is mapped on this column, so the setter has no guard and only raises
		/// the two events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				if ((this._QuandCreation != value))
				{
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
				}
			}
		}
		
		/// <summary>
		/// Key of the user held in Systeme_Utilisateur; once that reference is loaded or assigned,
		/// this key can only change through it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdUtilisateurCreation
		{
			get
			{
				return this._IdUtilisateurCreation;
			}
			set
			{
				if ((this._IdUtilisateurCreation != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
				}
			}
		}
		
		/// <summary>
		/// The column type is Date, so any time of day on the value is not kept by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandLivraisonPrevu", DbType="Date NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime QuandLivraisonPrevu
		{
			get
			{
				return this._QuandLivraisonPrevu;
			}
			set
			{
				if ((this._QuandLivraisonPrevu != value))
				{
					this.SendPropertyChanging();
					this._QuandLivraisonPrevu = value;
					this.SendPropertyChanged("QuandLivraisonPrevu");
				}
			}
		}
		
		/// <summary>
		/// Nullable, so null to null is a no-op and null to a date fires both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandLivraison", DbType="Date", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandLivraison
		{
			get
			{
				return this._QuandLivraison;
			}
			set
			{
				if ((this._QuandLivraison != value))
				{
					this.SendPropertyChanging();
					this._QuandLivraison = value;
					this.SendPropertyChanged("QuandLivraison");
				}
			}
		}
		
		/// <summary>
		/// Key of Societe_Marque; guarded by that reference in the same way as IdEnregistrement.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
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
		
		/// <summary>
		/// Non-null Bit column; the C# default false is what a new instance holds until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasMarques", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool HasMarques
		{
			get
			{
				return this._HasMarques;
			}
			set
			{
				if ((this._HasMarques != value))
				{
					this.SendPropertyChanging();
					this._HasMarques = value;
					this.SendPropertyChanged("HasMarques");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasEnregistrements", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool HasEnregistrements
		{
			get
			{
				return this._HasEnregistrements;
			}
			set
			{
				if ((this._HasEnregistrements != value))
				{
					this.SendPropertyChanging();
					this._HasEnregistrements = value;
					this.SendPropertyChanged("HasEnregistrements");
				}
			}
		}
		
		/// <summary>
		/// Strings compare by content here, so assigning an equal string fires no events; the
		/// 13-character limit and non-null rule appear only in the mapping, and this setter does
		/// not check them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EanNatif", DbType="NVarChar(13) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EanNatif
		{
			get
			{
				return this._EanNatif;
			}
			set
			{
				if ((this._EanNatif != value))
				{
					this.SendPropertyChanging();
					this._EanNatif = value;
					this.SendPropertyChanged("EanNatif");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsOeuvre", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsOeuvre
		{
			get
			{
				return this._IsOeuvre;
			}
			set
			{
				if ((this._IsOeuvre != value))
				{
					this.SendPropertyChanging();
					this._IsOeuvre = value;
					this.SendPropertyChanged("IsOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsProduit", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsProduit
		{
			get
			{
				return this._IsProduit;
			}
			set
			{
				if ((this._IsProduit != value))
				{
					this.SendPropertyChanging();
					this._IsProduit = value;
					this.SendPropertyChanged("IsProduit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRevue", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsRevue
		{
			get
			{
				return this._IsRevue;
			}
			set
			{
				if ((this._IsRevue != value))
				{
					this.SendPropertyChanging();
					this._IsRevue = value;
					this.SendPropertyChanged("IsRevue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsNouveautePure", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsNouveautePure
		{
			get
			{
				return this._IsNouveautePure;
			}
			set
			{
				if ((this._IsNouveautePure != value))
				{
					this.SendPropertyChanging();
					this._IsNouveautePure = value;
					this.SendPropertyChanged("IsNouveautePure");
				}
			}
		}
		
		/// <summary>
		/// Unlike the guarded Id columns, this one has no EntityRef, so any value is accepted here
		/// without a check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrementCreerUnVolume", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdEnregistrementCreerUnVolume
		{
			get
			{
				return this._IdEnregistrementCreerUnVolume;
			}
			set
			{
				if ((this._IdEnregistrementCreerUnVolume != value))
				{
					this.SendPropertyChanging();
					this._IdEnregistrementCreerUnVolume = value;
					this.SendPropertyChanged("IdEnregistrementCreerUnVolume");
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime column; unlike the Date columns, it keeps the time of day.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandScan", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandScan
		{
			get
			{
				return this._QuandScan;
			}
			set
			{
				if ((this._QuandScan != value))
				{
					this.SendPropertyChanging();
					this._QuandScan = value;
					this.SendPropertyChanged("QuandScan");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _IdUtilisateurScanSysteme_Utilisateur, the third user reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurScan", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurScan
		{
			get
			{
				return this._IdUtilisateurScan;
			}
			set
			{
				if ((this._IdUtilisateurScan != value))
				{
					if (this._IdUtilisateurScanSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurScan = value;
					this.SendPropertyChanged("IdUtilisateurScan");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the value ranges from 0 to 255; guarded by the Global_Etat
		/// reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtatBackup", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdEtatBackup
		{
			get
			{
				return this._IdEtatBackup;
			}
			set
			{
				if ((this._IdEtatBackup != value))
				{
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtatBackup = value;
					this.SendPropertyChanged("IdEtatBackup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateEmbargoBackup", DbType="Date", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateEmbargoBackup
		{
			get
			{
				return this._DateEmbargoBackup;
			}
			set
			{
				if ((this._DateEmbargoBackup != value))
				{
					this.SendPropertyChanging();
					this._DateEmbargoBackup = value;
					this.SendPropertyChanged("DateEmbargoBackup");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit gives three states: null is distinct from false, so changing null to false
		/// fires both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasTDM", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> HasTDM
		{
			get
			{
				return this._HasTDM;
			}
			set
			{
				if ((this._HasTDM != value))
				{
					this.SendPropertyChanging();
					this._HasTDM = value;
					this.SendPropertyChanged("HasTDM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasCouverture", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> HasCouverture
		{
			get
			{
				return this._HasCouverture;
			}
			set
			{
				if ((this._HasCouverture != value))
				{
					this.SendPropertyChanging();
					this._HasCouverture = value;
					this.SendPropertyChanged("HasCouverture");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasCommunication", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> HasCommunication
		{
			get
			{
				return this._HasCommunication;
			}
			set
			{
				if ((this._HasCommunication != value))
				{
					this.SendPropertyChanging();
					this._HasCommunication = value;
					this.SendPropertyChanged("HasCommunication");
				}
			}
		}
		
		/// <summary>
		/// TinyInt key of Lot_Flux, 0 to 255, guarded by that reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFlux", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdFlux
		{
			get
			{
				return this._IdFlux;
			}
			set
			{
				if ((this._IdFlux != value))
				{
					if (this._Lot_Flux.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFlux = value;
					this.SendPropertyChanged("IdFlux");
				}
			}
		}
		
		/// <summary>
		/// The database generates this rowversion on each insert and update; AutoSync.Always reads
		/// it back after both, and IsVersion makes it the value compared when saving to detect a
		/// row changed by someone else.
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
				// Binary compares by content, so setting an identical version fires nothing.
				if ((this._Version != value))
				{
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		/// <summary>
		/// DateTime type, so unlike the Date columns the time of day is kept.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateParution", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._DateParution = value;
					this.SendPropertyChanged("DateParution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsScanDirect", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> IsScanDirect
		{
			get
			{
				return this._IsScanDirect;
			}
			set
			{
				if ((this._IsScanDirect != value))
				{
					this.SendPropertyChanging();
					this._IsScanDirect = value;
					this.SendPropertyChanged("IsScanDirect");
				}
			}
		}
		
		/// <summary>
		/// No reference is tied to this column; it changes independently of IdUtilisateurRedacteur.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandUtilisateurRedacteur", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandUtilisateurRedacteur
		{
			get
			{
				return this._QuandUtilisateurRedacteur;
			}
			set
			{
				if ((this._QuandUtilisateurRedacteur != value))
				{
					this.SendPropertyChanging();
					this._QuandUtilisateurRedacteur = value;
					this.SendPropertyChanged("QuandUtilisateurRedacteur");
				}
			}
		}
		
		/// <summary>
		/// One-to-one link: the other side holds a single Enregistrement_Redaction reference rather
		/// than a collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				// Read before any change so the old object can be unlinked.
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				// Entered when a different object is given, or on the first assignment even if it
				// is null, which marks the reference as assigned so IdEnregistrement can no longer
				// be set directly.
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old object is touched, so if that
						// object's update calls back into this setter with null, it finds no
						// change and stops instead of recursing.
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.Enregistrement_Redaction = null;
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Redaction = this;
						// Writes the backing field, not the property, because the property's guard
						// would throw now that the reference holds a value. Example: assigning an
						// object whose Id is 42 sets _IdEnregistrement to 42.
						this._IdEnregistrement = value.Id;
					}
					else
					{
						// Assigning null sets the primary-key field to 0, the int default.
						this._IdEnregistrement = default(int);
					}
					// Only the association name is announced; listeners bound to IdEnregistrement
					// get no PropertyChanged for the key rewrite.
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one: each Global_Etat keeps a collection of these rows, so this setter moves the
		/// row between collections and keeps IdEtatBackup in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Etat", Storage="_Global_Etat", ThisKey="IdEtatBackup", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				Global_Etat previousValue = this._Global_Etat.Entity;
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Etat.Entity = null;
						// Removed from the old object's collection only after the reference is
						// cleared, for the same re-entry reason as in
						// Enregistrement_Enregistrement.
						previousValue.Enregistrement_Redaction.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Redaction.Add(this);
						// Example: an object whose Id is 2 sets _IdEtatBackup to 2; assigning null
						// sets it back to null, since this key is nullable.
						this._IdEtatBackup = value.Id;
					}
					else
					{
						this._IdEtatBackup = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Global_Etat, driving the IdFlux key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Flux", Storage="_Lot_Flux", ThisKey="IdFlux", OtherKey="Id", IsForeignKey=true)]
		public Lot_Flux Lot_Flux
		{
			get
			{
				return this._Lot_Flux.Entity;
			}
			set
			{
				Lot_Flux previousValue = this._Lot_Flux.Entity;
				if (((previousValue != value) 
							|| (this._Lot_Flux.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lot_Flux.Entity = null;
						previousValue.Enregistrement_Redaction.Remove(this);
					}
					this._Lot_Flux.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Redaction.Add(this);
						this._IdFlux = value.Id;
					}
					else
					{
						this._IdFlux = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Lot_Flux");
				}
			}
		}
		
		/// <summary>
		/// Same pattern, driving IdMarque; assigning null sets IdMarque to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Enregistrement_Redaction.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Redaction.Add(this);
						this._IdMarque = value.Id;
					}
					else
					{
						this._IdMarque = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		/// <summary>
		/// On the user side this link is the collection named Enregistrement_Redaction, while the
		/// two user links below use Redaction_Utilisateur_Redacteur and Redaction_Utilisateur_Scan,
		/// so one user can hold this row in up to three collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Enregistrement_Redaction.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Redaction.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// IdUtilisateurCreation is not nullable, so assigning null stores 0.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Same pattern, driving the nullable IdUtilisateurRedacteur through the user's
		/// Redaction_Utilisateur_Redacteur collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Utilisateur_Redacteur", Storage="_IdUtilisateurRedacteurSysteme_Utilisateur", ThisKey="IdUtilisateurRedacteur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurRedacteurSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurRedacteurSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurRedacteurSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurRedacteurSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurRedacteurSysteme_Utilisateur.Entity = null;
						previousValue.Redaction_Utilisateur_Redacteur.Remove(this);
					}
					this._IdUtilisateurRedacteurSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Redaction_Utilisateur_Redacteur.Add(this);
						this._IdUtilisateurRedacteur = value.Id;
					}
					else
					{
						this._IdUtilisateurRedacteur = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurRedacteurSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Same pattern, driving the nullable IdUtilisateurScan through the user's
		/// Redaction_Utilisateur_Scan collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Utilisateur_Scan", Storage="_IdUtilisateurScanSysteme_Utilisateur", ThisKey="IdUtilisateurScan", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurScanSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurScanSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurScanSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurScanSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurScanSysteme_Utilisateur.Entity = null;
						previousValue.Redaction_Utilisateur_Scan.Remove(this);
					}
					this._IdUtilisateurScanSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Redaction_Utilisateur_Scan.Add(this);
						this._IdUtilisateurScan = value.Id;
					}
					else
					{
						this._IdUtilisateurScan = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurScanSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Children joined on IdEnregistrement on both sides; no cascading delete is declared for
		/// this association.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonTitreForme_Redaction", Storage="_Enregistrement_RedactionLiaisonTitreForme", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionLiaisonTitreForme> Enregistrement_RedactionLiaisonTitreForme
		{
			get
			{
				return this._Enregistrement_RedactionLiaisonTitreForme;
			}
			set
			{
				// The existing set object is kept and its contents replaced with the given items,
				// so code already holding the set sees the new children.
				this._Enregistrement_RedactionLiaisonTitreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitre_Redaction", Storage="_Enregistrement_RedactionTitre", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionTitre> Enregistrement_RedactionTitre
		{
			get
			{
				return this._Enregistrement_RedactionTitre;
			}
			set
			{
				this._Enregistrement_RedactionTitre.Assign(value);
			}
		}
		
		/// <summary>
		/// The DataContext subscribes to these two events to learn which entities changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checks for subscribers first so nothing is raised when none are attached; virtual, so a
		/// subclass may change how notifications go out.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notification, this one allocates new args each time so it can carry
		/// the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a child is added; raising PropertyChanging first marks this
		/// parent as changing, then the child is pointed at this row.
		/// </summary>
		private void attach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Redaction = this;
		}
		
		/// <summary>
		/// Called by the EntitySet when a child is removed; clears the child's reference to this
		/// row after announcing the change.
		/// </summary>
		private void detach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Redaction = null;
		}
		
		/// <summary>
		/// Same as the attach callback above, for the Enregistrement_RedactionTitre set.
		/// </summary>
		private void attach_Enregistrement_RedactionTitre(Enregistrement_RedactionTitre entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Redaction = this;
		}
		
		/// <summary>
		/// Same as the detach callback above, for the Enregistrement_RedactionTitre set.
		/// </summary>
		private void detach_Enregistrement_RedactionTitre(Enregistrement_RedactionTitre entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Redaction = null;
		}
	}
}
