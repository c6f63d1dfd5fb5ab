/*
 * Maps a Contact.LienContact row, which ties two Contact_Contact rows together under a
 * Contact_TypeLienContact type. The key is the pair IdContactDe and IdContactA, and there is no
 * generated Id. Both contacts are reached through separate references of the same type.
 * Contact_Contact follows IdContactA and registers in the contact's Contact_LienContact set, while
 * IdContactDeContact_Contact follows IdContactDe and registers in LienContact_ContactDe. Each key
 * setter refuses a change once its reference is set, and each reference setter keeps the key field
 * and the parent's collection in step.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Contact.LienContact")]
	public class Contact_LienContact : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdContactDe;
		
		private int _IdContactA;
		
		private short _IdTypeLienContact;
		
		/// <summary>
		/// Two references to the same table, told apart by key: this one holds the contact named by
		/// IdContactA.
		/// </summary>
		private EntityRef<Contact_Contact> _Contact_Contact;
		
		/// <summary>
		/// This one holds the contact named by IdContactDe.
		/// </summary>
		private EntityRef<Contact_Contact> _IdContactDeContact_Contact;
		
		private EntityRef<Contact_TypeLienContact> _Contact_TypeLienContact;
		
    #region Constructeurs du mapping de l'entité

		public Contact_LienContact()
		{
			this._Contact_Contact = default(EntityRef<Contact_Contact>);
			this._IdContactDeContact_Contact = default(EntityRef<Contact_Contact>);
			this._Contact_TypeLienContact = default(EntityRef<Contact_TypeLienContact>);
		}

    #endregion

    #region Propriétés de l'entité de mapping

		/// <summary>
		/// Part of the composite key; a row with IdContactDe 5 and IdContactA 9 is a different key
		/// from one with 9 and 5, so the two columns are not interchangeable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContactDe", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdContactDe
		{
			get
			{
				return this._IdContactDe;
			}
			set
			{
				if ((this._IdContactDe != value))
				{
					// Guarded by the IdContactDeContact_Contact reference, not by Contact_Contact.
					if (this._IdContactDeContact_Contact.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdContactDe = value;
					this.SendPropertyChanged("IdContactDe");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContactA", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdContactA
		{
			get
			{
				return this._IdContactA;
			}
			set
			{
				if ((this._IdContactA != value))
				{
					// Guarded by Contact_Contact, because that is the reference mapped to
					// IdContactA.
					if (this._Contact_Contact.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdContactA = value;
					this.SendPropertyChanged("IdContactA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeLienContact", DbType="SmallInt NOT NULL")]
		public short IdTypeLienContact
		{
			get
			{
				return this._IdTypeLienContact;
			}
			set
			{
				if ((this._IdTypeLienContact != value))
				{
					if (this._Contact_TypeLienContact.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeLienContact = value;
					this.SendPropertyChanged("IdTypeLienContact");
				}
			}
		}
		
    #endregion

    #region Parents de l'entité de mapping

		/// <summary>
		/// Bound to IdContactA through FK_LienContact_ContactA, so assigning a contact here fills
		/// the A side of the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienContact_ContactA", Storage="_Contact_Contact", ThisKey="IdContactA", OtherKey="Id", IsForeignKey=true)]
		public Contact_Contact Contact_Contact
		{
			get
			{
				return this._Contact_Contact.Entity;
			}
			set
			{
				Contact_Contact previousValue = this._Contact_Contact.Entity;
				if (((previousValue != value) 
							|| (this._Contact_Contact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal so that a callback from the old
						// contact's collection finds null on both sides and returns without
						// recursing.
						this._Contact_Contact.Entity = null;
						previousValue.Contact_LienContact.Remove(this);
					}
					this._Contact_Contact.Entity = value;
					if ((value != null))
					{
						value.Contact_LienContact.Add(this);
						// Copies the A contact's Id straight into the key field, bypassing the
						// IdContactA setter that would now throw.
						this._IdContactA = value.Id;
					}
					else
					{
						this._IdContactA = default(int);
					}
					this.SendPropertyChanged("Contact_Contact");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienContact_ContactDe", Storage="_IdContactDeContact_Contact", ThisKey="IdContactDe", OtherKey="Id", IsForeignKey=true)]
		public Contact_Contact IdContactDeContact_Contact
		{
			get
			{
				return this._IdContactDeContact_Contact.Entity;
			}
			set
			{
				Contact_Contact previousValue = this._IdContactDeContact_Contact.Entity;
				if (((previousValue != value) 
							|| (this._IdContactDeContact_Contact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdContactDeContact_Contact.Entity = null;
						// The De side is registered in the parent's LienContact_ContactDe set, a
						// different collection from the A side, so a contact keeps separate lists
						// of rows where it is De and where it is A.
						previousValue.LienContact_ContactDe.Remove(this);
					}
					this._IdContactDeContact_Contact.Entity = value;
					if ((value != null))
					{
						value.LienContact_ContactDe.Add(this);
						this._IdContactDe = value.Id;
					}
					else
					{
						// Clearing the De contact leaves that key part at 0.
						this._IdContactDe = default(int);
					}
					this.SendPropertyChanged("IdContactDeContact_Contact");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienContact_TypeLienContact", Storage="_Contact_TypeLienContact", ThisKey="IdTypeLienContact", OtherKey="Id", IsForeignKey=true)]
		public Contact_TypeLienContact Contact_TypeLienContact
		{
			get
			{
				return this._Contact_TypeLienContact.Entity;
			}
			set
			{
				Contact_TypeLienContact previousValue = this._Contact_TypeLienContact.Entity;
				if (((previousValue != value) 
							|| (this._Contact_TypeLienContact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact_TypeLienContact.Entity = null;
						previousValue.Contact_LienContact.Remove(this);
					}
					this._Contact_TypeLienContact.Entity = value;
					if ((value != null))
					{
						value.Contact_LienContact.Add(this);
						// The link type's Id becomes the short key; clearing it falls back to 0.
						this._IdTypeLienContact = value.Id;
					}
					else
					{
						this._IdTypeLienContact = default(short);
					}
					this.SendPropertyChanged("Contact_TypeLienContact");
				}
			}
		}
		
    #endregion

    #region évènements propriété changée

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any write so LINQ to SQL can record the original values, including the key
		/// parts, before they change.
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
