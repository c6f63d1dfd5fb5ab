/*
 * Maps the DescriptionPhysique.Famille table, the parent of categories, for LINQ to SQL. Scalar
 * setters notify before and after a real change only. The DescriptionPhysique_Categorie set holds
 * the categories whose IdFamille equals this Id. Adding or removing a category runs attach_ or
 * detach_, which set that category's family reference and so, through its setter, its IdFamille.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[System.Data.Linq.Mapping.TableAttribute(Name="DescriptionPhysique.Famille")]
	public class DescriptionPhysique_Famille : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Primary key. TinyInt maps to byte, so values run from 0 to 255, and categories copy this
		/// value into their IdFamille.
		/// </summary>
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private byte _Rang;
		
		/// <summary>
		/// One-to-many side of the same association the category declares. The constructor wires
		/// its callbacks.
		/// </summary>
		private EntitySet<DescriptionPhysique_Categorie> _DescriptionPhysique_Categorie;
		
		public DescriptionPhysique_Famille()
		{
			this._DescriptionPhysique_Categorie = new EntitySet<DescriptionPhysique_Categorie>(new Action<DescriptionPhysique_Categorie>(this.attach_DescriptionPhysique_Categorie), new Action<DescriptionPhysique_Categorie>(this.detach_DescriptionPhysique_Categorie));
		}
		
		[System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// NVarChar(2) holds at most two characters. The setter does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// TinyInt here, while the category's Rang is SmallInt.
		/// </summary>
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
		
		/// <summary>
		/// Categories whose IdFamille equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DescriptionPhysique.FK_Categorie_Famille", Storage="_DescriptionPhysique_Categorie", ThisKey="Id", OtherKey="IdFamille", DeleteRule="NO ACTION")]
		public EntitySet<DescriptionPhysique_Categorie> DescriptionPhysique_Categorie
		{
			get
			{
				return this._DescriptionPhysique_Categorie;
			}
			set
			{
				this._DescriptionPhysique_Categorie.Assign(value);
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
		
		/// <summary>
		/// Setting the category's reference runs its setter. That setter removes the category from
		/// any previous family's set and copies this Id into its IdFamille.
		/// </summary>
		private void attach_DescriptionPhysique_Categorie(DescriptionPhysique_Categorie entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_Famille = this;
		}
		
		/// <summary>
		/// Setting the reference to null runs the category setter, which resets that category's
		/// IdFamille to 0.
		/// </summary>
		private void detach_DescriptionPhysique_Categorie(DescriptionPhysique_Categorie entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_Famille = null;
		}

		/// <summary>
		/// One shared args instance serves every change-before notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
