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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MoyenDeLiaison.Adresse")]
	public class MoyenDeLiaison_Adresse : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _IdAdressable;
		
		private byte _Rang;
		
		private bool _Consolider;
		
		private System.Nullable<System.DateTime> _DateValiditeDebut;
		
		private System.Nullable<System.DateTime> _DateValiditeFin;
		
		private string _ComplementsLocalisation;
		
		private string _NumeroVoie;
		
		private short _IdTypeVoie;
		
		private string _NomVoie;
		
		private string _ComplementsAdresse;
		
		private string _CodePostal;
		
		private string _Ville;
		
		private string _DepartementEtatProvince;
		
		private int _IdLocalitePays;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		private System.Data.Linq.Binary _Version;
		
		private System.Nullable<short> _Ingres_ad_nrang;
		
		private string _Ingres_ad_cintitule;
		
		private string _Ingres_ad_cservice;
		
		private EntitySet<Contact_Lien> _Contact_Lien;
		
		private EntityRef<MoyenDeLiaison_Adressable> _MoyenDeLiaison_Adressable;
		
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<MoyenDeLiaison_TypeVoie> _MoyenDeLiaison_TypeVoie;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntitySet<MoyenDeLiaison_HeritageAdresse> _MoyenDeLiaison_HeritageAdresse;
		
		private EntitySet<MoyenDeLiaison_LienAdresseTypeAdresse> _MoyenDeLiaison_LienAdresseTypeAdresse;
		
		private EntitySet<MoyenDeLiaison_Telecoordonnee> _MoyenDeLiaison_Telecoordonnee;

		#region Constructors
		public MoyenDeLiaison_Adresse()
		{
			this._Contact_Lien = new System.Data.Linq.EntitySet<Contact_Lien>(new Action<Contact_Lien>(this.attach_Contact_Lien), new Action<Contact_Lien>(this.detach_Contact_Lien));
			this._MoyenDeLiaison_Adressable = default(System.Data.Linq.EntityRef<MoyenDeLiaison_Adressable>);
			this._Global_Localite = default(System.Data.Linq.EntityRef<Global_Localite>);
			this._MoyenDeLiaison_TypeVoie = default(System.Data.Linq.EntityRef<MoyenDeLiaison_TypeVoie>);
			this._Systeme_Utilisateur = default(System.Data.Linq.EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(System.Data.Linq.EntityRef<Systeme_Utilisateur>);
			this._MoyenDeLiaison_HeritageAdresse = new System.Data.Linq.EntitySet<MoyenDeLiaison_HeritageAdresse>(new Action<MoyenDeLiaison_HeritageAdresse>(this.attach_MoyenDeLiaison_HeritageAdresse), new Action<MoyenDeLiaison_HeritageAdresse>(this.detach_MoyenDeLiaison_HeritageAdresse));
			this._MoyenDeLiaison_LienAdresseTypeAdresse = new System.Data.Linq.EntitySet<MoyenDeLiaison_LienAdresseTypeAdresse>(new Action<MoyenDeLiaison_LienAdresseTypeAdresse>(this.attach_MoyenDeLiaison_LienAdresseTypeAdresse), new Action<MoyenDeLiaison_LienAdresseTypeAdresse>(this.detach_MoyenDeLiaison_LienAdresseTypeAdresse));
			this._MoyenDeLiaison_Telecoordonnee = new System.Data.Linq.EntitySet<MoyenDeLiaison_Telecoordonnee>(new Action<MoyenDeLiaison_Telecoordonnee>(this.attach_MoyenDeLiaison_Telecoordonnee), new Action<MoyenDeLiaison_Telecoordonnee>(this.detach_MoyenDeLiaison_Telecoordonnee));
		}
		#endregion
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Consolider", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Consolider
		{
			get
			{
				return this._Consolider;
			}
			set
			{
				if ((this._Consolider != value))
				{
					this.SendPropertyChanging();
					this._Consolider = value;
					this.SendPropertyChanged("Consolider");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateValiditeDebut", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateValiditeDebut
		{
			get
			{
				return this._DateValiditeDebut;
			}
			set
			{
				if ((this._DateValiditeDebut != value))
				{
					this.SendPropertyChanging();
					this._DateValiditeDebut = value;
					this.SendPropertyChanged("DateValiditeDebut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateValiditeFin", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateValiditeFin
		{
			get
			{
				return this._DateValiditeFin;
			}
			set
			{
				if ((this._DateValiditeFin != value))
				{
					this.SendPropertyChanging();
					this._DateValiditeFin = value;
					this.SendPropertyChanged("DateValiditeFin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComplementsLocalisation", DbType="NVarChar(128) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ComplementsLocalisation
		{
			get
			{
				return this._ComplementsLocalisation;
			}
			set
			{
				if ((this._ComplementsLocalisation != value))
				{
					this.SendPropertyChanging();
					this._ComplementsLocalisation = value;
					this.SendPropertyChanged("ComplementsLocalisation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroVoie", DbType="NVarChar(32) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string NumeroVoie
		{
			get
			{
				return this._NumeroVoie;
			}
			set
			{
				if ((this._NumeroVoie != value))
				{
					this.SendPropertyChanging();
					this._NumeroVoie = value;
					this.SendPropertyChanged("NumeroVoie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeVoie", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdTypeVoie
		{
			get
			{
				return this._IdTypeVoie;
			}
			set
			{
				if ((this._IdTypeVoie != value))
				{
					if (this._MoyenDeLiaison_TypeVoie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeVoie = value;
					this.SendPropertyChanged("IdTypeVoie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NomVoie", DbType="NVarChar(128) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string NomVoie
		{
			get
			{
				return this._NomVoie;
			}
			set
			{
				if ((this._NomVoie != value))
				{
					this.SendPropertyChanging();
					this._NomVoie = value;
					this.SendPropertyChanged("NomVoie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComplementsAdresse", DbType="NVarChar(128) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ComplementsAdresse
		{
			get
			{
				return this._ComplementsAdresse;
			}
			set
			{
				if ((this._ComplementsAdresse != value))
				{
					this.SendPropertyChanging();
					this._ComplementsAdresse = value;
					this.SendPropertyChanged("ComplementsAdresse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodePostal", DbType="NVarChar(32) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string CodePostal
		{
			get
			{
				return this._CodePostal;
			}
			set
			{
				if ((this._CodePostal != value))
				{
					this.SendPropertyChanging();
					this._CodePostal = value;
					this.SendPropertyChanged("CodePostal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ville", DbType="NVarChar(128) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Ville
		{
			get
			{
				return this._Ville;
			}
			set
			{
				if ((this._Ville != value))
				{
					this.SendPropertyChanging();
					this._Ville = value;
					this.SendPropertyChanged("Ville");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartementEtatProvince", DbType="NVarChar(128) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DepartementEtatProvince
		{
			get
			{
				return this._DepartementEtatProvince;
			}
			set
			{
				if ((this._DepartementEtatProvince != value))
				{
					this.SendPropertyChanging();
					this._DepartementEtatProvince = value;
					this.SendPropertyChanged("DepartementEtatProvince");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLocalitePays", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdLocalitePays
		{
			get
			{
				return this._IdLocalitePays;
			}
			set
			{
				if ((this._IdLocalitePays != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLocalitePays = value;
					this.SendPropertyChanged("IdLocalitePays");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ad_nrang", DbType="SmallInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<short> Ingres_ad_nrang
		{
			get
			{
				return this._Ingres_ad_nrang;
			}
			set
			{
				if ((this._Ingres_ad_nrang != value))
				{
					this.SendPropertyChanging();
					this._Ingres_ad_nrang = value;
					this.SendPropertyChanged("Ingres_ad_nrang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ad_cintitule", DbType="NVarChar(80)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_ad_cintitule
		{
			get
			{
				return this._Ingres_ad_cintitule;
			}
			set
			{
				if ((this._Ingres_ad_cintitule != value))
				{
					this.SendPropertyChanging();
					this._Ingres_ad_cintitule = value;
					this.SendPropertyChanged("Ingres_ad_cintitule");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ad_cservice", DbType="NVarChar(80)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_ad_cservice
		{
			get
			{
				return this._Ingres_ad_cservice;
			}
			set
			{
				if ((this._Ingres_ad_cservice != value))
				{
					this.SendPropertyChanging();
					this._Ingres_ad_cservice = value;
					this.SendPropertyChanged("Ingres_ad_cservice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Adresse", Storage="_Contact_Lien", ThisKey="Id", OtherKey="IdAdresse", DeleteRule="NO ACTION")]
		public EntitySet<Contact_Lien> Contact_Lien
		{
			get
			{
				return this._Contact_Lien;
			}
			set
			{
				this._Contact_Lien.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Adresse_Adressable", Storage="_MoyenDeLiaison_Adressable", ThisKey="IdAdressable", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.MoyenDeLiaison_Adresse.Remove(this);
					}
					this._MoyenDeLiaison_Adressable.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_Adresse.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Adresse_Localite", Storage="_Global_Localite", ThisKey="IdLocalitePays", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				Global_Localite previousValue = this._Global_Localite.Entity;
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Localite.Entity = null;
						previousValue.MoyenDeLiaison_Adresse.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_Adresse.Add(this);
						this._IdLocalitePays = value.Id;
					}
					else
					{
						this._IdLocalitePays = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Adresse_TypeVoie", Storage="_MoyenDeLiaison_TypeVoie", ThisKey="IdTypeVoie", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_TypeVoie MoyenDeLiaison_TypeVoie
		{
			get
			{
				return this._MoyenDeLiaison_TypeVoie.Entity;
			}
			set
			{
				MoyenDeLiaison_TypeVoie previousValue = this._MoyenDeLiaison_TypeVoie.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_TypeVoie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MoyenDeLiaison_TypeVoie.Entity = null;
						previousValue.MoyenDeLiaison_Adresse.Remove(this);
					}
					this._MoyenDeLiaison_TypeVoie.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_Adresse.Add(this);
						this._IdTypeVoie = value.Id;
					}
					else
					{
						this._IdTypeVoie = default(short);
					}
					this.SendPropertyChanged("MoyenDeLiaison_TypeVoie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Adresse_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.MoyenDeLiaison_Adresse.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_Adresse.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Adresse_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Adresse_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Adresse_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HeritageAdresse_Adresse", Storage="_MoyenDeLiaison_HeritageAdresse", ThisKey="Id", OtherKey="IdAdresse", DeleteRule="NO ACTION")]
		public EntitySet<MoyenDeLiaison_HeritageAdresse> MoyenDeLiaison_HeritageAdresse
		{
			get
			{
				return this._MoyenDeLiaison_HeritageAdresse;
			}
			set
			{
				this._MoyenDeLiaison_HeritageAdresse.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienAdresseTypeAdresse_Adresse", Storage="_MoyenDeLiaison_LienAdresseTypeAdresse", ThisKey="Id", OtherKey="IdAdresse", DeleteRule="NO ACTION")]
		public EntitySet<MoyenDeLiaison_LienAdresseTypeAdresse> MoyenDeLiaison_LienAdresseTypeAdresse
		{
			get
			{
				return this._MoyenDeLiaison_LienAdresseTypeAdresse;
			}
			set
			{
				this._MoyenDeLiaison_LienAdresseTypeAdresse.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Telecoordonnee_Adresse", Storage="_MoyenDeLiaison_Telecoordonnee", ThisKey="Id", OtherKey="IdAdresse", DeleteRule="NO ACTION")]
		public EntitySet<MoyenDeLiaison_Telecoordonnee> MoyenDeLiaison_Telecoordonnee
		{
			get
			{
				return this._MoyenDeLiaison_Telecoordonnee;
			}
			set
			{
				this._MoyenDeLiaison_Telecoordonnee.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Contact_Lien(Contact_Lien entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adresse = this;
		}
		
		private void detach_Contact_Lien(Contact_Lien entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adresse = null;
		}
		
		private void attach_MoyenDeLiaison_HeritageAdresse(MoyenDeLiaison_HeritageAdresse entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adresse = this;
		}
		
		private void detach_MoyenDeLiaison_HeritageAdresse(MoyenDeLiaison_HeritageAdresse entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adresse = null;
		}
		
		private void attach_MoyenDeLiaison_LienAdresseTypeAdresse(MoyenDeLiaison_LienAdresseTypeAdresse entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adresse = this;
		}
		
		private void detach_MoyenDeLiaison_LienAdresseTypeAdresse(MoyenDeLiaison_LienAdresseTypeAdresse entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adresse = null;
		}
		
		private void attach_MoyenDeLiaison_Telecoordonnee(MoyenDeLiaison_Telecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adresse = this;
		}
		
		private void detach_MoyenDeLiaison_Telecoordonnee(MoyenDeLiaison_Telecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adresse = null;
		}
	}
}
#pragma warning restore 1591
