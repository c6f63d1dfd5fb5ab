namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.RacineEditorialeMarque")]
	public partial class Enregistrement_RacineEditorialeMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdRacineEditoriale;
		
		private int _IdMarque;
		
		private short _Rang;
		
		private EntityRef<Societe_Marque> _Societe_Marque;
		
		private EntityRef<Enregistrement_RacineEditoriale> _Enregistrement_RacineEditoriale;
		
		public Enregistrement_RacineEditorialeMarque()
		{
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			this._Enregistrement_RacineEditoriale = default(EntityRef<Enregistrement_RacineEditoriale>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRacineEditoriale", DbType="Int NOT NULL")]
		public int IdRacineEditoriale
		{
			get
			{
				return this._IdRacineEditoriale;
			}
			set
			{
				if ((this._IdRacineEditoriale != value))
				{
					if (this._Enregistrement_RacineEditoriale.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRacineEditoriale = value;
					this.SendPropertyChanged("IdRacineEditoriale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int NOT NULL")]
		public int IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					if (this._Societe_Marque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditorialeMarque_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true)]
		public Societe_Marque Societe_Marque
		{
			get
			{
				return this._Societe_Marque.Entity;
			}
			set
			{
				Societe_Marque previousValue = this._Societe_Marque.Entity;
				if (((previousValue != value) 
							|| (this._Societe_Marque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Marque.Entity = null;
						previousValue.Enregistrement_RacineEditorialeMarque.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RacineEditorialeMarque.Add(this);
						this._IdMarque = value.Id;
					}
					else
					{
						this._IdMarque = default(int);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditorialeMarque_RacineEditoriale", Storage="_Enregistrement_RacineEditoriale", ThisKey="IdRacineEditoriale", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_RacineEditoriale Enregistrement_RacineEditoriale
		{
			get
			{
				return this._Enregistrement_RacineEditoriale.Entity;
			}
			set
			{
				Enregistrement_RacineEditoriale previousValue = this._Enregistrement_RacineEditoriale.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_RacineEditoriale.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_RacineEditoriale.Entity = null;
						previousValue.Enregistrement_RacineEditorialeMarque.Remove(this);
					}
					this._Enregistrement_RacineEditoriale.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RacineEditorialeMarque.Add(this);
						this._IdRacineEditoriale = value.Id;
					}
					else
					{
						this._IdRacineEditoriale = default(int);
					}
					this.SendPropertyChanged("Enregistrement_RacineEditoriale");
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
