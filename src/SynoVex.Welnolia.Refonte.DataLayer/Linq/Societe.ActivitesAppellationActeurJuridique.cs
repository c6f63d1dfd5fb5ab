namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using global::System;
	using global::System.Data.Linq;
	using global::System.Data.Linq.Mapping;
	using global::System.Diagnostics;
	using global::System.Reflection;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.ActiviteEdition")]
	public partial class Societe_ActiviteEdition : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _Code;
		
		private string _CodeCalipse;
		
		private string _LibelleFr;
		
		private System.Nullable<short> _IdParent;
		
		private bool _IsActiviteNonPersonnePhysique;
		
		private bool _IsActivitePersonnePhysique;
		
		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<Societe_ActiviteEdition> _IdParentSociete_ActiviteEdition;
		
		private EntitySet<Societe_ActiviteEdition> _ActiviteEdition_ActiviteEditionParent;

		private EntitySet<Ws_ActivitePrincipaleEdition> _Ws_ActivitePrincipaleEdition;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(short value);
		partial void OnIdChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnCodeCalipseChanging(string value);
		partial void OnCodeCalipseChanged();
		partial void OnLibelleFrChanging(string value);
		partial void OnLibelleFrChanged();
		partial void OnIdParentChanging(System.Nullable<short> value);
		partial void OnIdParentChanged();
		partial void OnIsActiviteNonPersonnePhysiqueChanging(bool value);
		partial void OnIsActiviteNonPersonnePhysiqueChanged();
		partial void OnIsActivitePersonnePhysiqueChanging(bool value);
		partial void OnIsActivitePersonnePhysiqueChanged();
		#endregion
		
		#region Constructor

		public Societe_ActiviteEdition()
		{
			this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
			this._IdParentSociete_ActiviteEdition = default(EntityRef<Societe_ActiviteEdition>);
			this._ActiviteEdition_ActiviteEditionParent = new EntitySet<Societe_ActiviteEdition>(new Action<Societe_ActiviteEdition>(this.attach_ActiviteEdition_ActiviteEditionParent), new Action<Societe_ActiviteEdition>(this.detach_ActiviteEdition_ActiviteEditionParent));
			this._Ws_ActivitePrincipaleEdition = new EntitySet<Ws_ActivitePrincipaleEdition>(new Action<Ws_ActivitePrincipaleEdition>(this.attach_Ws_ActivitePrincipaleEdition), new Action<Ws_ActivitePrincipaleEdition>(this.detach_Ws_ActivitePrincipaleEdition));
			OnCreated();
		}
		#endregion
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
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
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeCalipse", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
		public string CodeCalipse
		{
			get
			{
				return this._CodeCalipse;
			}
			set
			{
				if ((this._CodeCalipse != value))
				{
					this.OnCodeCalipseChanging(value);
					this.SendPropertyChanging();
					this._CodeCalipse = value;
					this.SendPropertyChanged("CodeCalipse");
					this.OnCodeCalipseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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
					this.OnLibelleFrChanging(value);
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
					this.OnLibelleFrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdParent", DbType="SmallInt")]
		public System.Nullable<short> IdParent
		{
			get
			{
				return this._IdParent;
			}
			set
			{
				if ((this._IdParent != value))
				{
					if (this._IdParentSociete_ActiviteEdition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdParentChanging(value);
					this.SendPropertyChanging();
					this._IdParent = value;
					this.SendPropertyChanged("IdParent");
					this.OnIdParentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActiviteNonPersonnePhysique", DbType="Bit NOT NULL")]
		public bool IsActiviteNonPersonnePhysique
		{
			get
			{
				return this._IsActiviteNonPersonnePhysique;
			}
			set
			{
				if ((this._IsActiviteNonPersonnePhysique != value))
				{
					this.OnIsActiviteNonPersonnePhysiqueChanging(value);
					this.SendPropertyChanging();
					this._IsActiviteNonPersonnePhysique = value;
					this.SendPropertyChanged("IsActiviteNonPersonnePhysique");
					this.OnIsActiviteNonPersonnePhysiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActivitePersonnePhysique", DbType="Bit NOT NULL")]
		public bool IsActivitePersonnePhysique
		{
			get
			{
				return this._IsActivitePersonnePhysique;
			}
			set
			{
				if ((this._IsActivitePersonnePhysique != value))
				{
					this.OnIsActivitePersonnePhysiqueChanging(value);
					this.SendPropertyChanging();
					this._IsActivitePersonnePhysique = value;
					this.SendPropertyChanged("IsActivitePersonnePhysique");
					this.OnIsActivitePersonnePhysiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_ActiviteEdition", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdActiviteEdition", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ActeurJuridique> Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique;
			}
			set
			{
				this._Societe_ActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActiviteEdition_ActiviteEditionParent", Storage="_IdParentSociete_ActiviteEdition", ThisKey="IdParent", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActiviteEdition IdParentSociete_ActiviteEdition
		{
			get
			{
				return this._IdParentSociete_ActiviteEdition.Entity;
			}
			set
			{
				Societe_ActiviteEdition previousValue = this._IdParentSociete_ActiviteEdition.Entity;
				if (((previousValue != value) 
							|| (this._IdParentSociete_ActiviteEdition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdParentSociete_ActiviteEdition.Entity = null;
						previousValue.ActiviteEdition_ActiviteEditionParent.Remove(this);
					}
					this._IdParentSociete_ActiviteEdition.Entity = value;
					if ((value != null))
					{
						value.ActiviteEdition_ActiviteEditionParent.Add(this);
						this._IdParent = value.Id;
					}
					else
					{
						this._IdParent = default(Nullable<short>);
					}
					this.SendPropertyChanged("IdParentSociete_ActiviteEdition");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActiviteEdition_ActiviteEditionParent", Storage="_ActiviteEdition_ActiviteEditionParent", ThisKey="Id", OtherKey="IdParent", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ActiviteEdition> ActiviteEdition_ActiviteEditionParent
		{
			get
			{
				return this._ActiviteEdition_ActiviteEditionParent;
			}
			set
			{
				this._ActiviteEdition_ActiviteEditionParent.Assign(value);
			}
		}

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActivitePrincipaleEdition_ActiviteEdition", Storage="_Ws_ActivitePrincipaleEdition", ThisKey="Id", OtherKey="IdActiviteEdition", DeleteRule="NO ACTION")]
		public EntitySet<Ws_ActivitePrincipaleEdition> Ws_ActivitePrincipaleEdition
		{
			get
			{
				return this._Ws_ActivitePrincipaleEdition;
			}
			set
			{
				this._Ws_ActivitePrincipaleEdition.Assign(value);
			}
		}
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActiviteEdition = this;
		}
		
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActiviteEdition = null;
		}
		
		private void attach_ActiviteEdition_ActiviteEditionParent(Societe_ActiviteEdition entity)
		{
			this.SendPropertyChanging();
			entity.IdParentSociete_ActiviteEdition = this;
		}
		
		private void detach_ActiviteEdition_ActiviteEditionParent(Societe_ActiviteEdition entity)
		{
			this.SendPropertyChanging();
			entity.IdParentSociete_ActiviteEdition = null;
		}

		private void attach_Ws_ActivitePrincipaleEdition(Ws_ActivitePrincipaleEdition entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActiviteEdition = this;
		}
		
		private void detach_Ws_ActivitePrincipaleEdition(Ws_ActivitePrincipaleEdition entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActiviteEdition = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.ActivitePrincipale")]
	public partial class Societe_ActivitePrincipale : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _Code;
		
		private string _CodeCalipse;
		
		private string _LibelleFr;
		
		private System.Nullable<short> _IdParent;
		
		private bool _IsActiviteNonPersonnePhysique;
		
		private bool _IsActivitePersonnePhysique;
		
		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<Societe_ActivitePrincipale> _IdParentSociete_ActivitePrincipale;
		
		private EntitySet<Societe_ActivitePrincipale> _ActivitePrincipale_ActivitePrincipaleParent;
		
		private EntitySet<Ws_ActivitePrincipaleEdition> _Ws_ActivitePrincipaleEdition;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(short value);
		partial void OnIdChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnCodeCalipseChanging(string value);
		partial void OnCodeCalipseChanged();
		partial void OnLibelleFrChanging(string value);
		partial void OnLibelleFrChanged();
		partial void OnIdParentChanging(System.Nullable<short> value);
		partial void OnIdParentChanged();
		partial void OnIsActiviteNonPersonnePhysiqueChanging(bool value);
		partial void OnIsActiviteNonPersonnePhysiqueChanged();
		partial void OnIsActivitePersonnePhysiqueChanging(bool value);
		partial void OnIsActivitePersonnePhysiqueChanged();
		#endregion
		
		#region Constructor
		public Societe_ActivitePrincipale()
		{
			this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
			this._IdParentSociete_ActivitePrincipale = default(EntityRef<Societe_ActivitePrincipale>);
			this._ActivitePrincipale_ActivitePrincipaleParent = new EntitySet<Societe_ActivitePrincipale>(new Action<Societe_ActivitePrincipale>(this.attach_ActivitePrincipale_ActivitePrincipaleParent), new Action<Societe_ActivitePrincipale>(this.detach_ActivitePrincipale_ActivitePrincipaleParent));
			this._Ws_ActivitePrincipaleEdition = new EntitySet<Ws_ActivitePrincipaleEdition>(new Action<Ws_ActivitePrincipaleEdition>(this.attach_Ws_ActivitePrincipaleEdition), new Action<Ws_ActivitePrincipaleEdition>(this.detach_Ws_ActivitePrincipaleEdition));
			OnCreated();
		}
		#endregion

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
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
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeCalipse", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
		public string CodeCalipse
		{
			get
			{
				return this._CodeCalipse;
			}
			set
			{
				if ((this._CodeCalipse != value))
				{
					this.OnCodeCalipseChanging(value);
					this.SendPropertyChanging();
					this._CodeCalipse = value;
					this.SendPropertyChanged("CodeCalipse");
					this.OnCodeCalipseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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
					this.OnLibelleFrChanging(value);
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
					this.OnLibelleFrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdParent", DbType="SmallInt")]
		public System.Nullable<short> IdParent
		{
			get
			{
				return this._IdParent;
			}
			set
			{
				if ((this._IdParent != value))
				{
					if (this._IdParentSociete_ActivitePrincipale.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdParentChanging(value);
					this.SendPropertyChanging();
					this._IdParent = value;
					this.SendPropertyChanged("IdParent");
					this.OnIdParentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActiviteNonPersonnePhysique", DbType="Bit NOT NULL")]
		public bool IsActiviteNonPersonnePhysique
		{
			get
			{
				return this._IsActiviteNonPersonnePhysique;
			}
			set
			{
				if ((this._IsActiviteNonPersonnePhysique != value))
				{
					this.OnIsActiviteNonPersonnePhysiqueChanging(value);
					this.SendPropertyChanging();
					this._IsActiviteNonPersonnePhysique = value;
					this.SendPropertyChanged("IsActiviteNonPersonnePhysique");
					this.OnIsActiviteNonPersonnePhysiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActivitePersonnePhysique", DbType="Bit NOT NULL")]
		public bool IsActivitePersonnePhysique
		{
			get
			{
				return this._IsActivitePersonnePhysique;
			}
			set
			{
				if ((this._IsActivitePersonnePhysique != value))
				{
					this.OnIsActivitePersonnePhysiqueChanging(value);
					this.SendPropertyChanging();
					this._IsActivitePersonnePhysique = value;
					this.SendPropertyChanged("IsActivitePersonnePhysique");
					this.OnIsActivitePersonnePhysiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_ActivitePrincipale", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdActivitePrincipale", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ActeurJuridique> Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique;
			}
			set
			{
				this._Societe_ActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActivitePrincipale_ActivitePrincipaleParent", Storage="_IdParentSociete_ActivitePrincipale", ThisKey="IdParent", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActivitePrincipale IdParentSociete_ActivitePrincipale
		{
			get
			{
				return this._IdParentSociete_ActivitePrincipale.Entity;
			}
			set
			{
				Societe_ActivitePrincipale previousValue = this._IdParentSociete_ActivitePrincipale.Entity;
				if (((previousValue != value) 
							|| (this._IdParentSociete_ActivitePrincipale.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdParentSociete_ActivitePrincipale.Entity = null;
						previousValue.ActivitePrincipale_ActivitePrincipaleParent.Remove(this);
					}
					this._IdParentSociete_ActivitePrincipale.Entity = value;
					if ((value != null))
					{
						value.ActivitePrincipale_ActivitePrincipaleParent.Add(this);
						this._IdParent = value.Id;
					}
					else
					{
						this._IdParent = default(Nullable<short>);
					}
					this.SendPropertyChanged("IdParentSociete_ActivitePrincipale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActivitePrincipale_ActivitePrincipaleParent", Storage="_ActivitePrincipale_ActivitePrincipaleParent", ThisKey="Id", OtherKey="IdParent", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ActivitePrincipale> ActivitePrincipale_ActivitePrincipaleParent
		{
			get
			{
				return this._ActivitePrincipale_ActivitePrincipaleParent;
			}
			set
			{
				this._ActivitePrincipale_ActivitePrincipaleParent.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActivitePrincipaleEdition_ActivitePrincipale", Storage="_Ws_ActivitePrincipaleEdition", ThisKey="Id", OtherKey="IdActivitePrincipale", DeleteRule="NO ACTION")]
		public EntitySet<Ws_ActivitePrincipaleEdition> Ws_ActivitePrincipaleEdition
		{
			get
			{
				return this._Ws_ActivitePrincipaleEdition;
			}
			set
			{
				this._Ws_ActivitePrincipaleEdition.Assign(value);
			}
		}

		#region INotifyPropertyChanging, INotifyPropertyChanged
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActivitePrincipale = this;
		}
		
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActivitePrincipale = null;
		}
		
		private void attach_ActivitePrincipale_ActivitePrincipaleParent(Societe_ActivitePrincipale entity)
		{
			this.SendPropertyChanging();
			entity.IdParentSociete_ActivitePrincipale = this;
		}
		
		private void detach_ActivitePrincipale_ActivitePrincipaleParent(Societe_ActivitePrincipale entity)
		{
			this.SendPropertyChanging();
			entity.IdParentSociete_ActivitePrincipale = null;
		}

		private void attach_Ws_ActivitePrincipaleEdition(Ws_ActivitePrincipaleEdition entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActivitePrincipale = this;
		}
		
		private void detach_Ws_ActivitePrincipaleEdition(Ws_ActivitePrincipaleEdition entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActivitePrincipale = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.AppellationActeurJuridique")]
	public partial class Societe_AppellationActeurJuridique : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdActeurJuridique;
		
		private string _FormeClassement;
		
		private string _DateDebut;
		
		private string _DateFin;
		
		private global::System.Data.Linq.Binary _Version;
		
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntitySet<Societe_LibelleActeurJuridique> _Societe_LibelleActeurJuridique;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdActeurJuridiqueChanging(int value);
		partial void OnIdActeurJuridiqueChanged();
		partial void OnFormeClassementChanging(string value);
		partial void OnFormeClassementChanged();
		partial void OnDateDebutChanging(string value);
		partial void OnDateDebutChanged();
		partial void OnDateFinChanging(string value);
		partial void OnDateFinChanged();
		partial void OnVersionChanging(global::System.Data.Linq.Binary value);
		partial void OnVersionChanged();
		#endregion
		
		#region Constructor
		public Societe_AppellationActeurJuridique()
		{
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._Societe_LibelleActeurJuridique = new EntitySet<Societe_LibelleActeurJuridique>(new Action<Societe_LibelleActeurJuridique>(this.attach_Societe_LibelleActeurJuridique), new Action<Societe_LibelleActeurJuridique>(this.detach_Societe_LibelleActeurJuridique));
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridique", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdActeurJuridique
		{
			get
			{
				return this._IdActeurJuridique;
			}
			set
			{
				if ((this._IdActeurJuridique != value))
				{
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdActeurJuridiqueChanging(value);
					this.SendPropertyChanging();
					this._IdActeurJuridique = value;
					this.SendPropertyChanged("IdActeurJuridique");
					this.OnIdActeurJuridiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormeClassement", DbType="NVarChar(256) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string FormeClassement
		{
			get
			{
				return this._FormeClassement;
			}
			set
			{
				if ((this._FormeClassement != value))
				{
					this.OnFormeClassementChanging(value);
					this.SendPropertyChanging();
					this._FormeClassement = value;
					this.SendPropertyChanged("FormeClassement");
					this.OnFormeClassementChanged();
				}
			}
		}
		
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
					this.OnDateDebutChanging(value);
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
					this.OnDateDebutChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="VarChar(10) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DateFin
		{
			get
			{
				return this._DateFin;
			}
			set
			{
				if ((this._DateFin != value))
				{
					this.OnDateFinChanging(value);
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
					this.OnDateFinChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary Version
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AppellationActeurJuridique_ActeurJuridique", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Societe_AppellationActeurJuridique.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_AppellationActeurJuridique.Add(this);
						this._IdActeurJuridique = value.Id;
					}
					else
					{
						this._IdActeurJuridique = default(int);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleActeurJuridique_AppellationActeurJuridique", Storage="_Societe_LibelleActeurJuridique", ThisKey="Id", OtherKey="IdAppellationActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LibelleActeurJuridique> Societe_LibelleActeurJuridique
		{
			get
			{
				return this._Societe_LibelleActeurJuridique;
			}
			set
			{
				this._Societe_LibelleActeurJuridique.Assign(value);
			}
		}
		
		#region INotifyPropertyChanging, INotifyPropertyChanged
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		private void attach_Societe_LibelleActeurJuridique(Societe_LibelleActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_AppellationActeurJuridique = this;
		}
		
		private void detach_Societe_LibelleActeurJuridique(Societe_LibelleActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_AppellationActeurJuridique = null;
		}
	}
}
#pragma warning restore 1591
