/*
 * Maps one row of the Matiere.AutoriteNomCommun table, linking an Autorite to a NomCommun through
 * their integer Ids. Each link is held both as a key field and as an EntityRef, and the setters
 * keep them consistent. A direct key write is rejected once the object is present, while assigning
 * an object overwrites the key with that object's Id. Assigning an object also sets the
 * back-reference on the new object and clears it on the one it replaces. PropertyChanging fires
 * before each accepted write and PropertyChanged after it.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.AutoriteNomCommun")]
    public class Matiere_AutoriteNomCommun : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
			
		/// <summary>
		/// Because this argument is shared, PropertyChanging never names the member about to
		/// change.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _IdAutorite;
		
		private int _IdNomCommun;
		
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		/// <summary>
		/// Once this reference is loaded or assigned, IdNomCommun can change only by assigning
		/// another NomCommun.
		/// </summary>
		private EntityRef<Matiere_NomCommun> _Matiere_NomCommun;
		
		public Matiere_AutoriteNomCommun()
		{
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Matiere_NomCommun = default(EntityRef<Matiere_NomCommun>);
		}
		
		/// <summary>
		/// The only mapped primary-key column, so IdNomCommun plays no part in the row's identity.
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
					// Throws for a different number when an Autorite is present. An equal number
					// never gets this far.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNomCommun", DbType="Int NOT NULL")]
		public int IdNomCommun
		{
			get
			{
				return this._IdNomCommun;
			}
			set
			{
				if ((this._IdNomCommun != value))
				{
					if (this._Matiere_NomCommun.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNomCommun = value;
					this.SendPropertyChanged("IdNomCommun");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteNomCommun_Autorite", Storage="_Matiere_Autorite", ThisKey="IdAutorite", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				// Also runs on a first assignment when nothing was loaded, so assigning null then
				// still marks the reference as assigned and sets the key to 0.
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Autorite.Entity = null;
						// The replaced Autorite's back-reference is cleared, so it no longer
						// points at this row.
						previousValue.Matiere_AutoriteNomCommun = null;
					}
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteNomCommun = this;
						// Bypasses the IdAutorite setter, which would reject the write now that
						// the reference is assigned.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteNomCommun_NomCommun", Storage="_Matiere_NomCommun", ThisKey="IdNomCommun", OtherKey="Id", IsForeignKey=true)]
		public Matiere_NomCommun Matiere_NomCommun
		{
			get
			{
				return this._Matiere_NomCommun.Entity;
			}
			set
			{
				Matiere_NomCommun previousValue = this._Matiere_NomCommun.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_NomCommun.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_NomCommun.Entity = null;
						previousValue.Matiere_AutoriteNomCommun = null;
					}
					this._Matiere_NomCommun.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteNomCommun = this;
						// The key mirrors the new object. For example, a NomCommun with Id 8 makes
						// IdNomCommun 8.
						this._IdNomCommun = value.Id;
					}
					else
					{
						// Without an object the key reads 0.
						this._IdNomCommun = default(int);
					}
					this.SendPropertyChanged("Matiere_NomCommun");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached.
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
