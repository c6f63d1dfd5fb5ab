namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.Periodicite")]
	public class Serie_Periodicite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _LibelleFr;
		
		private short _Rang;

		private short _RangList;

		private string _Code;

		private EntitySet<ObvoLio_Serie> _ObvoLio_Serie;

		private EntitySet<Serie_Fiche> _Serie_Fiche;

		public Serie_Periodicite()
		{
			this._ObvoLio_Serie = new EntitySet<ObvoLio_Serie>(new Action<ObvoLio_Serie>(this.attach_ObvoLio_Serie), new Action<ObvoLio_Serie>(this.detach_ObvoLio_Serie));
			this._Serie_Fiche = new EntitySet<Serie_Fiche>(new Action<Serie_Fiche>(this.attach_Serie_Fiche), new Action<Serie_Fiche>(this.detach_Serie_Fiche));
		}
		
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangList", DbType="SmallInt NOT NULL")]
		public short RangList
		{
			get
			{
				return this._RangList;
			}
			set
			{
				if ((this._RangList != value))
				{
					this.SendPropertyChanging();
					this._RangList = value;
					this.SendPropertyChanged("RangList");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Periodicite", Storage="_ObvoLio_Serie", ThisKey="Id", OtherKey="IdPeriodicite", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Serie> ObvoLio_Serie
		{
			get
			{
				return this._ObvoLio_Serie;
			}
			set
			{
				this._ObvoLio_Serie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Periodicite", Storage="_Serie_Fiche", ThisKey="Id", OtherKey="IdPeriodicite", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Fiche> Serie_Fiche
		{
			get
			{
				return this._Serie_Fiche;
			}
			set
			{
				this._Serie_Fiche.Assign(value);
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

		private void attach_ObvoLio_Serie(ObvoLio_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Periodicite = this;
		}
		
		private void detach_ObvoLio_Serie(ObvoLio_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Periodicite = null;
		}


        private void attach_Serie_Fiche(Serie_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.Serie_Periodicite = this;
        }

        private void detach_Serie_Fiche(Serie_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.Serie_Periodicite = null;
        }


    }
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.TypeAppellation")]
	public class Serie_TypeAppellation : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		
		private byte _Rang;

        private EntitySet<Serie_Appellation> _Serie_Appellation;

        public Serie_TypeAppellation()
		{
			this._Serie_Appellation = new EntitySet<Serie_Appellation>(new Action<Serie_Appellation>(this.attach_Serie_Appellation), new Action<Serie_Appellation>(this.detach_Serie_Appellation));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Appellation_TypeAppellation", Storage="_Serie_Appellation", ThisKey="Id", OtherKey="IdTypeAppellation", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Appellation> Serie_Appellation
        {
            get
            {
                return this._Serie_Appellation;
            }
            set
            {
                this._Serie_Appellation.Assign(value);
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

        private void attach_Serie_Appellation(Serie_Appellation entity)
        {
            this.SendPropertyChanging();
            entity.Serie_TypeAppellation = this;
        }

        private void detach_Serie_Appellation(Serie_Appellation entity)
        {
            this.SendPropertyChanging();
            entity.Serie_TypeAppellation = null;
        }
    }
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.TypeLiaison")]
	public class Serie_TypeLiaison : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _LibelleFr;
		
		private System.Nullable<short> _IdInverse;
		
		private short _Rang;

        private string _Code;

        private EntitySet<ObvoLio_SerieLiaison> _ObvoLio_SerieLiaison;

        private EntitySet<Serie_Liaison> _Serie_Liaison;

        private EntityRef<Serie_TypeLiaison> _IdInverseSerie_TypeLiaison;

        private EntitySet<Serie_TypeLiaison> _TypeLiaison_TypeLiaison;

        public Serie_TypeLiaison()
		{
			this._ObvoLio_SerieLiaison = new EntitySet<ObvoLio_SerieLiaison>(new Action<ObvoLio_SerieLiaison>(this.attach_ObvoLio_SerieLiaison), new Action<ObvoLio_SerieLiaison>(this.detach_ObvoLio_SerieLiaison));
			this._Serie_Liaison = new EntitySet<Serie_Liaison>(new Action<Serie_Liaison>(this.attach_Serie_Liaison), new Action<Serie_Liaison>(this.detach_Serie_Liaison));
			this._IdInverseSerie_TypeLiaison = default(EntityRef<Serie_TypeLiaison>);
			this._TypeLiaison_TypeLiaison = new EntitySet<Serie_TypeLiaison>(new Action<Serie_TypeLiaison>(this.attach_TypeLiaison_TypeLiaison), new Action<Serie_TypeLiaison>(this.detach_TypeLiaison_TypeLiaison));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdInverse", DbType="SmallInt")]
		public System.Nullable<short> IdInverse
		{
			get
			{
				return this._IdInverse;
			}
			set
			{
				if ((this._IdInverse != value))
				{
					if (this._IdInverseSerie_TypeLiaison.HasLoadedOrAssignedValue)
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieLiaison_TypeLiaison", Storage="_ObvoLio_SerieLiaison", ThisKey="Id", OtherKey="IdTypeLiaison", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_SerieLiaison> ObvoLio_SerieLiaison
        {
            get
            {
                return this._ObvoLio_SerieLiaison;
            }
            set
            {
                this._ObvoLio_SerieLiaison.Assign(value);
            }
        }
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_TypeLiaison", Storage="_Serie_Liaison", ThisKey="Id", OtherKey="IdTypeLiaison", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Liaison> Serie_Liaison
        {
            get
            {
                return this._Serie_Liaison;
            }
            set
            {
                this._Serie_Liaison.Assign(value);
            }
        }
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TypeLiaison_TypeLiaison", Storage="_IdInverseSerie_TypeLiaison", ThisKey="IdInverse", OtherKey="Id", IsForeignKey=true)]
		public Serie_TypeLiaison IdInverseSerie_TypeLiaison
        {
            get
            {
                return this._IdInverseSerie_TypeLiaison.Entity;
            }
            set
            {
                Serie_TypeLiaison previousValue = this._IdInverseSerie_TypeLiaison.Entity;
                if (((previousValue != value) 
                            || (this._IdInverseSerie_TypeLiaison.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._IdInverseSerie_TypeLiaison.Entity = null;
                        previousValue.TypeLiaison_TypeLiaison.Remove(this);
                    }
                    this._IdInverseSerie_TypeLiaison.Entity = value;
                    if ((value != null))
                    {
                        value.TypeLiaison_TypeLiaison.Add(this);
                        this._IdInverse = value.Id;
                    }
                    else
                    {
                        this._IdInverse = default(Nullable<short>);
                    }
                    this.SendPropertyChanged("IdInverseSerie_TypeLiaison");
                }
            }
        }
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TypeLiaison_TypeLiaison", Storage="_TypeLiaison_TypeLiaison", ThisKey="Id", OtherKey="IdInverse", DeleteRule="NO ACTION")]
		public EntitySet<Serie_TypeLiaison> TypeLiaison_TypeLiaison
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

        private void attach_ObvoLio_SerieLiaison(ObvoLio_SerieLiaison entity)
        {
            this.SendPropertyChanging();
            entity.Serie_TypeLiaison = this;
        }

        private void detach_ObvoLio_SerieLiaison(ObvoLio_SerieLiaison entity)
        {
            this.SendPropertyChanging();
            entity.Serie_TypeLiaison = null;
        }

        private void attach_Serie_Liaison(Serie_Liaison entity)
        {
            this.SendPropertyChanging();
            entity.Serie_TypeLiaison = this;
        }

        private void detach_Serie_Liaison(Serie_Liaison entity)
        {
            this.SendPropertyChanging();
            entity.Serie_TypeLiaison = null;
        }

        private void attach_TypeLiaison_TypeLiaison(Serie_TypeLiaison entity)
        {
            this.SendPropertyChanging();
            entity.IdInverseSerie_TypeLiaison = this;
        }

        private void detach_TypeLiaison_TypeLiaison(Serie_TypeLiaison entity)
        {
            this.SendPropertyChanging();
            entity.IdInverseSerie_TypeLiaison = null;
        }
    }
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.TypeNumerotation")]
	public class Serie_TypeNumerotation : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		
		private byte _Rang;

        private EntitySet<ObvoLio_Serie> _ObvoLio_Serie;

        private EntitySet<Serie_Fiche> _Serie_Fiche;

        public Serie_TypeNumerotation()
		{
			this._ObvoLio_Serie = new EntitySet<ObvoLio_Serie>(new Action<ObvoLio_Serie>(this.attach_ObvoLio_Serie), new Action<ObvoLio_Serie>(this.detach_ObvoLio_Serie));
			this._Serie_Fiche = new EntitySet<Serie_Fiche>(new Action<Serie_Fiche>(this.attach_Serie_Fiche), new Action<Serie_Fiche>(this.detach_Serie_Fiche));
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_TypeNumerotation", Storage="_ObvoLio_Serie", ThisKey="Id", OtherKey="IdTypeNumerotation", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Serie> ObvoLio_Serie
        {
            get
            {
                return this._ObvoLio_Serie;
            }
            set
            {
                this._ObvoLio_Serie.Assign(value);
            }
        }
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_TypeNumerotation", Storage="_Serie_Fiche", ThisKey="Id", OtherKey="IdTypeNumerotation", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Fiche> Serie_Fiche
        {
            get
            {
                return this._Serie_Fiche;
            }
            set
            {
                this._Serie_Fiche.Assign(value);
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

        private void attach_ObvoLio_Serie(ObvoLio_Serie entity)
        {
            this.SendPropertyChanging();
            entity.Serie_TypeNumerotation = this;
        }

        private void detach_ObvoLio_Serie(ObvoLio_Serie entity)
        {
            this.SendPropertyChanging();
            entity.Serie_TypeNumerotation = null;
        }

        private void attach_Serie_Fiche(Serie_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.Serie_TypeNumerotation = this;
        }

        private void detach_Serie_Fiche(Serie_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.Serie_TypeNumerotation = null;
        }
    }
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.TypeTitre")]
	public class Serie_TypeTitre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		
		public Serie_TypeTitre()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NChar(30) NOT NULL", CanBeNull=false)]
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.ActiviteDepartementCommercial")]
	public class Societe_ActiviteDepartementCommercial : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _Code;
		
		private string _CodeCalipse;

		private string _LibelleFr;

		private EntitySet<Societe_DepartementCommercial> _Societe_DepartementCommercial;

        public Societe_ActiviteDepartementCommercial()
		{
			this._Societe_DepartementCommercial = new EntitySet<Societe_DepartementCommercial>(new Action<Societe_DepartementCommercial>(this.attach_Societe_DepartementCommercial), new Action<Societe_DepartementCommercial>(this.detach_Societe_DepartementCommercial));
		}
		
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
					this.SendPropertyChanging();
					this._CodeCalipse = value;
					this.SendPropertyChanged("CodeCalipse");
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
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_ActiviteDepartementCommercial", Storage="_Societe_DepartementCommercial", ThisKey="Id", OtherKey="IdActiviteDepartementCommercial", DeleteRule="NO ACTION")]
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

        private void attach_Societe_DepartementCommercial(Societe_DepartementCommercial entity)
        {
            this.SendPropertyChanging();
            entity.Societe_ActiviteDepartementCommercial = this;
        }

        private void detach_Societe_DepartementCommercial(Societe_DepartementCommercial entity)
        {
            this.SendPropertyChanging();
            entity.Societe_ActiviteDepartementCommercial = null;
        }
    }
}
#pragma warning restore 1591
