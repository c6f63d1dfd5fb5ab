namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.LienRelationnel")]
	public class Societe_LienRelationnel : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdActeurJuridiqueParent;
		
		private int _IdActeurJuridiqueEnfant;
		
		private byte _Hierarchique;
		
		private byte _Capitalistique;
		
		private System.Nullable<byte> _Taux;
		
		private System.Nullable<System.DateTime> _DateDebut;
		
		private System.Data.Linq.Binary _Version;
		
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<Societe_ActeurJuridique> _IdActeurJuridiqueParentSociete_ActeurJuridique;

		public Societe_LienRelationnel() {
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._IdActeurJuridiqueParentSociete_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
		}
		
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridiqueParent", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdActeurJuridiqueParent
		{
			get
			{
				return this._IdActeurJuridiqueParent;
			}
			set
			{
				if ((this._IdActeurJuridiqueParent != value))
				{
                    if (this._IdActeurJuridiqueParentSociete_ActeurJuridique.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.SendPropertyChanging();
					this._IdActeurJuridiqueParent = value;
					this.SendPropertyChanged("IdActeurJuridiqueParent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridiqueEnfant", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdActeurJuridiqueEnfant
		{
			get
			{
				return this._IdActeurJuridiqueEnfant;
			}
			set
			{
				if ((this._IdActeurJuridiqueEnfant != value))
				{
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActeurJuridiqueEnfant = value;
					this.SendPropertyChanged("IdActeurJuridiqueEnfant");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hierarchique", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte Hierarchique
		{
			get
			{
				return this._Hierarchique;
			}
			set
			{
				if ((this._Hierarchique != value))
				{
					this.SendPropertyChanging();
					this._Hierarchique = value;
					this.SendPropertyChanged("Hierarchique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Capitalistique", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte Capitalistique
		{
			get
			{
				return this._Capitalistique;
			}
			set
			{
				if ((this._Capitalistique != value))
				{
					this.SendPropertyChanging();
					this._Capitalistique = value;
					this.SendPropertyChanged("Capitalistique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Taux", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> Taux
		{
			get
			{
				return this._Taux;
			}
			set
			{
				if ((this._Taux != value))
				{
					this.SendPropertyChanging();
					this._Taux = value;
					this.SendPropertyChanged("Taux");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="Date", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienRelationnel_ActeurJuridique_Enfant", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridiqueEnfant", OtherKey="Id", IsForeignKey=true)]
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
											SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Societe_LienRelationnel.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_LienRelationnel.Add(this);
						this._IdActeurJuridiqueEnfant = value.Id;
					}
					else
					{
						this._IdActeurJuridiqueEnfant = 0;
					}
											SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienRelationnel_ActeurJuridique_Parent", Storage="_IdActeurJuridiqueParentSociete_ActeurJuridique", ThisKey="IdActeurJuridiqueParent", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique IdActeurJuridiqueParentSociete_ActeurJuridique
		{
			get
			{
				return this._IdActeurJuridiqueParentSociete_ActeurJuridique.Entity;
			}
			set
			{
                Societe_ActeurJuridique previousValue = this._IdActeurJuridiqueParentSociete_ActeurJuridique.Entity;
                if (((previousValue != value) 
                            || (this._IdActeurJuridiqueParentSociete_ActeurJuridique.HasLoadedOrAssignedValue == false)))
                {
											SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdActeurJuridiqueParentSociete_ActeurJuridique.Entity = null;
						previousValue.LienRelationnel_ActeurJuridique_Parent.Remove(this);
					}
					this._IdActeurJuridiqueParentSociete_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.LienRelationnel_ActeurJuridique_Parent.Add(this);
						this._IdActeurJuridiqueParent = value.Id;
					}
					else
					{
						this._IdActeurJuridiqueParent = 0;
					}
											SendPropertyChanged("IdActeurJuridiqueParentSociete_ActeurJuridique");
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
