namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.CodeContribution")]
	public class Auteur_CodeContribution : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private string _LibelleMdrFr;
		
		private string _LibelleMdrVoyelleFr;
		
		private bool _LibelleMdrVide;
		
		private short _Rang;
		
		private byte _IdRoleContribution;
		
		private System.Nullable<short> _IdGenreOeuvre;
		
		private string _Abbrev;
		
		private EntityRef<Auteur_RoleContribution> _Auteur_RoleContribution;
		
		private EntitySet<Enregistrement_RacineEditorialeRevueLiaisonAuteur> _Enregistrement_RacineEditorialeRevueLiaisonAuteur;
		
		private EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> _Enregistrement_RedactionTitreLiaisonAuteur;
		
		private EntitySet<Oeuvre_LiaisonAuteur> _Oeuvre_LiaisonAuteur;
		
		private EntitySet<Onix_List17_Contributeur> _Onix_List17_Contributeur;

		private EntitySet<Serie_LiaisonAuteur> _Serie_LiaisonAuteur;
		
		public Auteur_CodeContribution()
		{
			this._Auteur_RoleContribution = default(EntityRef<Auteur_RoleContribution>);
			this._Enregistrement_RacineEditorialeRevueLiaisonAuteur = new EntitySet<Enregistrement_RacineEditorialeRevueLiaisonAuteur>(new Action<Enregistrement_RacineEditorialeRevueLiaisonAuteur>(this.attach_Enregistrement_RacineEditorialeRevueLiaisonAuteur), new Action<Enregistrement_RacineEditorialeRevueLiaisonAuteur>(this.detach_Enregistrement_RacineEditorialeRevueLiaisonAuteur));
			this._Enregistrement_RedactionTitreLiaisonAuteur = new EntitySet<Enregistrement_RedactionTitreLiaisonAuteur>(new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.attach_Enregistrement_RedactionTitreLiaisonAuteur), new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.detach_Enregistrement_RedactionTitreLiaisonAuteur));
			this._Oeuvre_LiaisonAuteur = new EntitySet<Oeuvre_LiaisonAuteur>(new Action<Oeuvre_LiaisonAuteur>(this.attach_Oeuvre_LiaisonAuteur), new Action<Oeuvre_LiaisonAuteur>(this.detach_Oeuvre_LiaisonAuteur));
			this._Onix_List17_Contributeur = new EntitySet<Onix_List17_Contributeur>(new Action<Onix_List17_Contributeur>(this.attach_Onix_List17_Contributeur), new Action<Onix_List17_Contributeur>(this.detach_Onix_List17_Contributeur));
			this._Serie_LiaisonAuteur = new EntitySet<Serie_LiaisonAuteur>(new Action<Serie_LiaisonAuteur>(this.attach_Serie_LiaisonAuteur), new Action<Serie_LiaisonAuteur>(this.detach_Serie_LiaisonAuteur));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(3) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleMdrFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string LibelleMdrFr
		{
			get
			{
				return this._LibelleMdrFr;
			}
			set
			{
				if ((this._LibelleMdrFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleMdrFr = value;
					this.SendPropertyChanged("LibelleMdrFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleMdrVoyelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string LibelleMdrVoyelleFr
		{
			get
			{
				return this._LibelleMdrVoyelleFr;
			}
			set
			{
				if ((this._LibelleMdrVoyelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleMdrVoyelleFr = value;
					this.SendPropertyChanged("LibelleMdrVoyelleFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleMdrVide", DbType="Bit NOT NULL")]
		public bool LibelleMdrVide
		{
			get
			{
				return this._LibelleMdrVide;
			}
			set
			{
				if ((this._LibelleMdrVide != value))
				{
					this.SendPropertyChanging();
					this._LibelleMdrVide = value;
					this.SendPropertyChanged("LibelleMdrVide");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRoleContribution", DbType="TinyInt NOT NULL")]
		public byte IdRoleContribution
		{
			get
			{
				return this._IdRoleContribution;
			}
			set
			{
				if ((this._IdRoleContribution != value))
				{
					if (this._Auteur_RoleContribution.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRoleContribution = value;
					this.SendPropertyChanged("IdRoleContribution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenreOeuvre", DbType="SmallInt")]
		public System.Nullable<short> IdGenreOeuvre
		{
			get
			{
				return this._IdGenreOeuvre;
			}
			set
			{
				if ((this._IdGenreOeuvre != value))
				{
					this.SendPropertyChanging();
					this._IdGenreOeuvre = value;
					this.SendPropertyChanged("IdGenreOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Abbrev", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Abbrev
		{
			get
			{
				return this._Abbrev;
			}
			set
			{
				if ((this._Abbrev != value))
				{
					this.SendPropertyChanging();
					this._Abbrev = value;
					this.SendPropertyChanged("Abbrev");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CodeContribution_RoleContribution", Storage="_Auteur_RoleContribution", ThisKey="IdRoleContribution", OtherKey="Id", IsForeignKey=true)]
		public Auteur_RoleContribution Auteur_RoleContribution
		{
			get
			{
				return this._Auteur_RoleContribution.Entity;
			}
			set
			{
				Auteur_RoleContribution previousValue = this._Auteur_RoleContribution.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_RoleContribution.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_RoleContribution.Entity = null;
						previousValue.Auteur_CodeContribution.Remove(this);
					}
					this._Auteur_RoleContribution.Entity = value;
					if ((value != null))
					{
						value.Auteur_CodeContribution.Add(this);
						this._IdRoleContribution = value.Id;
					}
					else
					{
						this._IdRoleContribution = default(byte);
					}
					this.SendPropertyChanged("Auteur_RoleContribution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditorialeRevueLiaisonAuteur_CodeContribution", Storage="_Enregistrement_RacineEditorialeRevueLiaisonAuteur", ThisKey="Id", OtherKey="IdCodeContribution", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RacineEditorialeRevueLiaisonAuteur> Enregistrement_RacineEditorialeRevueLiaisonAuteur
		{
			get
			{
				return this._Enregistrement_RacineEditorialeRevueLiaisonAuteur;
			}
			set
			{
				this._Enregistrement_RacineEditorialeRevueLiaisonAuteur.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitreLiaisonAuteur_CodeContribution", Storage="_Enregistrement_RedactionTitreLiaisonAuteur", ThisKey="Id", OtherKey="IdCodeContribution", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> Enregistrement_RedactionTitreLiaisonAuteur
		{
			get
			{
				return this._Enregistrement_RedactionTitreLiaisonAuteur;
			}
			set
			{
				this._Enregistrement_RedactionTitreLiaisonAuteur.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_CodeContribution", Storage="_Oeuvre_LiaisonAuteur", ThisKey="Id", OtherKey="IdCodeContribution", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonAuteur> Oeuvre_LiaisonAuteur
		{
			get
			{
				return this._Oeuvre_LiaisonAuteur;
			}
			set
			{
				this._Oeuvre_LiaisonAuteur.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OnixList17_Contributeur.FK_List17_Contributeur_CodeContribution", Storage="_Onix_List17_Contributeur", ThisKey="Id", OtherKey="IdCodeContribution", DeleteRule="NO ACTION")]
		public EntitySet<Onix_List17_Contributeur> Onix_List17_Contributeur
		{
			get
			{
				return this._Onix_List17_Contributeur;
			}
			set
			{
				this._Onix_List17_Contributeur.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_CodeContribution", Storage="_Serie_LiaisonAuteur", ThisKey="Id", OtherKey="IdCodeContribution", DeleteRule="NO ACTION")]
		public EntitySet<Serie_LiaisonAuteur> Serie_LiaisonAuteur
		{
			get
			{
				return this._Serie_LiaisonAuteur;
			}
			set
			{
				this._Serie_LiaisonAuteur.Assign(value);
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
		
		private void attach_Enregistrement_RacineEditorialeRevueLiaisonAuteur(Enregistrement_RacineEditorialeRevueLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_CodeContribution = this;
		}
		
		private void detach_Enregistrement_RacineEditorialeRevueLiaisonAuteur(Enregistrement_RacineEditorialeRevueLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_CodeContribution = null;
		}
		
		private void attach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_CodeContribution = this;
		}
		
		private void detach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_CodeContribution = null;
		}
		
		private void attach_Oeuvre_LiaisonAuteur(Oeuvre_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_CodeContribution = this;
		}
		
		private void detach_Oeuvre_LiaisonAuteur(Oeuvre_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_CodeContribution = null;
		}
		
		private void attach_Onix_List17_Contributeur(Onix_List17_Contributeur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_CodeContribution = this;
		}
		
		private void detach_Onix_List17_Contributeur(Onix_List17_Contributeur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_CodeContribution = null;
		}

		private void attach_Serie_LiaisonAuteur(Serie_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_CodeContribution = this;
		}
		
		private void detach_Serie_LiaisonAuteur(Serie_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_CodeContribution = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.ControleAction")]
	public class Auteur_ControleAction : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAuteur;
		
		private int _IdControleAction;
		
		private System.Xml.Linq.XElement _Contexte;

		private EntityRef<Auteur_Auteur> _Auteur_Auteur;

		private EntityRef<Systeme_ControleAction> _Systeme_ControleAction;
		
		public Auteur_ControleAction()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Systeme_ControleAction = default(EntityRef<Systeme_ControleAction>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdControleAction", DbType="Int NOT NULL")]
		public int IdControleAction
		{
			get
			{
				return this._IdControleAction;
			}
			set
			{
				if ((this._IdControleAction != value))
				{
					if (this._Systeme_ControleAction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdControleAction = value;
					this.SendPropertyChanged("IdControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Contexte", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Contexte
		{
			get
			{
				return this._Contexte;
			}
			set
			{
				if ((this._Contexte != value))
				{
					this.SendPropertyChanging();
					this._Contexte = value;
					this.SendPropertyChanged("Contexte");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Auteur_ControleAction.Remove(this);
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_ControleAction.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Systeme_ControleAction", ThisKey="IdControleAction", OtherKey="Id", IsForeignKey=true)]
		public Systeme_ControleAction Systeme_ControleAction
		{
			get
			{
				return this._Systeme_ControleAction.Entity;
			}
			set
			{
				Systeme_ControleAction previousValue = this._Systeme_ControleAction.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_ControleAction.Entity = null;
						previousValue.Auteur_ControleAction = null;
					}
					this._Systeme_ControleAction.Entity = value;
					if ((value != null))
					{
						value.Auteur_ControleAction = this;
						this._IdControleAction = value.Id;
					}
					else
					{
						this._IdControleAction = default(int);
					}
					this.SendPropertyChanged("Systeme_ControleAction");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.DistinctionHonorifique")]
	public class Auteur_DistinctionHonorifique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _LibelleFr;
		
		private short _Rang;

		private EntitySet<Auteur_DistinctionObtenue> _Auteur_DistinctionObtenue;
		
		public Auteur_DistinctionHonorifique()
		{
			this._Auteur_DistinctionObtenue = new EntitySet<Auteur_DistinctionObtenue>(new Action<Auteur_DistinctionObtenue>(this.attach_Auteur_DistinctionObtenue), new Action<Auteur_DistinctionObtenue>(this.detach_Auteur_DistinctionObtenue));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Id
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DistinctionObtenue_DistinctionHonorifique", Storage="_Auteur_DistinctionObtenue", ThisKey="Id", OtherKey="IdDistinctionHonorifique", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_DistinctionObtenue> Auteur_DistinctionObtenue
		{
			get
			{
				return this._Auteur_DistinctionObtenue;
			}
			set
			{
				this._Auteur_DistinctionObtenue.Assign(value);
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
		
		private void attach_Auteur_DistinctionObtenue(Auteur_DistinctionObtenue entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_DistinctionHonorifique = this;
		}
		
		private void detach_Auteur_DistinctionObtenue(Auteur_DistinctionObtenue entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_DistinctionHonorifique = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.DistinctionObtenue")]
	public class Auteur_DistinctionObtenue : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAuteur;
		
		private System.Nullable<short> _IdDistinctionHonorifique;
		
		private string _Nom;

		private EntityRef<Auteur_Auteur> _Auteur_Auteur;

		private EntityRef<Auteur_DistinctionHonorifique> _Auteur_DistinctionHonorifique;
		
		public Auteur_DistinctionObtenue()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Auteur_DistinctionHonorifique = default(EntityRef<Auteur_DistinctionHonorifique>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDistinctionHonorifique", DbType="SmallInt")]
		public System.Nullable<short> IdDistinctionHonorifique
		{
			get
			{
				return this._IdDistinctionHonorifique;
			}
			set
			{
				if ((this._IdDistinctionHonorifique != value))
				{
					if (this._Auteur_DistinctionHonorifique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDistinctionHonorifique = value;
					this.SendPropertyChanged("IdDistinctionHonorifique");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DistinctionObtenue_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Auteur_DistinctionObtenue.Remove(this);
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_DistinctionObtenue.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DistinctionObtenue_DistinctionHonorifique", Storage="_Auteur_DistinctionHonorifique", ThisKey="IdDistinctionHonorifique", OtherKey="Id", IsForeignKey=true)]
		public Auteur_DistinctionHonorifique Auteur_DistinctionHonorifique
		{
			get
			{
				return this._Auteur_DistinctionHonorifique.Entity;
			}
			set
			{
				Auteur_DistinctionHonorifique previousValue = this._Auteur_DistinctionHonorifique.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_DistinctionHonorifique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_DistinctionHonorifique.Entity = null;
						previousValue.Auteur_DistinctionObtenue.Remove(this);
					}
					this._Auteur_DistinctionHonorifique.Entity = value;
					if ((value != null))
					{
						value.Auteur_DistinctionObtenue.Add(this);
						this._IdDistinctionHonorifique = value.Id;
					}
					else
					{
						this._IdDistinctionHonorifique = default(Nullable<short>);
					}
					this.SendPropertyChanged("Auteur_DistinctionHonorifique");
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
