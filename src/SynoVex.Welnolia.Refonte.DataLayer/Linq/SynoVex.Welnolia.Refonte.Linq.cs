/*
 * Maps lookup tables of the Onix and Personne schemas, plus one link table, onto LINQ to SQL
 * entity classes that share a single change-notification pattern. Each column lives in a private
 * field. Its setter does nothing when the value is equal; otherwise it raises PropertyChanging,
 * writes the field, then raises PropertyChanged with the property's name, so a listener sees the
 * old state first. Parent classes own an EntitySet whose attach and detach callbacks set or clear
 * the child's back-reference. Personne_NoticeObvoLio instead holds two EntityRefs; their setters
 * unlink the old partner, link the new one and copy its key.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Entity for Onix.List79_RDUE, keyed by IdOnix. Its Enregistrement_RDUE children match on
	/// their IdONIX column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Onix.List79_RDUE")]
	public class Onix_List79_RDUE : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One static instance is shared by every object and every property of this class, so each
		/// write avoids an allocation. Because its property name is empty, a PropertyChanging
		/// listener learns only that something on the object is about to change, not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _IdOnix;

		private string _Libelle;

		/// <summary>
		/// Created once in the constructor and never replaced; the setter below refills this same
		/// set.
		/// </summary>
		private EntitySet<Enregistrement_RDUE> _Enregistrement_RDUE;

		public Onix_List79_RDUE()
		{
			// The two callbacks run when an entity is added to or removed from the set. That is
			// how a child's back-reference follows membership without callers setting both sides.
			this._Enregistrement_RDUE = new EntitySet<Enregistrement_RDUE>(new Action<Enregistrement_RDUE>(this.attach_Enregistrement_RDUE), new Action<Enregistrement_RDUE>(this.detach_Enregistrement_RDUE));
		}

		/// <summary>
		/// Plain key column. Unlike the foreign-key columns in Personne_NoticeObvoLio, its setter
		/// has no guard against a loaded association, so changing it is only a field write plus
		/// notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOnix", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdOnix
		{
			get
			{
				return this._IdOnix;
			}
			set
			{
				// Skips both events when the value is unchanged, so setting 5 over 5 produces no
				// notifications and marks nothing as modified.
				if ((this._IdOnix != value))
				{
					// The changing event must come before the write so a tracker listening to it
					// can still read the original value; reversing these lines would record the
					// new value as the original.
					this.SendPropertyChanging();
					this._IdOnix = value;
					this.SendPropertyChanged("IdOnix");
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never keeps Libelle out of the optimistic concurrency comparison on update.
		/// A concurrent edit to this column therefore raises no conflict, and the last write wins
		/// for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				// C# string inequality compares contents, so assigning an equal but distinct
				// string instance raises no events.
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}

		/// <summary>
		/// Joins this row's IdOnix to the child's IdONIX. The DeleteRule value only records the
		/// foreign key's delete behaviour; nothing in this class removes children.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RDUE_ONIX", Storage="_Enregistrement_RDUE", ThisKey="IdOnix", OtherKey="IdONIX", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RDUE> Enregistrement_RDUE
		{
			get
			{
				return this._Enregistrement_RDUE;
			}
			set
			{
				// Assign changes the contents of the existing set instead of swapping the
				// instance, so the attach and detach callbacks wired in the constructor stay in
				// effect.
				this._Enregistrement_RDUE.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so a subclass can intercept notifications. The null check covers the case of no
		/// subscribers, where raising the event would throw.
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
				// Unlike the changing event, a new args object is built on every call because it
				// carries the specific property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Raising changing on the parent first marks this object as touched, because the
		/// collection membership is changing. The child's reference is then pointed here so both
		/// sides agree.
		/// </summary>
		private void attach_Enregistrement_RDUE(Enregistrement_RDUE entity)
		{
			this.SendPropertyChanging();
			entity.Onix_List79_RDUE = this;
		}

		/// <summary>
		/// Mirror of the attach step: the child's back-reference is cleared so a removed child no
		/// longer claims this parent.
		/// </summary>
		private void detach_Enregistrement_RDUE(Enregistrement_RDUE entity)
		{
			this.SendPropertyChanging();
			entity.Onix_List79_RDUE = null;
		}
	}

	/// <summary>
	/// Entity for Personne.Epoque, a small lookup keyed by a TinyInt Id (0 to 255 as a byte). Its
	/// Personne_Fiche children join on IdEpoque.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.Epoque")]
	public class Personne_Epoque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private byte _Id;

		private string _LibelleFr;

		/// <summary>
		/// Ordering value stored alongside the label; nothing in this class sorts by it or checks
		/// it for uniqueness.
		/// </summary>
		private byte _Rang;

		private EntitySet<Personne_Fiche> _Personne_Fiche;

		public Personne_Epoque()
		{
			// Same wiring as the other parent classes: adding a Personne_Fiche to this set calls
			// attach_Personne_Fiche, and removing one calls detach_Personne_Fiche.
			this._Personne_Fiche = new EntitySet<Personne_Fiche>(new Action<Personne_Fiche>(this.attach_Personne_Fiche), new Action<Personne_Fiche>(this.detach_Personne_Fiche));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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

		/// <summary>
		/// The 30-character limit is declared only in the column mapping; the setter accepts a
		/// string of any length, and CanBeNull=false is likewise not checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
		/// Links Id on this side to IdEpoque on Personne_Fiche, the same child type that
		/// Personne_PeriodeHistorique links through IdPeriodeHistorique.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Epoque", Storage="_Personne_Fiche", ThisKey="Id", OtherKey="IdEpoque", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Fiche> Personne_Fiche
		{
			get
			{
				return this._Personne_Fiche;
			}
			set
			{
				this._Personne_Fiche.Assign(value);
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

		/// <summary>
		/// Called by the EntitySet on add. It sets the child's Personne_Epoque to this instance,
		/// not its foreign-key column directly.
		/// </summary>
		private void attach_Personne_Fiche(Personne_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Personne_Epoque = this;
		}

		/// <summary>
		/// Called by the EntitySet on removal. It nulls the child's Personne_Epoque, leaving the
		/// child with no epoch reference.
		/// </summary>
		private void detach_Personne_Fiche(Personne_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Personne_Epoque = null;
		}
	}

	/// <summary>
	/// Entity for Personne.FormeNom, keyed by a TinyInt Id. Its Personne_Forme children join on
	/// IdFormeNom, while Personne_TypeNom reaches the same child type through IdTypeNom.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.FormeNom")]
	public class Personne_FormeNom : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private byte _Id;

		private string _LibelleFr;

		private byte _Rang;

		private EntitySet<Personne_Forme> _Personne_Forme;

		public Personne_FormeNom()
		{
			this._Personne_Forme = new EntitySet<Personne_Forme>(new Action<Personne_Forme>(this.attach_Personne_Forme), new Action<Personne_Forme>(this.detach_Personne_Forme));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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

		/// <summary>
		/// Up to 40 characters per the mapping, wider than the 30 used by Epoque and the same as
		/// TypeNom; the setter enforces neither width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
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
		/// A Personne_Forme row can belong to one FormeNom here and to one TypeNom at the same
		/// time, since the two associations use different child columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_FormeNom", Storage="_Personne_Forme", ThisKey="Id", OtherKey="IdFormeNom", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Forme> Personne_Forme
		{
			get
			{
				return this._Personne_Forme;
			}
			set
			{
				this._Personne_Forme.Assign(value);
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

		/// <summary>
		/// Runs on add to the set. The changing event goes out before the child's Personne_FormeNom
		/// is pointed back here.
		/// </summary>
		private void attach_Personne_Forme(Personne_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Personne_FormeNom = this;
		}

		/// <summary>
		/// Runs on removal and clears only this association; the child's TypeNom link is left
		/// alone.
		/// </summary>
		private void detach_Personne_Forme(Personne_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Personne_FormeNom = null;
		}
	}

	/// <summary>
	/// Entity for Personne.Lignee. It declares no association, so the constructor has nothing to
	/// wire and the class has no attach or detach methods.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.Lignee")]
	public class Personne_Lignee : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private byte _Id;

		private string _LibelleFr;

		private byte _Rang;

		public Personne_Lignee()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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

		/// <summary>
		/// Narrowest label among these lookups at 20 characters, declared only in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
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
	/// Entity for the link table Personne.NoticeObvoLio, with IdPersonne as its only primary key.
	/// Each row pairs one Personne_Personne with one ObvoLio_Personne, and each key column is set
	/// either directly or through its association property.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.NoticeObvoLio")]
	public class Personne_NoticeObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _IdPersonne;

		/// <summary>
		/// Fixed-width eight-character key, copied from the linked ObvoLio_Personne's IdNotice
		/// whenever that association is assigned.
		/// </summary>
		private string _IdNotice;

		private EntityRef<ObvoLio_Personne> _ObvoLio_Personne;

		private EntityRef<Personne_Personne> _Personne_Personne;

		public Personne_NoticeObvoLio()
		{
			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false,
			// so until an association is read from the database or assigned, the raw key setters
			// work freely.
			this._ObvoLio_Personne = default(EntityRef<ObvoLio_Personne>);
			this._Personne_Personne = default(EntityRef<Personne_Personne>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPersonne", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPersonne
		{
			get
			{
				return this._IdPersonne;
			}
			set
			{
				if ((this._IdPersonne != value))
				{
					// Once the Personne_Personne reference has been loaded or assigned, changing
					// the raw key throws, so key and reference cannot disagree. To move the row to
					// another person, assign Personne_Personne instead; its setter writes
					// _IdPersonne directly and skips this check.
					if (this._Personne_Personne.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPersonne = value;
					this.SendPropertyChanged("IdPersonne");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				if ((this._IdNotice != value))
				{
					// The same rule applies as for IdPersonne. A notice held by ObvoLio_Personne locks
					// IdNotice, so reassign the association instead.
					if (this._ObvoLio_Personne.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}

		/// <summary>
		/// Each notice row has one counterpart on this side, since the setter below writes itself
		/// back through value.Personne_NoticeObvoLio.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeObvoLio_Notice", Storage="_ObvoLio_Personne", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
		public ObvoLio_Personne ObvoLio_Personne
		{
			get
			{
				return this._ObvoLio_Personne.Entity;
			}
			set
			{
				// The previous entity is read first because it must be unlinked before the new one
				// is stored. Otherwise the old ObvoLio_Personne would still point back at this row.
				ObvoLio_Personne previousValue = this._ObvoLio_Personne.Entity;
				// The second condition lets the very first assignment run even when the value
				// equals the current entity. For example, assigning null to a new row still
				// enters, stores null as an assigned value and sets _IdNotice to null, after which
				// the IdNotice setter throws on any change.
				if (((previousValue != value) 
							|| (this._ObvoLio_Personne.HasLoadedOrAssignedValue == false)))
				{
					// One changing event covers the whole relink, including the silent write to
					// _IdNotice below.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Personne.Entity = null;
						previousValue.Personne_NoticeObvoLio = null;
					}
					this._ObvoLio_Personne.Entity = value;
					if ((value != null))
					{
						value.Personne_NoticeObvoLio = this;
						// The key is written to the field, not through the IdNotice setter, which
						// would throw now that the reference is assigned. For the same reason no
						// "IdNotice" change event is raised, only "ObvoLio_Personne".
						this._IdNotice = value.IdNotice;
					}
					else
					{
						// With no partner the key falls back to default(string), which is null,
						// even though the column is declared NOT NULL.
						this._IdNotice = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Personne");
				}
			}
		}

		/// <summary>
		/// IdPersonne, this table's primary key, doubles as the foreign key to
		/// Personne_Personne.Id, so reassigning the person changes the row's identity.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeObvoLio_Personne", Storage="_Personne_Personne", ThisKey="IdPersonne", OtherKey="Id", IsForeignKey=true)]
		public Personne_Personne Personne_Personne
		{
			get
			{
				return this._Personne_Personne.Entity;
			}
			set
			{
				// This follows the same unlink-then-link order as ObvoLio_Personne. A person left
				// pointing at this row after reassignment would break the one-to-one pairing.
				Personne_Personne previousValue = this._Personne_Personne.Entity;
				// Same entry rule as ObvoLio_Personne: it runs when the entity differs or when
				// nothing has been loaded or assigned yet.
				if (((previousValue != value) 
							|| (this._Personne_Personne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Personne_Personne.Entity = null;
						previousValue.Personne_NoticeObvoLio = null;
					}
					this._Personne_Personne.Entity = value;
					if ((value != null))
					{
						// Setting the person's back-reference keeps the one-to-one pairing visible
						// from both sides before the key is copied.
						value.Personne_NoticeObvoLio = this;
						// Copies the person's key straight into the field, skipping the guarded
						// IdPersonne setter. Assigning a person whose Id is 42 leaves IdPersonne
						// at 42 and raises only the "Personne_Personne" change event.
						this._IdPersonne = value.Id;
					}
					else
					{
						// Clearing the person resets the key to default(int), which is 0, so the
						// row's primary key becomes 0 until another person is assigned.
						this._IdPersonne = default(int);
					}
					this.SendPropertyChanged("Personne_Personne");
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
	/// Entity for Personne.PeriodeHistorique. It has the same shape as Personne_Epoque, but its
	/// Personne_Fiche children join on IdPeriodeHistorique, so a Fiche can hold one of each
	/// independently.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.PeriodeHistorique")]
	public class Personne_PeriodeHistorique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private byte _Id;

		private string _LibelleFr;

		private byte _Rang;

		private EntitySet<Personne_Fiche> _Personne_Fiche;

		public Personne_PeriodeHistorique()
		{
			// The callbacks raise this object's changing event and set or clear the child's
			// Personne_PeriodeHistorique reference.
			this._Personne_Fiche = new EntitySet<Personne_Fiche>(new Action<Personne_Fiche>(this.attach_Personne_Fiche), new Action<Personne_Fiche>(this.detach_Personne_Fiche));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
		/// Links Id to the child's IdPeriodeHistorique. The set here and the one in Personne_Epoque
		/// can list the same Fiche without conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_PeriodeHistorique", Storage="_Personne_Fiche", ThisKey="Id", OtherKey="IdPeriodeHistorique", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Fiche> Personne_Fiche
		{
			get
			{
				return this._Personne_Fiche;
			}
			set
			{
				this._Personne_Fiche.Assign(value);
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

		/// <summary>
		/// Points the added child back at this period; its epoch link is untouched.
		/// </summary>
		private void attach_Personne_Fiche(Personne_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Personne_PeriodeHistorique = this;
		}

		/// <summary>
		/// Clears only the child's period reference when it leaves the set.
		/// </summary>
		private void detach_Personne_Fiche(Personne_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Personne_PeriodeHistorique = null;
		}
	}

	/// <summary>
	/// Entity for Personne.PersonnageFictif, keyed by a SmallInt Id, so the short key allows -32768
	/// to 32767. No association is mapped, hence the empty constructor.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.PersonnageFictif")]
	public class Personne_PersonnageFictif : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private short _Id;

		private string _LibelleFr;

		/// <summary>
		/// Rang is a short here to match SmallInt, unlike the byte Rang of the TinyInt lookups;
		/// both column and field must change together if widened.
		/// </summary>
		private short _Rang;

		public Personne_PersonnageFictif()
		{
		}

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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Declared 50 characters wide in the mapping only; the setter compares and stores any
		/// string, including null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
	/// Entity for Personne.Profession, with the same layout as PersonnageFictif: a SmallInt key, a
	/// 50-character label and a SmallInt rank, and no associations.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.Profession")]
	public class Personne_Profession : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private short _Id;

		private string _LibelleFr;

		private short _Rang;

		public Personne_Profession()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Equality guard as in every setter: an unchanged Id raises no notifications.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
	/// Entity for Personne.TitreNobiliaire, with a SmallInt key, a 30-character label and a rank,
	/// and no associations.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.TitreNobiliaire")]
	public class Personne_TitreNobiliaire : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private short _Id;

		private string _LibelleFr;

		private short _Rang;

		public Personne_TitreNobiliaire()
		{
		}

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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// The width of 30 is metadata only; nothing in this setter trims or rejects longer labels.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
	/// Entity for Personne.TitreReligieux, structurally the same as TitreNobiliaire but mapped to
	/// its own table.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.TitreReligieux")]
	public class Personne_TitreReligieux : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private short _Id;

		private string _LibelleFr;

		private short _Rang;

		public Personne_TitreReligieux()
		{
		}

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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
					// Changing event first, then the write, then the named changed event, matching
					// every other scalar setter here.
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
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
	/// Entity for Personne.TypeNom, keyed by a TinyInt Id, with an extra Code column besides label
	/// and rank. Its Personne_Forme children join on IdTypeNom.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.TypeNom")]
	public class Personne_TypeNom : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private byte _Id;

		private string _Code;

		private string _LibelleFr;

		private byte _Rang;

		private EntitySet<Personne_Forme> _Personne_Forme;

		public Personne_TypeNom()
		{
			this._Personne_Forme = new EntitySet<Personne_Forme>(new Action<Personne_Forme>(this.attach_Personne_Forme), new Action<Personne_Forme>(this.detach_Personne_Forme));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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

		/// <summary>
		/// Code is a second non-null text column of up to 16 characters. The mapping does not mark
		/// it unique or as a key, so lookups by Code rely on data outside this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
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
		/// Links Id to the child's IdTypeNom. The same Personne_Forme entity can also appear in a
		/// Personne_FormeNom set through IdFormeNom.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_TypeNom", Storage="_Personne_Forme", ThisKey="Id", OtherKey="IdTypeNom", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Forme> Personne_Forme
		{
			get
			{
				return this._Personne_Forme;
			}
			set
			{
				// Assign keeps the existing set instance, so the attach and detach callbacks below
				// still fire for entities that move in or out.
				this._Personne_Forme.Assign(value);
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

		/// <summary>
		/// Runs on add: it marks this object as changing, then points the child's Personne_TypeNom
		/// back here.
		/// </summary>
		private void attach_Personne_Forme(Personne_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Personne_TypeNom = this;
		}

		/// <summary>
		/// Runs on removal: it nulls the child's Personne_TypeNom so the child no longer refers to
		/// this name type.
		/// </summary>
		private void detach_Personne_Forme(Personne_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Personne_TypeNom = null;
		}
	}
}
