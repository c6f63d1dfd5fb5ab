/*
 * LINQ to SQL entity for the lookup table Contact.Role, with a database-generated short Id, a
 * Rang, a CodeInterne and a French label LibelleFr. It also exposes the Contact_LienRole rows
 * whose IdRole points at it. The collection is built with attach and detach callbacks, so adding a
 * row sets that row's Contact_Role to this role and removing it sets it to null. Scalar setters
 * notify before and after a change and stay silent when the new value is equal; for strings,
 * equality compares the text, not the reference.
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
	/// classe générée pour la table 'Contact.Role'.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Contact.Role")]
	public class Contact_Role : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private short _Rang;
		
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		private EntitySet<Contact_LienRole> _Contact_LienRole;
		
		public Contact_Role()
		{
			// The callbacks are bound here once, so the set must stay this same instance; the
			// setter below therefore copies into it rather than replacing it.
			this._Contact_LienRole = new EntitySet<Contact_LienRole>(new Action<Contact_LienRole>(this.attach_Contact_LienRole), new Action<Contact_LienRole>(this.detach_Contact_LienRole));
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// IDENTITY column: the database assigns Id on insert and AutoSync.OnInsert copies it back,
		/// so a value set before SubmitChanges does not survive.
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
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, so a null here fails when the row is
		/// submitted, not when it is set.
		/// </summary>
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
		/// One-to-many side joined on Id = Contact_LienRole.IdRole; NO ACTION means the database
		/// will not cascade a delete, so referencing rows must be removed first.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienRole_Role", Storage="_Contact_LienRole", ThisKey="Id", OtherKey="IdRole", DeleteRule="NO ACTION")]
		public EntitySet<Contact_LienRole> Contact_LienRole
		{
			get
			{
				return this._Contact_LienRole;
			}
			set
			{
				// Assign copies the given rows into the existing set, firing the attach and detach
				// callbacks, instead of swapping the field.
				this._Contact_LienRole.Assign(value);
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
		/// Raises Changing on the role before the row's back-reference is set, so the change
		/// tracker sees the parent as modified too.
		/// </summary>
		private void attach_Contact_LienRole(Contact_LienRole entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Role = this;
		}
		
		private void detach_Contact_LienRole(Contact_LienRole entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Role = null;
		}
	}
}
#pragma warning restore 1591
