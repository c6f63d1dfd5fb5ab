/*
 * Maps the Systeme.ProfilHabilitation link table, whose composite primary key pairs a profile Id
 * with a habilitation Id, each also a foreign key to a parent row. Each key has two views: the raw
 * string field and an EntityRef to the parent entity, and the reference setters keep them matched
 * by copying the parent's Id into the field. Once a parent reference has been loaded or assigned,
 * the raw key setter refuses changes, so keys then move only by assigning the parent. The
 * reference setters also add this row to the parent's child collection or remove it, and that
 * collection calls back into these setters.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.ProfilHabilitation")]
	public class Systeme_ProfilHabilitation : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdProfil;
		
		private string _IdHabilitation;
		
		private EntityRef<Systeme_Habilitation> _Systeme_Habilitation;

		private EntityRef<Systeme_Profil> _Systeme_Profil;

		public Systeme_ProfilHabilitation()
		{
			this._Systeme_Habilitation = default(EntityRef<Systeme_Habilitation>);
			this._Systeme_Profil = default(EntityRef<Systeme_Profil>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProfil", DbType="VarChar(16) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdProfil
		{
			get
			{
				return this._IdProfil;
			}
			set
			{
				if ((this._IdProfil != value))
				{
					// Changing the raw key while a parent object is attached would leave key and
					// reference disagreeing, so it throws; assign Systeme_Profil instead, which
					// writes _IdProfil directly.
					if (this._Systeme_Profil.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProfil = value;
					this.SendPropertyChanged("IdProfil");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdHabilitation", DbType="VarChar(32) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdHabilitation
		{
			get
			{
				return this._IdHabilitation;
			}
			set
			{
				if ((this._IdHabilitation != value))
				{
					if (this._Systeme_Habilitation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdHabilitation = value;
					this.SendPropertyChanged("IdHabilitation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ProfilHabilitation_Habilitation", Storage="_Systeme_Habilitation", ThisKey="IdHabilitation", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Systeme_Habilitation Systeme_Habilitation
		{
			get
			{
				return this._Systeme_Habilitation.Entity;
			}
			set
			{
				Systeme_Habilitation previousValue = this._Systeme_Habilitation.Entity;
				// The second test lets a first assignment through even when both old and new are
				// null, so an explicit null still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Systeme_Habilitation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Habilitation.Entity = null;
						previousValue.Systeme_ProfilHabilitation.Remove(this);
					}
					this._Systeme_Habilitation.Entity = value;
					if ((value != null))
					{
						value.Systeme_ProfilHabilitation.Add(this);
						// Written to the field rather than through IdHabilitation, whose setter
						// would throw now that the reference holds a value.
						this._IdHabilitation = value.Id;
					}
					else
					{
						// A null parent resets the key to null; with DeleteOnNull in the mapping,
						// a row orphaned this way is deleted on submit.
						this._IdHabilitation = default(string);
					}
					this.SendPropertyChanged("Systeme_Habilitation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ProfilHabilitation_Profil", Storage="_Systeme_Profil", ThisKey="IdProfil", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Systeme_Profil Systeme_Profil
		{
			get
			{
				return this._Systeme_Profil.Entity;
			}
			set
			{
				Systeme_Profil previousValue = this._Systeme_Profil.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Profil.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove because Remove runs the profile's detach callback,
						// which sets this property to null; that nested call finds previousValue
						// null, value null and HasLoadedOrAssignedValue true, so it returns at
						// once instead of recursing.
						this._Systeme_Profil.Entity = null;
						previousValue.Systeme_ProfilHabilitation.Remove(this);
					}
					this._Systeme_Profil.Entity = value;
					if ((value != null))
					{
						// Add runs the profile's attach callback, which assigns this property
						// again; Entity already equals value and is marked assigned, so that
						// nested call does nothing.
						value.Systeme_ProfilHabilitation.Add(this);
						this._IdProfil = value.Id;
					}
					else
					{
						this._IdProfil = default(string);
					}
					this.SendPropertyChanged("Systeme_Profil");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any key or reference changes so that the change tracker can capture the
		/// original values first.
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
