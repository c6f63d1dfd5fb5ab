/*
 * Maps one row of the Matiere.AutoriteChronologique table, which pairs an Autorite record with a
 * Chronologique record through two integer keys. Each key has an EntityRef that can hold the
 * related object, and the setters keep the key and the object in step. Once an object is loaded or
 * assigned, its key can change only by assigning another object. Assigning an object also points
 * that object's single back-reference at this row. Every accepted change raises PropertyChanging
 * before the write and PropertyChanged after it.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.AutoriteChronologique")]
    public class Matiere_AutoriteChronologique : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
			
		/// <summary>
		/// Shared by all instances, so changing notifications carry an empty property name and do
		/// not say which member is about to change.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _IdAutorite;
		
		private int _IdChronologique;
		
		/// <summary>
		/// Starts with nothing loaded or assigned, and while that holds IdAutorite may still be
		/// written directly.
		/// </summary>
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		private EntityRef<Matiere_Chronologique> _Matiere_Chronologique;
		
		public Matiere_AutoriteChronologique()
		{
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Matiere_Chronologique = default(EntityRef<Matiere_Chronologique>);
		}
		
		/// <summary>
		/// Only this column is mapped as the primary key, so the Autorite key alone identifies the
		/// row.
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
					// A loaded or assigned Autorite already fixes this key, so writing a different
					// number throws. Writing the same number skips the whole block and never
					// throws.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdChronologique", DbType="Int NOT NULL")]
		public int IdChronologique
		{
			get
			{
				return this._IdChronologique;
			}
			set
			{
				if ((this._IdChronologique != value))
				{
					if (this._Matiere_Chronologique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdChronologique = value;
					this.SendPropertyChanged("IdChronologique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteChronologique_Autorite", Storage="_Matiere_Autorite", ThisKey="IdAutorite", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				// Runs when the object differs, or when nothing was ever loaded or assigned. In
				// that second case even a first assignment of null marks the reference as assigned
				// and resets the key.
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Autorite.Entity = null;
						previousValue.Matiere_AutoriteChronologique = null;
					}
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteChronologique = this;
						// Written to the field rather than the IdAutorite property, because that
						// setter would now throw with the reference assigned. For example, with
						// IdAutorite at 7, assigning an Autorite whose Id is 12 leaves IdAutorite
						// at 12.
						this._IdAutorite = value.Id;
					}
					else
					{
						// Clearing the object sets the key to 0 rather than keeping the old
						// number.
						this._IdAutorite = default(int);
					}
					this.SendPropertyChanged("Matiere_Autorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteChronologique_Chronologique", Storage="_Matiere_Chronologique", ThisKey="IdChronologique", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Chronologique Matiere_Chronologique
		{
			get
			{
				return this._Matiere_Chronologique.Entity;
			}
			set
			{
				Matiere_Chronologique previousValue = this._Matiere_Chronologique.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_Chronologique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Chronologique.Entity = null;
						previousValue.Matiere_AutoriteChronologique = null;
					}
					this._Matiere_Chronologique.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteChronologique = this;
						// Set through the field for the same reason as the Autorite key, since the
						// IdChronologique setter rejects changes once an object is assigned.
						this._IdChronologique = value.Id;
					}
					else
					{
						this._IdChronologique = default(int);
					}
					this.SendPropertyChanged("Matiere_Chronologique");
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
		/// A new event-args object is built for each call so that each notification names the
		/// property that changed.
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
