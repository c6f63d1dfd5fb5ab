/*
 * Maps one row of the Societe.DepartementCommercial table for LINQ to SQL, with the
 * missing-XML-comment warning turned off for the public members until the matching restore at the
 * end. Each scalar column has a backing field and a property that raises PropertyChanging before
 * the write and PropertyChanged after it, and only when the value really differs. Foreign-key
 * columns refuse direct edits once their related entity is loaded or assigned, so keys change
 * through the association properties. Those properties keep both ends of each link in step. The
 * child collections use attach/detach callbacks to point each child's back-reference at this row
 * or clear it.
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
	using SynoVex.Welnolia.Refonte.Constants;

	/// <summary>
	/// Binds the class to the schema-qualified table name. Every column below uses
	/// UpdateCheck.Never, so the Version column is the only one that takes part in optimistic
	/// concurrency checks.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.DepartementCommercial")]
	public class Societe_DepartementCommercial : EntityBase, IEntityReservoir, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name is reused for every
		/// PropertyChanging notification. Listeners learn that the row is about to change but not
		/// which member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key of the row. It is also the key used by all six child collections and by the
		/// one-to-one link to Societe_ActeurJuridique.
		/// </summary>
		private int _IdActeurJuridique;
		
		private byte _Visible;
		
		private string _CnufDistributeur;
		
		private string _DateDebut;
		
		private System.Nullable<int> _IdAdressable;
		
		private System.Nullable<int> _IdContactable;
		
		private short _IdActiviteDepartementCommercial;
		
		private string _Commentaire;
		
		private string _CommentaireEditorial;
		
		private string _NoBtlf;
		
		private bool _Predictible;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Row version token, filled by the database. Application code does not compute it.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		private System.Nullable<int> _Ingres_so_irefsocie;
		
		private string _NoBtlf_New;
		
		/// <summary>
		/// Child collections and parent references follow. The constructor creates the sets. The
		/// refs start at their default, which means not loaded and not assigned.
		/// </summary>
		private EntitySet<Commercialisation_Lien> _Commercialisation_Lien;
		
		private EntitySet<Enregistrement_Distribution> _Enregistrement_Distribution;
		
		private EntitySet<ImportsDILICOM_MouvementArticle> _ImportsDILICOM_MouvementArticle;
		
		private EntitySet<ImportsFichiers_FichierONIX> _ImportsFichiers_FichierONIX;
		
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<Societe_ActiviteDepartementCommercial> _Societe_ActiviteDepartementCommercial;
		
		private EntityRef<MoyenDeLiaison_Adressable> _MoyenDeLiaison_Adressable;
		
		private EntityRef<Contact_Contactable> _Contact_Contactable;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntitySet<Societe_GestionDepartementCommercial> _Societe_GestionDepartementCommercial;
		
		private EntitySet<Societe_GestionLockDepartementCommercial> _Societe_GestionLockDepartementCommercial;

		/// <summary>
		/// Matches the NVarChar(13) size of the CnufDistributeur column. The setter does not
		/// enforce this limit itself, so callers can use this constant to check length before
		/// saving.
		/// </summary>
		public const int CnufDistributeur_DbMaxLength = 13;
		
		/// <summary>
		/// Each EntitySet gets this entity's attach and detach methods as callbacks, so adding or
		/// removing a child fixes the child's back-reference automatically. The EntityRef fields
		/// are set to default so that HasLoadedOrAssignedValue starts false, and the FK setters
		/// stay free to change the key until a related entity is loaded or assigned.
		/// </summary>
		public Societe_DepartementCommercial()
		{
			this._Commercialisation_Lien = new EntitySet<Commercialisation_Lien>(new Action<Commercialisation_Lien>(this.attach_Commercialisation_Lien), new Action<Commercialisation_Lien>(this.detach_Commercialisation_Lien));
			this._Enregistrement_Distribution = new EntitySet<Enregistrement_Distribution>(new Action<Enregistrement_Distribution>(this.attach_Enregistrement_Distribution), new Action<Enregistrement_Distribution>(this.detach_Enregistrement_Distribution));
			this._ImportsDILICOM_MouvementArticle = new EntitySet<ImportsDILICOM_MouvementArticle>(new Action<ImportsDILICOM_MouvementArticle>(this.attach_ImportsDILICOM_MouvementArticle), new Action<ImportsDILICOM_MouvementArticle>(this.detach_ImportsDILICOM_MouvementArticle));
			this._ImportsFichiers_FichierONIX = new EntitySet<ImportsFichiers_FichierONIX>(new Action<ImportsFichiers_FichierONIX>(this.attach_ImportsFichiers_FichierONIX), new Action<ImportsFichiers_FichierONIX>(this.detach_ImportsFichiers_FichierONIX));
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._Societe_ActiviteDepartementCommercial = default(EntityRef<Societe_ActiviteDepartementCommercial>);
			this._MoyenDeLiaison_Adressable = default(EntityRef<MoyenDeLiaison_Adressable>);
			this._Contact_Contactable = default(EntityRef<Contact_Contactable>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Societe_GestionDepartementCommercial = new EntitySet<Societe_GestionDepartementCommercial>(new Action<Societe_GestionDepartementCommercial>(this.attach_Societe_GestionDepartementCommercial), new Action<Societe_GestionDepartementCommercial>(this.detach_Societe_GestionDepartementCommercial));
			this._Societe_GestionLockDepartementCommercial = new EntitySet<Societe_GestionLockDepartementCommercial>(new Action<Societe_GestionLockDepartementCommercial>(this.attach_Societe_GestionLockDepartementCommercial), new Action<Societe_GestionLockDepartementCommercial>(this.detach_Societe_GestionLockDepartementCommercial));
		}
		
		/// <summary>
		/// Primary key column. The setter also acts as a foreign key to Societe_ActeurJuridique,
		/// which is why it is guarded the same way as the other FK setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridique", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdActeurJuridique
		{
			get
			{
				return this._IdActeurJuridique;
			}
			set
			{
				// Writing the same value is a no-op: it raises no event and runs no guard.
				if ((this._IdActeurJuridique != value))
				{
					// Once the related Societe_ActeurJuridique has been loaded or assigned,
					// changing the raw key would disagree with that entity's Id, so the setter
					// throws instead. Change the association property instead.
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The changing notice has to come before the field write so the change tracker
					// can capture the original state.
					this.SendPropertyChanging();
					this._IdActeurJuridique = value;
					this.SendPropertyChanged("IdActeurJuridique");
				}
			}
		}
		
		/// <summary>
		/// Stored as TinyInt, so values range from 0 to 255. This code does not limit it to 0 or 1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Visible", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				if ((this._Visible != value))
				{
					this.SendPropertyChanging();
					this._Visible = value;
					this.SendPropertyChanged("Visible");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL in the database, but this setter accepts null and strings of any length. Those
		/// limits are only met when the row is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CnufDistributeur", DbType="NVarChar(13) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string CnufDistributeur
		{
			get
			{
				return this._CnufDistributeur;
			}
			set
			{
				if ((this._CnufDistributeur != value))
				{
					this.SendPropertyChanging();
					this._CnufDistributeur = value;
					this.SendPropertyChanged("CnufDistributeur");
				}
			}
		}
		
		/// <summary>
		/// Kept as a string of up to 10 characters rather than a DateTime. No format is checked
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="VarChar(10) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}
		
		/// <summary>
		/// Nullable foreign key to MoyenDeLiaison_Adressable. Null means no link. It is locked by
		/// the same guard once that entity is loaded or assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAdressable", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdAdressable
		{
			get
			{
				return this._IdAdressable;
			}
			set
			{
				if ((this._IdAdressable != value))
				{
					if (this._MoyenDeLiaison_Adressable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAdressable = value;
					this.SendPropertyChanged("IdAdressable");
				}
			}
		}
		
		/// <summary>
		/// Nullable foreign key to Contact_Contactable. It is guarded like the other FK columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContactable", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdContactable
		{
			get
			{
				return this._IdContactable;
			}
			set
			{
				if ((this._IdContactable != value))
				{
					if (this._Contact_Contactable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdContactable = value;
					this.SendPropertyChanged("IdContactable");
				}
			}
		}
		
		/// <summary>
		/// SmallInt key to Societe_ActiviteDepartementCommercial. Being NOT NULL, clearing the
		/// association stores 0 here rather than null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActiviteDepartementCommercial", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdActiviteDepartementCommercial
		{
			get
			{
				return this._IdActiviteDepartementCommercial;
			}
			set
			{
				if ((this._IdActiviteDepartementCommercial != value))
				{
					if (this._Societe_ActiviteDepartementCommercial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActiviteDepartementCommercial = value;
					this.SendPropertyChanged("IdActiviteDepartementCommercial");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(1024) NOT NULL. As with the other text columns, nothing in the setter enforces
		/// length or non-null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(1024) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				if ((this._Commentaire != value))
				{
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
				}
			}
		}
		
		/// <summary>
		/// Same column shape and rules as Commentaire.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentaireEditorial", DbType="NVarChar(1024) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string CommentaireEditorial
		{
			get
			{
				return this._CommentaireEditorial;
			}
			set
			{
				if ((this._CommentaireEditorial != value))
				{
					this.SendPropertyChanging();
					this._CommentaireEditorial = value;
					this.SendPropertyChanged("CommentaireEditorial");
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(50), a non-Unicode column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoBtlf", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string NoBtlf
		{
			get
			{
				return this._NoBtlf;
			}
			set
			{
				if ((this._NoBtlf != value))
				{
					this.SendPropertyChanging();
					this._NoBtlf = value;
					this.SendPropertyChanged("NoBtlf");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL, mapped to bool.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Predictible", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Predictible
		{
			get
			{
				return this._Predictible;
			}
			set
			{
				if ((this._Predictible != value))
				{
					this.SendPropertyChanging();
					this._Predictible = value;
					this.SendPropertyChanged("Predictible");
				}
			}
		}

		/// <summary>
		/// NOT NULL DateTime. It defaults to DateTime.MinValue on a new instance until set.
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
		/// Non-nullable foreign key to the creating Systeme_Utilisateur. It is locked once that
		/// user entity is loaded or assigned.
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
		/// Nullable, so a row that has never been updated can leave it null.
		/// </summary>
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
		/// Nullable foreign key to the updating user. It is guarded by its own ref, not by the
		/// creation-user ref, even though both point at Systeme_Utilisateur.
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
		/// rowversion column. The database generates it, AutoSync.Always reads it back after every
		/// insert and update, and IsVersion makes it the token compared on update and delete. The
		/// setter exists so the value can be loaded from a query.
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
		/// Plain nullable int column with no association attached in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_irefsocie", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Ingres_so_irefsocie
		{
			get
			{
				return this._Ingres_so_irefsocie;
			}
			set
			{
				if ((this._Ingres_so_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._Ingres_so_irefsocie = value;
					this.SendPropertyChanged("Ingres_so_irefsocie");
				}
			}
		}
		
		/// <summary>
		/// Same shape as NoBtlf: nullable VarChar(50), with no association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoBtlf_New", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string NoBtlf_New
		{
			get
			{
				return this._NoBtlf_New;
			}
			set
			{
				if ((this._NoBtlf_New != value))
				{
					this.SendPropertyChanging();
					this._NoBtlf_New = value;
					this.SendPropertyChanged("NoBtlf_New");
				}
			}
		}
		
		/// <summary>
		/// Children whose IdActeurJuridique equals this row's key. Assigning a new sequence
		/// replaces the set's contents, and each item removed or added runs the matching detach or
		/// attach method below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_ActeurJuridique", Storage="_Commercialisation_Lien", ThisKey="IdActeurJuridique", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_Lien> Commercialisation_Lien
		{
			get
			{
				return this._Commercialisation_Lien;
			}
			set
			{
				this._Commercialisation_Lien.Assign(value);
			}
		}
		
		/// <summary>
		/// Children are matched on their IdDistributeur against this row's IdActeurJuridique, not
		/// on a column of the same name.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Distribution_Distributeur", Storage="_Enregistrement_Distribution", ThisKey="IdActeurJuridique", OtherKey="IdDistributeur", DeleteRule="NO ACTION")]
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
		
		/// <summary>
		/// Also joined through the child's IdDistributeur. This is the only child association here
		/// declared with DeleteRule SET NULL. The others say NO ACTION.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_MouvementArticle_DepartementCommercial", Storage="_ImportsDILICOM_MouvementArticle", ThisKey="IdActeurJuridique", OtherKey="IdDistributeur", DeleteRule="SET NULL")]
		public EntitySet<ImportsDILICOM_MouvementArticle> ImportsDILICOM_MouvementArticle
		{
			get
			{
				return this._ImportsDILICOM_MouvementArticle;
			}
			set
			{
				this._ImportsDILICOM_MouvementArticle.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_DepartementCommercial", Storage="_ImportsFichiers_FichierONIX", ThisKey="IdActeurJuridique", OtherKey="IdDistributeur", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIX> ImportsFichiers_FichierONIX
		{
			get
			{
				return this._ImportsFichiers_FichierONIX;
			}
			set
			{
				this._ImportsFichiers_FichierONIX.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-one link that shares this row's primary key. The far side holds a single
		/// reference back, not a collection, so unlinking sets it to null rather than calling
		/// Remove.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_ActeurJuridique", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				// The body also runs when the ref has never been loaded or assigned. As a result,
				// assigning null to a fresh entity still marks the ref as assigned, which from
				// then on blocks direct edits to IdActeurJuridique.
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// This side is cleared before the old partner is told to drop its reference.
					// If the partner's setter assigns null back here, the check above sees null
					// equal to null on an assigned ref and does nothing.
					if ((previousValue != null))
					{
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Societe_DepartementCommercial = null;
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_DepartementCommercial = this;
						// The key is written to the field directly, bypassing the guarded
						// IdActeurJuridique setter and its events. For example, assigning an
						// entity whose Id is 42 sets the key to 42, and only a
						// Societe_ActeurJuridique change is announced.
						this._IdActeurJuridique = value.Id;
					}
					else
					{
						// Clearing the link resets the key to 0, because the column is a
						// non-nullable int.
						this._IdActeurJuridique = default(int);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link. The parent keeps a collection of departments, so the old parent loses
		/// this row through Remove and the new one gains it through Add.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_ActiviteDepartementCommercial", Storage="_Societe_ActiviteDepartementCommercial", ThisKey="IdActiviteDepartementCommercial", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActiviteDepartementCommercial Societe_ActiviteDepartementCommercial
		{
			get
			{
				return this._Societe_ActiviteDepartementCommercial.Entity;
			}
			set
			{
				Societe_ActiviteDepartementCommercial previousValue = this._Societe_ActiviteDepartementCommercial.Entity;
				if (((previousValue != value) 
							|| (this._Societe_ActiviteDepartementCommercial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_ActiviteDepartementCommercial.Entity = null;
						// This ref is nulled before Remove so that any callback from the parent's
						// collection finds no previous value to unlink again.
						previousValue.Societe_DepartementCommercial.Remove(this);
					}
					this._Societe_ActiviteDepartementCommercial.Entity = value;
					if ((value != null))
					{
						value.Societe_DepartementCommercial.Add(this);
						// The key is taken from the new parent. For example, a parent with Id 3
						// stores 3 in IdActiviteDepartementCommercial. Null stores 0.
						this._IdActiviteDepartementCommercial = value.Id;
					}
					else
					{
						this._IdActiviteDepartementCommercial = default(short);
					}
					this.SendPropertyChanged("Societe_ActiviteDepartementCommercial");
				}
			}
		}
		
		/// <summary>
		/// Optional link. Because the key is nullable, assigning null stores null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_Adressable", Storage="_MoyenDeLiaison_Adressable", ThisKey="IdAdressable", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_Adressable MoyenDeLiaison_Adressable
		{
			get
			{
				return this._MoyenDeLiaison_Adressable.Entity;
			}
			set
			{
				MoyenDeLiaison_Adressable previousValue = this._MoyenDeLiaison_Adressable.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_Adressable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MoyenDeLiaison_Adressable.Entity = null;
						previousValue.Societe_DepartementCommercial.Remove(this);
					}
					this._MoyenDeLiaison_Adressable.Entity = value;
					if ((value != null))
					{
						value.Societe_DepartementCommercial.Add(this);
						this._IdAdressable = value.Id;
					}
					else
					{
						this._IdAdressable = default(Nullable<int>);
					}
					this.SendPropertyChanged("MoyenDeLiaison_Adressable");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as the Adressable link, driving the nullable IdContactable key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_Contactable", Storage="_Contact_Contactable", ThisKey="IdContactable", OtherKey="Id", IsForeignKey=true)]
		public Contact_Contactable Contact_Contactable
		{
			get
			{
				return this._Contact_Contactable.Entity;
			}
			set
			{
				Contact_Contactable previousValue = this._Contact_Contactable.Entity;
				if (((previousValue != value) 
							|| (this._Contact_Contactable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact_Contactable.Entity = null;
						previousValue.Societe_DepartementCommercial.Remove(this);
					}
					this._Contact_Contactable.Entity = value;
					if ((value != null))
					{
						value.Societe_DepartementCommercial.Add(this);
						this._IdContactable = value.Id;
					}
					else
					{
						this._IdContactable = default(Nullable<int>);
					}
					this.SendPropertyChanged("Contact_Contactable");
				}
			}
		}
		
		/// <summary>
		/// Link to the creating user through IdUtilisateurCreation. On the user side it belongs to
		/// the collection named Societe_DepartementCommercial.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_DepartementCommercial.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_DepartementCommercial.Add(this);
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
		/// Second link to the same user type, through IdUtilisateurMiseAJour. It uses a separate
		/// collection on the user, DepartementCommercial_Utilisateur_MiseAJour, so the creator and
		/// updater associations never mix.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						// The previous updater loses this row from its update collection only. Its
						// creation-side collection is left alone.
						previousValue.DepartementCommercial_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.DepartementCommercial_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Clearing the updater stores null, because IdUtilisateurMiseAJour is
						// nullable.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Children keyed on IdActeurJuridique. Assigning a sequence replaces the set and fires the
		/// attach and detach methods for each item.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionDepartementCommercial_DepartementCommercial", Storage="_Societe_GestionDepartementCommercial", ThisKey="IdActeurJuridique", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionDepartementCommercial> Societe_GestionDepartementCommercial
		{
			get
			{
				return this._Societe_GestionDepartementCommercial;
			}
			set
			{
				this._Societe_GestionDepartementCommercial.Assign(value);
			}
		}
		
		/// <summary>
		/// Same key and replacement behaviour as the set above, for the lock records.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockDepartementCommercial_DepartementCommercial", Storage="_Societe_GestionLockDepartementCommercial", ThisKey="IdActeurJuridique", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionLockDepartementCommercial> Societe_GestionLockDepartementCommercial
		{
			get
			{
				return this._Societe_GestionLockDepartementCommercial;
			}
			set
			{
				this._Societe_GestionLockDepartementCommercial.Assign(value);
			}
		}
		
		/// <summary>
		/// Raised before any tracked field or link changes, always with the shared empty-name args.
		/// </summary>
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change, carrying the name of the property that changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter and every attach or detach method calls this before mutating. Nothing is
		/// raised when there are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args on each call so that each notification carries its own property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Run by the EntitySet when a child is added. Pointing the child's back-reference here
		/// keeps both sides consistent without the caller setting it.
		/// </summary>
		private void attach_Commercialisation_Lien(Commercialisation_Lien entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = this;
		}
		
		/// <summary>
		/// Run by the EntitySet when a child is removed. It clears the child's back-reference to
		/// this row.
		/// </summary>
		private void detach_Commercialisation_Lien(Commercialisation_Lien entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = null;
		}
		
		/// <summary>
		/// Same attach pattern for distribution records.
		/// </summary>
		private void attach_Enregistrement_Distribution(Enregistrement_Distribution entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = this;
		}
		
		/// <summary>
		/// Same detach pattern for distribution records.
		/// </summary>
		private void detach_Enregistrement_Distribution(Enregistrement_Distribution entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = null;
		}
		
		/// <summary>
		/// Attach callback for the set declared with DeleteRule SET NULL.
		/// </summary>
		private void attach_ImportsDILICOM_MouvementArticle(ImportsDILICOM_MouvementArticle entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = this;
		}
		
		/// <summary>
		/// Detach callback that nulls the movement's back-reference to this row.
		/// </summary>
		private void detach_ImportsDILICOM_MouvementArticle(ImportsDILICOM_MouvementArticle entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = null;
		}
		
		/// <summary>
		/// Attach callback for the collection of ONIX files.
		/// </summary>
		private void attach_ImportsFichiers_FichierONIX(ImportsFichiers_FichierONIX entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = this;
		}
		
		/// <summary>
		/// Detach callback for the collection of ONIX files.
		/// </summary>
		private void detach_ImportsFichiers_FichierONIX(ImportsFichiers_FichierONIX entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = null;
		}
		
		/// <summary>
		/// Attach callback for the management records.
		/// </summary>
		private void attach_Societe_GestionDepartementCommercial(Societe_GestionDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = this;
		}
		
		/// <summary>
		/// Detach callback for the management records.
		/// </summary>
		private void detach_Societe_GestionDepartementCommercial(Societe_GestionDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = null;
		}
		
		/// <summary>
		/// Attach callback for the lock records.
		/// </summary>
		private void attach_Societe_GestionLockDepartementCommercial(Societe_GestionLockDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = this;
		}
		
		/// <summary>
		/// Detach callback for the lock records.
		/// </summary>
		private void detach_Societe_GestionLockDepartementCommercial(Societe_GestionLockDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementCommercial = null;
		}
		/// <summary>
		/// Hands this row's primary key to Constants.Societe.DepartementCommercial.NoCalipse and
		/// returns whatever it produces. On a new entity whose key was never set, the value passed
		/// is 0.
		/// </summary>
		public string NoCalipse()
		{
			return Constants.Societe.DepartementCommercial.NoCalipse(this.IdActeurJuridique);
		}
	}
}
#pragma warning restore 1591
