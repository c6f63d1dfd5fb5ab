/*
 * LINQ to SQL entity for the lookup table Contact.TypeLienContact: a database-generated short Id,
 * a Rang, a CodeInterne, and two French labels, LibelleFr and LibelleReciproqueFr. It also exposes
 * the Contact_LienContact rows whose IdTypeLienContact refers to it. Adding or removing rows in
 * that collection runs the attach and detach callbacks, which set or clear each row's
 * Contact_TypeLienContact reference, so both directions stay consistent. Scalar setters raise
 * change notifications only when the value actually differs.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// classe générée pour la table 'Contact.TypeLienContact'.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Contact.TypeLienContact")]
	public class Contact_TypeLienContact : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private short _Rang;
		
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		private string _LibelleReciproqueFr;
		
		private EntitySet<Contact_LienContact> _Contact_LienContact;
		
		public Contact_TypeLienContact()
		{
			// The EntitySet is created once with its callbacks; later assignments copy into it, so
			// the callbacks stay wired for the object's whole life.
			this._Contact_LienContact = new EntitySet<Contact_LienContact>(new Action<Contact_LienContact>(this.attach_Contact_LienContact), new Action<Contact_LienContact>(this.detach_Contact_LienContact));
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// IDENTITY key: it is set by the database and read back after insert, so callers should
		/// not rely on a value they assign themselves.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public short Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		/// <summary>
		/// The reciprocal label is NOT NULL like LibelleFr, so both labels must be filled before
		/// the row is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleReciproqueFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string LibelleReciproqueFr
		{
			get
			{
				return this._LibelleReciproqueFr;
			}
			set
			{
				if ((this._LibelleReciproqueFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleReciproqueFr = value;
					this.SendPropertyChanged("LibelleReciproqueFr");
				}
			}
		}
		
		/// <summary>
		/// One-to-many side joined on Id = Contact_LienContact.IdTypeLienContact; with NO ACTION, a
		/// type that is still referenced cannot be deleted.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienContact_TypeLienContact", Storage="_Contact_LienContact", ThisKey="Id", OtherKey="IdTypeLienContact", DeleteRule="NO ACTION")]
		public EntitySet<Contact_LienContact> Contact_LienContact
		{
			get
			{
				return this._Contact_LienContact;
			}
			set
			{
				// Assign replaces the contents of the existing set and fires attach and detach for
				// each row that is added or removed.
				this._Contact_LienContact.Assign(value);
			}
		}
		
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
		
		/// <summary>
		/// Called by the EntitySet when a row is added; it notifies first, then points the row back
		/// at this type.
		/// </summary>
		private void attach_Contact_LienContact(Contact_LienContact entity)
		{
			this.SendPropertyChanging();
			entity.Contact_TypeLienContact = this;
		}
		
		/// <summary>
		/// Called when a row leaves the set; the row's reference is cleared so it no longer names
		/// this type.
		/// </summary>
		private void detach_Contact_LienContact(Contact_LienContact entity)
		{
			this.SendPropertyChanging();
			entity.Contact_TypeLienContact = null;
		}
	}
}
#pragma warning restore 1591
