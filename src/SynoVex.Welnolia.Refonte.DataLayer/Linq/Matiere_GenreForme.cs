/*
 * Maps one row of the Matiere.GenreForme table for LINQ to SQL. Scalar columns sit in private
 * fields, and each setter raises PropertyChanging before a write and PropertyChanged after it, so
 * a change tracker can see the old value. Each foreign key exists twice: as a raw key column and
 * as an EntityRef navigation property. The navigation setters copy the related entity's Id into
 * the key field, and a raw key setter refuses to run once its reference is loaded or assigned.
 * Child collections are EntitySets whose attach and detach callbacks set the child's back
 * reference, and the two one-to-one links swap the back pointer on the other entity when
 * reassigned.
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
	/// Binds the class to the table Matiere.GenreForme. For members with a Storage name, LINQ to
	/// SQL reads and writes the named private field directly when loading rows, so setter checks
	/// and events do not run during materialization.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.GenreForme")]
	public class Matiere_GenreForme : global::SynoVex.Welnolia.Refonte.DataLayer.Linq.EntityBase, global::SynoVex.Welnolia.Refonte.DataLayer.Linq.IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio, global::SynoVex.Welnolia.Refonte.DataLayer.Linq.IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every SendPropertyChanging call. It carries an empty property
		/// name, so listeners learn only that this entity is about to change, not which member.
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
		/// Holds the server-generated rowversion used for optimistic concurrency; see the Version
		/// property for how it is compared and refreshed.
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

		private System.Nullable<decimal> _Ingres_dm_cnonotice2;

		private System.Nullable<bool> _Migration_dmSurRejetee2;

		private string _IdNoticeObvoLioPrevu;

		/// <summary>
		/// EntityRef is a struct holding one related entity that can be loaded lazily;
		/// HasLoadedOrAssignedValue turns true once it is loaded or set, and the key setters below
		/// test that flag.
		/// </summary>
		private EntityRef<Matiere_AutoriteGenreForme> _Matiere_AutoriteGenreForme;

		private EntityRef<Global_Etat> _Global_Etat;

		private EntityRef<Global_NiveauLiaisonObvoLio> _Global_NiveauLiaisonObvoLio;

		private EntityRef<Global_Source> _Global_Source;

		private EntityRef<Global_Statut> _Global_Statut;

		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;

		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRapprochementSysteme_Utilisateur;

		/// <summary>
		/// EntitySets hold the child rows whose IdGenreForme points at this entity's Id.
		/// </summary>
		private EntitySet<Matiere_GenreFormeForme> _Matiere_GenreFormeForme;

		private EntitySet<Matiere_GenreFormeGestion> _Matiere_GenreFormeGestion;

		private EntitySet<Matiere_GenreFormeGestionLock> _Matiere_GenreFormeGestionLock;

		private EntitySet<Matiere_GenreFormeHistorique> _Matiere_GenreFormeHistorique;

		private EntityRef<Matiere_GenreFormeNoticeObvoLio> _Matiere_GenreFormeNoticeObvoLio;

		/// <summary>
		/// Only the four EntitySets need real construction: each receives this entity's attach and
		/// detach callbacks, so adding or removing a child also updates that child's back
		/// reference. The EntityRef fields are set to default, which leaves them unloaded and
		/// unassigned.
		/// </summary>
		public Matiere_GenreForme()
		{
			this._Matiere_AutoriteGenreForme = default(EntityRef<Matiere_AutoriteGenreForme>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Global_NiveauLiaisonObvoLio = default(EntityRef<Global_NiveauLiaisonObvoLio>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRapprochementSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Matiere_GenreFormeForme = new EntitySet<Matiere_GenreFormeForme>(new Action<Matiere_GenreFormeForme>(this.attach_Matiere_GenreFormeForme), new Action<Matiere_GenreFormeForme>(this.detach_Matiere_GenreFormeForme));
			this._Matiere_GenreFormeGestion = new EntitySet<Matiere_GenreFormeGestion>(new Action<Matiere_GenreFormeGestion>(this.attach_Matiere_GenreFormeGestion), new Action<Matiere_GenreFormeGestion>(this.detach_Matiere_GenreFormeGestion));
			this._Matiere_GenreFormeGestionLock = new EntitySet<Matiere_GenreFormeGestionLock>(new Action<Matiere_GenreFormeGestionLock>(this.attach_Matiere_GenreFormeGestionLock), new Action<Matiere_GenreFormeGestionLock>(this.detach_Matiere_GenreFormeGestionLock));
			this._Matiere_GenreFormeHistorique = new EntitySet<Matiere_GenreFormeHistorique>(new Action<Matiere_GenreFormeHistorique>(this.attach_Matiere_GenreFormeHistorique), new Action<Matiere_GenreFormeHistorique>(this.detach_Matiere_GenreFormeHistorique));
			this._Matiere_GenreFormeNoticeObvoLio = default(EntityRef<Matiere_GenreFormeNoticeObvoLio>);
		}

		/// <summary>
		/// An identity primary key generated by the server. AutoSync.OnInsert reads the new value
		/// back into _Id after SubmitChanges inserts the row, so a new object holds 0 until then.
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
				// Because of this guard, assigning the current value raises no events and does not
				// mark the entity as changed. The same pattern appears in every scalar setter.
				if ((this._Id != value))
				{
					// Changing is raised before the field is written so that a tracker listening
					// to it can record the original state first.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// SQL Server pads a Char(8) column to eight characters, so a shorter value written here
		/// can come back with trailing spaces when the row is reloaded.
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
		/// Decimal(10,0) holds whole numbers of up to ten digits, and null is allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_dm_cnonotice", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public decimal? Ingres_dm_cnonotice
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
		public bool? Migration_dmSurRejetee
		{
			get
			{
				return this._Migration_dmSurRejetee;
			}
			set
			{
				// The lifted comparison treats null and false as different. Changing null to false
				// therefore counts as a change and raises both events.
				if ((this._Migration_dmSurRejetee != value))
				{
					this.SendPropertyChanging();
					this._Migration_dmSurRejetee = value;
					this.SendPropertyChanged("Migration_dmSurRejetee");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ViaVedette", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public bool? Migration_ViaVedette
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
					// The key cannot be set directly once the
					// IdUtilisateurMiseAJourSysteme_Utilisateur reference has been loaded or
					// assigned, because the two would then disagree. Change the reference instead.
					// The throw comes before SendPropertyChanging, so nothing is notified and the
					// field keeps its value.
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
		/// Refreshed after every insert and update because AutoSync is Always. IsVersion makes
		/// updates and deletes match the row on this value. If another writer changed the row since
		/// it was read, SubmitChanges reports a change conflict instead of overwriting it. The
		/// other columns use UpdateCheck.Never, so only this one is compared.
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
				// Binary overloads the inequality operator to compare contents, so a new Binary
				// holding the same bytes does not count as a change.
				if ((this._Version != value))
				{
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}

		/// <summary>
		/// A non-nullable DateTime left unset holds DateTime.MinValue, which lies before the
		/// earliest value the SQL Server DateTime type accepts. An insert therefore needs this
		/// property set first.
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
		/// Defaults to 0 until it is set here or through the Systeme_Utilisateur property, whose
		/// association uses this column as its key.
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
					// Guarded by _Systeme_Utilisateur, the reference whose ThisKey is
					// IdUtilisateurCreation. Once that reference is loaded or assigned, only the
					// navigation property may change this key.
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
					// Guarded by the IdUtilisateurRapprochementSysteme_Utilisateur reference, with
					// the same rule as the other keys.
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
		/// TinyInt maps to byte, so this key ranges from 0 to 255. It is the key to Global_Etat.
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
					// Throws without changing anything once Global_Etat has been loaded or
					// assigned. Set Global_Etat instead, which writes _IdEtat directly and so
					// bypasses this check.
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
					// The column name has no Id prefix, but this is still the key to
					// Global_NiveauLiaisonObvoLio, with the same throw rule as the other keys.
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
					// Same rule, this time for the Global_Statut reference.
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
					// Same rule, this time for the Global_Source reference.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_dm_cnonotice2", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public decimal? Ingres_dm_cnonotice2
		{
			get
			{
				return this._Ingres_dm_cnonotice2;
			}
			set
			{
				if ((this._Ingres_dm_cnonotice2 != value))
				{
					this.SendPropertyChanging();
					this._Ingres_dm_cnonotice2 = value;
					this.SendPropertyChanged("Ingres_dm_cnonotice2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_dmSurRejetee2", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public bool? Migration_dmSurRejetee2
		{
			get
			{
				return this._Migration_dmSurRejetee2;
			}
			set
			{
				if ((this._Migration_dmSurRejetee2 != value))
				{
					this.SendPropertyChanging();
					this._Migration_dmSurRejetee2 = value;
					this.SendPropertyChanged("Migration_dmSurRejetee2");
				}
			}
		}

		/// <summary>
		/// A Char(8) column like Migration_IdNotice, with the same padding when reloaded.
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
		/// A one-to-one link where the other row holds the key: its IdGenreForme points at this Id.
		/// IsForeignKey is false, so no key field on this side is updated here. Only the back
		/// reference on the other entity changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGenreForme_GenreForme", Storage="_Matiere_AutoriteGenreForme", ThisKey="Id", OtherKey="IdGenreForme", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteGenreForme Matiere_AutoriteGenreForme
		{
			get
			{
				return this._Matiere_AutoriteGenreForme.Entity;
			}
			set
			{
				Matiere_AutoriteGenreForme previousValue = this._Matiere_AutoriteGenreForme.Entity;
				// The second test lets the first assignment run even when the value equals the
				// current null. That marks the reference as assigned, so a later read does not
				// trigger a lazy load.
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteGenreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old partner is told to drop its back
						// reference. If the partner's setter calls back here with null, the guard
						// finds nothing left to change, and the calls do not recurse.
						this._Matiere_AutoriteGenreForme.Entity = null;
						previousValue.Matiere_GenreForme = null;
					}
					this._Matiere_AutoriteGenreForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreForme = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteGenreForme");
				}
			}
		}

		/// <summary>
		/// A many-to-one link keyed by IdEtat. Reassigning it moves this entity from the old
		/// parent's Matiere_GenreForme collection to the new parent's collection and copies the
		/// key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreForme_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						// This removes the entity from the old parent's collection so the parent
						// no longer lists a row that has moved away.
						previousValue.Matiere_GenreForme.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreForme.Add(this);
						// The key field is written directly, not through IdEtat, so no
						// ForeignKeyReferenceAlreadyHasValueException is thrown. For example,
						// assigning a Global_Etat whose Id is 3 makes IdEtat return 3.
						this._IdEtat = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0, not null, because the column
						// is NOT NULL. Submitting without a new assignment writes 0.
						this._IdEtat = default(byte);
					}
					// Only "Global_Etat" is reported as changed, even though IdEtat also changed.
					// Bindings on IdEtat get no PropertyChanged event from this path.
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}

		/// <summary>
		/// Keyed by the NiveauLiaisonObvoLio column, which has no Id prefix. It otherwise works
		/// exactly like Global_Etat, including the reset to 0 on null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreForme_NiveauLiaisonObvoLio", Storage="_Global_NiveauLiaisonObvoLio", ThisKey="NiveauLiaisonObvoLio", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GenreForme.Remove(this);
					}
					this._Global_NiveauLiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreForme.Add(this);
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
		/// Same shape as Global_Etat, keyed by IdSource.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreForme_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GenreForme.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreForme.Add(this);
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
		/// Same shape as Global_Etat, keyed by IdStatut.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreForme_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GenreForme.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreForme.Add(this);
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
		/// Despite its plain name, this is the link for IdUtilisateurCreation. Three properties
		/// point at Systeme_Utilisateur, and each one keeps its own collection on the user side.
		/// This one uses Matiere_GenreForme, while the other two use
		/// GenreForme_UtilisateurMiseAJour and GenreForme_UtilisateurRapprochement.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreForme_UtilisateurCreation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GenreForme.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreForme.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// Clearing the creation user resets the key to 0, because
						// IdUtilisateurCreation is not nullable.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}

		/// <summary>
		/// The link for IdUtilisateurMiseAJour. It must add to and remove from
		/// GenreForme_UtilisateurMiseAJour on the user, not Matiere_GenreForme, or the user's
		/// collections would list this entity under the wrong role.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreForme_UtilisateurMiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.GenreForme_UtilisateurMiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.GenreForme_UtilisateurMiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// The key is nullable here, so clearing the reference sets it to null
						// rather than 0.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}

		/// <summary>
		/// The link for IdUtilisateurRapprochement, kept in the user's
		/// GenreForme_UtilisateurRapprochement collection. Clearing it sets the key to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreForme_UtilisateurRapprochement", Storage="_IdUtilisateurRapprochementSysteme_Utilisateur", ThisKey="IdUtilisateurRapprochement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.GenreForme_UtilisateurRapprochement.Remove(this);
					}
					this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.GenreForme_UtilisateurRapprochement.Add(this);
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
		/// A one-to-many link: child rows whose IdGenreForme equals this Id. DeleteRule NO ACTION
		/// means deleting this row while children still exist is refused by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeForme_GenreForme", Storage="_Matiere_GenreFormeForme", ThisKey="Id", OtherKey="IdGenreForme", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GenreFormeForme> Matiere_GenreFormeForme
		{
			get
			{
				return this._Matiere_GenreFormeForme;
			}
			set
			{
				// Assign fills the existing EntitySet instead of replacing the field, so the
				// attach and detach callbacks set in the constructor stay in force for the new
				// contents.
				this._Matiere_GenreFormeForme.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeGestion_GenreForme", Storage="_Matiere_GenreFormeGestion", ThisKey="Id", OtherKey="IdGenreForme", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GenreFormeGestion> Matiere_GenreFormeGestion
		{
			get
			{
				return this._Matiere_GenreFormeGestion;
			}
			set
			{
				this._Matiere_GenreFormeGestion.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeGestionLock_GenreForme", Storage="_Matiere_GenreFormeGestionLock", ThisKey="Id", OtherKey="IdGenreForme", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GenreFormeGestionLock> Matiere_GenreFormeGestionLock
		{
			get
			{
				return this._Matiere_GenreFormeGestionLock;
			}
			set
			{
				this._Matiere_GenreFormeGestionLock.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeHistorique_MatiereGenreForme", Storage="_Matiere_GenreFormeHistorique", ThisKey="Id", OtherKey="IdGenreForme", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GenreFormeHistorique> Matiere_GenreFormeHistorique
		{
			get
			{
				return this._Matiere_GenreFormeHistorique;
			}
			set
			{
				this._Matiere_GenreFormeHistorique.Assign(value);
			}
		}

		/// <summary>
		/// A second one-to-one link where the other row holds the key, handled like
		/// Matiere_AutoriteGenreForme: the back pointer moves, and no key field here changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeNoticeObvoLio_GenreForme", Storage="_Matiere_GenreFormeNoticeObvoLio", ThisKey="Id", OtherKey="IdGenreForme", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_GenreFormeNoticeObvoLio Matiere_GenreFormeNoticeObvoLio
		{
			get
			{
				return this._Matiere_GenreFormeNoticeObvoLio.Entity;
			}
			set
			{
				Matiere_GenreFormeNoticeObvoLio previousValue = this._Matiere_GenreFormeNoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_GenreFormeNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_GenreFormeNoticeObvoLio.Entity = null;
						// Clearing this side first stops a call back from the old partner's setter
						// from repeating this work.
						previousValue.Matiere_GenreForme = null;
					}
					this._Matiere_GenreFormeNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreForme = this;
					}
					this.SendPropertyChanged("Matiere_GenreFormeNoticeObvoLio");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every setter and collection callback calls this before a write. With no subscriber it
		/// does nothing, and subscribers always receive the shared args with the empty name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new args object carries the exact property name. Navigation setters pass their own
		/// names, never the name of the key field they also update.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The EntitySet calls this when an item is added to Matiere_GenreFormeForme. It raises
		/// Changing on this parent, then points the child's Matiere_GenreForme at this entity so
		/// both sides agree.
		/// </summary>
		private void attach_Matiere_GenreFormeForme(Matiere_GenreFormeForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GenreForme = this;
		}

		/// <summary>
		/// Called when an item leaves the collection. It clears the child's back reference, and the
		/// child's own setter decides what happens to its key.
		/// </summary>
		private void detach_Matiere_GenreFormeForme(Matiere_GenreFormeForme entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GenreForme = null;
		}

		/// <summary>
		/// Same attach step for the Matiere_GenreFormeGestion collection.
		/// </summary>
		private void attach_Matiere_GenreFormeGestion(Matiere_GenreFormeGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GenreForme = this;
		}

		private void detach_Matiere_GenreFormeGestion(Matiere_GenreFormeGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GenreForme = null;
		}

		/// <summary>
		/// Same attach step for the Matiere_GenreFormeGestionLock collection.
		/// </summary>
		private void attach_Matiere_GenreFormeGestionLock(Matiere_GenreFormeGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GenreForme = this;
		}

		private void detach_Matiere_GenreFormeGestionLock(Matiere_GenreFormeGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GenreForme = null;
		}

		/// <summary>
		/// Same attach step for the Matiere_GenreFormeHistorique collection.
		/// </summary>
		private void attach_Matiere_GenreFormeHistorique(Matiere_GenreFormeHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GenreForme = this;
		}

		/// <summary>
		/// Same detach step for the Matiere_GenreFormeHistorique collection, nulling the child's
		/// back reference.
		/// </summary>
		private void detach_Matiere_GenreFormeHistorique(Matiere_GenreFormeHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GenreForme = null;
		}
	}
}
#pragma warning restore 1591
