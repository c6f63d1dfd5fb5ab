/*
 * Maps one row of the Matiere.AutoriteOeuvre table, joining an Autorite to an Oeuvre by two
 * integer keys. For each side, the key field and the EntityRef must agree. The key setter throws
 * once the object is loaded or assigned, and the association setter derives the key from the
 * assigned object's Id. The association setter also sets the back-reference on the new object and
 * clears it on the old one. Changes raise PropertyChanging first and PropertyChanged last.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.AutoriteOeuvre")]
    public class Matiere_AutoriteOeuvre : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
			
		/// <summary>
		/// A single empty-name instance reused for every changing notification.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _IdAutorite;
		
		private int _IdOeuvre;
		
		/// <summary>
		/// Stays without a loaded or assigned value until an Autorite is loaded or assigned, and
		/// until then IdAutorite may be set directly.
		/// </summary>
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		private EntityRef<Matiere_Oeuvre> _Matiere_Oeuvre;
		
		public Matiere_AutoriteOeuvre()
		{
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Matiere_Oeuvre = default(EntityRef<Matiere_Oeuvre>);
		}
		
		/// <summary>
		/// This key alone forms the mapped primary key.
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
					// Direct writes are blocked once an Autorite object exists, so change the link
					// through Matiere_Autorite instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					// The same rule for the Oeuvre side: a different IdOeuvre throws once an
					// Oeuvre object is present.
					if (this._Matiere_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteOeuvre_Autorite", Storage="_Matiere_Autorite", ThisKey="IdAutorite", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				// Skips assigning the same already-loaded object, so no events are raised for it.
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Autorite.Entity = null;
						// The old Autorite's back-reference to this row is removed before the new
						// object is stored.
						previousValue.Matiere_AutoriteOeuvre = null;
					}
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteOeuvre = this;
						// Uses the field because the IdAutorite setter would throw with the
						// reference now assigned.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteOeuvre_Oeuvre", Storage="_Matiere_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Oeuvre Matiere_Oeuvre
		{
			get
			{
				return this._Matiere_Oeuvre.Entity;
			}
			set
			{
				Matiere_Oeuvre previousValue = this._Matiere_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Oeuvre.Entity = null;
						previousValue.Matiere_AutoriteOeuvre = null;
					}
					this._Matiere_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteOeuvre = this;
						// Assigning an Oeuvre whose Id is 21, for example, leaves IdOeuvre at 21.
						this._IdOeuvre = value.Id;
					}
					else
					{
						// Setting the Oeuvre to null resets IdOeuvre to 0.
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Matiere_Oeuvre");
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
		/// Builds new arguments carrying the name of the property that changed.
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
