/*
 * Maps one row of the SQL table Matiere.Serie to an object that LINQ to SQL can query, track and
 * save. Scalar properties hold the columns, and each setter raises PropertyChanging before a
 * change and PropertyChanged after it, so the DataContext sees every edit. Foreign-key properties
 * and their matching EntityRef associations guard each other: once an association is loaded or
 * assigned, its raw key can only change through that association. Each association setter keeps
 * both ends in step by updating the reverse link or collection on the related entity. The four
 * EntitySet collections do the same through attach and detach callbacks that point each child back
 * at this series.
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
	/// Every column is declared with UpdateCheck.Never, so on update or delete the Version
	/// rowversion column is the only value LINQ to SQL compares to detect a concurrent change.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.Serie")]
	public class Matiere_Serie : EntityBase, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio, IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every PropertyChanging call, so no new object is created per
		/// change, but listeners cannot tell from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Migration_IdNotice;
		
		private System.Nullable<decimal> _Ingres_dm_cnonotice;
		
		private System.Nullable<bool> _Migration_dmSurRejetee;
		
		private System.Nullable<int> _IdSerieLie;
		
		private System.Nullable<bool> _Migration_ViaVedette;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Holds the SQL Server rowversion, which the server sets and which is read back after each
		/// insert and update.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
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
		/// Each EntityRef starts empty and unloaded. HasLoadedOrAssignedValue becomes true once it
		/// is read through a DataContext or set through its property, and the key setters check
		/// that flag.
		/// </summary>
		private EntityRef<Matiere_AutoriteSerie> _Matiere_AutoriteSerie;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Global_NiveauLiaisonObvoLio> _Global_NiveauLiaisonObvoLio;
		
		private EntityRef<Serie_Serie> _Serie_Serie;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRapprochementSysteme_Utilisateur;
		
		/// <summary>
		/// Each EntitySet holds the child rows whose IdSerie equals this Id. The constructor wires
		/// it so that adding or removing a child also fixes that child's back reference.
		/// </summary>
		private EntitySet<Matiere_SerieForme> _Matiere_SerieForme;
		
		private EntitySet<Matiere_SerieGestion> _Matiere_SerieGestion;
		
		private EntitySet<Matiere_SerieGestionLock> _Matiere_SerieGestionLock;
		
		private EntitySet<Matiere_SerieHistorique> _Matiere_SerieHistorique;
		
		private EntityRef<Matiere_SerieNoticeObvoLio> _Matiere_SerieNoticeObvoLio;
		
		public Matiere_Serie()
		{
			// default(EntityRef) has nothing loaded or assigned, so the raw key setters below stay
			// usable until an association is touched.
			this._Matiere_AutoriteSerie = default(EntityRef<Matiere_AutoriteSerie>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Global_NiveauLiaisonObvoLio = default(EntityRef<Global_NiveauLiaisonObvoLio>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRapprochementSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			// The two delegates run when an entity is added to or removed from the set. They are
			// what makes Add and Remove update the child's Matiere_Serie link.
			this._Matiere_SerieForme = new EntitySet<Matiere_SerieForme>(new Action<Matiere_SerieForme>(this.attach_Matiere_SerieForme), new Action<Matiere_SerieForme>(this.detach_Matiere_SerieForme));
			this._Matiere_SerieGestion = new EntitySet<Matiere_SerieGestion>(new Action<Matiere_SerieGestion>(this.attach_Matiere_SerieGestion), new Action<Matiere_SerieGestion>(this.detach_Matiere_SerieGestion));
			this._Matiere_SerieGestionLock = new EntitySet<Matiere_SerieGestionLock>(new Action<Matiere_SerieGestionLock>(this.attach_Matiere_SerieGestionLock), new Action<Matiere_SerieGestionLock>(this.detach_Matiere_SerieGestionLock));
			this._Matiere_SerieHistorique = new EntitySet<Matiere_SerieHistorique>(new Action<Matiere_SerieHistorique>(this.attach_Matiere_SerieHistorique), new Action<Matiere_SerieHistorique>(this.detach_Matiere_SerieHistorique));
			this._Matiere_SerieNoticeObvoLio = default(EntityRef<Matiere_SerieNoticeObvoLio>);
		}

		/// <summary>
		/// The column is an IDENTITY primary key. Its value is read back after insert only, so a
		/// new object keeps 0 until SubmitChanges succeeds.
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
				// An assignment of the same value returns without raising either event, so the
				// change tracker does not treat the row as modified.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Char(8) is fixed length, so the database stores shorter strings padded with spaces, and
		/// a value read back may therefore differ from the one written.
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
		/// Decimal(10,0) allows up to ten integer digits and no fraction. A value such as 12.5 is
		/// rounded or rejected by SQL Server when it is saved.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerieLie", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdSerieLie
		{
			get
			{
				return this._IdSerieLie;
			}
			set
			{
				if ((this._IdSerieLie != value))
				{
					// For example, after Serie_Serie has been read or assigned, setting IdSerieLie
					// to a different id throws ForeignKeyReferenceAlreadyHasValueException.
					// Setting it to the value it already holds does nothing and does not throw.
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerieLie = value;
					this.SendPropertyChanged("IdSerieLie");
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
		/// The column is server-generated and refreshed after every insert and update. Setting it
		/// by hand changes which version a later update expects to find in the database.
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
				// Binary overloads != to compare byte contents, so a new Binary holding the same
				// bytes counts as unchanged.
				if ((this._Version != value))
				{
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		/// <summary>
		/// The property is non-nullable and NOT NULL, so an unset value stays DateTime.MinValue.
		/// That value lies below the lower bound of SQL Server's datetime type, so such a row fails
		/// on insert.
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
		/// The column is NOT NULL, so a row with no creation user gets 0 here. The same value
		/// results from assigning null to Systeme_Utilisateur.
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
		/// TinyInt maps to byte, so state ids range from 0 to 255. The same limit applies to
		/// IdStatut, IdSource and NiveauLiaisonObvoLio.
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
					// Once Global_NiveauLiaisonObvoLio is loaded or assigned, this setter throws.
					// Change the level through that association instead.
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
		/// IsForeignKey=false means the other table holds the key (IdSerie). This side stores no
		/// id, and IsUnique allows at most one such row per series.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteSerie_Serie", Storage="_Matiere_AutoriteSerie", ThisKey="Id", OtherKey="IdSerie", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteSerie Matiere_AutoriteSerie
		{
			get
			{
				return this._Matiere_AutoriteSerie.Entity;
			}
			set
			{
				Matiere_AutoriteSerie previousValue = this._Matiere_AutoriteSerie.Entity;
				// The second condition lets a first assignment go through even when the value is
				// null. That marks the reference as assigned, so a later load does not overwrite
				// it.
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteSerie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The field is cleared before the old partner is detached. If the
						// partner's setter calls back into this property, it then finds null
						// already assigned and stops.
						this._Matiere_AutoriteSerie.Entity = null;
						previousValue.Matiere_Serie = null;
					}
					this._Matiere_AutoriteSerie.Entity = value;
					if ((value != null))
					{
						value.Matiere_Serie = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteSerie");
				}
			}
		}
		
		/// <summary>
		/// IdEtat is the key column for this link. The setter below copies the related entity's Id
		/// into it and also keeps this row in Global_Etat.Matiere_Serie.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						// The old entity's collection is updated before the new one, so this row
						// belongs to at most one Global_Etat collection at a time.
						previousValue.Matiere_Serie.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Matiere_Serie.Add(this);
						// The backing field is written directly, so the IdEtat setter's guard does
						// not fire. Only PropertyChanged for Global_Etat is raised, not one for
						// IdEtat.
						this._IdEtat = value.Id;
					}
					else
					{
						// Assigning null leaves IdEtat at 0. For example, on a new series,
						// Global_Etat = null gives IdEtat 0, and the insert then needs a state row
						// with id 0.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_NiveauLiaisonObvoLio", Storage="_Global_NiveauLiaisonObvoLio", ThisKey="NiveauLiaisonObvoLio", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Serie.Remove(this);
					}
					this._Global_NiveauLiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						// The level row gains this series in its collection, and its Id becomes
						// NiveauLiaisonObvoLio in the same step.
						value.Matiere_Serie.Add(this);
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
		/// This is the only link between series whose key is nullable. It uses IdSerieLie, so
		/// setting it to null stores NULL rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Serie", Storage="_Serie_Serie", ThisKey="IdSerieLie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Serie Serie_Serie
		{
			get
			{
				return this._Serie_Serie.Entity;
			}
			set
			{
				Serie_Serie previousValue = this._Serie_Serie.Entity;
				if (((previousValue != value) 
							|| (this._Serie_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_Serie.Entity = null;
						previousValue.Matiere_Serie.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Matiere_Serie.Add(this);
						this._IdSerieLie = value.Id;
					}
					else
					{
						// default(Nullable<int>) is null, so the linked series column becomes NULL
						// in the database.
						this._IdSerieLie = default(Nullable<int>);
					}
					this.SendPropertyChanged("Serie_Serie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Serie.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						// As with Global_Etat, the source row's collection and IdSource are
						// updated together.
						value.Matiere_Serie.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Serie.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Matiere_Serie.Add(this);
						// IdStatut follows the assigned status row. With null it falls back to 0.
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
		/// Three associations point at Systeme_Utilisateur: the creator link uses the user's
		/// Matiere_Serie collection, and the update and matching links use
		/// Serie_UtilisateurMiseAJour and Serie_UtilisateurRapprochement.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_UtilisateurCreation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_Serie.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_Serie.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// IdUtilisateurCreation is non-nullable, so clearing the creator writes 0
						// instead of NULL.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_UtilisateurMiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						// The update link keeps its own reverse collection on the user, so the
						// same user can appear as creator and as updater without the two lists
						// mixing.
						previousValue.Serie_UtilisateurMiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Serie_UtilisateurMiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Clearing this link stores NULL, because IdUtilisateurMiseAJour is
						// nullable.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_UtilisateurRapprochement", Storage="_IdUtilisateurRapprochementSysteme_Utilisateur", ThisKey="IdUtilisateurRapprochement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_UtilisateurRapprochement.Remove(this);
					}
					this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Serie_UtilisateurRapprochement.Add(this);
						// The user's Id becomes IdUtilisateurRapprochement. QuandRapprochement is
						// a separate column and is not changed here.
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
		/// Children match on IdSerie = Id. With DeleteRule NO ACTION, deleting a series that still
		/// has these children is refused by the database rather than cascading.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieForme_Serie", Storage="_Matiere_SerieForme", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_SerieForme> Matiere_SerieForme
		{
			get
			{
				return this._Matiere_SerieForme;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence. Each removed and
				// each added child passes through the detach and attach callbacks.
				this._Matiere_SerieForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieGestion_Serie", Storage="_Matiere_SerieGestion", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_SerieGestion> Matiere_SerieGestion
		{
			get
			{
				return this._Matiere_SerieGestion;
			}
			set
			{
				this._Matiere_SerieGestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieGestionLock_Serie", Storage="_Matiere_SerieGestionLock", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_SerieGestionLock> Matiere_SerieGestionLock
		{
			get
			{
				return this._Matiere_SerieGestionLock;
			}
			set
			{
				this._Matiere_SerieGestionLock.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieHistorique_MatiereSerie", Storage="_Matiere_SerieHistorique", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_SerieHistorique> Matiere_SerieHistorique
		{
			get
			{
				return this._Matiere_SerieHistorique;
			}
			set
			{
				this._Matiere_SerieHistorique.Assign(value);
			}
		}
		
		/// <summary>
		/// This is a one-to-one link keyed by Matiere_SerieNoticeObvoLio.IdSerie. At most one national
		/// library notice row points at a series.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieNoticeObvoLio_Serie", Storage="_Matiere_SerieNoticeObvoLio", ThisKey="Id", OtherKey="IdSerie", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_SerieNoticeObvoLio Matiere_SerieNoticeObvoLio
		{
			get
			{
				return this._Matiere_SerieNoticeObvoLio.Entity;
			}
			set
			{
				// This follows the same one-to-one pattern as Matiere_AutoriteSerie: the partner
				// holds IdSerie, and this side only keeps the reference.
				Matiere_SerieNoticeObvoLio previousValue = this._Matiere_SerieNoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_SerieNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_SerieNoticeObvoLio.Entity = null;
						previousValue.Matiere_Serie = null;
					}
					this._Matiere_SerieNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						// Setting the partner's Matiere_Serie is what writes the key on its side,
						// since this row stores none.
						value.Matiere_Serie = this;
					}
					this.SendPropertyChanged("Matiere_SerieNoticeObvoLio");
				}
			}
		}
		
		/// <summary>
		/// The DataContext subscribes to this event to take a copy of the original values before
		/// the first change, so that it can later build the update.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter and every callback calls this before writing. Skipping it lets a change
		/// through that the change tracker may never record.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object carries the property name, which is either the column property or the
		/// association name after a link change.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs on Add to Matiere_SerieForme. It raises PropertyChanging on this series, then
		/// points the child at it, which sets the child's key.
		/// </summary>
		private void attach_Matiere_SerieForme(Matiere_SerieForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Serie = this;
		}
		
		/// <summary>
		/// Runs on Remove. The child's back reference becomes null, and the child's own setter then
		/// decides what happens to its IdSerie.
		/// </summary>
		private void detach_Matiere_SerieForme(Matiere_SerieForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Serie = null;
		}
		
		private void attach_Matiere_SerieGestion(Matiere_SerieGestion entity)
		{
			// Same pattern for Matiere_SerieGestion: the child is pointed at this series when it
			// joins the set.
			this.SendPropertyChanging();
			entity.Matiere_Serie = this;
		}
		
		private void detach_Matiere_SerieGestion(Matiere_SerieGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Serie = null;
		}
		
		/// <summary>
		/// Called through the Matiere_SerieGestionLock set. PropertyChanging is raised first so the
		/// tracker records this series as touched.
		/// </summary>
		private void attach_Matiere_SerieGestionLock(Matiere_SerieGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Serie = this;
		}
		
		private void detach_Matiere_SerieGestionLock(Matiere_SerieGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Serie = null;
		}
		
		/// <summary>
		/// The history children are linked the same way when they are added.
		/// </summary>
		private void attach_Matiere_SerieHistorique(Matiere_SerieHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Serie = this;
		}
		
		/// <summary>
		/// The last detach callback clears the history row's link when it leaves the set.
		/// </summary>
		private void detach_Matiere_SerieHistorique(Matiere_SerieHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Serie = null;
		}
	}
}
#pragma warning restore 1591
