/*
 * Maps one row of the table "Matiere.Chronologique" to a LINQ to SQL entity: plain column
 * properties, many-to-one references to lookup rows and to three users, two one-to-one links, and
 * four child collections. Each column and reference setter that makes a change raises
 * PropertyChanging before writing and PropertyChanged after, so a DataContext can record original
 * values. Each foreign key and its reference share one backing key field: assigning the reference
 * writes the key, and writing the key after the reference is loaded or assigned throws. Reference
 * setters and the attach/detach callbacks keep both ends of each association in step.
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
	/// Each mapped member names its backing field through Storage, so LINQ to SQL fills the fields
	/// directly when it loads a row and does not run the setters or their checks.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.Chronologique")]
	public class Matiere_Chronologique : EntityBase, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This one instance is reused for every PropertyChanging event. Its property name is
		/// empty, so listeners learn only that something on this object is about to change, not
		/// what.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private string _Migration_IdNotice;

		private System.Nullable<decimal> _Ingres_dm_cnonotice;

		private System.Nullable<bool> _Migration_dmSurRejetee;

		private System.Nullable<bool> _Migration_ViaVedette;

		private System.Nullable<System.DateTime> _QuandMiseAJour;

		private System.Nullable<int> _IdUtilisateurMiseAJour;

		/// <summary>
		/// Holds the rowversion read from the database. It is compared on update in place of the
		/// other columns, all of which opt out with UpdateCheck.Never.
		/// </summary>
		private Binary _Version;

		private System.DateTime _QuandCreation;

		private int _IdUtilisateurCreation;

		private System.Nullable<System.DateTime> _QuandRapprochement;

		private System.Nullable<int> _IdUtilisateurRapprochement;

		private byte _IdEtat;

		private byte _NiveauLiaisonObvoLio;

		private byte _IdStatut;

		private byte _IdSource;

		private string _IdNoticeObvoLioPrevu;

		/// <summary>
		/// Each EntityRef holds at most one related row and records whether one has been loaded or
		/// assigned. The key setters test that flag before allowing a raw key change.
		/// </summary>
		private EntityRef<Matiere_AutoriteChronologique> _Matiere_AutoriteChronologique;

		private EntityRef<Global_Etat> _Global_Etat;

		private EntityRef<Global_NiveauLiaisonObvoLio> _Global_NiveauLiaisonObvoLio;

		private EntityRef<Global_Source> _Global_Source;

		private EntityRef<Global_Statut> _Global_Statut;

		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;

		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRapprochementSysteme_Utilisateur;

		/// <summary>
		/// Child collections. They are built in the constructor with callbacks bound to this
		/// instance, so adding or removing a child also rewires the child's back reference.
		/// </summary>
		private EntitySet<Matiere_ChronologiqueForme> _Matiere_ChronologiqueForme;

		private EntitySet<Matiere_ChronologiqueGestion> _Matiere_ChronologiqueGestion;

		private EntitySet<Matiere_ChronologiqueGestionLock> _Matiere_ChronologiqueGestionLock;

		private EntitySet<Matiere_ChronologiqueHistorique> _Matiere_ChronologiqueHistorique;

		private EntityRef<Matiere_ChronologiqueNoticeObvoLio> _Matiere_ChronologiqueNoticeObvoLio;

		public Matiere_Chronologique()
		{
			// The EntityRef fields start unloaded. The EntitySets below need real instances
			// because each carries attach and detach delegates that point at this object.
			this._Matiere_AutoriteChronologique = default(EntityRef<Matiere_AutoriteChronologique>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Global_NiveauLiaisonObvoLio = default(EntityRef<Global_NiveauLiaisonObvoLio>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRapprochementSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Matiere_ChronologiqueForme = new EntitySet<Matiere_ChronologiqueForme>(new Action<Matiere_ChronologiqueForme>(this.attach_Matiere_ChronologiqueForme), new Action<Matiere_ChronologiqueForme>(this.detach_Matiere_ChronologiqueForme));
			this._Matiere_ChronologiqueGestion = new EntitySet<Matiere_ChronologiqueGestion>(new Action<Matiere_ChronologiqueGestion>(this.attach_Matiere_ChronologiqueGestion), new Action<Matiere_ChronologiqueGestion>(this.detach_Matiere_ChronologiqueGestion));
			this._Matiere_ChronologiqueGestionLock = new EntitySet<Matiere_ChronologiqueGestionLock>(new Action<Matiere_ChronologiqueGestionLock>(this.attach_Matiere_ChronologiqueGestionLock), new Action<Matiere_ChronologiqueGestionLock>(this.detach_Matiere_ChronologiqueGestionLock));
			this._Matiere_ChronologiqueHistorique = new EntitySet<Matiere_ChronologiqueHistorique>(new Action<Matiere_ChronologiqueHistorique>(this.attach_Matiere_ChronologiqueHistorique), new Action<Matiere_ChronologiqueHistorique>(this.detach_Matiere_ChronologiqueHistorique));
			this._Matiere_ChronologiqueNoticeObvoLio = default(EntityRef<Matiere_ChronologiqueNoticeObvoLio>);
		}

		/// <summary>
		/// Identity primary key assigned by the database. AutoSync.OnInsert copies it back into _Id
		/// after the insert, so before submission _Id is 0. It is the ThisKey of every child and
		/// one-to-one association below.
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
				// The equality test keeps an unchanged assignment from raising events or marking
				// the entity as modified.
				if ((this._Id != value))
				{
					// Changing is raised before the write so a tracker can copy the old value.
					// Changed then follows with the property name.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Char(8) is fixed width, so a shorter value is padded with spaces in the database and is
		/// read back with them.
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

		/// <summary>
		/// Decimal(10,0) stores whole numbers of at most ten digits. Null is allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_dm_cnonotice", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Ingres_dm_cnonotice
		{
			get
			{
				return this._Ingres_dm_cnonotice;
			}
			set
			{
				// The lifted comparison treats null to null as equal, so that assignment raises no
				// events, while null to a value counts as a change.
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

		/// <summary>
		/// Nullable key of the user who last updated the row. It pairs with
		/// IdUtilisateurMiseAJourSysteme_Utilisateur.
		/// </summary>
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
					// Once that user reference is loaded or assigned, this key can change only
					// through the reference. Writing the raw key would leave key and reference
					// disagreeing, so ForeignKeyReferenceAlreadyHasValueException is thrown
					// instead.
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
		/// AutoSync.Always reloads this rowversion after each insert and update. With IsVersion set
		/// and every other column on UpdateCheck.Never, an update or delete matches on Id and
		/// Version only, so a row changed elsewhere since it was read raises a change conflict on
		/// submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary Version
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
		/// A non-nullable DateTime defaults to year 1, which is below the SQL DateTime range
		/// starting in 1753, so this must be set before insert.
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
		/// Required key of the creating user. Set it here or through Systeme_Utilisateur, but not
		/// both.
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
					// Same guard, tied to the creation-user reference Systeme_Utilisateur.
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
		/// Nullable key of the reconciling user, paired with QuandRapprochement and with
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
					// Same guard, tied to the reconciliation-user reference.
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
		/// TinyInt maps to byte, so the key range is 0 to 255.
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
					// Same guard, tied to Global_Etat.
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
					// The same rule applies to the linkage level. After Global_NiveauLiaisonObvoLio is
					// loaded or assigned, setting this key throws.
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
					// Same guard, tied to Global_Statut.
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
					// Same guard, tied to Global_Source.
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
		/// Stored only as a column. Unlike Matiere_ChronologiqueNoticeObvoLio, which joins on Id,
		/// no association reads this value.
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
		/// One-to-one link with IsForeignKey false: this row supplies Id, and the other row carries
		/// IdChronologique. IsUnique allows at most one partner.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteChronologique_Chronologique", Storage="_Matiere_AutoriteChronologique", ThisKey="Id", OtherKey="IdChronologique", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteChronologique Matiere_AutoriteChronologique
		{
			get
			{
				return this._Matiere_AutoriteChronologique.Entity;
			}
			set
			{
				Matiere_AutoriteChronologique previousValue = this._Matiere_AutoriteChronologique.Entity;
				// The HasLoadedOrAssignedValue test lets the first assignment run even when both
				// the new and the current value are null.
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteChronologique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The local side is cleared before the old partner's back reference. If the
					// partner's setter then calls back here with null, this setter sees no change
					// and returns instead of recursing.
					if ((previousValue != null))
					{
						this._Matiere_AutoriteChronologique.Entity = null;
						previousValue.Matiere_Chronologique = null;
					}
					// No key is copied on this side, because the key lives on the partner row.
					// Only the partner's back reference is set.
					this._Matiere_AutoriteChronologique.Entity = value;
					if ((value != null))
					{
						value.Matiere_Chronologique = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteChronologique");
				}
			}
		}

		/// <summary>
		/// Many-to-one link: IdEtat on this row holds the key, and Global_Etat keeps this row in
		/// its Matiere_Chronologique collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Chronologique_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Chronologique.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Matiere_Chronologique.Add(this);
						// The key field is written directly, bypassing the IdEtat setter. That
						// setter's guard would throw now that the reference is assigned, and no
						// separate IdEtat event is raised.
						this._IdEtat = value.Id;
					}
					else
					{
						// The column is a NOT NULL byte, so clearing the reference stores 0 rather
						// than null.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}

		/// <summary>
		/// The key column here is NiveauLiaisonObvoLio itself, with no Id prefix.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Chronologique_NiveauLiaisonObvoLio", Storage="_Global_NiveauLiaisonObvoLio", ThisKey="NiveauLiaisonObvoLio", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Chronologique.Remove(this);
					}
					this._Global_NiveauLiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						value.Matiere_Chronologique.Add(this);
						// The key is written through the field, as for Global_Etat. Clearing the
						// reference sets it to 0.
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
		/// Same pattern over IdSource and the Matiere_Chronologique collection of Global_Source.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Chronologique_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Chronologique.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Matiere_Chronologique.Add(this);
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
		/// Same pattern over IdStatut and the Matiere_Chronologique collection of Global_Statut.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Chronologique_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Chronologique.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Matiere_Chronologique.Add(this);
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
		/// Creation-user link. The three links to Systeme_Utilisateur each use a different
		/// collection on the user side (Matiere_Chronologique, Chronologique_UtilisateurMiseAJour,
		/// Chronologique_UtilisateurRapprochement), so one user can hold several roles on the same
		/// row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Chronologique_UtilisateurCreation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Chronologique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_Chronologique.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// The creation-user key is a non-nullable int, so clearing the reference
						// stores 0.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Chronologique_UtilisateurMiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Chronologique_UtilisateurMiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Chronologique_UtilisateurMiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// The default of Nullable<int> is null, so clearing the update user stores
						// NULL, unlike the non-nullable keys, which fall back to 0.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Chronologique_UtilisateurRapprochement", Storage="_IdUtilisateurRapprochementSysteme_Utilisateur", ThisKey="IdUtilisateurRapprochement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Chronologique_UtilisateurRapprochement.Remove(this);
					}
					this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Chronologique_UtilisateurRapprochement.Add(this);
						this._IdUtilisateurRapprochement = value.Id;
					}
					else
					{
						// The reconciliation user is cleared the same way, to NULL.
						this._IdUtilisateurRapprochement = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurRapprochementSysteme_Utilisateur");
				}
			}
		}

		/// <summary>
		/// One-to-many child collection joined on this row's Id and the child's IdChronologique.
		/// The NO ACTION delete rule means no children are removed on delete, so they must be
		/// handled first wherever the database enforces the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueForme_Chronologique", Storage="_Matiere_ChronologiqueForme", ThisKey="Id", OtherKey="IdChronologique", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_ChronologiqueForme> Matiere_ChronologiqueForme
		{
			get
			{
				return this._Matiere_ChronologiqueForme;
			}
			set
			{
				// Assign replaces the set's contents with the given items. Each child dropped goes
				// through the detach callback, and each child added goes through attach.
				this._Matiere_ChronologiqueForme.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueGestion_Chronologique", Storage="_Matiere_ChronologiqueGestion", ThisKey="Id", OtherKey="IdChronologique", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_ChronologiqueGestion> Matiere_ChronologiqueGestion
		{
			get
			{
				return this._Matiere_ChronologiqueGestion;
			}
			set
			{
				this._Matiere_ChronologiqueGestion.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueGestionLock_Chronologique", Storage="_Matiere_ChronologiqueGestionLock", ThisKey="Id", OtherKey="IdChronologique", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_ChronologiqueGestionLock> Matiere_ChronologiqueGestionLock
		{
			get
			{
				return this._Matiere_ChronologiqueGestionLock;
			}
			set
			{
				this._Matiere_ChronologiqueGestionLock.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueHistorique_MatiereChronologique", Storage="_Matiere_ChronologiqueHistorique", ThisKey="Id", OtherKey="IdChronologique", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_ChronologiqueHistorique> Matiere_ChronologiqueHistorique
		{
			get
			{
				return this._Matiere_ChronologiqueHistorique;
			}
			set
			{
				this._Matiere_ChronologiqueHistorique.Assign(value);
			}
		}

		/// <summary>
		/// Second one-to-one link, with the same rules as Matiere_AutoriteChronologique: unique,
		/// and the key sits on the partner row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueNoticeObvoLio_Chronologique", Storage="_Matiere_ChronologiqueNoticeObvoLio", ThisKey="Id", OtherKey="IdChronologique", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_ChronologiqueNoticeObvoLio Matiere_ChronologiqueNoticeObvoLio
		{
			get
			{
				return this._Matiere_ChronologiqueNoticeObvoLio.Entity;
			}
			set
			{
				Matiere_ChronologiqueNoticeObvoLio previousValue = this._Matiere_ChronologiqueNoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_ChronologiqueNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_ChronologiqueNoticeObvoLio.Entity = null;
						// The partner's back reference is cleared only after the local field is
						// nulled, as for the authority link.
						previousValue.Matiere_Chronologique = null;
					}
					this._Matiere_ChronologiqueNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.Matiere_Chronologique = this;
					}
					this.SendPropertyChanged("Matiere_ChronologiqueNoticeObvoLio");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging with the shared empty-name arguments. A DataContext tracking
		/// this entity listens here to copy original values before the first change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike Changing, each call builds new arguments carrying the property name, so bound
		/// listeners can tell which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Run by the EntitySet when a child is added. It raises Changing on this parent, then
		/// points the child's Matiere_Chronologique reference here.
		/// </summary>
		private void attach_Matiere_ChronologiqueForme(Matiere_ChronologiqueForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Chronologique = this;
		}
		
		/// <summary>
		/// Run when a child is removed. It clears the child's reference so the child no longer
		/// points at this row.
		/// </summary>
		private void detach_Matiere_ChronologiqueForme(Matiere_ChronologiqueForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Chronologique = null;
		}

		/// <summary>
		/// Same attach step for management children.
		/// </summary>
		private void attach_Matiere_ChronologiqueGestion(Matiere_ChronologiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Chronologique = this;
		}
		
		/// <summary>
		/// Same detach step for management children.
		/// </summary>
		private void detach_Matiere_ChronologiqueGestion(Matiere_ChronologiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Chronologique = null;
		}

		/// <summary>
		/// Same attach step for lock children.
		/// </summary>
		private void attach_Matiere_ChronologiqueGestionLock(Matiere_ChronologiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Chronologique = this;
		}
		
		/// <summary>
		/// Same detach step for lock children.
		/// </summary>
		private void detach_Matiere_ChronologiqueGestionLock(Matiere_ChronologiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Chronologique = null;
		}

		/// <summary>
		/// Same attach step for history children.
		/// </summary>
		private void attach_Matiere_ChronologiqueHistorique(Matiere_ChronologiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Chronologique = this;
		}
		
		/// <summary>
		/// Same detach step for history children.
		/// </summary>
		private void detach_Matiere_ChronologiqueHistorique(Matiere_ChronologiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Chronologique = null;
		}
	}
}
#pragma warning restore 1591
