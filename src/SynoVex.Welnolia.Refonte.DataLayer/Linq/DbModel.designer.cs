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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.VedetteMatiere")]
	public partial class MigrationData_VedetteMatiere : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private string _Ds_cnodoc;
		
		private byte _Rang;
		
		private byte _NbrDM;
		
		private byte _NbrFinal;
		
		private string _Id1;
		
		private string _Id2;
		
		private string _Id3;
		
		private string _Id4;
		
		private string _Id5;
		
		private string _Id6;
		
		partial void OnCreated();
		partial void OnDs_cnodocChanging(string value);
		partial void OnDs_cnodocChanged();
		partial void OnRangChanging(byte value);
		partial void OnRangChanged();
		partial void OnNbrDMChanging(byte value);
		partial void OnNbrDMChanged();
		partial void OnNbrFinalChanging(byte value);
		partial void OnNbrFinalChanged();
		partial void OnId1Changing(string value);
		partial void OnId1Changed();
		partial void OnId2Changing(string value);
		partial void OnId2Changed();
		partial void OnId3Changing(string value);
		partial void OnId3Changed();
		partial void OnId4Changing(string value);
		partial void OnId4Changed();
		partial void OnId5Changing(string value);
		partial void OnId5Changed();
		partial void OnId6Changing(string value);
		partial void OnId6Changed();
		
		public MigrationData_VedetteMatiere()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ds_cnodoc", Storage="_Ds_cnodoc", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Ds_cnodoc
		{
			get
			{
				return this._Ds_cnodoc;
			}
			set
			{
				if ((this._Ds_cnodoc != value))
				{
					this.OnDs_cnodocChanging(value);
					this.SendPropertyChanging();
					this._Ds_cnodoc = value;
					this.SendPropertyChanged("Ds_cnodoc");
					this.OnDs_cnodocChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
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
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbrDM", DbType="TinyInt NOT NULL")]
		public byte NbrDM
		{
			get
			{
				return this._NbrDM;
			}
			set
			{
				if ((this._NbrDM != value))
				{
					this.OnNbrDMChanging(value);
					this.SendPropertyChanging();
					this._NbrDM = value;
					this.SendPropertyChanged("NbrDM");
					this.OnNbrDMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbrFinal", DbType="TinyInt NOT NULL")]
		public byte NbrFinal
		{
			get
			{
				return this._NbrFinal;
			}
			set
			{
				if ((this._NbrFinal != value))
				{
					this.OnNbrFinalChanging(value);
					this.SendPropertyChanging();
					this._NbrFinal = value;
					this.SendPropertyChanged("NbrFinal");
					this.OnNbrFinalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id1", DbType="Char(10) NOT NULL", CanBeNull=false)]
		public string Id1
		{
			get
			{
				return this._Id1;
			}
			set
			{
				if ((this._Id1 != value))
				{
					this.OnId1Changing(value);
					this.SendPropertyChanging();
					this._Id1 = value;
					this.SendPropertyChanged("Id1");
					this.OnId1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id2", DbType="Char(10) NOT NULL", CanBeNull=false)]
		public string Id2
		{
			get
			{
				return this._Id2;
			}
			set
			{
				if ((this._Id2 != value))
				{
					this.OnId2Changing(value);
					this.SendPropertyChanging();
					this._Id2 = value;
					this.SendPropertyChanged("Id2");
					this.OnId2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id3", DbType="Char(10) NOT NULL", CanBeNull=false)]
		public string Id3
		{
			get
			{
				return this._Id3;
			}
			set
			{
				if ((this._Id3 != value))
				{
					this.OnId3Changing(value);
					this.SendPropertyChanging();
					this._Id3 = value;
					this.SendPropertyChanged("Id3");
					this.OnId3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id4", DbType="Char(10) NOT NULL", CanBeNull=false)]
		public string Id4
		{
			get
			{
				return this._Id4;
			}
			set
			{
				if ((this._Id4 != value))
				{
					this.OnId4Changing(value);
					this.SendPropertyChanging();
					this._Id4 = value;
					this.SendPropertyChanged("Id4");
					this.OnId4Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id5", DbType="Char(10) NOT NULL", CanBeNull=false)]
		public string Id5
		{
			get
			{
				return this._Id5;
			}
			set
			{
				if ((this._Id5 != value))
				{
					this.OnId5Changing(value);
					this.SendPropertyChanging();
					this._Id5 = value;
					this.SendPropertyChanged("Id5");
					this.OnId5Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id6", DbType="Char(10) NOT NULL", CanBeNull=false)]
		public string Id6
		{
			get
			{
				return this._Id6;
			}
			set
			{
				if ((this._Id6 != value))
				{
					this.OnId6Changing(value);
					this.SendPropertyChanging();
					this._Id6 = value;
					this.SendPropertyChanged("Id6");
					this.OnId6Changed();
				}
			}
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MoyenDeLiaison.Adressable")]
	public partial class MoyenDeLiaison_Adressable : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _Id;
		private byte _IdTypeEntite;
		
		private System.Nullable<int> _Ingres_so_irefsocie;
		
		private EntityRef<Global_TypeEntite> _Global_TypeEntite;

		private EntitySet<MoyenDeLiaison_Adresse> _MoyenDeLiaison_Adresse;
		
		private EntitySet<MoyenDeLiaison_HeritageAdresse> _MoyenDeLiaison_HeritageAdresse;
		
		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntitySet<Societe_DepartementCommercial> _Societe_DepartementCommercial;
		
		private EntitySet<Societe_DepartementEditorial> _Societe_DepartementEditorial;
		
		private EntitySet<Societe_Marque> _Societe_Marque;
		
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdTypeEntiteChanging(byte value);
		partial void OnIdTypeEntiteChanged();
		partial void OnIngres_so_irefsocieChanging(System.Nullable<int> value);
		partial void OnIngres_so_irefsocieChanged();
		
		public MoyenDeLiaison_Adressable()
		{
			this._Global_TypeEntite = default(EntityRef<Global_TypeEntite>);
			this._MoyenDeLiaison_Adresse = new EntitySet<MoyenDeLiaison_Adresse>(new Action<MoyenDeLiaison_Adresse>(this.attach_MoyenDeLiaison_Adresse), new Action<MoyenDeLiaison_Adresse>(this.detach_MoyenDeLiaison_Adresse));
			this._MoyenDeLiaison_HeritageAdresse = new EntitySet<MoyenDeLiaison_HeritageAdresse>(new Action<MoyenDeLiaison_HeritageAdresse>(this.attach_MoyenDeLiaison_HeritageAdresse), new Action<MoyenDeLiaison_HeritageAdresse>(this.detach_MoyenDeLiaison_HeritageAdresse));
			this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
			this._Societe_DepartementCommercial = new EntitySet<Societe_DepartementCommercial>(new Action<Societe_DepartementCommercial>(this.attach_Societe_DepartementCommercial), new Action<Societe_DepartementCommercial>(this.detach_Societe_DepartementCommercial));
			this._Societe_DepartementEditorial = new EntitySet<Societe_DepartementEditorial>(new Action<Societe_DepartementEditorial>(this.attach_Societe_DepartementEditorial), new Action<Societe_DepartementEditorial>(this.detach_Societe_DepartementEditorial));
			this._Societe_Marque = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Societe_Marque), new Action<Societe_Marque>(this.detach_Societe_Marque));
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEntite", DbType="TinyInt NOT NULL")]
		public byte IdTypeEntite
		{
			get
			{
				return this._IdTypeEntite;
			}
			set
			{
				if ((this._IdTypeEntite != value))
				{
					if (this._Global_TypeEntite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeEntiteChanging(value);
					this.SendPropertyChanging();
					this._IdTypeEntite = value;
					this.SendPropertyChanged("IdTypeEntite");
					this.OnIdTypeEntiteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_irefsocie", DbType="Int")]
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
					this.OnIngres_so_irefsocieChanging(value);
					this.SendPropertyChanging();
					this._Ingres_so_irefsocie = value;
					this.SendPropertyChanged("Ingres_so_irefsocie");
					this.OnIngres_so_irefsocieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Adressable_TypeEntite", Storage="_Global_TypeEntite", ThisKey="IdTypeEntite", OtherKey="Id", IsForeignKey=true)]
		public Global_TypeEntite Global_TypeEntite
		{
			get
			{
				return this._Global_TypeEntite.Entity;
			}
			set
			{
				Global_TypeEntite previousValue = this._Global_TypeEntite.Entity;
				if (((previousValue != value) 
							|| (this._Global_TypeEntite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_TypeEntite.Entity = null;
						previousValue.MoyenDeLiaison_Adressable.Remove(this);
					}
					this._Global_TypeEntite.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_Adressable.Add(this);
						this._IdTypeEntite = value.Id;
					}
					else
					{
						this._IdTypeEntite = default(byte);
					}
					this.SendPropertyChanged("Global_TypeEntite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Adresse_Adressable", Storage="_MoyenDeLiaison_Adresse", ThisKey="Id", OtherKey="IdAdressable", DeleteRule="NO ACTION")]
		public EntitySet<MoyenDeLiaison_Adresse> MoyenDeLiaison_Adresse
		{
			get
			{
				return this._MoyenDeLiaison_Adresse;
			}
			set
			{
				this._MoyenDeLiaison_Adresse.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HeritageAdresse_Adressable", Storage="_MoyenDeLiaison_HeritageAdresse", ThisKey="Id", OtherKey="IdAdressable", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Adressable", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdAdressable", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_Adressable", Storage="_Societe_DepartementCommercial", ThisKey="Id", OtherKey="IdAdressable", DeleteRule="NO ACTION")]
		public EntitySet<Societe_DepartementCommercial> Societe_DepartementCommercial
		{
			get
			{
				return this._Societe_DepartementCommercial;
			}
			set
			{
				this._Societe_DepartementCommercial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementEditorial_Adressable", Storage="_Societe_DepartementEditorial", ThisKey="Id", OtherKey="IdAdressable", DeleteRule="NO ACTION")]
		public EntitySet<Societe_DepartementEditorial> Societe_DepartementEditorial
		{
			get
			{
				return this._Societe_DepartementEditorial;
			}
			set
			{
				this._Societe_DepartementEditorial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Adressable", Storage="_Societe_Marque", ThisKey="Id", OtherKey="IdAdressable", DeleteRule="NO ACTION")]
		public EntitySet<Societe_Marque> Societe_Marque
		{
			get
			{
				return this._Societe_Marque;
			}
			set
			{
				this._Societe_Marque.Assign(value);
			}
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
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
		
		private void attach_MoyenDeLiaison_Adresse(MoyenDeLiaison_Adresse entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = this;
		}
		
		private void detach_MoyenDeLiaison_Adresse(MoyenDeLiaison_Adresse entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = null;
		}
		
		private void attach_MoyenDeLiaison_HeritageAdresse(MoyenDeLiaison_HeritageAdresse entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = this;
		}
		
		private void detach_MoyenDeLiaison_HeritageAdresse(MoyenDeLiaison_HeritageAdresse entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = null;
		}
		
		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = this;
		}
		
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = null;
		}
		
		private void attach_Societe_DepartementCommercial(Societe_DepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = this;
		}
		
		private void detach_Societe_DepartementCommercial(Societe_DepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = null;
		}
		
		private void attach_Societe_DepartementEditorial(Societe_DepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = this;
		}
		
		private void detach_Societe_DepartementEditorial(Societe_DepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = null;
		}
		
		private void attach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = this;
		}
		
		private void detach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Adressable = null;
		}
	}
}
#pragma warning restore 1591
