namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.PrixLitteraireObtenu")]
	public class Auteur_PrixLitteraireObtenu : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAuteur;
		
		private System.Nullable<short> _IdPrixLitteraire;
		
		private byte _IdPrixLitteraireCode;
		
		private string _Nom;
		
		private string _DateAttribution;
		
		private int _IdPays;

		private EntityRef<Auteur_Auteur> _Auteur_Auteur;
		
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<Global_PrixLitteraire> _Global_PrixLitteraire;
		
		private EntityRef<Global_PrixLitteraireCode> _Global_PrixLitteraireCode;

		public Auteur_PrixLitteraireObtenu()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._Global_PrixLitteraire = default(EntityRef<Global_PrixLitteraire>);
			this._Global_PrixLitteraireCode = default(EntityRef<Global_PrixLitteraireCode>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int NOT NULL")]
		public int IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				if ((this._IdAuteur != value))
				{
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPrixLitteraire", DbType="SmallInt")]
		public System.Nullable<short> IdPrixLitteraire
		{
			get
			{
				return this._IdPrixLitteraire;
			}
			set
			{
				if ((this._IdPrixLitteraire != value))
				{
					if (this._Global_PrixLitteraire.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPrixLitteraire = value;
					this.SendPropertyChanged("IdPrixLitteraire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPrixLitteraireCode", DbType="TinyInt NOT NULL")]
		public byte IdPrixLitteraireCode
		{
			get
			{
				return this._IdPrixLitteraireCode;
			}
			set
			{
				if ((this._IdPrixLitteraireCode != value))
				{
					if (this._Global_PrixLitteraireCode.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPrixLitteraireCode = value;
					this.SendPropertyChanged("IdPrixLitteraireCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateAttribution", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string DateAttribution
		{
			get
			{
				return this._DateAttribution;
			}
			set
			{
				if ((this._DateAttribution != value))
				{
					this.SendPropertyChanging();
					this._DateAttribution = value;
					this.SendPropertyChanged("DateAttribution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPays", DbType="Int NOT NULL")]
		public int IdPays
		{
			get
			{
				return this._IdPays;
			}
			set
			{
				if ((this._IdPays != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPays = value;
					this.SendPropertyChanged("IdPays");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_Auteur.Entity = null;
						previousValue.Auteur_PrixLitteraireObtenu.Remove(this);
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_PrixLitteraireObtenu.Add(this);
						this._IdAuteur = value.Id;
					}
					else
					{
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_Pays", Storage="_Global_Localite", ThisKey="IdPays", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Auteur_PrixLitteraireObtenu.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Auteur_PrixLitteraireObtenu.Add(this);
						this._IdPays = value.Id;
					}
					else
					{
						this._IdPays = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_PrixLitteraire", Storage="_Global_PrixLitteraire", ThisKey="IdPrixLitteraire", OtherKey="Id", IsForeignKey=true)]
		public Global_PrixLitteraire Global_PrixLitteraire
		{
			get
			{
				return this._Global_PrixLitteraire.Entity;
			}
			set
			{
				Global_PrixLitteraire previousValue = this._Global_PrixLitteraire.Entity;
				if (((previousValue != value) 
							|| (this._Global_PrixLitteraire.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_PrixLitteraire.Entity = null;
						previousValue.Auteur_PrixLitteraireObtenu.Remove(this);
					}
					this._Global_PrixLitteraire.Entity = value;
					if ((value != null))
					{
						value.Auteur_PrixLitteraireObtenu.Add(this);
						this._IdPrixLitteraire = value.Id;
					}
					else
					{
						this._IdPrixLitteraire = default(Nullable<short>);
					}
					this.SendPropertyChanged("Global_PrixLitteraire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_PrixLitteraireCode", Storage="_Global_PrixLitteraireCode", ThisKey="IdPrixLitteraireCode", OtherKey="Id", IsForeignKey=true)]
		public Global_PrixLitteraireCode Global_PrixLitteraireCode
		{
			get
			{
				return this._Global_PrixLitteraireCode.Entity;
			}
			set
			{
				Global_PrixLitteraireCode previousValue = this._Global_PrixLitteraireCode.Entity;
				if (((previousValue != value) 
							|| (this._Global_PrixLitteraireCode.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_PrixLitteraireCode.Entity = null;
						previousValue.Auteur_PrixLitteraireObtenu.Remove(this);
					}
					this._Global_PrixLitteraireCode.Entity = value;
					if ((value != null))
					{
						value.Auteur_PrixLitteraireObtenu.Add(this);
						this._IdPrixLitteraireCode = value.Id;
					}
					else
					{
						this._IdPrixLitteraireCode = default(byte);
					}
					this.SendPropertyChanged("Global_PrixLitteraireCode");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.RoleContribution")]
	public class Auteur_RoleContribution : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private EntitySet<Auteur_CodeContribution> _Auteur_CodeContribution;

		public Auteur_RoleContribution()
		{
			this._Auteur_CodeContribution = new EntitySet<Auteur_CodeContribution>(new Action<Auteur_CodeContribution>(this.attach_Auteur_CodeContribution), new Action<Auteur_CodeContribution>(this.detach_Auteur_CodeContribution));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CodeContribution_RoleContribution", Storage="_Auteur_CodeContribution", ThisKey="Id", OtherKey="IdRoleContribution", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_CodeContribution> Auteur_CodeContribution
		{
			get
			{
				return this._Auteur_CodeContribution;
			}
			set
			{
				this._Auteur_CodeContribution.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Auteur_CodeContribution(Auteur_CodeContribution entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_RoleContribution = this;
		}
		
		private void detach_Auteur_CodeContribution(Auteur_CodeContribution entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_RoleContribution = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.TypeLiaison")]
	public class Auteur_TypeLiaison : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		
		private System.Nullable<byte> _IdInverse;
		
		private short _Rang;

		private EntitySet<Auteur_Liaison> _Auteur_Liaison;
		
		private EntityRef<Auteur_TypeLiaison> _IdInverseAuteur_TypeLiaison;
		
		private EntitySet<Auteur_TypeLiaison> _TypeLiaison_TypeLiaison;

		public Auteur_TypeLiaison()
		{
			this._Auteur_Liaison = new EntitySet<Auteur_Liaison>(new Action<Auteur_Liaison>(this.attach_Auteur_Liaison), new Action<Auteur_Liaison>(this.detach_Auteur_Liaison));
			this._IdInverseAuteur_TypeLiaison = default(EntityRef<Auteur_TypeLiaison>);
			this._TypeLiaison_TypeLiaison = new EntitySet<Auteur_TypeLiaison>(new Action<Auteur_TypeLiaison>(this.attach_TypeLiaison_TypeLiaison), new Action<Auteur_TypeLiaison>(this.detach_TypeLiaison_TypeLiaison));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdInverse", DbType="TinyInt")]
		public System.Nullable<byte> IdInverse
		{
			get
			{
				return this._IdInverse;
			}
			set
			{
				if ((this._IdInverse != value))
				{
					if (this._IdInverseAuteur_TypeLiaison.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdInverse = value;
					this.SendPropertyChanged("IdInverse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_TypeLiaison", Storage="_Auteur_Liaison", ThisKey="Id", OtherKey="IdTypeLiaison", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_Liaison> Auteur_Liaison
		{
			get
			{
				return this._Auteur_Liaison;
			}
			set
			{
				this._Auteur_Liaison.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TypeLiaison_TypeLiaison", Storage="_IdInverseAuteur_TypeLiaison", ThisKey="IdInverse", OtherKey="Id", IsForeignKey=true)]
		public Auteur_TypeLiaison IdInverseAuteur_TypeLiaison
		{
			get
			{
				return this._IdInverseAuteur_TypeLiaison.Entity;
			}
			set
			{
				Auteur_TypeLiaison previousValue = this._IdInverseAuteur_TypeLiaison.Entity;
				if (((previousValue != value) 
							|| (this._IdInverseAuteur_TypeLiaison.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdInverseAuteur_TypeLiaison.Entity = null;
						previousValue.TypeLiaison_TypeLiaison.Remove(this);
					}
					this._IdInverseAuteur_TypeLiaison.Entity = value;
					if ((value != null))
					{
						value.TypeLiaison_TypeLiaison.Add(this);
						this._IdInverse = value.Id;
					}
					else
					{
						this._IdInverse = default(Nullable<byte>);
					}
					this.SendPropertyChanged("IdInverseAuteur_TypeLiaison");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TypeLiaison_TypeLiaison", Storage="_TypeLiaison_TypeLiaison", ThisKey="Id", OtherKey="IdInverse", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_TypeLiaison> TypeLiaison_TypeLiaison
		{
			get
			{
				return this._TypeLiaison_TypeLiaison;
			}
			set
			{
				this._TypeLiaison_TypeLiaison.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Auteur_Liaison(Auteur_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_TypeLiaison = this;
		}
		
		private void detach_Auteur_Liaison(Auteur_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_TypeLiaison = null;
		}
		
		private void attach_TypeLiaison_TypeLiaison(Auteur_TypeLiaison entity)
		{
			this.SendPropertyChanging();
			entity.IdInverseAuteur_TypeLiaison = this;
		}
		
		private void detach_TypeLiaison_TypeLiaison(Auteur_TypeLiaison entity)
		{
			this.SendPropertyChanging();
			entity.IdInverseAuteur_TypeLiaison = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Blob.CategorieBlob")]
	public class Blob_CategorieBlob : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		private byte _Rang;

		private EntitySet<Blob_Argumentaire> _Blob_Argumentaire;
		
		private EntitySet<Blob_Image> _Blob_Image;
		
		private EntitySet<Blob_TableDesMatieres> _Blob_TableDesMatieres;

		public Blob_CategorieBlob()
		{
			this._Blob_Argumentaire = new EntitySet<Blob_Argumentaire>(new Action<Blob_Argumentaire>(this.attach_Blob_Argumentaire), new Action<Blob_Argumentaire>(this.detach_Blob_Argumentaire));
			this._Blob_Image = new EntitySet<Blob_Image>(new Action<Blob_Image>(this.attach_Blob_Image), new Action<Blob_Image>(this.detach_Blob_Image));
			this._Blob_TableDesMatieres = new EntitySet<Blob_TableDesMatieres>(new Action<Blob_TableDesMatieres>(this.attach_Blob_TableDesMatieres), new Action<Blob_TableDesMatieres>(this.detach_Blob_TableDesMatieres));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Argumentaire_CategorieBlob", Storage="_Blob_Argumentaire", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_CategorieBlob", Storage="_Blob_Image", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TableDesMatieres_CategorieBlob", Storage="_Blob_TableDesMatieres", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_Blob_Argumentaire(Blob_Argumentaire entity)
		{
			this.SendPropertyChanging();
			entity.Blob_CategorieBlob = this;
		}
		
		private void detach_Blob_Argumentaire(Blob_Argumentaire entity)
		{
			this.SendPropertyChanging();
			entity.Blob_CategorieBlob = null;
		}
		
		private void attach_Blob_Image(Blob_Image entity)
		{
			this.SendPropertyChanging();
			entity.Blob_CategorieBlob = this;
		}
		
		private void detach_Blob_Image(Blob_Image entity)
		{
			this.SendPropertyChanging();
			entity.Blob_CategorieBlob = null;
		}
		
		private void attach_Blob_TableDesMatieres(Blob_TableDesMatieres entity)
		{
			this.SendPropertyChanging();
			entity.Blob_CategorieBlob = this;
		}
		
		private void detach_Blob_TableDesMatieres(Blob_TableDesMatieres entity)
		{
			this.SendPropertyChanging();
			entity.Blob_CategorieBlob = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Blob.LienImageArgumentaire")]
	public class Blob_LienImageArgumentaire : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdArgumentaire;
		
		private int _IdImage;

		private EntityRef<Blob_Argumentaire> _Blob_Argumentaire;
		
		private EntityRef<Blob_Image> _Blob_Image;

		public Blob_LienImageArgumentaire()
		{
			this._Blob_Argumentaire = default(EntityRef<Blob_Argumentaire>);
			this._Blob_Image = default(EntityRef<Blob_Image>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdArgumentaire", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdArgumentaire
		{
			get
			{
				return this._IdArgumentaire;
			}
			set
			{
				if ((this._IdArgumentaire != value))
				{
					if (this._Blob_Argumentaire.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdArgumentaire = value;
					this.SendPropertyChanged("IdArgumentaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdImage", DbType="Int NOT NULL")]
		public int IdImage
		{
			get
			{
				return this._IdImage;
			}
			set
			{
				if ((this._IdImage != value))
				{
					if (this._Blob_Image.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdImage = value;
					this.SendPropertyChanged("IdImage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienImageArgumentaire_Argumentaire", Storage="_Blob_Argumentaire", ThisKey="IdArgumentaire", OtherKey="Id", IsForeignKey=true)]
		public Blob_Argumentaire Blob_Argumentaire
		{
			get
			{
				return this._Blob_Argumentaire.Entity;
			}
			set
			{
				Blob_Argumentaire previousValue = this._Blob_Argumentaire.Entity;
				if (((previousValue != value) 
							|| (this._Blob_Argumentaire.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_Argumentaire.Entity = null;
						previousValue.Blob_LienImageArgumentaire = null;
					}
					this._Blob_Argumentaire.Entity = value;
					if ((value != null))
					{
						value.Blob_LienImageArgumentaire = this;
						this._IdArgumentaire = value.Id;
					}
					else
					{
						this._IdArgumentaire = default(int);
					}
					this.SendPropertyChanged("Blob_Argumentaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienImageArgumentaire_Image", Storage="_Blob_Image", ThisKey="IdImage", OtherKey="Id", IsForeignKey=true)]
		public Blob_Image Blob_Image
		{
			get
			{
				return this._Blob_Image.Entity;
			}
			set
			{
				Blob_Image previousValue = this._Blob_Image.Entity;
				if (((previousValue != value) 
							|| (this._Blob_Image.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_Image.Entity = null;
						previousValue.Blob_LienImageArgumentaire.Remove(this);
					}
					this._Blob_Image.Entity = value;
					if ((value != null))
					{
						value.Blob_LienImageArgumentaire.Add(this);
						this._IdImage = value.Id;
					}
					else
					{
						this._IdImage = default(int);
					}
					this.SendPropertyChanged("Blob_Image");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
