/*
 * Maps one row of the Commercialisation.LienProduit table, which pairs a Commercialisation_Lien
 * with a Societe_Produit and carries one Inclure flag. IdLien and IdProduit together form the
 * primary key, and each one is also the foreign key behind one of the two reference properties.
 * Assigning a reference keeps three things in step: the EntityRef, the matching key field, and the
 * Commercialisation_LienProduit set on the old and new parent. Each setter acts only when the
 * value really differs, and it raises PropertyChanging before the write and PropertyChanged after
 * it.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Commercialisation.LienProduit")]
	public class Commercialisation_LienProduit : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every PropertyChanging call passes this one shared instance with an empty property name.
		/// Listeners learn that the row is about to change but not which member, and no new args
		/// object is built per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdLien;
		private short _IdProduit;
		private bool _Inclure;
		/// <summary>
		/// Both references start unloaded, so HasLoadedOrAssignedValue is false until one is loaded
		/// or assigned. That flag decides whether the key setters below may still be used.
		/// </summary>
		private EntityRef<Commercialisation_Lien> _Commercialisation_Lien;
		private EntityRef<Societe_Produit> _Societe_Produit;

		#region constructors
		public Commercialisation_LienProduit()
		{
			_Commercialisation_Lien = default(EntityRef<Commercialisation_Lien>);
			_Societe_Produit = default(EntityRef<Societe_Produit>);
		}
		#endregion

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLien", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdLien
		{
			get
			{
				return this._IdLien;
			}
			set
			{
				if ((this._IdLien != value))
				{
					// Once the Lien reference is loaded or assigned, the key can only move through
					// that reference. A direct write here would leave IdLien and the held entity
					// pointing at different rows, so the setter throws instead.
					if (this._Commercialisation_Lien.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLien = value;
					this.SendPropertyChanged("IdLien");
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
					// IdProduit follows the same rule: it is frozen as soon as the product
					// reference holds a value.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Produit_Lien", Storage="_Commercialisation_Lien", ThisKey="IdLien", OtherKey="Id", IsForeignKey=true)]
		public Commercialisation_Lien Commercialisation_Lien
		{
			get
			{
				return this._Commercialisation_Lien.Entity;
			}
			set
			{
				Commercialisation_Lien previousValue = this._Commercialisation_Lien.Entity;
				// The second test lets the first assignment through even when it repeats the
				// current value. For example, setting null on a fresh row still marks the
				// reference as assigned.
				if (((previousValue != value) 
							|| (this._Commercialisation_Lien.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared before Remove. If the old parent's set calls back
						// here to null the reference, previousValue is then already null, so the
						// call stops at the guard instead of looping.
						this._Commercialisation_Lien.Entity = null;
						previousValue.Commercialisation_LienProduit.Remove(this);
					}
					this._Commercialisation_Lien.Entity = value;
					if ((value != null))
					{
						value.Commercialisation_LienProduit.Add(this);
						// The key field is written directly, which skips the IdLien setter and its
						// exception. For a Lien with Id 42, IdLien becomes 42, but the only change
						// raised is for Commercialisation_Lien.
						this._IdLien = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0, the int default, because the
						// column is NOT NULL.
						this._IdLien = default(int);
					}
					this.SendPropertyChanged("Commercialisation_Lien");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Produit_TypeProduit", Storage="_Societe_Produit", ThisKey="IdProduit", OtherKey="Id", IsForeignKey=true)]
		public Societe_Produit Societe_Produit
		{
			get
			{
				return this._Societe_Produit.Entity;
			}
			set
			{
				// This runs the same steps as the Lien reference, against the product's
				// Commercialisation_LienProduit set and the short key IdProduit, which falls back
				// to 0 on null.
				Societe_Produit previousValue = this._Societe_Produit.Entity;
				if (((previousValue != value) 
							|| (this._Societe_Produit.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Produit.Entity = null;
						previousValue.Commercialisation_LienProduit.Remove(this);
					}
					this._Societe_Produit.Entity = value;
					if ((value != null))
					{
						value.Commercialisation_LienProduit.Add(this);
						this._IdProduit = value.Id;
					}
					else
					{
						this._IdProduit = default(short);
					}
					this.SendPropertyChanged("Societe_Produit");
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
