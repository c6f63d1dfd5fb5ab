/*
 * LINQ to SQL entity for the table Contact.LienTelecoordonnee, a join row whose composite primary
 * key is IdLien plus IdTelecoordonnee, with a byte Rang. Each key column is also a foreign key, to
 * a Contact_Lien and to a MoyenDeLiaison_Telecoordonnee. Every setter raises PropertyChanging
 * before writing and PropertyChanged after, and only when the value differs, so the DataContext
 * change tracker can record the old state. Once an association has been loaded or assigned, its
 * raw key setter throws, so keys must then be changed through the association properties. Those
 * properties keep the parent collections and the key fields in step.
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

	/// <summary>
	/// classe générée pour la table 'Contact.LienTelecoordonnee'.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Contact.LienTelecoordonnee")]
	public class Contact_LienTelecoordonnee : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance, with an empty property name, is reused by every
		/// SendPropertyChanging call, so raising the event allocates nothing but does not say which
		/// property changed.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdLien;
		
		private int _IdTelecoordonnee;
		
		private byte _Rang;
		
		/// <summary>
		/// Holds the lazily loaded or assigned parent; the default value means nothing has been
		/// loaded or assigned yet.
		/// </summary>
		private EntityRef<Contact_Lien> _Contact_Lien;

		private EntityRef<MoyenDeLiaison_Telecoordonnee> _MoyenDeLiaison_Telecoordonnee;
		
		public Contact_LienTelecoordonnee()
		{
			this._Contact_Lien = default(EntityRef<Contact_Lien>);
			this._MoyenDeLiaison_Telecoordonnee = default(EntityRef<MoyenDeLiaison_Telecoordonnee>);
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
					// Changing the key while the reference is known would leave IdLien and
					// Contact_Lien.Entity pointing at different rows, so this is refused.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTelecoordonnee", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdTelecoordonnee
		{
			get
			{
				return this._IdTelecoordonnee;
			}
			set
			{
				if ((this._IdTelecoordonnee != value))
				{
					// Same guard as for IdLien: the raw key may only change while the
					// MoyenDeLiaison_Telecoordonnee reference is still unloaded.
					if (this._MoyenDeLiaison_Telecoordonnee.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTelecoordonnee = value;
					this.SendPropertyChanged("IdTelecoordonnee");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one side joined on this.IdLien = Contact_Lien.Id; IsForeignKey marks this class
		/// as the child holding the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienTelecoordonnee_Lien", Storage="_Contact_Lien", ThisKey="IdLien", OtherKey="Id", IsForeignKey=true)]
		public Contact_Lien Contact_Lien
		{
			get
			{
				return this._Contact_Lien.Entity;
			}
			set
			{
				Contact_Lien previousValue = this._Contact_Lien.Entity;
				// The second test lets the first assignment through even when it equals the
				// current value, for example null on a never-loaded reference, so the reference
				// becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Contact_Lien.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before the old parent's collection is touched; if that
						// removal calls back into this setter with null, the setter sees no change
						// and stops.
						this._Contact_Lien.Entity = null;
						previousValue.Contact_LienTelecoordonnee.Remove(this);
					}
					this._Contact_Lien.Entity = value;
					if ((value != null))
					{
						value.Contact_LienTelecoordonnee.Add(this);
						// Writes the field directly, because the IdLien setter would throw now
						// that the reference holds a value; a Contact_Lien with Id 42 sets IdLien
						// to 42.
						this._IdLien = value.Id;
					}
					else
					{
						// Detaching resets the key to 0, which is not the previous parent's Id.
						this._IdLien = default(int);
					}
					this.SendPropertyChanged("Contact_Lien");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienTelecoordonnees_Telecoordonnee", Storage="_MoyenDeLiaison_Telecoordonnee", ThisKey="IdTelecoordonnee", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_Telecoordonnee MoyenDeLiaison_Telecoordonnee
		{
			get
			{
				return this._MoyenDeLiaison_Telecoordonnee.Entity;
			}
			set
			{
				MoyenDeLiaison_Telecoordonnee previousValue = this._MoyenDeLiaison_Telecoordonnee.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_Telecoordonnee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MoyenDeLiaison_Telecoordonnee.Entity = null;
						previousValue.Contact_LienTelecoordonnee.Remove(this);
					}
					this._MoyenDeLiaison_Telecoordonnee.Entity = value;
					if ((value != null))
					{
						value.Contact_LienTelecoordonnee.Add(this);
						// Copies the parent's Id into the key field directly, for the same reason
						// as IdLien above.
						this._IdTelecoordonnee = value.Id;
					}
					else
					{
						this._IdTelecoordonnee = default(int);
					}
					this.SendPropertyChanged("MoyenDeLiaison_Telecoordonnee");
				}
			}
		}
		
		/// <summary>
		/// Virtual so a subclass can hook or suppress notifications; it does nothing when no
		/// handler is attached.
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
