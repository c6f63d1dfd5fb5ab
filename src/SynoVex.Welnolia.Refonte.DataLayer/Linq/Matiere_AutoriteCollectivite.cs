/*
 * Maps one row of the Matiere.AutoriteCollectivite table, linking an Autorite record to a
 * Collectivite_Collectivite record through two integer keys. Each key has an EntityRef holding the
 * related object. The key setters refuse changes once that object is loaded or assigned. The
 * association setters swap the object, fix the other side's back-reference and copy the object's
 * Id into the key. Both kinds of setter report the change through PropertyChanging and then
 * PropertyChanged.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;
   
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.AutoriteCollectivite")]
    public class Matiere_AutoriteCollectivite : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
			
		/// <summary>
		/// A single shared instance with an empty name, so no allocation is made per changing
		/// notification.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _IdAutorite;
		
		private int _IdCollectivite;
		
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		/// <summary>
		/// Holds the Collectivite object once it is loaded or assigned, and from then on
		/// IdCollectivite can no longer be written directly.
		/// </summary>
		private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		public Matiere_AutoriteCollectivite()
		{
			// Default references have no loaded or assigned value, so both keys stay writable on a
			// new instance.
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAutorite", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAutorite
		{
			get
			{
				return this._IdAutorite;
			}
			set
			{
				if ((this._IdAutorite != value))
				{
					if (this._Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAutorite = value;
					this.SendPropertyChanged("IdAutorite");
				}
			}
		}
		
		/// <summary>
		/// Not part of the mapped primary key, so changing it does not change the row's identity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int NOT NULL")]
		public int IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				if ((this._IdCollectivite != value))
				{
					// Throws if a Collectivite is already set and the new number differs, which
					// prevents the key and the object from disagreeing.
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteCollectivite_Autorite", Storage="_Matiere_Autorite", ThisKey="IdAutorite", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				// Assigning the same object that is already loaded does nothing and raises no
				// events.
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Autorite.Entity = null;
						// The previous Autorite's back-reference is cleared, so it stops pointing
						// at this row once it is replaced.
						previousValue.Matiere_AutoriteCollectivite = null;
					}
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteCollectivite = this;
						// Copied straight into the field, because the IdAutorite setter would
						// throw now that the reference holds a value.
						this._IdAutorite = value.Id;
					}
					else
					{
						this._IdAutorite = default(int);
					}
					this.SendPropertyChanged("Matiere_Autorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteCollectivite_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_Collectivite.Entity = null;
						previousValue.Matiere_AutoriteCollectivite = null;
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteCollectivite = this;
						// The key follows the object. For example, assigning a
						// Collectivite_Collectivite whose Id is 3 makes IdCollectivite 3 without
						// raising a separate change for IdCollectivite.
						this._IdCollectivite = value.Id;
					}
					else
					{
						// With the object removed, the key falls back to 0.
						this._IdCollectivite = default(int);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checks for subscribers first, so an entity with no listeners raises nothing.
		/// </summary>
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
    }
}
#pragma warning restore 1591
