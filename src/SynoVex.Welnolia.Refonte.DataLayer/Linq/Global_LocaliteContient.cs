/*
 * Maps one row of Global.LocaliteContient, which joins two Global_Localite rows through the
 * IdLocaliteParent and IdLocaliteEnfant keys. Each key is paired with an EntityRef that holds the
 * row itself. The navigation setters move this row between the targets' collections and copy the
 * target's Id into the key field. The key setters refuse changes once their reference holds a
 * value. Every change raises PropertyChanging before the write and PropertyChanged after it.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.LocaliteContient")]
	public class Global_LocaliteContient : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every object of this class. Its empty property name tells a
		/// listener that the entity is about to change, but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdLocaliteParent;
		
		private int _IdLocaliteEnfant;
		
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<Global_Localite> _IdLocaliteParentGlobal_Localite;
		
		public Global_LocaliteContient()
		{
			// default(EntityRef) holds no loaded or assigned value, and that is what lets the key
			// setters below run on a new object.
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._IdLocaliteParentGlobal_Localite = default(EntityRef<Global_Localite>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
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
        
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLocaliteParent", DbType="Int NOT NULL")]
		public int IdLocaliteParent
		{
			get
			{
				return this._IdLocaliteParent;
			}
			set
			{
				if ((this._IdLocaliteParent != value))
				{
					// Once the parent reference has been loaded or assigned, the key belongs to
					// it, so a direct change of the number here is refused.
					if (this._IdLocaliteParentGlobal_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLocaliteParent = value;
					this.SendPropertyChanged("IdLocaliteParent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLocaliteEnfant", DbType="Int NOT NULL")]
		public int IdLocaliteEnfant
		{
			get
			{
				return this._IdLocaliteEnfant;
			}
			set
			{
				if ((this._IdLocaliteEnfant != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLocaliteEnfant = value;
					this.SendPropertyChanged("IdLocaliteEnfant");
				}
			}
		}
		
		/// <summary>
		/// Despite its name, this reference follows IdLocaliteEnfant, the child side. The parent
		/// side is IdLocaliteParentGlobal_Localite.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LocaliteContient_Localite_Enfant", Storage="_Global_Localite", ThisKey="IdLocaliteEnfant", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				Global_Localite previousValue = this._Global_Localite.Entity;
				// The second test lets the first assignment run even when it equals the unloaded
				// current value, so the key still gets synchronised. For example, setting null on
				// a fresh object sets IdLocaliteEnfant to 0.
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. A call back into this setter
						// with null then finds previousValue null and does nothing.
						this._Global_Localite.Entity = null;
						previousValue.Global_LocaliteContient.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Global_LocaliteContient.Add(this);
						// This writes the field, not the property, because the property would
						// throw now that the reference holds a value. A target with Id 42 gives
						// IdLocaliteEnfant 42.
						this._IdLocaliteEnfant = value.Id;
					}
					else
					{
						this._IdLocaliteEnfant = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LocaliteContient_Localite_Parent", Storage="_IdLocaliteParentGlobal_Localite", ThisKey="IdLocaliteParent", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite IdLocaliteParentGlobal_Localite
		{
			get
			{
				return this._IdLocaliteParentGlobal_Localite.Entity;
			}
			set
			{
				Global_Localite previousValue = this._IdLocaliteParentGlobal_Localite.Entity;
				if (((previousValue != value) 
							|| (this._IdLocaliteParentGlobal_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdLocaliteParentGlobal_Localite.Entity = null;
						// This follows the same steps as the child setter, but uses the target's
						// LocaliteContient_Localite_Parent collection and the IdLocaliteParent
						// key.
						previousValue.LocaliteContient_Localite_Parent.Remove(this);
					}
					this._IdLocaliteParentGlobal_Localite.Entity = value;
					if ((value != null))
					{
						value.LocaliteContient_Localite_Parent.Add(this);
						this._IdLocaliteParent = value.Id;
					}
					else
					{
						this._IdLocaliteParent = default(int);
					}
					this.SendPropertyChanged("IdLocaliteParentGlobal_Localite");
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
