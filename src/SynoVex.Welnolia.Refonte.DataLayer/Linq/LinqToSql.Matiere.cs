/*
 * Maps five tables of the Matiere schema to LINQ to SQL entity classes that take part in change
 * tracking through INotifyPropertyChanging and INotifyPropertyChanged. Each class holds column
 * fields plus EntityRef or EntitySet fields for its associations. Assigning an association copies
 * the partner's key into the matching column field and links the partner's back-reference. Once a
 * reference is loaded or assigned, the matching key property refuses direct changes. Every setter
 * raises PropertyChanging before writing and PropertyChanged after, so the DataContext can keep
 * the original values before they are overwritten.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Only IdAutorite is marked as primary key, so rows are identified by the authority alone.
	/// IdPersonne is an ordinary foreign-key column, and both partners link back to this row
	/// through a single-valued property.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.AutoritePersonne")]
	public class Matiere_AutoritePersonne : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise in
		/// this class, because the changing event here never names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAutorite;
		
		private int _IdPersonne;
		
		/// <summary>
		/// EntityRef is a struct whose default state holds no entity, so HasLoadedOrAssignedValue
		/// stays false until the association setter runs or the DataContext loads the partner.
		/// </summary>
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		private EntityRef<Personne_Personne> _Personne_Personne;
		
    
    	public Matiere_AutoritePersonne()
		{
			// Both references start empty, so the first association assignment passes the
			// HasLoadedOrAssignedValue == false test even when the assigned value is null.
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Personne_Personne = default(EntityRef<Personne_Personne>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAutorite", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAutorite
		{
			get
			{
				return this._IdAutorite;
			}
			set
			{
				// Assigning the current value returns at once and raises no events.
				if ((this._IdAutorite != value))
				{
					// After the reference is loaded or assigned, the key must follow it. Example:
					// after Matiere_Autorite is set to an authority with Id 7, setting IdAutorite
					// to 8 throws, while setting 7 does nothing.
					if (this._Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Raised before the field is written, so a tracker listening here still sees
					// the old value.
					this.SendPropertyChanging();
					this._IdAutorite = value;
					this.SendPropertyChanged("IdAutorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPersonne", DbType="Int NOT NULL")]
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
					// Same guard as IdAutorite, tied to the Personne_Personne reference instead.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoritePersonne_Autorite", Storage="_Matiere_Autorite", ThisKey="IdAutorite", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				// This also passes when the value is unchanged but the reference was never filled.
				// For example, assigning null to a new entity still marks the reference as
				// assigned, and from then on direct changes to IdAutorite throw.
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old partner is unlinked on both ends (this reference first, then its
					// back-reference) before the new one is linked.
					if ((previousValue != null))
					{
						this._Matiere_Autorite.Entity = null;
						previousValue.Matiere_AutoritePersonne = null;
					}
					// From here HasLoadedOrAssignedValue is true, so the key below is written
					// straight to the field; going through the IdAutorite setter would throw.
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoritePersonne = this;
						// The key is copied from the partner at assignment time, so a partner
						// whose Id is assigned later leaves this field holding the earlier value.
						this._IdAutorite = value.Id;
					}
					else
					{
						// Clearing the association drops the key to 0, not to a null key.
						this._IdAutorite = default(int);
					}
					// Only the association's name is reported, even though _IdAutorite changed
					// too.
					this.SendPropertyChanged("Matiere_Autorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoritePersonne_Personne", Storage="_Personne_Personne", ThisKey="IdPersonne", OtherKey="Id", IsForeignKey=true)]
		public Personne_Personne Personne_Personne
		{
			get
			{
				return this._Personne_Personne.Entity;
			}
			set
			{
				// Same steps as Matiere_Autorite: unlink the old person, link the new one, then
				// copy its Id into _IdPersonne, or write 0 for null.
				Personne_Personne previousValue = this._Personne_Personne.Entity;
				if (((previousValue != value) 
							|| (this._Personne_Personne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Personne_Personne.Entity = null;
						previousValue.Matiere_AutoritePersonne = null;
					}
					this._Personne_Personne.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoritePersonne = this;
						this._IdPersonne = value.Id;
					}
					else
					{
						this._IdPersonne = default(int);
					}
					this.SendPropertyChanged("Personne_Personne");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises only when at least one handler is attached. The method is virtual, so a derived
		/// class can change how changes are announced.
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
				// A new args object is made on each call because the property name varies, unlike
				// the shared changing args.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	/// <summary>
	/// Same layout as Matiere_AutoritePersonne, pairing an authority with a series. IdAutorite is
	/// the sole primary key and IdSerie a plain foreign-key column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.AutoriteSerie")]
	public class Matiere_AutoriteSerie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAutorite;
		
		private int _IdSerie;
		
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		private EntityRef<Matiere_Serie> _Matiere_Serie;
		
    
    	public Matiere_AutoriteSerie()
		{
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Matiere_Serie = default(EntityRef<Matiere_Serie>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAutorite", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAutorite
		{
			get
			{
				return this._IdAutorite;
			}
			set
			{
				if ((this._IdAutorite != value))
				{
					// Direct key edits are blocked once the authority reference is loaded or
					// assigned; change the key through Matiere_Autorite instead.
					if (this._Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAutorite = value;
					this.SendPropertyChanged("IdAutorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL")]
		public int IdSerie
		{
			get
			{
				return this._IdSerie;
			}
			set
			{
				if ((this._IdSerie != value))
				{
					// Same guard for the series key against its Matiere_Serie reference.
					if (this._Matiere_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteSerie_Autorite", Storage="_Matiere_Autorite", ThisKey="IdAutorite", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				// An unchanged value still goes through when the reference was never filled, which
				// marks it as assigned.
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Autorite.Entity = null;
						previousValue.Matiere_AutoriteSerie = null;
					}
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteSerie = this;
						// The key is written to the field directly, because the IdAutorite setter
						// would throw now that the reference is assigned.
						this._IdAutorite = value.Id;
					}
					else
					{
						this._IdAutorite = default(int);
					}
					this.SendPropertyChanged("Matiere_Autorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteSerie_Serie", Storage="_Matiere_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Serie Matiere_Serie
		{
			get
			{
				return this._Matiere_Serie.Entity;
			}
			set
			{
				Matiere_Serie previousValue = this._Matiere_Serie.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Serie.Entity = null;
						previousValue.Matiere_AutoriteSerie = null;
					}
					this._Matiere_Serie.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteSerie = this;
						// The series' Id becomes IdSerie; a null series leaves 0.
						this._IdSerie = value.Id;
					}
					else
					{
						this._IdSerie = default(int);
					}
					this.SendPropertyChanged("Matiere_Serie");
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
	/// A lookup row keyed by a byte, sitting on the one side of the FK_Matiere_Categorie relation
	/// to Matiere_Autorite.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.Categorie")]
	public class Matiere_Categorie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Matches the TinyInt column, so ids range from 0 to 255.
		/// </summary>
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private byte _Rang;
		
		/// <summary>
		/// The many side of the relation; each Matiere_Autorite in it is expected to point back
		/// through its Matiere_Categorie property.
		/// </summary>
		private EntitySet<Matiere_Autorite> _Matiere_Autorite;
		
    
    	public Matiere_Categorie()
		{
			// The two callbacks run when an authority is added to or removed from the set, and
			// they keep each child's Matiere_Categorie in step with membership.
			this._Matiere_Autorite = new EntitySet<Matiere_Autorite>(new Action<Matiere_Autorite>(this.attach_Matiere_Autorite), new Action<Matiere_Autorite>(this.detach_Matiere_Autorite));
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
				// No foreign-key guard here, because Id is this table's own primary key and no
				// reference depends on it.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// String != compares by value, so assigning an equal but different string instance
				// raises no events.
				if ((this._Code != value))
				{
					// The setter checks neither null nor the 32-character length; the only limits
					// are those declared on the column.
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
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
		
		/// <summary>
		/// Rang is a separate TinyInt column from Id, so it too holds values 0 to 255.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Matiere_Categorie", Storage="_Matiere_Autorite", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_Autorite> Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite;
			}
			set
			{
				// Assign fills the existing set instead of swapping the object, so the attach and
				// detach callbacks stay wired for items that come and go.
				this._Matiere_Autorite.Assign(value);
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
		
		private void attach_Matiere_Autorite(Matiere_Autorite entity)
		{
			// The category announces a change before the child is re-pointed, and the child's own
			// setter then updates its category key.
			this.SendPropertyChanging();
			entity.Matiere_Categorie = this;
		}
		
		private void detach_Matiere_Autorite(Matiere_Autorite entity)
		{
			this.SendPropertyChanging();
			// Removal hands the child a null category, breaking the child's side of the link.
			entity.Matiere_Categorie = null;
		}
	}
	/// <summary>
	/// Links a chronological entry to an ObvoLio_Matiere record. The second link uses the string
	/// IdNotice on both sides, not an Id column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.ChronologiqueNoticeObvoLio")]
	public class Matiere_ChronologiqueNoticeObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdChronologique;
		
		/// <summary>
		/// Holds a fixed-width Char(8) key matched by value against ObvoLio_Matiere.IdNotice.
		/// </summary>
		private string _IdNotice;
		
		private EntityRef<Matiere_Chronologique> _Matiere_Chronologique;
		
		private EntityRef<ObvoLio_Matiere> _ObvoLio_Matiere;
		
    
    	public Matiere_ChronologiqueNoticeObvoLio()
		{
			this._Matiere_Chronologique = default(EntityRef<Matiere_Chronologique>);
			this._ObvoLio_Matiere = default(EntityRef<ObvoLio_Matiere>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdChronologique", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdChronologique
		{
			get
			{
				return this._IdChronologique;
			}
			set
			{
				if ((this._IdChronologique != value))
				{
					// Once the chronological reference is loaded or assigned, IdChronologique can
					// only change through Matiere_Chronologique.
					if (this._Matiere_Chronologique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdChronologique = value;
					this.SendPropertyChanged("IdChronologique");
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
					// Once the ObvoLio_Matiere reference is loaded, IdNotice must be changed through
					// that reference.
					if (this._ObvoLio_Matiere.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueNoticeObvoLio_Chronologique", Storage="_Matiere_Chronologique", ThisKey="IdChronologique", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Chronologique Matiere_Chronologique
		{
			get
			{
				return this._Matiere_Chronologique.Entity;
			}
			set
			{
				Matiere_Chronologique previousValue = this._Matiere_Chronologique.Entity;
				// The setter also runs when the value is the same but the reference was never
				// filled, which marks it as assigned.
				if (((previousValue != value) 
							|| (this._Matiere_Chronologique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Chronologique.Entity = null;
						previousValue.Matiere_ChronologiqueNoticeObvoLio = null;
					}
					this._Matiere_Chronologique.Entity = value;
					if ((value != null))
					{
						value.Matiere_ChronologiqueNoticeObvoLio = this;
						// The Id is copied straight into the field, since the key setter would
						// throw once the reference is set.
						this._IdChronologique = value.Id;
					}
					else
					{
						this._IdChronologique = default(int);
					}
					this.SendPropertyChanged("Matiere_Chronologique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueNoticeObvoLio_Matiere", Storage="_ObvoLio_Matiere", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
		public ObvoLio_Matiere ObvoLio_Matiere
		{
			get
			{
				return this._ObvoLio_Matiere.Entity;
			}
			set
			{
				// Same unlink-then-link steps as Matiere_Chronologique, but the copied key is the
				// partner's IdNotice string.
				ObvoLio_Matiere previousValue = this._ObvoLio_Matiere.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_Matiere.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Matiere.Entity = null;
						previousValue.Matiere_ChronologiqueNoticeObvoLio = null;
					}
					this._ObvoLio_Matiere.Entity = value;
					if ((value != null))
					{
						value.Matiere_ChronologiqueNoticeObvoLio = this;
						this._IdNotice = value.IdNotice;
					}
					else
					{
						// Clearing the association sets IdNotice to null, whereas the int keys in
						// this file drop to 0.
						this._IdNotice = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Matiere");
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
	/// One action record for an authority, with its own identity key, two foreign keys and an
	/// optional XML context.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.ControleAction")]
	public class Matiere_ControleAction : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Filled by the database on insert, so a new object carries 0 here until it is saved.
		/// </summary>
		private int _Id;
		
		private int _IdAutorite;
		
		private int _IdControleAction;
		
		private XElement _Contexte;
		
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		private EntityRef<Systeme_ControleAction> _Systeme_ControleAction;
		
    
    	public Matiere_ControleAction()
		{
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Systeme_ControleAction = default(EntityRef<Systeme_ControleAction>);
		}
		
		/// <summary>
		/// With IsDbGenerated and AutoSync.OnInsert, the DataContext reads the generated identity
		/// back into _Id after an insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAutorite", DbType="Int NOT NULL")]
		public int IdAutorite
		{
			get
			{
				return this._IdAutorite;
			}
			set
			{
				if ((this._IdAutorite != value))
				{
					// Direct changes to IdAutorite are refused once the authority reference is
					// loaded or assigned.
					if (this._Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAutorite = value;
					this.SendPropertyChanged("IdAutorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdControleAction", DbType="Int NOT NULL")]
		public int IdControleAction
		{
			get
			{
				return this._IdControleAction;
			}
			set
			{
				if ((this._IdControleAction != value))
				{
					// Same guard for IdControleAction against the Systeme_ControleAction
					// reference.
					if (this._Systeme_ControleAction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdControleAction = value;
					this.SendPropertyChanged("IdControleAction");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this XML column out of the optimistic concurrency comparison on
		/// update and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Contexte", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement Contexte
		{
			get
			{
				return this._Contexte;
			}
			set
			{
				// XElement != compares references, so an element edited in place and assigned
				// again counts as unchanged and raises no events.
				if ((this._Contexte != value))
				{
					this.SendPropertyChanging();
					this._Contexte = value;
					this.SendPropertyChanged("Contexte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_Autorite", Storage="_Matiere_Autorite", ThisKey="IdAutorite", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Autorite.Entity = null;
						// Unlike the other associations in this file, the authority side is a
						// collection, so this row is removed from the old authority's list, not
						// nulled out.
						previousValue.Matiere_ControleAction.Remove(this);
					}
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						// Adding this row to the new authority's collection is what lets one
						// authority hold many ControleAction rows.
						value.Matiere_ControleAction.Add(this);
						// The key is written to the field directly; after the reference assignment
						// above, the IdAutorite setter would throw.
						this._IdAutorite = value.Id;
					}
					else
					{
						this._IdAutorite = default(int);
					}
					this.SendPropertyChanged("Matiere_Autorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Systeme_ControleAction", ThisKey="IdControleAction", OtherKey="Id", IsForeignKey=true)]
		public Systeme_ControleAction Systeme_ControleAction
		{
			get
			{
				return this._Systeme_ControleAction.Entity;
			}
			set
			{
				Systeme_ControleAction previousValue = this._Systeme_ControleAction.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_ControleAction.Entity = null;
						// The Systeme_ControleAction side holds a single back-reference, which is
						// cleared here rather than removed from a list.
						previousValue.Matiere_ControleAction = null;
					}
					this._Systeme_ControleAction.Entity = value;
					if ((value != null))
					{
						value.Matiere_ControleAction = this;
						// The system action's Id becomes IdControleAction; a null action leaves 0.
						this._IdControleAction = value.Id;
					}
					else
					{
						this._IdControleAction = default(int);
					}
					this.SendPropertyChanged("Systeme_ControleAction");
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
	/// Same shape as Matiere_ChronologiqueNoticeObvoLio, linking a genre-form entry to an
	/// ObvoLio_Matiere record by its Char(8) IdNotice.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.GenreFormeNoticeObvoLio")]
	public class Matiere_GenreFormeNoticeObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdGenreForme;
		
		private string _IdNotice;
		
		private EntityRef<Matiere_GenreForme> _Matiere_GenreForme;
		
		private EntityRef<ObvoLio_Matiere> _ObvoLio_Matiere;
		
    
    	public Matiere_GenreFormeNoticeObvoLio()
		{
			this._Matiere_GenreForme = default(EntityRef<Matiere_GenreForme>);
			this._ObvoLio_Matiere = default(EntityRef<ObvoLio_Matiere>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenreForme", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdGenreForme
		{
			get
			{
				return this._IdGenreForme;
			}
			set
			{
				if ((this._IdGenreForme != value))
				{
					// Once the genre-form reference is filled, IdGenreForme can only change
					// through Matiere_GenreForme.
					if (this._Matiere_GenreForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGenreForme = value;
					this.SendPropertyChanged("IdGenreForme");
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
					// Once the ObvoLio_Matiere reference is loaded or assigned, IdNotice must be
					// changed through that reference.
					if (this._ObvoLio_Matiere.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeNoticeObvoLio_GenreForme", Storage="_Matiere_GenreForme", ThisKey="IdGenreForme", OtherKey="Id", IsForeignKey=true)]
		public Matiere_GenreForme Matiere_GenreForme
		{
			get
			{
				return this._Matiere_GenreForme.Entity;
			}
			set
			{
				Matiere_GenreForme previousValue = this._Matiere_GenreForme.Entity;
				// The setter also runs for an unchanged value when the reference was never filled,
				// which marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Matiere_GenreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_GenreForme.Entity = null;
						previousValue.Matiere_GenreFormeNoticeObvoLio = null;
					}
					this._Matiere_GenreForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeNoticeObvoLio = this;
						// The Id is written to the field directly because the guarded setter would
						// throw at this point.
						this._IdGenreForme = value.Id;
					}
					else
					{
						this._IdGenreForme = default(int);
					}
					this.SendPropertyChanged("Matiere_GenreForme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeNoticeObvoLio_Matiere", Storage="_ObvoLio_Matiere", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
		public ObvoLio_Matiere ObvoLio_Matiere
		{
			get
			{
				return this._ObvoLio_Matiere.Entity;
			}
			set
			{
				ObvoLio_Matiere previousValue = this._ObvoLio_Matiere.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_Matiere.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Matiere.Entity = null;
						previousValue.Matiere_GenreFormeNoticeObvoLio = null;
					}
					this._ObvoLio_Matiere.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeNoticeObvoLio = this;
						// The partner's IdNotice string is copied as the key, and a null partner
						// leaves it null.
						this._IdNotice = value.IdNotice;
					}
					else
					{
						this._IdNotice = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Matiere");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter in this class before a field is written, so handlers see the
		/// entity in its pre-change state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the write with the property's name, or the association's name for reference
		/// setters.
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
