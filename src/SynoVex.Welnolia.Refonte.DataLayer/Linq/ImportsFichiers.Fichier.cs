namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FeuilletageEtat")]
	public class ImportsFichiers_FeuilletageEtat : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private byte _Id;
		
		private string _LibelleFr;
		
		private string _Code;
		
		private EntitySet<ImportsFichiers_Feuilletage> _ImportsFichiers_Feuilletage;

        public ImportsFichiers_FeuilletageEtat()
        {
            this._ImportsFichiers_Feuilletage = new EntitySet<ImportsFichiers_Feuilletage>(new Action<ImportsFichiers_Feuilletage>(this.attach_ImportsFichiers_Feuilletage), new Action<ImportsFichiers_Feuilletage>(this.detach_ImportsFichiers_Feuilletage));
        }


		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(80) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Feuilletage_FeuilletageEtat", Storage="_ImportsFichiers_Feuilletage", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_Feuilletage> ImportsFichiers_Feuilletage
		{
			get
			{
				return this._ImportsFichiers_Feuilletage;
			}
			set
			{
				this._ImportsFichiers_Feuilletage.Assign(value);
			}
		}


		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
		
		private void attach_ImportsFichiers_Feuilletage(ImportsFichiers_Feuilletage entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_FeuilletageEtat = this;
		}
		
		private void detach_ImportsFichiers_Feuilletage(ImportsFichiers_Feuilletage entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_FeuilletageEtat = null;
		}
	}

    [global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportsFichiers.Fichier")]
    public class ImportsFichiers_Fichier : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
		
		private int _Id;
		
		private byte _IdFournisseur;
		
		private System.Nullable<int> _IdValise;
		
		private string _Nom;
		
		private int _Taille;
		
		private System.DateTime _QuandLivraison;
		
		private System.DateTime _QuandImport;
		
		private string _MimeType;

        private EntitySet<Blob_Argumentaire> _Blob_Argumentaire;
		
		private EntitySet<Blob_Image> _Blob_Image;
		
		private EntitySet<Blob_TableDesMatieres> _Blob_TableDesMatieres;
		
		private EntitySet<ImportsFichiers_ControleActionFichier> _ImportsFichiers_ControleActionFichier;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;
		
		private EntityRef<ImportsFichiers_Valise> _ImportsFichiers_Valise;
		
		private EntityRef<ImportsFichiers_FichierClient> _ImportsFichiers_FichierClient;
		
		private EntityRef<ImportsFichiers_FichierCopiesNumeriques> _ImportsFichiers_FichierCopiesNumeriques;
		
		private EntityRef<ImportsFichiers_FichierCouvertures> _ImportsFichiers_FichierCouvertures;
		
		private EntityRef<ImportsFichiers_FichierErrone> _ImportsFichiers_FichierErrone;
		
		private EntityRef<ImportsFichiers_FichierONIX> _ImportsFichiers_FichierONIX;
		
		private EntityRef<ImportsFichiers_FichierONIXPapier> _ImportsFichiers_FichierONIXPapier;
		
		private EntityRef<ImportsFichiers_FichierPeterLang> _ImportsFichiers_FichierPeterLang;
		
		private EntityRef<ImportsFichiers_FichierTextes> _ImportsFichiers_FichierTextes;
		
		private EntityRef<ImportsFichiers_MiniNotice> _ImportsFichiers_MiniNotice;

        public ImportsFichiers_Fichier()
        {
            this._Blob_Argumentaire = new EntitySet<Blob_Argumentaire>(new Action<Blob_Argumentaire>(this.attach_Blob_Argumentaire), new Action<Blob_Argumentaire>(this.detach_Blob_Argumentaire));
            this._Blob_Image = new EntitySet<Blob_Image>(new Action<Blob_Image>(this.attach_Blob_Image), new Action<Blob_Image>(this.detach_Blob_Image));
            this._Blob_TableDesMatieres = new EntitySet<Blob_TableDesMatieres>(new Action<Blob_TableDesMatieres>(this.attach_Blob_TableDesMatieres), new Action<Blob_TableDesMatieres>(this.detach_Blob_TableDesMatieres));
            this._ImportsFichiers_ControleActionFichier = new EntitySet<ImportsFichiers_ControleActionFichier>(new Action<ImportsFichiers_ControleActionFichier>(this.attach_ImportsFichiers_ControleActionFichier), new Action<ImportsFichiers_ControleActionFichier>(this.detach_ImportsFichiers_ControleActionFichier));
            this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
            this._ImportsFichiers_Valise = default(EntityRef<ImportsFichiers_Valise>);
            this._ImportsFichiers_FichierClient = default(EntityRef<ImportsFichiers_FichierClient>);
            this._ImportsFichiers_FichierCopiesNumeriques = default(EntityRef<ImportsFichiers_FichierCopiesNumeriques>);
            this._ImportsFichiers_FichierCouvertures = default(EntityRef<ImportsFichiers_FichierCouvertures>);
            this._ImportsFichiers_FichierErrone = default(EntityRef<ImportsFichiers_FichierErrone>);
            this._ImportsFichiers_FichierONIX = default(EntityRef<ImportsFichiers_FichierONIX>);
            this._ImportsFichiers_FichierONIXPapier = default(EntityRef<ImportsFichiers_FichierONIXPapier>);
            this._ImportsFichiers_FichierPeterLang = default(EntityRef<ImportsFichiers_FichierPeterLang>);
            this._ImportsFichiers_FichierTextes = default(EntityRef<ImportsFichiers_FichierTextes>);
            this._ImportsFichiers_MiniNotice = default(EntityRef<ImportsFichiers_MiniNotice>);
        }


        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt NOT NULL")]
		public byte IdFournisseur
		{
			get
			{
				return this._IdFournisseur;
			}
			set
			{
				if ((this._IdFournisseur != value))
				{
					if (this._Systeme_Fournisseur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFournisseur = value;
					this.SendPropertyChanged("IdFournisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdValise", DbType="Int")]
		public System.Nullable<int> IdValise
		{
			get
			{
				return this._IdValise;
			}
			set
			{
				if ((this._IdValise != value))
				{
					if (this._ImportsFichiers_Valise.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdValise = value;
					this.SendPropertyChanged("IdValise");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return this._Nom;
			}
			set
			{
				if ((this._Nom != value))
				{
					this.SendPropertyChanging();
					this._Nom = value;
					this.SendPropertyChanged("Nom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Taille", DbType="Int NOT NULL")]
		public int Taille
		{
			get
			{
				return this._Taille;
			}
			set
			{
				if ((this._Taille != value))
				{
					this.SendPropertyChanging();
					this._Taille = value;
					this.SendPropertyChanged("Taille");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandLivraison", DbType="DateTime NOT NULL")]
		public System.DateTime QuandLivraison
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandImport", DbType="DateTime NOT NULL")]
		public System.DateTime QuandImport
		{
			get
			{
				return this._QuandImport;
			}
			set
			{
				if ((this._QuandImport != value))
				{
					this.SendPropertyChanging();
					this._QuandImport = value;
					this.SendPropertyChanged("QuandImport");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MimeType", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string MimeType
		{
			get
			{
				return this._MimeType;
			}
			set
			{
				if ((this._MimeType != value))
				{
					this.SendPropertyChanging();
					this._MimeType = value;
					this.SendPropertyChanged("MimeType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Argumentaire_Fichier", Storage="_Blob_Argumentaire", ThisKey="Id", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<Blob_Argumentaire> Blob_Argumentaire
		{
			get
			{
				return this._Blob_Argumentaire;
			}
			set
			{
				this._Blob_Argumentaire.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_Fichier", Storage="_Blob_Image", ThisKey="Id", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<Blob_Image> Blob_Image
		{
			get
			{
				return this._Blob_Image;
			}
			set
			{
				this._Blob_Image.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TableDesMatieres_Fichier", Storage="_Blob_TableDesMatieres", ThisKey="Id", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<Blob_TableDesMatieres> Blob_TableDesMatieres
		{
			get
			{
				return this._Blob_TableDesMatieres;
			}
			set
			{
				this._Blob_TableDesMatieres.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleActionFichier_Fichier", Storage="_ImportsFichiers_ControleActionFichier", ThisKey="Id", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_ControleActionFichier> ImportsFichiers_ControleActionFichier
		{
			get
			{
				return this._ImportsFichiers_ControleActionFichier;
			}
			set
			{
				this._ImportsFichiers_ControleActionFichier.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fichier_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Fournisseur Systeme_Fournisseur
		{
			get
			{
				return this._Systeme_Fournisseur.Entity;
			}
			set
			{
				Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Fournisseur.Entity = null;
						previousValue.ImportsFichiers_Fichier.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier.Add(this);
						this._IdFournisseur = value.Id;
					}
					else
					{
						this._IdFournisseur = default(byte);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fichier_Valise", Storage="_ImportsFichiers_Valise", ThisKey="IdValise", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Valise ImportsFichiers_Valise
		{
			get
			{
				return this._ImportsFichiers_Valise.Entity;
			}
			set
			{
				ImportsFichiers_Valise previousValue = this._ImportsFichiers_Valise.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Valise.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_Valise.Entity = null;
						previousValue.ImportsFichiers_Fichier.Remove(this);
					}
					this._ImportsFichiers_Valise.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier.Add(this);
						this._IdValise = value.Id;
					}
					else
					{
						this._IdValise = default(Nullable<int>);
					}
					this.SendPropertyChanged("ImportsFichiers_Valise");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierClient_Fichier", Storage="_ImportsFichiers_FichierClient", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_FichierClient ImportsFichiers_FichierClient
		{
			get
			{
				return this._ImportsFichiers_FichierClient.Entity;
			}
			set
			{
				ImportsFichiers_FichierClient previousValue = this._ImportsFichiers_FichierClient.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierClient.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierClient.Entity = null;
						previousValue.ImportsFichiers_Fichier = null;
					}
					this._ImportsFichiers_FichierClient.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierClient");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierCopiesNumeriques_Fichier", Storage="_ImportsFichiers_FichierCopiesNumeriques", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_FichierCopiesNumeriques ImportsFichiers_FichierCopiesNumeriques
		{
			get
			{
				return this._ImportsFichiers_FichierCopiesNumeriques.Entity;
			}
			set
			{
				ImportsFichiers_FichierCopiesNumeriques previousValue = this._ImportsFichiers_FichierCopiesNumeriques.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierCopiesNumeriques.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierCopiesNumeriques.Entity = null;
						previousValue.ImportsFichiers_Fichier = null;
					}
					this._ImportsFichiers_FichierCopiesNumeriques.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierCopiesNumeriques");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierCouvertures_Fichier", Storage="_ImportsFichiers_FichierCouvertures", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_FichierCouvertures ImportsFichiers_FichierCouvertures
		{
			get
			{
				return this._ImportsFichiers_FichierCouvertures.Entity;
			}
			set
			{
				ImportsFichiers_FichierCouvertures previousValue = this._ImportsFichiers_FichierCouvertures.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierCouvertures.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierCouvertures.Entity = null;
						previousValue.ImportsFichiers_Fichier = null;
					}
					this._ImportsFichiers_FichierCouvertures.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierCouvertures");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierErrone_Fichier", Storage="_ImportsFichiers_FichierErrone", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_FichierErrone ImportsFichiers_FichierErrone
		{
			get
			{
				return this._ImportsFichiers_FichierErrone.Entity;
			}
			set
			{
				ImportsFichiers_FichierErrone previousValue = this._ImportsFichiers_FichierErrone.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierErrone.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierErrone.Entity = null;
						previousValue.ImportsFichiers_Fichier = null;
					}
					this._ImportsFichiers_FichierErrone.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierErrone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_Fichier", Storage="_ImportsFichiers_FichierONIX", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_FichierONIX ImportsFichiers_FichierONIX
		{
			get
			{
				return this._ImportsFichiers_FichierONIX.Entity;
			}
			set
			{
				ImportsFichiers_FichierONIX previousValue = this._ImportsFichiers_FichierONIX.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierONIX.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierONIX.Entity = null;
						previousValue.ImportsFichiers_Fichier = null;
					}
					this._ImportsFichiers_FichierONIX.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierONIX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXPapier_Fichier", Storage="_ImportsFichiers_FichierONIXPapier", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_FichierONIXPapier ImportsFichiers_FichierONIXPapier
		{
			get
			{
				return this._ImportsFichiers_FichierONIXPapier.Entity;
			}
			set
			{
				ImportsFichiers_FichierONIXPapier previousValue = this._ImportsFichiers_FichierONIXPapier.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierONIXPapier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierONIXPapier.Entity = null;
						previousValue.ImportsFichiers_Fichier = null;
					}
					this._ImportsFichiers_FichierONIXPapier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierONIXPapier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierPeterLang_Fichier", Storage="_ImportsFichiers_FichierPeterLang", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_FichierPeterLang ImportsFichiers_FichierPeterLang
		{
			get
			{
				return this._ImportsFichiers_FichierPeterLang.Entity;
			}
			set
			{
				ImportsFichiers_FichierPeterLang previousValue = this._ImportsFichiers_FichierPeterLang.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierPeterLang.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierPeterLang.Entity = null;
						previousValue.ImportsFichiers_Fichier = null;
					}
					this._ImportsFichiers_FichierPeterLang.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierPeterLang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierTextes_Fichier", Storage="_ImportsFichiers_FichierTextes", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_FichierTextes ImportsFichiers_FichierTextes
		{
			get
			{
				return this._ImportsFichiers_FichierTextes.Entity;
			}
			set
			{
				ImportsFichiers_FichierTextes previousValue = this._ImportsFichiers_FichierTextes.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierTextes.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierTextes.Entity = null;
						previousValue.ImportsFichiers_Fichier = null;
					}
					this._ImportsFichiers_FichierTextes.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierTextes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNotice_Fichier", Storage="_ImportsFichiers_MiniNotice", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_MiniNotice ImportsFichiers_MiniNotice
		{
			get
			{
				return this._ImportsFichiers_MiniNotice.Entity;
			}
			set
			{
				ImportsFichiers_MiniNotice previousValue = this._ImportsFichiers_MiniNotice.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_MiniNotice.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_MiniNotice.Entity = null;
						previousValue.ImportsFichiers_Fichier = null;
					}
					this._ImportsFichiers_MiniNotice.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Fichier = this;
					}
					this.SendPropertyChanged("ImportsFichiers_MiniNotice");
				}
			}
		}


        public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        protected virtual void SendPropertyChanged(String propertyName) {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
		
		private void attach_Blob_Argumentaire(Blob_Argumentaire entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Fichier = this;
		}
		
		private void detach_Blob_Argumentaire(Blob_Argumentaire entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Fichier = null;
		}
		
		private void attach_Blob_Image(Blob_Image entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Fichier = this;
		}
		
		private void detach_Blob_Image(Blob_Image entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Fichier = null;
		}
		
		private void attach_Blob_TableDesMatieres(Blob_TableDesMatieres entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Fichier = this;
		}
		
		private void detach_Blob_TableDesMatieres(Blob_TableDesMatieres entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Fichier = null;
		}
		
		private void attach_ImportsFichiers_ControleActionFichier(ImportsFichiers_ControleActionFichier entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Fichier = this;
		}
		
		private void detach_ImportsFichiers_ControleActionFichier(ImportsFichiers_ControleActionFichier entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Fichier = null;
		}
	}
}
