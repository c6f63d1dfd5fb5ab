/*
 * Maps a Contact.Contactable row for LINQ to SQL and exposes six child collections, each joined on
 * the children's IdContactable matching this Id. Each collection is an EntitySet built with an
 * attach and a detach callback. Adding a child runs the attach callback, which raises
 * PropertyChanging on this entity and points the child's Contact_Contactable at it; removing a
 * child runs the detach callback, which sets that reference to null. Scalar setters raise
 * PropertyChanging, write the field and raise PropertyChanged only when the value differs.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Contact.Contactable")]
	public class Contact_Contactable : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeEntite;
		
		/// <summary>
		/// This is the only nullable column here, mapped as Int without NOT NULL.
		/// </summary>
		private System.Nullable<int> _Ingres_so_irefsocie;
		
		private EntitySet<Contact_Lien> _Contact_Lien;
		
		private EntitySet<Serie_Serie> _Serie_Serie;
		
		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntitySet<Societe_DepartementCommercial> _Societe_DepartementCommercial;
		
		private EntitySet<Societe_DepartementEditorial> _Societe_DepartementEditorial;
		
		private EntitySet<Societe_Marque> _Societe_Marque;
		
		public Contact_Contactable()
		{
			// The callbacks are wired here, before any child can be added, so every addition or
			// removal through these sets also updates the child's back-reference.
			this._Contact_Lien = new EntitySet<Contact_Lien>(new Action<Contact_Lien>(this.attach_Contact_Lien), new Action<Contact_Lien>(this.detach_Contact_Lien));
			this._Serie_Serie = new EntitySet<Serie_Serie>(new Action<Serie_Serie>(this.attach_Serie_Serie), new Action<Serie_Serie>(this.detach_Serie_Serie));
			this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
			this._Societe_DepartementCommercial = new EntitySet<Societe_DepartementCommercial>(new Action<Societe_DepartementCommercial>(this.attach_Societe_DepartementCommercial), new Action<Societe_DepartementCommercial>(this.detach_Societe_DepartementCommercial));
			this._Societe_DepartementEditorial = new EntitySet<Societe_DepartementEditorial>(new Action<Societe_DepartementEditorial>(this.attach_Societe_DepartementEditorial), new Action<Societe_DepartementEditorial>(this.detach_Societe_DepartementEditorial));
			this._Societe_Marque = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Societe_Marque), new Action<Societe_Marque>(this.detach_Societe_Marque));
		}
		
		/// <summary>
		/// The database assigns Id on insert; until then the value stays 0, and AutoSync.OnInsert
		/// reads the new value back into this property after the insert.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEntite", DbType="TinyInt NOT NULL")]
		public byte IdTypeEntite
		{
			get
			{
				return this._IdTypeEntite;
			}
			set
			{
				if ((this._IdTypeEntite != value))
				{
					this.SendPropertyChanging();
					this._IdTypeEntite = value;
					this.SendPropertyChanged("IdTypeEntite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_irefsocie", DbType="Int")]
		public System.Nullable<int> Ingres_so_irefsocie
		{
			get
			{
				return this._Ingres_so_irefsocie;
			}
			set
			{
				// Nullable inequality treats two nulls as equal and null against a number as
				// different, so null over null raises nothing while null over 5 raises both
				// events.
				if ((this._Ingres_so_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._Ingres_so_irefsocie = value;
					this.SendPropertyChanged("Ingres_so_irefsocie");
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey join this Id to Contact_Lien.IdContactable; DeleteRule only records
		/// the database's rule in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Contactable", Storage="_Contact_Lien", ThisKey="Id", OtherKey="IdContactable", DeleteRule="NO ACTION")]
		public EntitySet<Contact_Lien> Contact_Lien
		{
			get
			{
				return this._Contact_Lien;
			}
			set
			{
				// Assign replaces the set's contents with the given entities, so removed children
				// pass through detach_Contact_Lien and new ones through attach_Contact_Lien.
				this._Contact_Lien.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Contactable", Storage="_Serie_Serie", ThisKey="Id", OtherKey="IdContactable", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Serie> Serie_Serie
		{
			get
			{
				return this._Serie_Serie;
			}
			set
			{
				this._Serie_Serie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Contactable", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdContactable", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ActeurJuridique> Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique;
			}
			set
			{
				this._Societe_ActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_Contactable", Storage="_Societe_DepartementCommercial", ThisKey="Id", OtherKey="IdContactable", DeleteRule="NO ACTION")]
		public EntitySet<Societe_DepartementCommercial> Societe_DepartementCommercial
		{
			get
			{
				return this._Societe_DepartementCommercial;
			}
			set
			{
				this._Societe_DepartementCommercial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementEditorial_Contactable", Storage="_Societe_DepartementEditorial", ThisKey="Id", OtherKey="IdContactable", DeleteRule="NO ACTION")]
		public EntitySet<Societe_DepartementEditorial> Societe_DepartementEditorial
		{
			get
			{
				return this._Societe_DepartementEditorial;
			}
			set
			{
				this._Societe_DepartementEditorial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Contactable", Storage="_Societe_Marque", ThisKey="Id", OtherKey="IdContactable", DeleteRule="NO ACTION")]
		public EntitySet<Societe_Marque> Societe_Marque
		{
			get
			{
				return this._Societe_Marque;
			}
			set
			{
				// As with the other collections, the setter keeps the same EntitySet object and
				// changes only its contents, so a caller holding the old reference sees the new
				// contents.
				this._Societe_Marque.Assign(value);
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
		
		private void attach_Contact_Lien(Contact_Lien entity)
		{
			// Raising PropertyChanging here marks the parent as changing when a child joins the
			// set, even though none of its own columns change.
			this.SendPropertyChanging();
			entity.Contact_Contactable = this;
		}
		
		private void detach_Contact_Lien(Contact_Lien entity)
		{
			this.SendPropertyChanging();
			// Setting the child's reference to null undoes attach_Contact_Lien for that child.
			entity.Contact_Contactable = null;
		}
		
		/// <summary>
		/// Follows the same pattern as the Contact_Lien callbacks, for Serie_Serie children.
		/// </summary>
		private void attach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contactable = this;
		}
		
		private void detach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contactable = null;
		}
		
		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contactable = this;
		}
		
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contactable = null;
		}
		
		private void attach_Societe_DepartementCommercial(Societe_DepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contactable = this;
		}
		
		private void detach_Societe_DepartementCommercial(Societe_DepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contactable = null;
		}
		
		private void attach_Societe_DepartementEditorial(Societe_DepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contactable = this;
		}
		
		private void detach_Societe_DepartementEditorial(Societe_DepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contactable = null;
		}
		
		/// <summary>
		/// This is the last callback pair, wired to the Societe_Marque set in the constructor; each
		/// pair differs only in the child type.
		/// </summary>
		private void attach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contactable = this;
		}
		
		private void detach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contactable = null;
		}
	}
}
#pragma warning restore 1591
