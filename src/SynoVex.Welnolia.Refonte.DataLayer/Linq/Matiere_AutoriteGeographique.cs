/*
 * Maps one row of the Matiere.AutoriteGeographique table, associating an Autorite with a
 * Geographique through two integer keys. For each side, an int field and an EntityRef hold the
 * same link, one as a number and one as an object. The key setters refuse a new number once the
 * object is present. The association setters replace the object, update both objects'
 * back-references and derive the key from the object's Id. Each accepted change is bracketed by
 * PropertyChanging and PropertyChanged.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.AutoriteGeographique")]
    public class Matiere_AutoriteGeographique : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
			
		/// <summary>
		/// One empty-name instance serves every changing notification on every instance.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _IdAutorite;
		

        private int _IdGeographique;
		
		/// <summary>
		/// Empty until the Autorite is loaded or assigned, and IdAutorite stays writable until
		/// then.
		/// </summary>
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		private EntityRef<Matiere_Geographique> _Matiere_Geographique;
		
		public Matiere_AutoriteGeographique()
		{
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Matiere_Geographique = default(EntityRef<Matiere_Geographique>);
		}
		
		/// <summary>
		/// Mapped as the sole primary-key column, so the Autorite key determines the row's
		/// identity.
		/// </summary>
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
					// Only a different number reaches this check, and it throws once an Autorite
					// object is present.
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
		/// Not a key column in the mapping, but it can still be locked against direct writes once a
		/// Geographique object is present.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGeographique", DbType="Int NOT NULL")]
		public int IdGeographique
		{
			get
			{
				return this._IdGeographique;
			}
			set
			{
				if ((this._IdGeographique != value))
				{
					if (this._Matiere_Geographique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGeographique = value;
					this.SendPropertyChanged("IdGeographique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGeographique_Autorite", Storage="_Matiere_Autorite", ThisKey="IdAutorite", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				// Replacing an Autorite with the same object, once one is loaded, is a no-op.
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears this side first, then the previous object's back-reference, so
						// the old Autorite no longer refers to this row.
						this._Matiere_Autorite.Entity = null;
						previousValue.Matiere_AutoriteGeographique = null;
					}
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteGeographique = this;
						// For example, assigning an Autorite whose Id is 40 stores 40 here and
						// then raises a change for Matiere_Autorite only.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGeographique_Geographique", Storage="_Matiere_Geographique", ThisKey="IdGeographique", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Geographique Matiere_Geographique
		{
			get
			{
				return this._Matiere_Geographique.Entity;
			}
			set
			{
				Matiere_Geographique previousValue = this._Matiere_Geographique.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_Geographique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Geographique.Entity = null;
						previousValue.Matiere_AutoriteGeographique = null;
					}
					this._Matiere_Geographique.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteGeographique = this;
						// Goes to the field because the IdGeographique setter throws while the
						// reference holds a value.
						this._IdGeographique = value.Id;
					}
					else
					{
						// A null Geographique resets the key to 0.
						this._IdGeographique = default(int);
					}
					this.SendPropertyChanged("Matiere_Geographique");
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
		
		/// <summary>
		/// Creates fresh arguments carrying the name of the property that changed.
		/// </summary>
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
