/*
 * Maps one row of the "Matiere.Oeuvre" table to an object that LINQ to SQL can query, track and
 * save. Each column sits in a private field behind a property that raises PropertyChanging before
 * the write and PropertyChanged after it, and skips both when the value is unchanged. Foreign-key
 * properties refuse a new value once the matching reference has been loaded or assigned, so the
 * reference setter is then the only way to change the key. Reference setters keep the other
 * entity's collection or back-reference in step. Child collections do the same through attach and
 * detach callbacks.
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
	/// The DataContext uses this table name in the SQL it builds; the mapped columns and
	/// associations come from the attributes on the properties below.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.Oeuvre")]
	public class Matiere_Oeuvre : EntityBase, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio, IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// PropertyChanging is raised with no property name, so this one shared instance serves
		/// every notification from every instance instead of allocating new arguments each time.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key; stays 0 on a new object until the insert returns the identity value.
		/// </summary>
		private int _Id;
		
		private string _Migration_IdNotice;
		
		private System.Nullable<decimal> _Ingres_dm_cnonotice;
		
		private System.Nullable<bool> _Migration_dmSurRejetee;
		
		private System.Nullable<int> _IdOeuvreLie;
		
		private System.Nullable<bool> _Migration_ViaVedette;
		
		private bool _UniformeTextuelle;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Row version bytes that the database fills in; the optimistic concurrency check relies on
		/// this value.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandRapprochement;
		
		private System.Nullable<int> _IdUtilisateurRapprochement;
		
		/// <summary>
		/// The byte fields hold TinyInt foreign keys to lookup rows, so each is limited to 0..255.
		/// </summary>
		private byte _IdEtat;

		private byte _NiveauLiaisonObvoLio;

		private byte _IdStatut;

		private byte _IdSource;

		private string _IdNoticeObvoLioPrevu;

		/// <summary>
		/// EntityRef fields hold single related rows; when materialized by a DataContext they load
		/// on first access of Entity, and their HasLoadedOrAssignedValue flag drives the key-setter
		/// guards.
		/// </summary>
		private EntityRef<Matiere_AutoriteOeuvre> _Matiere_AutoriteOeuvre;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Global_NiveauLiaisonObvoLio> _Global_NiveauLiaisonObvoLio;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRapprochementSysteme_Utilisateur;
		
		/// <summary>
		/// EntitySet fields hold the rows in other tables whose IdOeuvre points at this row's Id.
		/// </summary>
		private EntitySet<Matiere_OeuvreForme> _Matiere_OeuvreForme;
		
		private EntitySet<Matiere_OeuvreGestion> _Matiere_OeuvreGestion;
		
		private EntitySet<Matiere_OeuvreGestionLock> _Matiere_OeuvreGestionLock;
		
		private EntitySet<Matiere_OeuvreHistorique> _Matiere_OeuvreHistorique;
		
		private EntityRef<Matiere_OeuvreNoticeObvoLio> _Matiere_OeuvreNoticeObvoLio;
		
		/// <summary>
		/// Sets up the empty relationship holders; a new object starts with every reference
		/// unloaded and unassigned, so its key properties can be set freely until a reference is
		/// assigned.
		/// </summary>
		public Matiere_Oeuvre()
		{
			// A default EntityRef has no loader and no value, so HasLoadedOrAssignedValue is false
			// and the key setters will not throw.
			this._Matiere_AutoriteOeuvre = default(EntityRef<Matiere_AutoriteOeuvre>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Global_NiveauLiaisonObvoLio = default(EntityRef<Global_NiveauLiaisonObvoLio>);
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRapprochementSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			// Each collection gets its attach and detach callbacks here; without them, adding a
			// child to the set would leave the child's back-reference pointing elsewhere. For
			// example, Matiere_OeuvreForme.Add(f) ends in attach_Matiere_OeuvreForme(f), which
			// sets f.Matiere_Oeuvre to this.
			this._Matiere_OeuvreForme = new EntitySet<Matiere_OeuvreForme>(new Action<Matiere_OeuvreForme>(this.attach_Matiere_OeuvreForme), new Action<Matiere_OeuvreForme>(this.detach_Matiere_OeuvreForme));
			this._Matiere_OeuvreGestion = new EntitySet<Matiere_OeuvreGestion>(new Action<Matiere_OeuvreGestion>(this.attach_Matiere_OeuvreGestion), new Action<Matiere_OeuvreGestion>(this.detach_Matiere_OeuvreGestion));
			this._Matiere_OeuvreGestionLock = new EntitySet<Matiere_OeuvreGestionLock>(new Action<Matiere_OeuvreGestionLock>(this.attach_Matiere_OeuvreGestionLock), new Action<Matiere_OeuvreGestionLock>(this.detach_Matiere_OeuvreGestionLock));
			this._Matiere_OeuvreHistorique = new EntitySet<Matiere_OeuvreHistorique>(new Action<Matiere_OeuvreHistorique>(this.attach_Matiere_OeuvreHistorique), new Action<Matiere_OeuvreHistorique>(this.detach_Matiere_OeuvreHistorique));
			this._Matiere_OeuvreNoticeObvoLio = default(EntityRef<Matiere_OeuvreNoticeObvoLio>);
		}

		/// <summary>
		/// Identity key: IsDbGenerated keeps it out of the INSERT, and AutoSync.OnInsert copies the
		/// generated value back into _Id after the insert. UpdateCheck.Never keeps it out of the
		/// concurrency WHERE clause.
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
				// Comparing first means assigning an equal value raises no events, so the change
				// tracker does not mark the row as modified.
				if ((this._Id != value))
				{
					// The notification must come before the write so that a tracking DataContext
					// can keep the original values before they change.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Char(8) is fixed-length, so SQL Server pads shorter values with spaces when they are
		/// stored and read back.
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
		/// Decimal(10,0) holds whole numbers of up to ten digits; null maps to a database NULL.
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
		
		/// <summary>
		/// Nullable key that pairs with the Oeuvre_Oeuvre reference; null means no related row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvreLie", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdOeuvreLie
		{
			get
			{
				return this._IdOeuvreLie;
			}
			set
			{
				if ((this._IdOeuvreLie != value))
				{
					// Once Oeuvre_Oeuvre has been read or set, the key can only change through
					// that property, which writes _IdOeuvreLie directly. This keeps the key and
					// the loaded object from disagreeing. For example, after reading
					// Oeuvre_Oeuvre, setting IdOeuvreLie to 5 throws, while setting Oeuvre_Oeuvre
					// to a row whose Id is 5 succeeds.
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvreLie = value;
					this.SendPropertyChanged("IdOeuvreLie");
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
		
		/// <summary>
		/// Non-nullable Bit, so a new object stores false unless it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UniformeTextuelle", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UniformeTextuelle
		{
			get
			{
				return this._UniformeTextuelle;
			}
			set
			{
				if ((this._UniformeTextuelle != value))
				{
					this.SendPropertyChanging();
					this._UniformeTextuelle = value;
					this.SendPropertyChanged("UniformeTextuelle");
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
					// Same guard as for IdOeuvreLie, tied to the
					// IdUtilisateurMiseAJourSysteme_Utilisateur reference.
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
		/// With IsVersion, updates and deletes check this value in place of the other columns,
		/// which all use UpdateCheck.Never. AutoSync.Always reloads it after every insert and
		/// update, so the next save compares against the latest value.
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
		/// Non-nullable DateTime with no database default in the mapping; the default DateTime
		/// value lies outside the SQL datetime range, so it needs a real value before insert.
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
		/// Creation user key; it pairs with the Systeme_Utilisateur reference, not with a property
		/// named after the column.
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
					// Guarded by _Systeme_Utilisateur, the reference that the
					// FK_Oeuvre_UtilisateurCreation association maps onto this column.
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
					// Same guard pattern, tied to IdUtilisateurRapprochementSysteme_Utilisateur.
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
					// Guarded by _Global_Etat; after that reference is loaded, change the state by
					// assigning Global_Etat.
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
		
		/// <summary>
		/// Although its name lacks the Id prefix, this is the TinyInt foreign key for
		/// Global_NiveauLiaisonObvoLio, and it has the same guard.
		/// </summary>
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
					// Guarded by _Global_Statut, so IdStatut and Global_Statut cannot point at
					// different rows.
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
					// Guarded by _Global_Source in the same way.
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
		/// Plain Char(8) column with no association or guard; the same padding applies as for
		/// Migration_IdNotice.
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
		/// One-to-one association whose key is on the other table (its IdOeuvre matches this Id).
		/// The setter changes no key here and only keeps the partner's Matiere_Oeuvre property in
		/// step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteOeuvre_Oeuvre", Storage="_Matiere_AutoriteOeuvre", ThisKey="Id", OtherKey="IdOeuvre", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteOeuvre Matiere_AutoriteOeuvre
		{
			get
			{
				return this._Matiere_AutoriteOeuvre.Entity;
			}
			set
			{
				Matiere_AutoriteOeuvre previousValue = this._Matiere_AutoriteOeuvre.Entity;
				// The second test lets the first assignment go through even when it equals the
				// current value, for example null on an unloaded reference, so the reference is
				// marked as assigned and is not loaded later.
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteOeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The local side is cleared before the old partner is told, so this side
						// already reads null while the partner's property is being reset.
						this._Matiere_AutoriteOeuvre.Entity = null;
						previousValue.Matiere_Oeuvre = null;
					}
					this._Matiere_AutoriteOeuvre.Entity = value;
					if ((value != null))
					{
						// Completes the link from the other side so both objects agree on the
						// pairing.
						value.Matiere_Oeuvre = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteOeuvre");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one association to a lookup row; this side holds the key IdEtat. The setter
		/// moves this row between the lookup rows' Matiere_Oeuvre collections and copies the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						// Removes this row from the old lookup row's collection so it no longer
						// lists it.
						previousValue.Matiere_Oeuvre.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Matiere_Oeuvre.Add(this);
						// The field is written directly, so the IdEtat guard is bypassed and no
						// "IdEtat" change event is raised, only "Global_Etat". For example,
						// assigning a Global_Etat whose Id is 3 leaves IdEtat at 3.
						this._IdEtat = value.Id;
					}
					else
					{
						// With a null reference, the non-nullable byte key falls back to 0.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		/// <summary>
		/// Same pattern, feeding the NiveauLiaisonObvoLio key column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_NiveauLiaisonObvoLio", Storage="_Global_NiveauLiaisonObvoLio", ThisKey="NiveauLiaisonObvoLio", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Oeuvre.Remove(this);
					}
					this._Global_NiveauLiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						value.Matiere_Oeuvre.Add(this);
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
		/// Same pattern for the nullable IdOeuvreLie key; clearing the reference sets the key back
		/// to null, not 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvreLie", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Oeuvre.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Matiere_Oeuvre.Add(this);
						this._IdOeuvreLie = value.Id;
					}
					else
					{
						this._IdOeuvreLie = default(Nullable<int>);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		/// <summary>
		/// Same many-to-one pattern, keeping IdSource and the Global_Source collection in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Oeuvre.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Matiere_Oeuvre.Add(this);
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
		/// Same many-to-one pattern for IdStatut.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Oeuvre.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Matiere_Oeuvre.Add(this);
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
		/// Creation-user reference; it uses the user's Matiere_Oeuvre collection and falls back to
		/// 0 when set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_UtilisateurCreation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Oeuvre.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_Oeuvre.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Second association to Systeme_Utilisateur. It keeps the user's
		/// Oeuvre_UtilisateurMiseAJour collection in step, so this row is listed separately from
		/// the creation-user collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_UtilisateurMiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Oeuvre_UtilisateurMiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_UtilisateurMiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Clearing this reference sets the nullable key to null.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Third association to Systeme_Utilisateur, kept in step with the user's
		/// Oeuvre_UtilisateurRapprochement collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_UtilisateurRapprochement", Storage="_IdUtilisateurRapprochementSysteme_Utilisateur", ThisKey="IdUtilisateurRapprochement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Oeuvre_UtilisateurRapprochement.Remove(this);
					}
					this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_UtilisateurRapprochement.Add(this);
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
		/// One-to-many children keyed by IdOeuvre. The setter replaces the set's contents through
		/// Assign, so each removed or added item passes through the detach and attach callbacks.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreForme_Oeuvre", Storage="_Matiere_OeuvreForme", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_OeuvreForme> Matiere_OeuvreForme
		{
			get
			{
				return this._Matiere_OeuvreForme;
			}
			set
			{
				this._Matiere_OeuvreForme.Assign(value);
			}
		}

		/// <summary>
		/// Same one-to-many pattern for Matiere_OeuvreGestion rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreGestion_Oeuvre", Storage="_Matiere_OeuvreGestion", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_OeuvreGestion> Matiere_OeuvreGestion
		{
			get
			{
				return this._Matiere_OeuvreGestion;
			}
			set
			{
				this._Matiere_OeuvreGestion.Assign(value);
			}
		}
		
		/// <summary>
		/// Same one-to-many pattern for Matiere_OeuvreGestionLock rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreGestionLock_Oeuvre", Storage="_Matiere_OeuvreGestionLock", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_OeuvreGestionLock> Matiere_OeuvreGestionLock
		{
			get
			{
				return this._Matiere_OeuvreGestionLock;
			}
			set
			{
				this._Matiere_OeuvreGestionLock.Assign(value);
			}
		}
		
		/// <summary>
		/// Same one-to-many pattern for Matiere_OeuvreHistorique rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreHistorique_MatiereOeuvre", Storage="_Matiere_OeuvreHistorique", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_OeuvreHistorique> Matiere_OeuvreHistorique
		{
			get
			{
				return this._Matiere_OeuvreHistorique;
			}
			set
			{
				this._Matiere_OeuvreHistorique.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-one association like Matiere_AutoriteOeuvre: the key is on the other table, and
		/// the setter only keeps the partner's Matiere_Oeuvre property in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreNoticeObvoLio_Oeuvre", Storage="_Matiere_OeuvreNoticeObvoLio", ThisKey="Id", OtherKey="IdOeuvre", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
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
						previousValue.Matiere_Oeuvre = null;
					}
					this._Matiere_OeuvreNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.Matiere_Oeuvre = this;
					}
					this.SendPropertyChanged("Matiere_OeuvreNoticeObvoLio");
				}
			}
		}
		
		/// <summary>
		/// A tracking DataContext subscribes to this event to learn that the entity is about to
		/// change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Sends the shared nameless arguments, so handlers only learn that some property on this
		/// object is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this one names the property, so bindings can refresh only
		/// that property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a child joins the set. It notifies first so this row is seen as changing, then
		/// points the child's back-reference here.
		/// </summary>
		private void attach_Matiere_OeuvreForme(Matiere_OeuvreForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Oeuvre = this;
		}
		
		/// <summary>
		/// Runs when a child leaves the set, clearing the child's back-reference after the
		/// notification.
		/// </summary>
		private void detach_Matiere_OeuvreForme(Matiere_OeuvreForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Oeuvre = null;
		}
		
		/// <summary>
		/// Same attach pattern as for Matiere_OeuvreForme.
		/// </summary>
		private void attach_Matiere_OeuvreGestion(Matiere_OeuvreGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Oeuvre = this;
		}
		
		/// <summary>
		/// Same detach pattern as for Matiere_OeuvreForme.
		/// </summary>
		private void detach_Matiere_OeuvreGestion(Matiere_OeuvreGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Oeuvre = null;
		}
		
		/// <summary>
		/// Same attach pattern for lock rows.
		/// </summary>
		private void attach_Matiere_OeuvreGestionLock(Matiere_OeuvreGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Oeuvre = this;
		}
		
		/// <summary>
		/// Same detach pattern for lock rows.
		/// </summary>
		private void detach_Matiere_OeuvreGestionLock(Matiere_OeuvreGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Oeuvre = null;
		}
		
		/// <summary>
		/// Same attach pattern for history rows.
		/// </summary>
		private void attach_Matiere_OeuvreHistorique(Matiere_OeuvreHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Oeuvre = this;
		}
		
		/// <summary>
		/// Same detach pattern for history rows.
		/// </summary>
		private void detach_Matiere_OeuvreHistorique(Matiere_OeuvreHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Oeuvre = null;
		}
	}

}
#pragma warning restore 1591
