/*
 * Maps one row of the DescriptionPhysique.Categorie table to an object that LINQ to SQL can load,
 * track and write back. Each scalar setter raises PropertyChanging before writing its field and
 * PropertyChanged after, and does nothing when the value is unchanged. A category sits below one
 * family, through IdFamille and the DescriptionPhysique_Famille reference. It sits above three
 * child collections whose attach and detach callbacks set or clear each child's reference to this
 * category. Change the family through the reference property, because IdFamille refuses a new
 * value once that reference is loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="DescriptionPhysique.Categorie")]
	public class DescriptionPhysique_Categorie : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private short _Id;
		
		private string _Code;
		
		private byte _IdFamille;
		
		private string _LibelleFr;
		
		private short _Rang;
		
		private string _LibelleISBDFr;
		
		private bool _Indexable;
		
		/// <summary>
		/// Holds the parent family reference. It starts empty, and HasLoadedOrAssignedValue becomes
		/// true once the family is loaded or set.
		/// </summary>
		private EntityRef<DescriptionPhysique_Famille> _DescriptionPhysique_Famille;
		
		/// <summary>
		/// Holds the child rows keyed on this Id. The constructor wires each set to this class's
		/// attach_ and detach_ methods.
		/// </summary>
		private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntitySet<Onix_List150_Categorie> _Onix_List150_Categorie;

		private EntitySet<Serie_Modele> _Serie_Modele;

		public DescriptionPhysique_Categorie()
		{
			// Left explicitly empty so that HasLoadedOrAssignedValue stays false until a family is
			// loaded or set, which keeps IdFamille writable.
			this._DescriptionPhysique_Famille = default(EntityRef<DescriptionPhysique_Famille>);
			// With these callbacks in place, Add and Remove on the set run attach_ or detach_,
			// which keep the child's back reference in step.
			this._Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
			this._Onix_List150_Categorie = new EntitySet<Onix_List150_Categorie>(new Action<Onix_List150_Categorie>(this.attach_Onix_List150_Categorie), new Action<Onix_List150_Categorie>(this.detach_Onix_List150_Categorie));
			this._Serie_Modele = new EntitySet<Serie_Modele>(new Action<Serie_Modele>(this.attach_Serie_Modele), new Action<Serie_Modele>(this.detach_Serie_Modele));
		}
		
		/// <summary>
		/// Primary key. SmallInt maps to short, so the range is -32768 to 32767.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
					// Raised before the write so that listeners, such as the DataContext change
					// tracker, still see the old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(3) holds at most three characters. The setter does not check the length, so an
		/// overlong value meets the limit only when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// For strings, != compares contents, so assigning an equal but distinct string
				// raises no events.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to Famille.Id. Both are TinyInt, so the byte copied in the association
		/// setter fits without conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFamille", DbType="TinyInt NOT NULL")]
		public byte IdFamille
		{
			get
			{
				return this._IdFamille;
			}
			set
			{
				if ((this._IdFamille != value))
				{
					// Once the family reference holds a value, changing the key alone would leave
					// the two out of step, so the setter throws. Set DescriptionPhysique_Famille
					// instead, which writes _IdFamille directly.
					if (this._DescriptionPhysique_Famille.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFamille = value;
					this.SendPropertyChanged("IdFamille");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleISBDFr", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string LibelleISBDFr
		{
			get
			{
				return this._LibelleISBDFr;
			}
			set
			{
				if ((this._LibelleISBDFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleISBDFr = value;
					this.SendPropertyChanged("LibelleISBDFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indexable", DbType="Bit NOT NULL")]
		public bool Indexable
		{
			get
			{
				return this._Indexable;
			}
			set
			{
				if ((this._Indexable != value))
				{
					this.SendPropertyChanging();
					this._Indexable = value;
					this.SendPropertyChanged("Indexable");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one side of FK_Categorie_Famille: IdFamille here matches Id on the family.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DescriptionPhysique.FK_Categorie_Famille", Storage="_DescriptionPhysique_Famille", ThisKey="IdFamille", OtherKey="Id", IsForeignKey=true)]
		public DescriptionPhysique_Famille DescriptionPhysique_Famille
		{
			get
			{
				return this._DescriptionPhysique_Famille.Entity;
			}
			set
			{
				DescriptionPhysique_Famille previousValue = this._DescriptionPhysique_Famille.Entity;
				// The second test lets a first assignment of null still run. The unloaded
				// reference then becomes assigned and IdFamille is reset to 0.
				if (((previousValue != value) 
							|| (this._DescriptionPhysique_Famille.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove because the family's detach_ sets this property to
						// null again. That nested call finds both old and new values null, with a
						// value already assigned, and returns at once instead of looping.
						this._DescriptionPhysique_Famille.Entity = null;
						previousValue.DescriptionPhysique_Categorie.Remove(this);
					}
					this._DescriptionPhysique_Famille.Entity = value;
					if ((value != null))
					{
						// Add runs the family's attach_, which sets this property to the same
						// family. The nested call finds no change and does nothing.
						value.DescriptionPhysique_Categorie.Add(this);
						// Written to the field, not through IdFamille, whose setter would throw
						// now that the reference holds a value. Example: a family with Id 4 gives
						// IdFamille 4, and null gives 0.
						this._IdFamille = value.Id;
					}
					else
					{
						this._IdFamille = default(byte);
					}
					this.SendPropertyChanged("DescriptionPhysique_Famille");
				}
			}
		}
		
		/// <summary>
		/// One-to-many: Fiche rows whose IdCategorie equals this Id. NO ACTION declares no
		/// cascading delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Categorie", Storage="_Enregistrement_Fiche", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche;
			}
			set
			{
				// Assign replaces the set's contents instead of swapping the set object, so the
				// callbacks wired in the constructor stay in place.
				this._Enregistrement_Fiche.Assign(value);
			}
		}
		
		/// <summary>
		/// Links Onix_List150_Categorie rows through their IdDescriptionPhysiqueCategorieCalipse
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OnixList150_Categorie.FK_DescriptionPhysique_Categorie", Storage="_Onix_List150_Categorie", ThisKey="Id", OtherKey="IdDescriptionPhysiqueCategorieCalipse", DeleteRule="NO ACTION")]
		public EntitySet<Onix_List150_Categorie> Onix_List150_Categorie
		{
			get
			{
				return this._Onix_List150_Categorie;
			}
			set
			{
				this._Onix_List150_Categorie.Assign(value);
			}
		}
		
		/// <summary>
		/// Serie_Modele rows join on their IdCategorie column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Modele_Categorie", Storage="_Serie_Modele", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Modele> Serie_Modele
		{
			get
			{
				return this._Serie_Modele;
			}
			set
			{
				this._Serie_Modele.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends one shared args object with an empty property name, so listeners learn that
		/// something will change but not which property.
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
		
		/// <summary>
		/// Runs when a Fiche is added to Enregistrement_Fiche. It points the child's reference at
		/// this category so both sides agree.
		/// </summary>
		private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_Categorie = this;
		}
		
		/// <summary>
		/// Runs when a Fiche is removed, and clears the child's reference to this category.
		/// </summary>
		private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_Categorie = null;
		}

		/// <summary>
		/// Same pattern for Onix_List150_Categorie children.
		/// </summary>
		private void attach_Onix_List150_Categorie(Onix_List150_Categorie entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_Categorie = this;
		}
		
		private void detach_Onix_List150_Categorie(Onix_List150_Categorie entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_Categorie = null;
		}
		
		/// <summary>
		/// Same pattern for Serie_Modele children.
		/// </summary>
		private void attach_Serie_Modele(Serie_Modele entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_Categorie = this;
		}
		
		private void detach_Serie_Modele(Serie_Modele entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_Categorie = null;
		}

		/// <summary>
		/// Created once for the type and reused by every SendPropertyChanging call, so no object is
		/// allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
