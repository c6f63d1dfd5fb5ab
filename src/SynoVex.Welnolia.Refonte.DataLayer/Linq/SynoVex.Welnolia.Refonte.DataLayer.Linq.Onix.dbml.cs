/*
 * Maps three ONIX code-list tables to LINQ to SQL entities, each linking a code to an internal
 * lookup row through one foreign key. Each class follows the same pattern: a code primary key, a
 * label, and a scalar foreign key paired with an EntityRef navigation property. Setting the
 * navigation property removes the row from the old parent's collection, adds it to the new
 * parent's collection and copies the parent's Id into the scalar key. Once that reference is
 * loaded or assigned, writing the scalar key directly throws. Every setter raises PropertyChanging
 * before writing and PropertyChanged after, and only when the value really changes.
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
	/// Maps a list 150 code to a row of DescriptionPhysique_Categorie, with a label and a SmallInt
	/// rank.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Onix.List150_Categorie")]
	public class Onix_List150_Categorie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance is passed to every PropertyChanging event this class raises, so
		/// raising one allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _CodeOnix;
		
		private short _IdDescriptionPhysiqueCategorieCalipse;
		
		private string _Libelle;
		
		private short _Rang;
		
		private EntityRef<DescriptionPhysique_Categorie> _DescriptionPhysique_Categorie;

		public Onix_List150_Categorie()
		{
			this._DescriptionPhysique_Categorie = default(EntityRef<DescriptionPhysique_Categorie>);
		}
		
		/// <summary>
		/// The key is a string of up to three characters compared with string !=, which is value
		/// equality, so setting the same text twice raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeOnix", DbType="NVarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string CodeOnix
		{
			get
			{
				return this._CodeOnix;
			}
			set
			{
				if ((this._CodeOnix != value))
				{
					this.SendPropertyChanging();
					this._CodeOnix = value;
					this.SendPropertyChanged("CodeOnix");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDescriptionPhysiqueCategorieCalipse", DbType="SmallInt NOT NULL")]
		public short IdDescriptionPhysiqueCategorieCalipse
		{
			get
			{
				return this._IdDescriptionPhysiqueCategorieCalipse;
			}
			set
			{
				if ((this._IdDescriptionPhysiqueCategorieCalipse != value))
				{
					// After the category reference has been loaded or assigned, the key can only
					// change through DescriptionPhysique_Categorie, so the Id and the reference
					// stay consistent.
					if (this._DescriptionPhysique_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDescriptionPhysiqueCategorieCalipse = value;
					this.SendPropertyChanged("IdDescriptionPhysiqueCategorieCalipse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OnixList150_Categorie.FK_DescriptionPhysique_Categorie", Storage="_DescriptionPhysique_Categorie", ThisKey="IdDescriptionPhysiqueCategorieCalipse", OtherKey="Id", IsForeignKey=true)]
		public DescriptionPhysique_Categorie DescriptionPhysique_Categorie
		{
			get
			{
				return this._DescriptionPhysique_Categorie.Entity;
			}
			set
			{
				DescriptionPhysique_Categorie previousValue = this._DescriptionPhysique_Categorie.Entity;
				// Also entered when the reference has never been loaded, so assigning null to a
				// fresh row still marks the reference as assigned and sets the key to 0.
				if (((previousValue != value) 
							|| (this._DescriptionPhysique_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old reference is cleared first, so a callback from the old
						// category's Remove into this setter sees nothing left to change and
						// returns at once.
						this._DescriptionPhysique_Categorie.Entity = null;
						previousValue.Onix_List150_Categorie.Remove(this);
					}
					this._DescriptionPhysique_Categorie.Entity = value;
					if ((value != null))
					{
						value.Onix_List150_Categorie.Add(this);
						// Writing the field directly rather than through the property avoids the
						// foreign-key exception; a category with Id 12 leaves the key at 12.
						this._IdDescriptionPhysiqueCategorieCalipse = value.Id;
					}
					else
					{
						// The column is NOT NULL, so a cleared reference leaves 0 in the key until
						// another category is assigned.
						this._IdDescriptionPhysiqueCategorieCalipse = default(short);
					}
					this.SendPropertyChanged("DescriptionPhysique_Categorie");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write, so a listener can still read the old value.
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
	
	/// <summary>
	/// Maps a list 17 contributor code to a row of Auteur_CodeContribution, with a label. Unlike
	/// the other two lists in this file, it has no rank column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Onix.List17_Contributeur")]
	public class Onix_List17_Contributeur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _CodeOnix;
		
		private short _IdCodeContribution;
		
		private string _Libelle;
		
		private EntityRef<Auteur_CodeContribution> _Auteur_CodeContribution;

		public Onix_List17_Contributeur()
		{
			this._Auteur_CodeContribution = default(EntityRef<Auteur_CodeContribution>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeOnix", DbType="NVarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string CodeOnix
		{
			get
			{
				return this._CodeOnix;
			}
			set
			{
				if ((this._CodeOnix != value))
				{
					this.SendPropertyChanging();
					this._CodeOnix = value;
					this.SendPropertyChanged("CodeOnix");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCodeContribution", DbType="SmallInt NOT NULL")]
		public short IdCodeContribution
		{
			get
			{
				return this._IdCodeContribution;
			}
			set
			{
				if ((this._IdCodeContribution != value))
				{
					// Direct key changes are refused once the contribution code reference is
					// loaded or assigned; change Auteur_CodeContribution instead.
					if (this._Auteur_CodeContribution.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCodeContribution = value;
					this.SendPropertyChanged("IdCodeContribution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OnixList17_Contributeur.FK_List17_Contributeur_CodeContribution", Storage="_Auteur_CodeContribution", ThisKey="IdCodeContribution", OtherKey="Id", IsForeignKey=true)]
		public Auteur_CodeContribution Auteur_CodeContribution
		{
			get
			{
				return this._Auteur_CodeContribution.Entity;
			}
			set
			{
				// Keeps three things in step: the EntityRef, the Onix_List17_Contributeur
				// collections on the old and new contribution codes, and the IdCodeContribution
				// key.
				Auteur_CodeContribution previousValue = this._Auteur_CodeContribution.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_CodeContribution.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_CodeContribution.Entity = null;
						previousValue.Onix_List17_Contributeur.Remove(this);
					}
					this._Auteur_CodeContribution.Entity = value;
					if ((value != null))
					{
						value.Onix_List17_Contributeur.Add(this);
						// Copies the new parent's Id into the SmallInt key; a contribution code
						// with Id 4 sets IdCodeContribution to 4.
						this._IdCodeContribution = value.Id;
					}
					else
					{
						// Clearing the reference sets the key to 0.
						this._IdCodeContribution = default(short);
					}
					this.SendPropertyChanged("Auteur_CodeContribution");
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
	
	/// <summary>
	/// Maps a list 65 availability code to a row of Enregistrement_Disponibilite, with a label and
	/// a SmallInt rank. Unlike the other two lists, its code key is an integer, not a string.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Onix.List65_Disponibilite")]
	public class Onix_List65_Disponibilite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CodeOnix;
		
		private byte _IdEnregistrementDisponibiliteCalipse;
		
		private string _Libelle;
		
		private short _Rang;
		
		private EntityRef<Enregistrement_Disponibilite> _Enregistrement_Disponibilite;

		public Onix_List65_Disponibilite()
		{
			this._Enregistrement_Disponibilite = default(EntityRef<Enregistrement_Disponibilite>);
		}
		
		/// <summary>
		/// An integer key, not the three-character string used by the other lists, so code values
		/// are compared and stored as numbers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeOnix", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int CodeOnix
		{
			get
			{
				return this._CodeOnix;
			}
			set
			{
				if ((this._CodeOnix != value))
				{
					this.SendPropertyChanging();
					this._CodeOnix = value;
					this.SendPropertyChanged("CodeOnix");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrementDisponibiliteCalipse", DbType="TinyInt NOT NULL")]
		public byte IdEnregistrementDisponibiliteCalipse
		{
			get
			{
				return this._IdEnregistrementDisponibiliteCalipse;
			}
			set
			{
				if ((this._IdEnregistrementDisponibiliteCalipse != value))
				{
					// Once Enregistrement_Disponibilite is loaded or assigned, writing this
					// TinyInt key directly throws ForeignKeyReferenceAlreadyHasValueException.
					if (this._Enregistrement_Disponibilite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrementDisponibiliteCalipse = value;
					this.SendPropertyChanged("IdEnregistrementDisponibiliteCalipse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OnixList150_Categorie.FK_Enregistrement_Disponibilite", Storage="_Enregistrement_Disponibilite", ThisKey="IdEnregistrementDisponibiliteCalipse", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Disponibilite Enregistrement_Disponibilite
		{
			get
			{
				return this._Enregistrement_Disponibilite.Entity;
			}
			set
			{
				// Same steps as the other navigation setters: clear the old reference, remove this
				// row from the old parent's collection, set the new reference, then add to the new
				// parent and copy its Id.
				Enregistrement_Disponibilite previousValue = this._Enregistrement_Disponibilite.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Disponibilite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Disponibilite.Entity = null;
						previousValue.Onix_List65_Disponibilite.Remove(this);
					}
					this._Enregistrement_Disponibilite.Entity = value;
					if ((value != null))
					{
						value.Onix_List65_Disponibilite.Add(this);
						// The byte key takes the parent's Id; an availability row with Id 3 sets
						// it to 3.
						this._IdEnregistrementDisponibiliteCalipse = value.Id;
					}
					else
					{
						// With no parent the key becomes 0. The column is NOT NULL, so 0 is what
						// gets stored until another availability is assigned.
						this._IdEnregistrementDisponibiliteCalipse = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_Disponibilite");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter in this class before its field changes; with no subscriber it
		/// does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is built on each call, carrying the name of the property
		/// just written.
		/// </summary>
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
