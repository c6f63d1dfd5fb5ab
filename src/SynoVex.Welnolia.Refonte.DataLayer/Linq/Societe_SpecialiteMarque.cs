/*
 * Maps a row of Societe.SpecialiteMarque, a link table whose composite primary key is IdMarque
 * plus IdSpecialite, each of them also a foreign key. Each key has a matching EntityRef to its
 * parent object. The key setters refuse to change a key once its reference is loaded or assigned.
 * The reference setters keep the key, the reference and the parent's child set in step.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.SpecialiteMarque")]
	public partial class Societe_SpecialiteMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdMarque;
		
		private short _IdSpecialite;
		
		private EntityRef<Societe_Marque> _Societe_Marque;

		private EntityRef<Societe_Specialite> _Societe_Specialite;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdMarqueChanging(int value);
    partial void OnIdMarqueChanged();
    partial void OnIdSpecialiteChanging(short value);
    partial void OnIdSpecialiteChanged();
    #endregion

		public Societe_SpecialiteMarque()
		{
			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false,
			// which is what lets IdMarque and IdSpecialite be set directly on a new object.
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			this._Societe_Specialite = default(EntityRef<Societe_Specialite>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					// Once the parent is loaded or assigned, this key can only change through
					// Societe_Marque; writing it here would leave the key and the reference out of
					// step, so the setter throws instead.
					if (this._Societe_Marque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdMarqueChanging(value);
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
					this.OnIdMarqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSpecialite", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdSpecialite
		{
			get
			{
				return this._IdSpecialite;
			}
			set
			{
				if ((this._IdSpecialite != value))
				{
					if (this._Societe_Specialite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSpecialiteChanging(value);
					this.SendPropertyChanging();
					this._IdSpecialite = value;
					this.SendPropertyChanged("IdSpecialite");
					this.OnIdSpecialiteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SpecialiteMarque_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true)]
		public Societe_Marque Societe_Marque
		{
			get
			{
				return this._Societe_Marque.Entity;
			}
			set
			{
				Societe_Marque previousValue = this._Societe_Marque.Entity;
				// The second test lets a null assignment through on a fresh object even though
				// previousValue is also null. The reference then counts as assigned and the key is
				// reset to 0.
				if (((previousValue != value) 
							|| (this._Societe_Marque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Marque.Entity = null;
						previousValue.Societe_SpecialiteMarque.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.Societe_SpecialiteMarque.Add(this);
						// The key is written to the field, not through IdMarque, because that
						// setter would throw now that the reference is assigned. For example, a
						// parent with Id 12 leaves _IdMarque at 12.
						this._IdMarque = value.Id;
					}
					else
					{
						this._IdMarque = default(int);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SpecialiteMarque_Specialite", Storage="_Societe_Specialite", ThisKey="IdSpecialite", OtherKey="Id", IsForeignKey=true)]
		public Societe_Specialite Societe_Specialite
		{
			get
			{
				return this._Societe_Specialite.Entity;
			}
			set
			{
				Societe_Specialite previousValue = this._Societe_Specialite.Entity;
				if (((previousValue != value) 
							|| (this._Societe_Specialite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The field is cleared before Remove because the parent's detach callback
						// sets this property to null again. That nested call finds previousValue
						// null and the reference already assigned, so it skips the body instead of
						// recursing.
						this._Societe_Specialite.Entity = null;
						previousValue.Societe_SpecialiteMarque.Remove(this);
					}
					this._Societe_Specialite.Entity = value;
					if ((value != null))
					{
						// Add runs the parent's attach callback, which assigns this property again
						// with the same parent. Since the field already holds that parent and
						// counts as assigned, the nested call does nothing.
						value.Societe_SpecialiteMarque.Add(this);
						this._IdSpecialite = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0, and it stays 0 until another
						// parent is assigned.
						this._IdSpecialite = default(short);
					}
					this.SendPropertyChanged("Societe_Specialite");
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
#pragma warning restore 1591
