/*
 * Maps a Contact.LienRole row pairing one Contact_Lien with one Contact_Role. The pair IdLien and
 * IdRole is the whole primary key, so a given role can be attached to a given link only once. Each
 * key part has a scalar property that throws once its reference is set. It also has a reference
 * property that copies the parent's Id into the key and keeps the parent's Contact_LienRole set in
 * step.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Contact.LienRole")]
	public class Contact_LienRole : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdLien;
		
		private short _IdRole;
		
		private EntityRef<Contact_Lien> _Contact_Lien;
		
		private EntityRef<Contact_Role> _Contact_Role;
		
    #region Constructeurs du mapping de l'entité

		public Contact_LienRole()
		{
			this._Contact_Lien = default(EntityRef<Contact_Lien>);
			this._Contact_Role = default(EntityRef<Contact_Role>);
		}

    #endregion

    #region Propriétés de l'entité de mapping

		/// <summary>
		/// First half of the composite key, filled from the Contact_Lien reference when one is
		/// assigned.
		/// </summary>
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
					if (this._Contact_Lien.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLien = value;
					this.SendPropertyChanged("IdLien");
				}
			}
		}
		
		/// <summary>
		/// Second half of the key; guarded by the Contact_Role reference in the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRole", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdRole
		{
			get
			{
				return this._IdRole;
			}
			set
			{
				if ((this._IdRole != value))
				{
					if (this._Contact_Role.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRole = value;
					this.SendPropertyChanged("IdRole");
				}
			}
		}
		
    #endregion

    #region Parents de l'entité de mapping

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienRole_Lien", Storage="_Contact_Lien", ThisKey="IdLien", OtherKey="Id", IsForeignKey=true)]
		public Contact_Lien Contact_Lien
		{
			get
			{
				return this._Contact_Lien.Entity;
			}
			set
			{
				// Adding this row to value.Contact_LienRole runs Contact_Lien's
				// attach_Contact_LienRole, which assigns this property the same link again; since
				// the reference already holds it, that nested call changes nothing.
				Contact_Lien previousValue = this._Contact_Lien.Entity;
				if (((previousValue != value) 
							|| (this._Contact_Lien.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact_Lien.Entity = null;
						previousValue.Contact_LienRole.Remove(this);
					}
					this._Contact_Lien.Entity = value;
					if ((value != null))
					{
						value.Contact_LienRole.Add(this);
						// Copies the link's Id into the key; a link not yet inserted still has Id
						// 0, so the key is 0 at that point.
						this._IdLien = value.Id;
					}
					else
					{
						this._IdLien = default(int);
					}
					this.SendPropertyChanged("Contact_Lien");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienRole_Role", Storage="_Contact_Role", ThisKey="IdRole", OtherKey="Id", IsForeignKey=true)]
		public Contact_Role Contact_Role
		{
			get
			{
				return this._Contact_Role.Entity;
			}
			set
			{
				Contact_Role previousValue = this._Contact_Role.Entity;
				if (((previousValue != value) 
							|| (this._Contact_Role.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact_Role.Entity = null;
						previousValue.Contact_LienRole.Remove(this);
					}
					this._Contact_Role.Entity = value;
					if ((value != null))
					{
						value.Contact_LienRole.Add(this);
						// Copies the role's short Id into the key; clearing the role falls back to
						// 0.
						this._IdRole = value.Id;
					}
					else
					{
						this._IdRole = default(short);
					}
					this.SendPropertyChanged("Contact_Role");
				}
			}
		}
		
    #endregion

    #region évènements propriété changée

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write so LINQ to SQL can capture the original key values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

    #endregion
	}
}
#pragma warning restore 1591
