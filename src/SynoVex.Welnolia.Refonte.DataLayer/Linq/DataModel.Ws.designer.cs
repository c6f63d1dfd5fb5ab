namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Ws.DroitUtilisation")]
	public class Ws_DroitUtilisation : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _ApplicationId;
		
		private int _UtilisateurId;
		
		private System.DateTime _DateCreation;
		
		private EntitySet<Ws_Authentification> _Ws_Authentification;
		
		private EntityRef<Ws_Application> _Ws_Application;
		
		private EntityRef<Ws_Utilisateur> _Ws_Utilisateur;
		
		public Ws_DroitUtilisation()
		{
			this._Ws_Authentification = new EntitySet<Ws_Authentification>(new Action<Ws_Authentification>(this.attach_Ws_Authentification), new Action<Ws_Authentification>(this.detach_Ws_Authentification));
			this._Ws_Application = default(EntityRef<Ws_Application>);
			this._Ws_Utilisateur = default(EntityRef<Ws_Utilisateur>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationId", DbType="Int NOT NULL")]
		public int ApplicationId
		{
			get
			{
				return this._ApplicationId;
			}
			set
			{
				if ((this._ApplicationId != value))
				{
					if (this._Ws_Application.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ApplicationId = value;
					this.SendPropertyChanged("ApplicationId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UtilisateurId", DbType="Int NOT NULL")]
		public int UtilisateurId
		{
			get
			{
				return this._UtilisateurId;
			}
			set
			{
				if ((this._UtilisateurId != value))
				{
					if (this._Ws_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UtilisateurId = value;
					this.SendPropertyChanged("UtilisateurId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				if ((this._DateCreation != value))
				{
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Authentification_DroitUtilisation", Storage="_Ws_Authentification", ThisKey="Id", OtherKey="DroitUtilisationId", DeleteRule="NO ACTION")]
		public EntitySet<Ws_Authentification> Ws_Authentification
		{
			get
			{
				return this._Ws_Authentification;
			}
			set
			{
				this._Ws_Authentification.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DroitUtilisation_Application", Storage="_Ws_Application", ThisKey="ApplicationId", OtherKey="Id", IsForeignKey=true)]
		public Ws_Application Ws_Application
		{
			get
			{
				return this._Ws_Application.Entity;
			}
			set
			{
				Ws_Application previousValue = this._Ws_Application.Entity;
				if (((previousValue != value) 
							|| (this._Ws_Application.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Ws_Application.Entity = null;
						previousValue.Ws_DroitUtilisation.Remove(this);
					}
					this._Ws_Application.Entity = value;
					if ((value != null))
					{
						value.Ws_DroitUtilisation.Add(this);
						this._ApplicationId = value.Id;
					}
					else
					{
						this._ApplicationId = default(int);
					}
					this.SendPropertyChanged("Ws_Application");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DroitUtilisation_Utilisateur", Storage="_Ws_Utilisateur", ThisKey="UtilisateurId", OtherKey="Id", IsForeignKey=true)]
		public Ws_Utilisateur Ws_Utilisateur
		{
			get
			{
				return this._Ws_Utilisateur.Entity;
			}
			set
			{
				Ws_Utilisateur previousValue = this._Ws_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Ws_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Ws_Utilisateur.Entity = null;
						previousValue.Ws_DroitUtilisation.Remove(this);
					}
					this._Ws_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Ws_DroitUtilisation.Add(this);
						this._UtilisateurId = value.Id;
					}
					else
					{
						this._UtilisateurId = default(int);
					}
					this.SendPropertyChanged("Ws_Utilisateur");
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
		
		private void attach_Ws_Authentification(Ws_Authentification entity)
		{
			this.SendPropertyChanging();
			entity.Ws_DroitUtilisation = this;
		}
		
		private void detach_Ws_Authentification(Ws_Authentification entity)
		{
			this.SendPropertyChanging();
			entity.Ws_DroitUtilisation = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Ws.FormeCategorieJuridique")]
	public class Ws_FormeCategorieJuridique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _IdFormeJuridique;
		
		private byte _IdCategorieJuridique;
		
		private EntityRef<Societe_CategorieJuridique> _Societe_CategorieJuridique;
		
		private EntityRef<Societe_FormeJuridique> _Societe_FormeJuridique;
		
		public Ws_FormeCategorieJuridique()
		{
			this._Societe_CategorieJuridique = default(EntityRef<Societe_CategorieJuridique>);
			this._Societe_FormeJuridique = default(EntityRef<Societe_FormeJuridique>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFormeJuridique", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdFormeJuridique
		{
			get
			{
				return this._IdFormeJuridique;
			}
			set
			{
				if ((this._IdFormeJuridique != value))
				{
					if (this._Societe_FormeJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFormeJuridique = value;
					this.SendPropertyChanged("IdFormeJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorieJuridique", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte IdCategorieJuridique
		{
			get
			{
				return this._IdCategorieJuridique;
			}
			set
			{
				if ((this._IdCategorieJuridique != value))
				{
					if (this._Societe_CategorieJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategorieJuridique = value;
					this.SendPropertyChanged("IdCategorieJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActivitePrincipaleEdition_CategorieJuridique", Storage="_Societe_CategorieJuridique", ThisKey="IdCategorieJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_CategorieJuridique Societe_CategorieJuridique
		{
			get
			{
				return this._Societe_CategorieJuridique.Entity;
			}
			set
			{
				Societe_CategorieJuridique previousValue = this._Societe_CategorieJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Societe_CategorieJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_CategorieJuridique.Entity = null;
						previousValue.Ws_FormeCategorieJuridique.Remove(this);
					}
					this._Societe_CategorieJuridique.Entity = value;
					if ((value != null))
					{
						value.Ws_FormeCategorieJuridique.Add(this);
						this._IdCategorieJuridique = value.Id;
					}
					else
					{
						this._IdCategorieJuridique = default(byte);
					}
					this.SendPropertyChanged("Societe_CategorieJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActivitePrincipaleEdition_FormeJuridique", Storage="_Societe_FormeJuridique", ThisKey="IdFormeJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_FormeJuridique Societe_FormeJuridique
		{
			get
			{
				return this._Societe_FormeJuridique.Entity;
			}
			set
			{
				Societe_FormeJuridique previousValue = this._Societe_FormeJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Societe_FormeJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_FormeJuridique.Entity = null;
						previousValue.Ws_FormeCategorieJuridique.Remove(this);
					}
					this._Societe_FormeJuridique.Entity = value;
					if ((value != null))
					{
						value.Ws_FormeCategorieJuridique.Add(this);
						this._IdFormeJuridique = value.Id;
					}
					else
					{
						this._IdFormeJuridique = default(short);
					}
					this.SendPropertyChanged("Societe_FormeJuridique");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Ws.Request")]
	public class Ws_Request : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _AuthentificationId;
		
		private System.Nullable<int> _FormType;
		
		private string _IdExterne;
		
		private string _RequestContent;
		
		private System.DateTime _DateCreation;

		private EntityRef<Ws_Authentification> _Ws_Authentification;
		
		private EntitySet<Ws_Response> _Ws_Response;

		public Ws_Request()
		{
			this._Ws_Authentification = default(EntityRef<Ws_Authentification>);
			this._Ws_Response = new EntitySet<Ws_Response>(new Action<Ws_Response>(this.attach_Ws_Response), new Action<Ws_Response>(this.detach_Ws_Response));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AuthentificationId", DbType="Int")]
		public System.Nullable<int> AuthentificationId
		{
			get
			{
				return this._AuthentificationId;
			}
			set
			{
				if ((this._AuthentificationId != value))
				{
					if (this._Ws_Authentification.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AuthentificationId = value;
					this.SendPropertyChanged("AuthentificationId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormType", DbType="Int")]
		public System.Nullable<int> FormType
		{
			get
			{
				return this._FormType;
			}
			set
			{
				if ((this._FormType != value))
				{
					this.SendPropertyChanging();
					this._FormType = value;
					this.SendPropertyChanged("FormType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdExterne", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string IdExterne
		{
			get
			{
				return this._IdExterne;
			}
			set
			{
				if ((this._IdExterne != value))
				{
					this.SendPropertyChanging();
					this._IdExterne = value;
					this.SendPropertyChanged("IdExterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestContent", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string RequestContent
		{
			get
			{
				return this._RequestContent;
			}
			set
			{
				if ((this._RequestContent != value))
				{
					this.SendPropertyChanging();
					this._RequestContent = value;
					this.SendPropertyChanged("RequestContent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				if ((this._DateCreation != value))
				{
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Request_Authentification", Storage="_Ws_Authentification", ThisKey="AuthentificationId", OtherKey="Id", IsForeignKey=true)]
		public Ws_Authentification Ws_Authentification
		{
			get
			{
				return this._Ws_Authentification.Entity;
			}
			set
			{
				Ws_Authentification previousValue = this._Ws_Authentification.Entity;
				if (((previousValue != value) 
							|| (this._Ws_Authentification.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Ws_Authentification.Entity = null;
						previousValue.Ws_Request.Remove(this);
					}
					this._Ws_Authentification.Entity = value;
					if ((value != null))
					{
						value.Ws_Request.Add(this);
						this._AuthentificationId = value.Id;
					}
					else
					{
						this._AuthentificationId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Ws_Authentification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Response_Request", Storage="_Ws_Response", ThisKey="Id", OtherKey="RequestId", DeleteRule="NO ACTION")]
		public EntitySet<Ws_Response> Ws_Response
		{
			get
			{
				return this._Ws_Response;
			}
			set
			{
				this._Ws_Response.Assign(value);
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
		
		private void attach_Ws_Response(Ws_Response entity)
		{
			this.SendPropertyChanging();
			entity.Ws_Request = this;
		}
		
		private void detach_Ws_Response(Ws_Response entity)
		{
			this.SendPropertyChanging();
			entity.Ws_Request = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Ws.Response")]
	public class Ws_Response : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _RequestId;
		
		private int _ResponseStatut;
		
		private string _ResponseContent;
		
		private System.DateTime _DateCreation;

		private EntityRef<Ws_Request> _Ws_Request;
		
		public Ws_Response()
		{
			this._Ws_Request = default(EntityRef<Ws_Request>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestId", DbType="Int")]
		public System.Nullable<int> RequestId
		{
			get
			{
				return this._RequestId;
			}
			set
			{
				if ((this._RequestId != value))
				{
					if (this._Ws_Request.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RequestId = value;
					this.SendPropertyChanged("RequestId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponseStatut", DbType="Int NOT NULL")]
		public int ResponseStatut
		{
			get
			{
				return this._ResponseStatut;
			}
			set
			{
				if ((this._ResponseStatut != value))
				{
					this.SendPropertyChanging();
					this._ResponseStatut = value;
					this.SendPropertyChanged("ResponseStatut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponseContent", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ResponseContent
		{
			get
			{
				return this._ResponseContent;
			}
			set
			{
				if ((this._ResponseContent != value))
				{
					this.SendPropertyChanging();
					this._ResponseContent = value;
					this.SendPropertyChanged("ResponseContent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				if ((this._DateCreation != value))
				{
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Response_Request", Storage="_Ws_Request", ThisKey="RequestId", OtherKey="Id", IsForeignKey=true)]
		public Ws_Request Ws_Request
		{
			get
			{
				return this._Ws_Request.Entity;
			}
			set
			{
				Ws_Request previousValue = this._Ws_Request.Entity;
				if (((previousValue != value) 
							|| (this._Ws_Request.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Ws_Request.Entity = null;
						previousValue.Ws_Response.Remove(this);
					}
					this._Ws_Request.Entity = value;
					if ((value != null))
					{
						value.Ws_Response.Add(this);
						this._RequestId = value.Id;
					}
					else
					{
						this._RequestId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Ws_Request");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Ws.Utilisateur")]
	public class Ws_Utilisateur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nom;
		
		private string _PrivateKey;
		
		private EntitySet<Ws_DroitUtilisation> _Ws_DroitUtilisation;
		
		public Ws_Utilisateur()
		{
			this._Ws_DroitUtilisation = new EntitySet<Ws_DroitUtilisation>(new Action<Ws_DroitUtilisation>(this.attach_Ws_DroitUtilisation), new Action<Ws_DroitUtilisation>(this.detach_Ws_DroitUtilisation));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrivateKey", DbType="VarChar(200)")]
		public string PrivateKey
		{
			get
			{
				return this._PrivateKey;
			}
			set
			{
				if ((this._PrivateKey != value))
				{
					this.SendPropertyChanging();
					this._PrivateKey = value;
					this.SendPropertyChanged("PrivateKey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DroitUtilisation_Utilisateur", Storage="_Ws_DroitUtilisation", ThisKey="Id", OtherKey="UtilisateurId", DeleteRule="NO ACTION")]
		public EntitySet<Ws_DroitUtilisation> Ws_DroitUtilisation
		{
			get
			{
				return this._Ws_DroitUtilisation;
			}
			set
			{
				this._Ws_DroitUtilisation.Assign(value);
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
		
		private void attach_Ws_DroitUtilisation(Ws_DroitUtilisation entity)
		{
			this.SendPropertyChanging();
			entity.Ws_Utilisateur = this;
		}
		
		private void detach_Ws_DroitUtilisation(Ws_DroitUtilisation entity)
		{
			this.SendPropertyChanging();
			entity.Ws_Utilisateur = null;
		}
	}
}
#pragma warning restore 1591
