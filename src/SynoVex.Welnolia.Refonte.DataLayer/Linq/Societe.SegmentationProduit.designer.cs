namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.SegmentationProduit")]
	public class Societe_SegmentationProduit : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdActeurJuridique;
		
		private short _IdProduit;
		
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<Societe_Produit> _Societe_Produit;

		public Societe_SegmentationProduit()
		{
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._Societe_Produit = default(EntityRef<Societe_Produit>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridique", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._IdActeurJuridique = value;
					this.SendPropertyChanged("IdActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProduit", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdProduit
		{
			get
			{
				return this._IdProduit;
			}
			set
			{
				if ((this._IdProduit != value))
				{
					if (this._Societe_Produit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProduit = value;
					this.SendPropertyChanged("IdProduit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SegmentationProduit_ActeurJuridique", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridique", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_SegmentationProduit.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_SegmentationProduit.Add(this);
						this._IdActeurJuridique = value.Id;
					}
					else
					{
						this._IdActeurJuridique = 0;
					}
					SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SegmentationProduit_TypeProduit", Storage="_Societe_Produit", ThisKey="IdProduit", OtherKey="Id", IsForeignKey=true)]
		public Societe_Produit Societe_Produit
		{
			get
			{
				return this._Societe_Produit.Entity;
			}
			set
			{
                Societe_Produit previousValue = this._Societe_Produit.Entity;
                if (((previousValue != value) 
                            || (this._Societe_Produit.HasLoadedOrAssignedValue == false)))
                {
											SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Produit.Entity = null;
						previousValue.Societe_SegmentationProduit.Remove(this);
					}
					this._Societe_Produit.Entity = value;
					if ((value != null))
					{
						value.Societe_SegmentationProduit.Add(this);
						this._IdProduit = value.Id;
					}
					else
					{
						this._IdProduit = 0;
					}
					SendPropertyChanged("Societe_Produit");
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
