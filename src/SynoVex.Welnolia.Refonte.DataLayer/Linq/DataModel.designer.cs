namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MoyenDeLiaison.HeritageAdresse")]
	public class MoyenDeLiaison_HeritageAdresse : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		private int _IdAdresse;

		private int _IdAdressable;

		private bool _Inclure;

		private EntityRef<MoyenDeLiaison_Adressable> _MoyenDeLiaison_Adressable;

		private EntityRef<MoyenDeLiaison_Adresse> _MoyenDeLiaison_Adresse;

		public MoyenDeLiaison_HeritageAdresse()
		{
			this._MoyenDeLiaison_Adressable = default(EntityRef<MoyenDeLiaison_Adressable>);
			this._MoyenDeLiaison_Adresse = default(EntityRef<MoyenDeLiaison_Adresse>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAdresse", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAdresse
		{
			get
			{
				return this._IdAdresse;
			}
			set
			{
				if ((this._IdAdresse != value))
				{
					if (this._MoyenDeLiaison_Adresse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAdresse = value;
					this.SendPropertyChanged("IdAdresse");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAdressable", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAdressable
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Inclure", DbType="Bit NOT NULL")]
		public bool Inclure
		{
			get
			{
				return this._Inclure;
			}
			set
			{
				if ((this._Inclure != value))
				{
					this.SendPropertyChanging();
					this._Inclure = value;
					this.SendPropertyChanged("Inclure");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HeritageAdresse_Adressable", Storage="_MoyenDeLiaison_Adressable", ThisKey="IdAdressable", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.MoyenDeLiaison_HeritageAdresse.Remove(this);
					}
					this._MoyenDeLiaison_Adressable.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_HeritageAdresse.Add(this);
						this._IdAdressable = value.Id;
					}
					else
					{
						this._IdAdressable = default(int);
					}
					this.SendPropertyChanged("MoyenDeLiaison_Adressable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HeritageAdresse_Adresse", Storage="_MoyenDeLiaison_Adresse", ThisKey="IdAdresse", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_Adresse MoyenDeLiaison_Adresse
		{
			get
			{
				return this._MoyenDeLiaison_Adresse.Entity;
			}
			set
			{
				MoyenDeLiaison_Adresse previousValue = this._MoyenDeLiaison_Adresse.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_Adresse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MoyenDeLiaison_Adresse.Entity = null;
						previousValue.MoyenDeLiaison_HeritageAdresse.Remove(this);
					}
					this._MoyenDeLiaison_Adresse.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_HeritageAdresse.Add(this);
						this._IdAdresse = value.Id;
					}
					else
					{
						this._IdAdresse = default(int);
					}
					this.SendPropertyChanged("MoyenDeLiaison_Adresse");
				}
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(string.Empty);
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MoyenDeLiaison.LienAdresseTypeAdresse")]
	public class MoyenDeLiaison_LienAdresseTypeAdresse : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		private int _IdAdresse;

		private short _IdTypeAdresse;

		private EntityRef<MoyenDeLiaison_Adresse> _MoyenDeLiaison_Adresse;

		private EntityRef<MoyenDeLiaison_TypeAdresse> _MoyenDeLiaison_TypeAdresse;

		public MoyenDeLiaison_LienAdresseTypeAdresse()
		{
			this._MoyenDeLiaison_Adresse = default(EntityRef<MoyenDeLiaison_Adresse>);
			this._MoyenDeLiaison_TypeAdresse = default(EntityRef<MoyenDeLiaison_TypeAdresse>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAdresse", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAdresse
		{
			get
			{
				return this._IdAdresse;
			}
			set
			{
				if ((this._IdAdresse != value))
				{
					if (this._MoyenDeLiaison_Adresse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAdresse = value;
					this.SendPropertyChanged("IdAdresse");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeAdresse", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdTypeAdresse
		{
			get
			{
				return this._IdTypeAdresse;
			}
			set
			{
				if ((this._IdTypeAdresse != value))
				{
					if (this._MoyenDeLiaison_TypeAdresse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeAdresse = value;
					this.SendPropertyChanged("IdTypeAdresse");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienAdresseTypeAdresse_Adresse", Storage="_MoyenDeLiaison_Adresse", ThisKey="IdAdresse", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_Adresse MoyenDeLiaison_Adresse
		{
			get
			{
				return this._MoyenDeLiaison_Adresse.Entity;
			}
			set
			{
				MoyenDeLiaison_Adresse previousValue = this._MoyenDeLiaison_Adresse.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_Adresse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MoyenDeLiaison_Adresse.Entity = null;
						previousValue.MoyenDeLiaison_LienAdresseTypeAdresse.Remove(this);
					}
					this._MoyenDeLiaison_Adresse.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_LienAdresseTypeAdresse.Add(this);
						this._IdAdresse = value.Id;
					}
					else
					{
						this._IdAdresse = default(int);
					}
					this.SendPropertyChanged("MoyenDeLiaison_Adresse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienAdresseTypeAdresse_TypeAdresse", Storage="_MoyenDeLiaison_TypeAdresse", ThisKey="IdTypeAdresse", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_TypeAdresse MoyenDeLiaison_TypeAdresse
		{
			get
			{
				return this._MoyenDeLiaison_TypeAdresse.Entity;
			}
			set
			{
				MoyenDeLiaison_TypeAdresse previousValue = this._MoyenDeLiaison_TypeAdresse.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_TypeAdresse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MoyenDeLiaison_TypeAdresse.Entity = null;
						previousValue.MoyenDeLiaison_LienAdresseTypeAdresse.Remove(this);
					}
					this._MoyenDeLiaison_TypeAdresse.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_LienAdresseTypeAdresse.Add(this);
						this._IdTypeAdresse = value.Id;
					}
					else
					{
						this._IdTypeAdresse = default(short);
					}
					this.SendPropertyChanged("MoyenDeLiaison_TypeAdresse");
				}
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(string.Empty);
	}
}
