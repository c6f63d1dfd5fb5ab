/*
 * Maps one row of the table Matiere.NomCommun to an object that LINQ to SQL can track, load and
 * save. Each column property raises change notifications and calls optional partial hooks around
 * every real change. The association properties keep both ends of each relationship in step: the
 * reference here, the reverse collection or reference on the other entity, and the key column
 * copied from the other entity. The EntitySet children use attach and detach callbacks that point
 * each child back at this row. Concurrency is checked only through the rowversion column, because
 * every other column is marked UpdateCheck.Never.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.NomCommun")]
	public partial class Matiere_NomCommun : EntityBase, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio, IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every PropertyChanging notification. Its property name is
		/// empty, so listeners learn only that something on this entity is about to change, not
		/// which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity key. It stays 0 on a new object until an insert brings
		/// back the database value through AutoSync.OnInsert.
		/// </summary>
		private int _Id;
		
		private string _Migration_IdNotice;
		
		private System.Nullable<decimal> _Ingres_dm_cnonotice;
		
		private System.Nullable<bool> _Migration_dmSurRejetee;
		
		private System.Nullable<bool> _Migration_ViaVedette;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Holds the SQL rowversion. The database writes it, and it is refreshed after each insert
		/// and update.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandRapprochement;
		
		private System.Nullable<int> _IdUtilisateurRapprochement;
		
		/// <summary>
		/// These four byte keys mirror the Id of the associated lookup entity whenever that entity
		/// is set through its association property.
		/// </summary>
		private byte _IdEtat;
		
		private byte _NiveauLiaisonObvoLio;
		
		private byte _IdStatut;
		
		private byte _IdSource;
		
		private System.Nullable<decimal> _Ingres_dm_cnonotice2;
		
		private System.Nullable<bool> _Migration_dmSurRejetee2;
		
		private string _IdNoticeObvoLioPrevu;
		
		/// <summary>
		/// Reference to the one-to-one dependent row. The key lives on the other table
		/// (IdNomCommun), so nothing is copied into this entity when it is set.
		/// </summary>
		private EntityRef<Matiere_AutoriteNomCommun> _Matiere_AutoriteNomCommun;

		/// <summary>
		/// Each EntityRef here sits behind a foreign key held on this entity. Once it has been
		/// loaded or assigned, the matching scalar key property refuses any change.
		/// </summary>
		private EntityRef<Global_Etat> _Global_Etat;

		private EntityRef<Global_NiveauLiaisonObvoLio> _Global_NiveauLiaisonObvoLio;

		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Three separate references reach the same user table, one for each key column: creation,
		/// update and reconciliation. Each one is registered in its own collection on the user
		/// side.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRapprochementSysteme_Utilisateur;
		
		/// <summary>
		/// Child collections whose rows carry IdNomCommun pointing at this Id. The constructor
		/// builds them with callbacks that fix each child's back-reference.
		/// </summary>
		private EntitySet<Matiere_NomCommunForme> _Matiere_NomCommunForme;
		
		private EntitySet<Matiere_NomCommunGestion> _Matiere_NomCommunGestion;
		
		private EntitySet<Matiere_NomCommunGestionLock> _Matiere_NomCommunGestionLock;
		
		private EntitySet<Matiere_NomCommunHistorique> _Matiere_NomCommunHistorique;
		
		private EntityRef<Matiere_NomCommunNoticeObvoLio> _Matiere_NomCommunNoticeObvoLio;

		#region Extensibilité de la méthode

    /// <summary>
    /// Optional extension points. If no other part of the partial class implements a hook, calling
    /// it does nothing. Each Changing hook receives the incoming value before the field is
    /// overwritten.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnMigration_IdNoticeChanging(string value);
    partial void OnMigration_IdNoticeChanged();
    partial void OnIngres_dm_cnonoticeChanging(System.Nullable<decimal> value);
    partial void OnIngres_dm_cnonoticeChanged();
    partial void OnMigration_dmSurRejeteeChanging(System.Nullable<bool> value);
    partial void OnMigration_dmSurRejeteeChanged();
    partial void OnMigration_ViaVedetteChanging(System.Nullable<bool> value);
    partial void OnMigration_ViaVedetteChanged();
    partial void OnQuandMiseAJourChanging(System.Nullable<System.DateTime> value);
    partial void OnQuandMiseAJourChanged();
    partial void OnIdUtilisateurMiseAJourChanging(System.Nullable<int> value);
    partial void OnIdUtilisateurMiseAJourChanged();
    partial void OnVersionChanging(System.Data.Linq.Binary value);
    partial void OnVersionChanged();
    partial void OnQuandCreationChanging(System.DateTime value);
    partial void OnQuandCreationChanged();
    partial void OnIdUtilisateurCreationChanging(int value);
    partial void OnIdUtilisateurCreationChanged();
    partial void OnQuandRapprochementChanging(System.Nullable<System.DateTime> value);
    partial void OnQuandRapprochementChanged();
    partial void OnIdUtilisateurRapprochementChanging(System.Nullable<int> value);
    partial void OnIdUtilisateurRapprochementChanged();
    partial void OnIdEtatChanging(byte value);
    partial void OnIdEtatChanged();
    partial void OnNiveauLiaisonObvoLioChanging(byte value);
    partial void OnNiveauLiaisonObvoLioChanged();
    partial void OnIdStatutChanging(byte value);
    partial void OnIdStatutChanged();
    partial void OnIdSourceChanging(byte value);
    partial void OnIdSourceChanged();
    partial void OnIngres_dm_cnonotice2Changing(System.Nullable<decimal> value);
    partial void OnIngres_dm_cnonotice2Changed();
    partial void OnMigration_dmSurRejetee2Changing(System.Nullable<bool> value);
    partial void OnMigration_dmSurRejetee2Changed();
    partial void OnIdNoticeObvoLioPrevuChanging(string value);
    partial void OnIdNoticeObvoLioPrevuChanged();
    #endregion
		
		/// <summary>
		/// The EntityRefs start empty, meaning nothing is loaded or assigned. As a result, the
		/// scalar key setters accept changes on a new object until an association is set.
		/// </summary>
		public Matiere_NomCommun()
		{
			this._Matiere_AutoriteNomCommun = default(EntityRef<Matiere_AutoriteNomCommun>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Global_NiveauLiaisonObvoLio = default(EntityRef<Global_NiveauLiaisonObvoLio>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRapprochementSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			// Passing attach and detach delegates makes every Add or Remove on these sets rewrite
			// the child's Matiere_NomCommun reference. No extra bookkeeping is needed by callers.
			this._Matiere_NomCommunForme = new EntitySet<Matiere_NomCommunForme>(new Action<Matiere_NomCommunForme>(this.attach_Matiere_NomCommunForme), new Action<Matiere_NomCommunForme>(this.detach_Matiere_NomCommunForme));
			this._Matiere_NomCommunGestion = new EntitySet<Matiere_NomCommunGestion>(new Action<Matiere_NomCommunGestion>(this.attach_Matiere_NomCommunGestion), new Action<Matiere_NomCommunGestion>(this.detach_Matiere_NomCommunGestion));
			this._Matiere_NomCommunGestionLock = new EntitySet<Matiere_NomCommunGestionLock>(new Action<Matiere_NomCommunGestionLock>(this.attach_Matiere_NomCommunGestionLock), new Action<Matiere_NomCommunGestionLock>(this.detach_Matiere_NomCommunGestionLock));
			this._Matiere_NomCommunHistorique = new EntitySet<Matiere_NomCommunHistorique>(new Action<Matiere_NomCommunHistorique>(this.attach_Matiere_NomCommunHistorique), new Action<Matiere_NomCommunHistorique>(this.detach_Matiere_NomCommunHistorique));
			this._Matiere_NomCommunNoticeObvoLio = default(EntityRef<Matiere_NomCommunNoticeObvoLio>);
			// Called last, so an OnCreated implementation sees all reference and collection fields
			// already built.
			OnCreated();
		}
		
		/// <summary>
		/// Primary key generated by the database. Its value is read back after insert, and it is
		/// never used in update concurrency checks.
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
				// Setting the same value again is a no-op: no hooks run and no events fire. The
				// same guard appears in every scalar setter.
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
		/// SQL Char(8) is fixed length, so shorter strings are stored padded with spaces to 8
		/// characters and read back that way. A padded value compares unequal to the unpadded
		/// string in the check below.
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
					this.OnMigration_IdNoticeChanging(value);
					this.SendPropertyChanging();
					this._Migration_IdNotice = value;
					this.SendPropertyChanged("Migration_IdNotice");
					this.OnMigration_IdNoticeChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(10,0) holds whole numbers of up to 10 digits. A fractional part is not kept by
		/// the column.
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
					this.OnIngres_dm_cnonoticeChanging(value);
					this.SendPropertyChanging();
					this._Ingres_dm_cnonotice = value;
					this.SendPropertyChanged("Ingres_dm_cnonotice");
					this.OnIngres_dm_cnonoticeChanged();
				}
			}
		}
		
		/// <summary>
		/// A nullable Bit gives three states: true, false, or null for unknown.
		/// </summary>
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
					this.OnMigration_dmSurRejeteeChanging(value);
					this.SendPropertyChanging();
					this._Migration_dmSurRejetee = value;
					this.SendPropertyChanged("Migration_dmSurRejetee");
					this.OnMigration_dmSurRejeteeChanged();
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
					this.OnMigration_ViaVedetteChanging(value);
					this.SendPropertyChanging();
					this._Migration_ViaVedette = value;
					this.SendPropertyChanged("Migration_ViaVedette");
					this.OnMigration_ViaVedetteChanged();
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
					this.OnQuandMiseAJourChanging(value);
					this.SendPropertyChanging();
					this._QuandMiseAJour = value;
					this.SendPropertyChanged("QuandMiseAJour");
					this.OnQuandMiseAJourChanged();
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
					// While the update-user association is loaded or assigned, the key cannot be
					// changed on its own. Changing it here would leave the reference and the key
					// disagreeing. Change IdUtilisateurMiseAJourSysteme_Utilisateur instead, which
					// rewrites this key itself.
					if (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurMiseAJourChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurMiseAJour = value;
					this.SendPropertyChanged("IdUtilisateurMiseAJour");
					this.OnIdUtilisateurMiseAJourChanged();
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes LINQ to SQL compare this value on update and delete to detect concurrent
		/// edits. AutoSync.Always reloads it after each insert and update, so the next save
		/// compares against the new value.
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
					this.OnVersionChanging(value);
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
					this.OnVersionChanged();
				}
			}
		}
		
		/// <summary>
		/// Declared NOT NULL and not nullable here. The default DateTime value lies outside the
		/// range of the SQL DateTime type, so this must be set before an insert.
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
					this.OnQuandCreationChanging(value);
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
					this.OnQuandCreationChanged();
				}
			}
		}
		
		/// <summary>
		/// Required key to the creating user, left at 0 on a new object until it is set. The
		/// Systeme_Utilisateur association also fills it.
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
					// Same guard as the other foreign keys: once Systeme_Utilisateur is loaded or
					// assigned, assigning a different id throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurCreationChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
					this.OnIdUtilisateurCreationChanged();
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
					this.OnQuandRapprochementChanging(value);
					this.SendPropertyChanging();
					this._QuandRapprochement = value;
					this.SendPropertyChanged("QuandRapprochement");
					this.OnQuandRapprochementChanged();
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
					if (this._IdUtilisateurRapprochementSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurRapprochementChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurRapprochement = value;
					this.SendPropertyChanged("IdUtilisateurRapprochement");
					this.OnIdUtilisateurRapprochementChanged();
				}
			}
		}
		
		/// <summary>
		/// Key to Global_Etat. Example: after Global_Etat is set to an entity whose Id is 3, this
		/// reads 3, and assigning 4 directly throws until the reference is cleared.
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
					this.OnIdEtatChanging(value);
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
					this.OnIdEtatChanged();
				}
			}
		}
		
		/// <summary>
		/// Foreign key to Global_NiveauLiaisonObvoLio despite the missing Id prefix. It follows the
		/// same guard rule as the other byte keys.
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
					this.OnNiveauLiaisonObvoLioChanging(value);
					this.SendPropertyChanging();
					this._NiveauLiaisonObvoLio = value;
					this.SendPropertyChanged("NiveauLiaisonObvoLio");
					this.OnNiveauLiaisonObvoLioChanged();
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
					this.OnIdStatutChanging(value);
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
					this.OnIdStatutChanged();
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
					this.OnIdSourceChanging(value);
					this.SendPropertyChanging();
					this._IdSource = value;
					this.SendPropertyChanged("IdSource");
					this.OnIdSourceChanged();
				}
			}
		}
		
		/// <summary>
		/// A second copy of the decimal and bit pair above, with the same types and change
		/// handling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_dm_cnonotice2", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Ingres_dm_cnonotice2
		{
			get
			{
				return this._Ingres_dm_cnonotice2;
			}
			set
			{
				if ((this._Ingres_dm_cnonotice2 != value))
				{
					this.OnIngres_dm_cnonotice2Changing(value);
					this.SendPropertyChanging();
					this._Ingres_dm_cnonotice2 = value;
					this.SendPropertyChanged("Ingres_dm_cnonotice2");
					this.OnIngres_dm_cnonotice2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_dmSurRejetee2", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Migration_dmSurRejetee2
		{
			get
			{
				return this._Migration_dmSurRejetee2;
			}
			set
			{
				if ((this._Migration_dmSurRejetee2 != value))
				{
					this.OnMigration_dmSurRejetee2Changing(value);
					this.SendPropertyChanging();
					this._Migration_dmSurRejetee2 = value;
					this.SendPropertyChanged("Migration_dmSurRejetee2");
					this.OnMigration_dmSurRejetee2Changed();
				}
			}
		}
		
		/// <summary>
		/// Another Char(8) column, so the same space padding applies.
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
					this.OnIdNoticeObvoLioPrevuChanging(value);
					this.SendPropertyChanging();
					this._IdNoticeObvoLioPrevu = value;
					this.SendPropertyChanged("IdNoticeObvoLioPrevu");
					this.OnIdNoticeObvoLioPrevuChanged();
				}
			}
		}
		
		/// <summary>
		/// This entity is the principal side of a one-to-one link (IsForeignKey=false,
		/// IsUnique=true), matched by Id to IdNomCommun on the other table.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteNomCommun_NomCommun", Storage="_Matiere_AutoriteNomCommun", ThisKey="Id", OtherKey="IdNomCommun", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteNomCommun Matiere_AutoriteNomCommun
		{
			get
			{
				return this._Matiere_AutoriteNomCommun.Entity;
			}
			set
			{
				Matiere_AutoriteNomCommun previousValue = this._Matiere_AutoriteNomCommun.Entity;
				// The second test lets a first assignment go through even when the value equals
				// the current empty reference. That records the reference as assigned, which also
				// turns on the scalar key guard for foreign-key associations.
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteNomCommun.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The local reference is cleared before the old partner's back-reference is
					// reset. A call back from the partner into this setter therefore finds no
					// previous value to detach again.
					if ((previousValue != null))
					{
						this._Matiere_AutoriteNomCommun.Entity = null;
						previousValue.Matiere_NomCommun = null;
					}
					this._Matiere_AutoriteNomCommun.Entity = value;
					if ((value != null))
					{
						// Makes the new partner point back at this row. Any key copy on that side
						// is left to the partner's own setter.
						value.Matiere_NomCommun = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteNomCommun");
				}
			}
		}

		/// <summary>
		/// Many-to-one link to Global_Etat through IdEtat. This side owns the foreign key, so the
		/// setter below writes _IdEtat itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_NomCommun_Etat", Storage = "_Global_Etat", ThisKey = "IdEtat", OtherKey = "Id", IsForeignKey = true)]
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
						// Removes this row from the old Global_Etat's collection so the old parent
						// no longer lists it.
						previousValue.Matiere_NomCommun.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommun.Add(this);
						// Writes the field directly, not the IdEtat property. This avoids that
						// property's guard exception, but it also means no IdEtat hooks run and no
						// IdEtat PropertyChanged is raised; only Global_Etat is reported.
						this._IdEtat = value.Id;
					}
					else
					{
						// Clearing the reference sets the key to 0, not to null, because the
						// column is a non-null byte.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}

		/// <summary>
		/// Same pattern as Global_Etat, keyed by NiveauLiaisonObvoLio. The new parent's Id is
		/// copied into the key, and 0 is written when the reference is cleared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_NomCommun_NiveauLiaisonObvoLio", Storage = "_Global_NiveauLiaisonObvoLio", ThisKey = "NiveauLiaisonObvoLio", OtherKey = "Id", IsForeignKey = true)]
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
						previousValue.Matiere_NomCommun.Remove(this);
					}
					this._Global_NiveauLiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommun.Add(this);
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
		/// Same pattern again, keyed by IdSource. The parent's Matiere_NomCommun collection is kept
		/// in step on both removal and addition.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_NomCommun_Source", Storage = "_Global_Source", ThisKey = "IdSource", OtherKey = "Id", IsForeignKey = true)]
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
						previousValue.Matiere_NomCommun.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommun.Add(this);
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
		/// Same pattern, keyed by IdStatut. For example, setting null after a Statut with Id 2
		/// removes this row from that Statut's collection and leaves IdStatut at 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommun_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_NomCommun.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommun.Add(this);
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
		/// Links the creating user through IdUtilisateurCreation. On the user side it uses the
		/// collection named Matiere_NomCommun, unlike the two user links below, which use their own
		/// collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommun_UtilisateurCreation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_NomCommun.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommun.Add(this);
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
		/// Links the update user through the nullable IdUtilisateurMiseAJour. The reverse side is
		/// the user's NomCommun_UtilisateurMiseAJour collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommun_UtilisateurMiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.NomCommun_UtilisateurMiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.NomCommun_UtilisateurMiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Because the key is nullable, clearing the reference stores null here,
						// whereas the non-null creation key falls back to 0.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Links the reconciliation user through IdUtilisateurRapprochement, kept in step with the
		/// user's NomCommun_UtilisateurRapprochement collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommun_UtilisateurRapprochement", Storage="_IdUtilisateurRapprochementSysteme_Utilisateur", ThisKey="IdUtilisateurRapprochement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.NomCommun_UtilisateurRapprochement.Remove(this);
					}
					this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.NomCommun_UtilisateurRapprochement.Add(this);
						this._IdUtilisateurRapprochement = value.Id;
					}
					else
					{
						// Clearing the reference leaves the nullable reconciliation key at null.
						this._IdUtilisateurRapprochement = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurRapprochementSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// One-to-many children matched by Id to IdNomCommun. The getter always returns the same
		/// EntitySet built in the constructor.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunForme_NomCommun", Storage="_Matiere_NomCommunForme", ThisKey="Id", OtherKey="IdNomCommun", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_NomCommunForme> Matiere_NomCommunForme
		{
			get
			{
				return this._Matiere_NomCommunForme;
			}
			set
			{
				// Assign replaces the current contents with the given items instead of swapping
				// the set object. Each child added or removed passes through the attach or detach
				// callback.
				this._Matiere_NomCommunForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunGestion_NomCommun", Storage="_Matiere_NomCommunGestion", ThisKey="Id", OtherKey="IdNomCommun", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_NomCommunGestion> Matiere_NomCommunGestion
		{
			get
			{
				return this._Matiere_NomCommunGestion;
			}
			set
			{
				// Same replace-in-place behaviour for the Gestion children.
				this._Matiere_NomCommunGestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunGestionLock_NomCommun", Storage="_Matiere_NomCommunGestionLock", ThisKey="Id", OtherKey="IdNomCommun", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_NomCommunGestionLock> Matiere_NomCommunGestionLock
		{
			get
			{
				return this._Matiere_NomCommunGestionLock;
			}
			set
			{
				// Same replace-in-place behaviour for the GestionLock children.
				this._Matiere_NomCommunGestionLock.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunHistorique_MatiereNomCommun", Storage="_Matiere_NomCommunHistorique", ThisKey="Id", OtherKey="IdNomCommun", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_NomCommunHistorique> Matiere_NomCommunHistorique
		{
			get
			{
				return this._Matiere_NomCommunHistorique;
			}
			set
			{
				// Same replace-in-place behaviour for the Historique children.
				this._Matiere_NomCommunHistorique.Assign(value);
			}
		}
		
		/// <summary>
		/// Second one-to-one principal link, handled exactly like Matiere_AutoriteNomCommun: the
		/// back-reference is updated and no key is copied here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunNoticeObvoLio_NomCommun", Storage="_Matiere_NomCommunNoticeObvoLio", ThisKey="Id", OtherKey="IdNomCommun", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_NomCommunNoticeObvoLio Matiere_NomCommunNoticeObvoLio
		{
			get
			{
				return this._Matiere_NomCommunNoticeObvoLio.Entity;
			}
			set
			{
				Matiere_NomCommunNoticeObvoLio previousValue = this._Matiere_NomCommunNoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_NomCommunNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_NomCommunNoticeObvoLio.Entity = null;
						previousValue.Matiere_NomCommun = null;
					}
					this._Matiere_NomCommunNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommun = this;
					}
					this.SendPropertyChanged("Matiere_NomCommunNoticeObvoLio");
				}
			}
		}

		/// <summary>
		/// Raised before a change with the shared empty-name arguments. LINQ to SQL change tracking
		/// relies on INotifyPropertyChanging to notice that the entity is about to be modified.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every scalar setter, association setter and child callback goes through here before
		/// mutating state. Virtual, so a subclass can intercept notifications.
		/// </summary>
		protected virtual void SendPropertyChanging() 
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call builds new arguments that carry the property name.
		/// Listeners can therefore tell which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) 
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called when a child is added to the set. It announces the change on this entity, then
		/// points the child at this row through the child's own setter.
		/// </summary>
		private void attach_Matiere_NomCommunForme(Matiere_NomCommunForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_NomCommun = this;
		}
		
		/// <summary>
		/// Called when a child is removed from the set. The child's reference is set to null,
		/// leaving it without a parent.
		/// </summary>
		private void detach_Matiere_NomCommunForme(Matiere_NomCommunForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_NomCommun = null;
		}
		
		/// <summary>
		/// Same attach behaviour for Gestion children.
		/// </summary>
		private void attach_Matiere_NomCommunGestion(Matiere_NomCommunGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_NomCommun = this;
		}
		
		private void detach_Matiere_NomCommunGestion(Matiere_NomCommunGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_NomCommun = null;
		}
		
		/// <summary>
		/// Same attach behaviour for GestionLock children.
		/// </summary>
		private void attach_Matiere_NomCommunGestionLock(Matiere_NomCommunGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_NomCommun = this;
		}
		
		private void detach_Matiere_NomCommunGestionLock(Matiere_NomCommunGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_NomCommun = null;
		}
		
		/// <summary>
		/// Same attach behaviour for Historique children.
		/// </summary>
		private void attach_Matiere_NomCommunHistorique(Matiere_NomCommunHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_NomCommun = this;
		}
		
		/// <summary>
		/// Detach for Historique children, mirroring the others: the change is announced first,
		/// then the back-reference is cleared.
		/// </summary>
		private void detach_Matiere_NomCommunHistorique(Matiere_NomCommunHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_NomCommun = null;
		}
	}
}
#pragma warning restore 1591
