/*
 * Represents one row of the Matiere.Geographique table as a LINQ to SQL entity. Scalar properties
 * wrap the columns, EntityRef fields hold single related rows, and EntitySet fields hold child
 * collections. Every setter raises PropertyChanging before it writes and PropertyChanged after, so
 * a DataContext tracking the object can keep the original values. Each foreign-key id shares its
 * backing field with an association property: the association setter copies the related row's Id
 * into that field, and the id setter refuses changes once the association is loaded or assigned.
 * Association setters and the attach/detach callbacks also update the other end of each link, so
 * both sides agree in memory.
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
	/// The mapping attributes decide which columns are read and written and what SQL is generated.
	/// Changing a DbType, key flag or UpdateCheck here changes database behaviour even when no
	/// other code changes.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.Geographique")]
	public class Matiere_Geographique : EntityBase, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio, IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name is passed on every PropertyChanging
		/// raise. Listeners therefore learn that some property is about to change, but not which
		/// one. Only PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Stays 0 on a new object until insert. After that, the identity value generated by the
		/// database is read back into this field.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// Maps to a fixed-length Char(8) column, so values read back are eight characters long and
		/// shorter ones come back padded.
		/// </summary>
		private string _Migration_IdNotice;
		
		/// <summary>
		/// Decimal(10,0) holds whole numbers of up to ten digits. Null means the column is empty.
		/// </summary>
		private System.Nullable<decimal> _Ingres_dm_cnonotice;
		
		private System.Nullable<bool> _Migration_dmSurRejetee;
		
		private System.Nullable<bool> _Migration_ViaVedette;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// The rowversion value stays null on a new object until the database supplies one.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		/// <summary>
		/// A non-nullable DateTime, so a new object starts at DateTime's default unless a caller
		/// sets it before insert.
		/// </summary>
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandRapprochement;
		
		private System.Nullable<int> _IdUtilisateurRapprochement;
		
		/// <summary>
		/// The four byte keys (IdEtat, NiveauLiaisonObvoLio, IdStatut, IdSource) map to TinyInt
		/// columns, range 0 to 255. Each is written either through its own setter or directly by
		/// the matching Global_ association setter.
		/// </summary>
		private byte _IdEtat;
		
		private byte _NiveauLiaisonObvoLio;
		
		private byte _IdStatut;
		
		private byte _IdSource;
		
		private string _IdNoticeObvoLioPrevu;
		
		/// <summary>
		/// The EntityRef fields are structs. Their Entity and HasLoadedOrAssignedValue drive the
		/// association setters and the guards in the id setters.
		/// </summary>
		private EntityRef<Matiere_AutoriteGeographique> _Matiere_AutoriteGeographique;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Global_NiveauLiaisonObvoLio> _Global_NiveauLiaisonObvoLio;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Three separate references point at Systeme_Utilisateur, one per user-id column:
		/// creation, mise à jour and rapprochement. Each uses a different collection on the user
		/// side.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRapprochementSysteme_Utilisateur;
		
		/// <summary>
		/// The EntitySet fields are created in the constructor with attach and detach callbacks, so
		/// they are never null on a constructed object.
		/// </summary>
		private EntitySet<Matiere_GeographiqueForme> _Matiere_GeographiqueForme;
		
		private EntitySet<Matiere_GeographiqueGestion> _Matiere_GeographiqueGestion;
		
		private EntitySet<Matiere_GeographiqueGestionLock> _Matiere_GeographiqueGestionLock;
		
		private EntitySet<Matiere_GeographiqueHistorique> _Matiere_GeographiqueHistorique;
		
		private EntityRef<Matiere_GeographiqueNoticeObvoLio> _Matiere_GeographiqueNoticeObvoLio;
		
		public Matiere_Geographique()
		{
			// Assigning default to each EntityRef leaves it with no entity and nothing loaded or
			// assigned. The id setters can therefore run freely until an association is touched.
			this._Matiere_AutoriteGeographique = default(EntityRef<Matiere_AutoriteGeographique>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Global_NiveauLiaisonObvoLio = default(EntityRef<Global_NiveauLiaisonObvoLio>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRapprochementSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			// Each child collection gets the attach and detach methods at the end of this class.
			// Adding or removing a child through the set then runs them and points the child back
			// at this row, or clears that link.
			this._Matiere_GeographiqueForme = new EntitySet<Matiere_GeographiqueForme>(new Action<Matiere_GeographiqueForme>(this.attach_Matiere_GeographiqueForme), new Action<Matiere_GeographiqueForme>(this.detach_Matiere_GeographiqueForme));
			this._Matiere_GeographiqueGestion = new EntitySet<Matiere_GeographiqueGestion>(new Action<Matiere_GeographiqueGestion>(this.attach_Matiere_GeographiqueGestion), new Action<Matiere_GeographiqueGestion>(this.detach_Matiere_GeographiqueGestion));
			this._Matiere_GeographiqueGestionLock = new EntitySet<Matiere_GeographiqueGestionLock>(new Action<Matiere_GeographiqueGestionLock>(this.attach_Matiere_GeographiqueGestionLock), new Action<Matiere_GeographiqueGestionLock>(this.detach_Matiere_GeographiqueGestionLock));
			this._Matiere_GeographiqueHistorique = new EntitySet<Matiere_GeographiqueHistorique>(new Action<Matiere_GeographiqueHistorique>(this.attach_Matiere_GeographiqueHistorique), new Action<Matiere_GeographiqueHistorique>(this.detach_Matiere_GeographiqueHistorique));
			this._Matiere_GeographiqueNoticeObvoLio = default(EntityRef<Matiere_GeographiqueNoticeObvoLio>);
		}
		
		/// <summary>
		/// The primary key is an identity column. AutoSync.OnInsert makes LINQ to SQL read the
		/// generated value back after an insert, and the value is never part of an update check.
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
				// The equality test means that assigning the current value raises no events and
				// leaves the change tracker with nothing to record.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// String inequality here is ordinal. A padded value read back, such as "AB" followed by
		/// six spaces, counts as different from "AB" and raises change events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdNotice", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_IdNotice
		{
			get
			{
				return this._Migration_IdNotice;
			}
			set
			{
				if ((this._Migration_IdNotice != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdNotice = value;
					this.SendPropertyChanged("Migration_IdNotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_dm_cnonotice", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Ingres_dm_cnonotice
		{
			get
			{
				return this._Ingres_dm_cnonotice;
			}
			set
			{
				// Nullable comparison is lifted: null against null counts as equal and skips the
				// update, while null against 0 counts as different. So going from null to 0 raises
				// both events and writes 0.
				if ((this._Ingres_dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Ingres_dm_cnonotice = value;
					this.SendPropertyChanged("Ingres_dm_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_dmSurRejetee", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Migration_dmSurRejetee
		{
			get
			{
				return this._Migration_dmSurRejetee;
			}
			set
			{
				if ((this._Migration_dmSurRejetee != value))
				{
					this.SendPropertyChanging();
					this._Migration_dmSurRejetee = value;
					this.SendPropertyChanged("Migration_dmSurRejetee");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ViaVedette", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Migration_ViaVedette
		{
			get
			{
				return this._Migration_ViaVedette;
			}
			set
			{
				if ((this._Migration_ViaVedette != value))
				{
					this.SendPropertyChanging();
					this._Migration_ViaVedette = value;
					this.SendPropertyChanged("Migration_ViaVedette");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandMiseAJour", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandMiseAJour
		{
			get
			{
				return this._QuandMiseAJour;
			}
			set
			{
				if ((this._QuandMiseAJour != value))
				{
					this.SendPropertyChanging();
					this._QuandMiseAJour = value;
					this.SendPropertyChanged("QuandMiseAJour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurMiseAJour", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurMiseAJour
		{
			get
			{
				return this._IdUtilisateurMiseAJour;
			}
			set
			{
				if ((this._IdUtilisateurMiseAJour != value))
				{
					// Once IdUtilisateurMiseAJourSysteme_Utilisateur has been loaded or assigned,
					// the id can only change through that association. Otherwise the id and the
					// referenced user would disagree.
					if (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurMiseAJour = value;
					this.SendPropertyChanged("IdUtilisateurMiseAJour");
				}
			}
		}
		
		/// <summary>
		/// The rowversion column is generated by the database and marked IsVersion, so LINQ to SQL
		/// uses it for optimistic concurrency. Every other column here has UpdateCheck.Never, which
		/// leaves this as the concurrency check. AutoSync.Always refreshes it after each insert and
		/// update.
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
		/// The column is NOT NULL, so a value must be present on insert. The field starts at
		/// DateTime's default, not at the current time.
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
		/// Defaults to 0 on a new object unless this setter or Systeme_Utilisateur assigns it.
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
					// Guards the creation user id in the same way. After Systeme_Utilisateur has a
					// loaded or assigned value, this setter throws, and the id changes only
					// through that association.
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
		/// Unlike the two user ids, this timestamp has no association guard and can be set at any
		/// time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandRapprochement", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandRapprochement
		{
			get
			{
				return this._QuandRapprochement;
			}
			set
			{
				if ((this._QuandRapprochement != value))
				{
					this.SendPropertyChanging();
					this._QuandRapprochement = value;
					this.SendPropertyChanged("QuandRapprochement");
				}
			}
		}
		
		/// <summary>
		/// The rapprochement user id follows the same rule as the other two user ids, guarded by
		/// IdUtilisateurRapprochementSysteme_Utilisateur.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurRapprochement", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurRapprochement
		{
			get
			{
				return this._IdUtilisateurRapprochement;
			}
			set
			{
				if ((this._IdUtilisateurRapprochement != value))
				{
					if (this._IdUtilisateurRapprochementSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurRapprochement = value;
					this.SendPropertyChanged("IdUtilisateurRapprochement");
				}
			}
		}
		
		/// <summary>
		/// IdEtat is locked once Global_Etat is loaded or assigned; IdStatut and IdSource below
		/// follow the same pattern with Global_Statut and Global_Source.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NiveauLiaisonObvoLio", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte NiveauLiaisonObvoLio
		{
			get
			{
				return this._NiveauLiaisonObvoLio;
			}
			set
			{
				if ((this._NiveauLiaisonObvoLio != value))
				{
					// This setter throws once Global_NiveauLiaisonObvoLio is loaded or assigned. After
					// that point, change the link level through that association.
					if (this._Global_NiveauLiaisonObvoLio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._NiveauLiaisonObvoLio = value;
					this.SendPropertyChanged("NiveauLiaisonObvoLio");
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
					if (this._Global_Statut.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSource", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdSource
		{
			get
			{
				return this._IdSource;
			}
			set
			{
				if ((this._IdSource != value))
				{
					if (this._Global_Source.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSource = value;
					this.SendPropertyChanged("IdSource");
				}
			}
		}
		
		/// <summary>
		/// Another Char(8) column with no association, so it can be changed freely. Padding on read
		/// applies here as well.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNoticeObvoLioPrevu", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string IdNoticeObvoLioPrevu
		{
			get
			{
				return this._IdNoticeObvoLioPrevu;
			}
			set
			{
				if ((this._IdNoticeObvoLioPrevu != value))
				{
					this.SendPropertyChanging();
					this._IdNoticeObvoLioPrevu = value;
					this.SendPropertyChanged("IdNoticeObvoLioPrevu");
				}
			}
		}
		
		/// <summary>
		/// A one-to-one link where the key, IdGeographique, lives on the other table, which is why
		/// IsForeignKey is false. The setter updates only the other object's back-reference and
		/// writes no key field on this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGeographique_Geographique", Storage="_Matiere_AutoriteGeographique", ThisKey="Id", OtherKey="IdGeographique", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteGeographique Matiere_AutoriteGeographique
		{
			get
			{
				return this._Matiere_AutoriteGeographique.Entity;
			}
			set
			{
				Matiere_AutoriteGeographique previousValue = this._Matiere_AutoriteGeographique.Entity;
				// The setter proceeds when the value differs, or when the reference has never been
				// loaded or assigned. For example, on a new object, assigning null with nothing
				// assigned yet still runs once and marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteGeographique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old partner is told. If the
						// partner's setter calls back into this one, previous and new values then
						// match and the second call does nothing.
						this._Matiere_AutoriteGeographique.Entity = null;
						previousValue.Matiere_Geographique = null;
					}
					this._Matiere_AutoriteGeographique.Entity = value;
					if ((value != null))
					{
						value.Matiere_Geographique = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteGeographique");
				}
			}
		}
		
		/// <summary>
		/// The many-to-one link to Global_Etat. The setter moves this row between the old and new
		/// Global_Etat's Matiere_Geographique collections and keeps IdEtat in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Geographique_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						// Clearing Entity first means that a callback from the old collection's
						// removal sees no change here and stops.
						previousValue.Matiere_Geographique.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Matiere_Geographique.Add(this);
						// The setter writes _IdEtat directly because the IdEtat setter would throw
						// now that the reference is assigned. Example: assigning a Global_Etat
						// whose Id is 3 sets IdEtat to 3 without raising a separate IdEtat event.
						this._IdEtat = value.Id;
					}
					else
					{
						// Assigning null resets the key to 0 rather than leaving the previous id.
						// A later save would then write 0 unless another reference or id is set.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		/// <summary>
		/// Works like Global_Etat, but for the link level column NiveauLiaisonObvoLio.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Geographique_NiveauLiaisonObvoLio", Storage="_Global_NiveauLiaisonObvoLio", ThisKey="NiveauLiaisonObvoLio", OtherKey="Id", IsForeignKey=true)]
		public Global_NiveauLiaisonObvoLio Global_NiveauLiaisonObvoLio
		{
			get
			{
				return this._Global_NiveauLiaisonObvoLio.Entity;
			}
			set
			{
				Global_NiveauLiaisonObvoLio previousValue = this._Global_NiveauLiaisonObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Global_NiveauLiaisonObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_NiveauLiaisonObvoLio.Entity = null;
						previousValue.Matiere_Geographique.Remove(this);
					}
					this._Global_NiveauLiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						value.Matiere_Geographique.Add(this);
						// The backing field is written directly for the same reason: the
						// NiveauLiaisonObvoLio setter would now throw.
						this._NiveauLiaisonObvoLio = value.Id;
					}
					else
					{
						this._NiveauLiaisonObvoLio = default(byte);
					}
					this.SendPropertyChanged("Global_NiveauLiaisonObvoLio");
				}
			}
		}
		
		/// <summary>
		/// Works like Global_Etat, keeping IdSource in step with the Global_Source row's Id and its
		/// Matiere_Geographique collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Geographique_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
		public Global_Source Global_Source
		{
			get
			{
				return this._Global_Source.Entity;
			}
			set
			{
				Global_Source previousValue = this._Global_Source.Entity;
				if (((previousValue != value) 
							|| (this._Global_Source.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Source.Entity = null;
						previousValue.Matiere_Geographique.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Matiere_Geographique.Add(this);
						this._IdSource = value.Id;
					}
					else
					{
						this._IdSource = default(byte);
					}
					this.SendPropertyChanged("Global_Source");
				}
			}
		}
		
		/// <summary>
		/// Works like Global_Etat, keeping IdStatut in step with the Global_Statut row's Id and its
		/// Matiere_Geographique collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Geographique_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
		public Global_Statut Global_Statut
		{
			get
			{
				return this._Global_Statut.Entity;
			}
			set
			{
				Global_Statut previousValue = this._Global_Statut.Entity;
				if (((previousValue != value) 
							|| (this._Global_Statut.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Statut.Entity = null;
						previousValue.Matiere_Geographique.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Matiere_Geographique.Add(this);
						this._IdStatut = value.Id;
					}
					else
					{
						this._IdStatut = default(byte);
					}
					this.SendPropertyChanged("Global_Statut");
				}
			}
		}
		
		/// <summary>
		/// This reference is for the creation user, bound to IdUtilisateurCreation. On the user
		/// side it uses the collection named Matiere_Geographique.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Geographique_UtilisateurCreation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Geographique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_Geographique.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// The creation id is a non-nullable int, so clearing the user sets it to
						// 0, not to null.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// This is the update user. It moves this row between users'
		/// Geographique_UtilisateurMiseAJour collections instead of Matiere_Geographique, which
		/// keeps the three user links apart on the user object.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Geographique_UtilisateurMiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurMiseAJourSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = null;
						previousValue.Geographique_UtilisateurMiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Geographique_UtilisateurMiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// This id is nullable, so removing the user clears it to null instead of
						// 0.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// The rapprochement user uses the Geographique_UtilisateurRapprochement collection on the
		/// user side. Clearing it sets IdUtilisateurRapprochement to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Geographique_UtilisateurRapprochement", Storage="_IdUtilisateurRapprochementSysteme_Utilisateur", ThisKey="IdUtilisateurRapprochement", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurRapprochementSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurRapprochementSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = null;
						previousValue.Geographique_UtilisateurRapprochement.Remove(this);
					}
					this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Geographique_UtilisateurRapprochement.Add(this);
						this._IdUtilisateurRapprochement = value.Id;
					}
					else
					{
						this._IdUtilisateurRapprochement = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurRapprochementSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Children whose IdGeographique equals this Id. DeleteRule NO ACTION means the database
		/// does not cascade, so deleting this row while children exist fails at the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueForme_Geographique", Storage="_Matiere_GeographiqueForme", ThisKey="Id", OtherKey="IdGeographique", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GeographiqueForme> Matiere_GeographiqueForme
		{
			get
			{
				return this._Matiere_GeographiqueForme;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence. The attach and
				// detach callbacks then fix each child's back-reference, instead of the set
				// instance being swapped out.
				this._Matiere_GeographiqueForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueGestion_Geographique", Storage="_Matiere_GeographiqueGestion", ThisKey="Id", OtherKey="IdGeographique", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GeographiqueGestion> Matiere_GeographiqueGestion
		{
			get
			{
				return this._Matiere_GeographiqueGestion;
			}
			set
			{
				this._Matiere_GeographiqueGestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueGestionLock_Geographique", Storage="_Matiere_GeographiqueGestionLock", ThisKey="Id", OtherKey="IdGeographique", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GeographiqueGestionLock> Matiere_GeographiqueGestionLock
		{
			get
			{
				return this._Matiere_GeographiqueGestionLock;
			}
			set
			{
				this._Matiere_GeographiqueGestionLock.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueHistorique_MatiereGeographique", Storage="_Matiere_GeographiqueHistorique", ThisKey="Id", OtherKey="IdGeographique", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GeographiqueHistorique> Matiere_GeographiqueHistorique
		{
			get
			{
				return this._Matiere_GeographiqueHistorique;
			}
			set
			{
				this._Matiere_GeographiqueHistorique.Assign(value);
			}
		}
		
		/// <summary>
		/// A second one-to-one link keyed on the other table's IdGeographique. Its setter mirrors
		/// Matiere_AutoriteGeographique and maintains only the partner's back-reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueNoticeObvoLio_Geographique", Storage="_Matiere_GeographiqueNoticeObvoLio", ThisKey="Id", OtherKey="IdGeographique", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_GeographiqueNoticeObvoLio Matiere_GeographiqueNoticeObvoLio
		{
			get
			{
				return this._Matiere_GeographiqueNoticeObvoLio.Entity;
			}
			set
			{
				Matiere_GeographiqueNoticeObvoLio previousValue = this._Matiere_GeographiqueNoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_GeographiqueNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_GeographiqueNoticeObvoLio.Entity = null;
						previousValue.Matiere_Geographique = null;
					}
					this._Matiere_GeographiqueNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.Matiere_Geographique = this;
					}
					this.SendPropertyChanged("Matiere_GeographiqueNoticeObvoLio");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every field write so that a DataContext subscribed to this object can
		/// snapshot original values first. The args are the shared empty-name instance.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is allocated per call and carries the property name. Association
		/// setters pass the association's name, not the key column's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a form child is added to Matiere_GeographiqueForme. It raises PropertyChanging
		/// on this parent, then points the child's Matiere_Geographique at this row.
		/// </summary>
		private void attach_Matiere_GeographiqueForme(Matiere_GeographiqueForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Geographique = this;
		}
		
		/// <summary>
		/// Runs when a child is removed from the set. It clears the child's parent reference; it
		/// does not delete the child's row.
		/// </summary>
		private void detach_Matiere_GeographiqueForme(Matiere_GeographiqueForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Geographique = null;
		}
		
		/// <summary>
		/// Same attach step for Matiere_GeographiqueGestion children.
		/// </summary>
		private void attach_Matiere_GeographiqueGestion(Matiere_GeographiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Geographique = this;
		}
		
		/// <summary>
		/// Same detach step for Matiere_GeographiqueGestion children.
		/// </summary>
		private void detach_Matiere_GeographiqueGestion(Matiere_GeographiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Geographique = null;
		}
		
		/// <summary>
		/// Same attach step for Matiere_GeographiqueGestionLock children.
		/// </summary>
		private void attach_Matiere_GeographiqueGestionLock(Matiere_GeographiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Geographique = this;
		}
		
		/// <summary>
		/// Same detach step for Matiere_GeographiqueGestionLock children.
		/// </summary>
		private void detach_Matiere_GeographiqueGestionLock(Matiere_GeographiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Geographique = null;
		}
		
		/// <summary>
		/// Same attach step for Matiere_GeographiqueHistorique children.
		/// </summary>
		private void attach_Matiere_GeographiqueHistorique(Matiere_GeographiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Geographique = this;
		}
		
		/// <summary>
		/// Same detach step for Matiere_GeographiqueHistorique children, clearing the child's link
		/// to this row.
		/// </summary>
		private void detach_Matiere_GeographiqueHistorique(Matiere_GeographiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Geographique = null;
		}
	}
}
