namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.Produit")]
	public class Societe_Produit : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private short _Rang;
		
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		private EntitySet<Commercialisation_LienProduit> _Commercialisation_LienProduit;
		
		private EntitySet<Societe_SegmentationProduit> _Societe_SegmentationProduit;
		
		private EntitySet<Societe_SegmentationProduitMarque> _Societe_SegmentationProduitMarque;

		public Societe_Produit()
		{
			this._Commercialisation_LienProduit = new EntitySet<Commercialisation_LienProduit>(new Action<Commercialisation_LienProduit>(this.attach_Commercialisation_LienProduit), new Action<Commercialisation_LienProduit>(this.detach_Commercialisation_LienProduit));
			this._Societe_SegmentationProduit = new EntitySet<Societe_SegmentationProduit>(new Action<Societe_SegmentationProduit>(this.attach_Societe_SegmentationProduit), new Action<Societe_SegmentationProduit>(this.detach_Societe_SegmentationProduit));
			this._Societe_SegmentationProduitMarque = new EntitySet<Societe_SegmentationProduitMarque>(new Action<Societe_SegmentationProduitMarque>(this.attach_Societe_SegmentationProduitMarque), new Action<Societe_SegmentationProduitMarque>(this.detach_Societe_SegmentationProduitMarque));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Produit_TypeProduit", Storage="_Commercialisation_LienProduit", ThisKey="Id", OtherKey="IdProduit", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_LienProduit> Commercialisation_LienProduit
		{
			get
			{
				return this._Commercialisation_LienProduit;
			}
			set
			{
				this._Commercialisation_LienProduit.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SegmentationProduit_TypeProduit", Storage="_Societe_SegmentationProduit", ThisKey="Id", OtherKey="IdProduit", DeleteRule="NO ACTION")]
		public EntitySet<Societe_SegmentationProduit> Societe_SegmentationProduit
		{
			get
			{
				return this._Societe_SegmentationProduit;
			}
			set
			{
				this._Societe_SegmentationProduit.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SegmentationProduitMarque_Produit", Storage="_Societe_SegmentationProduitMarque", ThisKey="Id", OtherKey="IdProduit", DeleteRule="NO ACTION")]
		public EntitySet<Societe_SegmentationProduitMarque> Societe_SegmentationProduitMarque
		{
			get
			{
				return this._Societe_SegmentationProduitMarque;
			}
			set
			{
				this._Societe_SegmentationProduitMarque.Assign(value);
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
		
		private void attach_Commercialisation_LienProduit(Commercialisation_LienProduit entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Produit = this;
		}
		
		private void detach_Commercialisation_LienProduit(Commercialisation_LienProduit entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Produit = null;
		}
		
		private void attach_Societe_SegmentationProduit(Societe_SegmentationProduit entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Produit = this;
		}
		
		private void detach_Societe_SegmentationProduit(Societe_SegmentationProduit entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Produit = null;
		}
		
		private void attach_Societe_SegmentationProduitMarque(Societe_SegmentationProduitMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Produit = this;
		}
		
		private void detach_Societe_SegmentationProduitMarque(Societe_SegmentationProduitMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Produit = null;
		}
	}
}
#pragma warning restore 1591
