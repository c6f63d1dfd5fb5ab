namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.SegmentationProduitMarque")]
	public class Societe_SegmentationProduitMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdMarque;
		
		private short _IdProduit;
		
		private EntityRef<Societe_Marque> _Societe_Marque;
		
		private EntityRef<Societe_Produit> _Societe_Produit;

		public Societe_SegmentationProduitMarque()
		{
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			this._Societe_Produit = default(EntityRef<Societe_Produit>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SegmentationProduitMarque_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true)]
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
											SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Marque.Entity = null;
						previousValue.Societe_SegmentationProduitMarque.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.Societe_SegmentationProduitMarque.Add(this);
						this._IdMarque = value.Id;
					}
					else
					{
						this._IdMarque = 0;
					}
					SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SegmentationProduitMarque_Produit", Storage="_Societe_Produit", ThisKey="IdProduit", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_SegmentationProduitMarque.Remove(this);
					}
					this._Societe_Produit.Entity = value;
					if ((value != null))
					{
						value.Societe_SegmentationProduitMarque.Add(this);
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
