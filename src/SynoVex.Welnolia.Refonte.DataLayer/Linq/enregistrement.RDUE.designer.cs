namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.RDUE")]
	public partial class Enregistrement_RDUE : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdEnregistrement;
		
		private int _IdONIX;
		
		private string _LibelleFr;
		
		private string _Description;
		
		private System.Nullable<System.DateTime> _DateCreation;
		
		private System.Nullable<System.DateTime> _DateMAJ;
		
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<Onix_List79_RDUE> _Onix_List79_RDUE;
		
		public Enregistrement_RDUE()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Onix_List79_RDUE = default(EntityRef<Onix_List79_RDUE>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdONIX", DbType="Int NOT NULL")]
		public int IdONIX
		{
			get
			{
				return this._IdONIX;
			}
			set
			{
				if ((this._IdONIX != value))
				{
					if (this._Onix_List79_RDUE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdONIX = value;
					this.SendPropertyChanged("IdONIX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateCreation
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateMAJ", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateMAJ
		{
			get
			{
				return this._DateMAJ;
			}
			set
			{
				if ((this._DateMAJ != value))
				{
					this.SendPropertyChanging();
					this._DateMAJ = value;
					this.SendPropertyChanged("DateMAJ");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RDUE_Enregistrement_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_RDUE.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RDUE.Add(this);
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RDUE_ONIX", Storage="_Onix_List79_RDUE", ThisKey="IdONIX", OtherKey="IdOnix", IsForeignKey=true)]
		public Onix_List79_RDUE Onix_List79_RDUE
		{
			get
			{
				return this._Onix_List79_RDUE.Entity;
			}
			set
			{
				Onix_List79_RDUE previousValue = this._Onix_List79_RDUE.Entity;
				if (((previousValue != value) 
							|| (this._Onix_List79_RDUE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Onix_List79_RDUE.Entity = null;
						previousValue.Enregistrement_RDUE.Remove(this);
					}
					this._Onix_List79_RDUE.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RDUE.Add(this);
						this._IdONIX = value.IdOnix;
					}
					else
					{
						this._IdONIX = default(int);
					}
					this.SendPropertyChanged("Onix_List79_RDUE");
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
