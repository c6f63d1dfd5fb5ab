/*
 * Maps one row of the Matiere.AutoriteGenreForme table, pairing an Autorite with a GenreForme by
 * their integer Ids. Each side is stored twice, as an int key and as an EntityRef to the object,
 * and the setters keep the two in agreement. A direct key write throws once the object is present,
 * while an object assignment copies the object's Id into the key. Object assignments also set the
 * single back-reference on the new object and clear it on the old one. Changes are announced by
 * PropertyChanging before the write and PropertyChanged after it.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.AutoriteGenreForme")]
    public class Matiere_AutoriteGenreForme : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
			
		/// <summary>
		/// Shared empty-name argument, so PropertyChanging tells listeners only that the object is
		/// changing, not which member.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _IdAutorite;
		
		private int _IdGenreForme;
		
		/// <summary>
		/// While this reference holds no loaded or assigned value, IdAutorite is the only record of
		/// the link.
		/// </summary>
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		private EntityRef<Matiere_GenreForme> _Matiere_GenreForme;
		
		public Matiere_AutoriteGenreForme()
		{
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Matiere_GenreForme = default(EntityRef<Matiere_GenreForme>);
		}
		
		/// <summary>
		/// This column is the whole mapped primary key, and IdGenreForme is not part of it.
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
					// Prevents the key from contradicting a loaded or assigned Autorite. Assign
					// the Matiere_Autorite property instead to change the link.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenreForme", DbType="Int NOT NULL")]
		public int IdGenreForme
		{
			get
			{
				return this._IdGenreForme;
			}
			set
			{
				if ((this._IdGenreForme != value))
				{
					// The same rule for the GenreForme side: once the object is present, a
					// different key value throws.
					if (this._Matiere_GenreForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGenreForme = value;
					this.SendPropertyChanged("IdGenreForme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGenreForme_Autorite", Storage="_Matiere_Autorite", ThisKey="IdAutorite", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				// The second condition lets a first assignment go through even when the value
				// equals the current empty Entity, so the reference becomes assigned.
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Autorite.Entity = null;
						previousValue.Matiere_AutoriteGenreForme = null;
					}
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						// The new Autorite's back-reference is pointed at this row, so both
						// objects reference each other.
						value.Matiere_AutoriteGenreForme = this;
						// The field is used instead of the property, whose check would throw with
						// the reference now assigned.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGenreForme_GenreForme", Storage="_Matiere_GenreForme", ThisKey="IdGenreForme", OtherKey="Id", IsForeignKey=true)]
		public Matiere_GenreForme Matiere_GenreForme
		{
			get
			{
				return this._Matiere_GenreForme.Entity;
			}
			set
			{
				Matiere_GenreForme previousValue = this._Matiere_GenreForme.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_GenreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_GenreForme.Entity = null;
						previousValue.Matiere_AutoriteGenreForme = null;
					}
					this._Matiere_GenreForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteGenreForme = this;
						this._IdGenreForme = value.Id;
					}
					else
					{
						// Removing the GenreForme object leaves IdGenreForme at 0.
						this._IdGenreForme = default(int);
					}
					this.SendPropertyChanged("Matiere_GenreForme");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The notification goes out before any field changes, so listeners can still see the old
		/// values.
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
