/*
 * Maps three LINQ to SQL tables to change-tracked entity classes: events, links that pair two
 * events, and dialogue rows tied to an Enregistrement. Each column setter raises PropertyChanging
 * before it writes and PropertyChanged after, and only when the value differs, so a DataContext
 * can snapshot the entity before an edit. A scalar foreign-key setter throws once its matching
 * reference is loaded or assigned, so such keys must then be changed through the reference.
 * Reference setters leave the old parent's collection, join the new one and copy its key. The
 * collection callbacks in Enregistrement_Evenement write the back reference on
 * Enregistrement_EvenementLien, which keeps both sides of each link in step.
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
	/// Row of Enregistrement.Evenement: an identity-keyed event with a type and a time. It hangs
	/// off Enregistrement_Fiche through IdEnregistrement and can be either end of an
	/// Enregistrement_EvenementLien.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Evenement")]
	public class Enregistrement_Evenement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _Id;
		
		private int _IdEnregistrement;
		
		private byte _IdTypeEvenement;
		
		private System.DateTime _Quand;

		/// <summary>
		/// HasLoadedOrAssignedValue on these holders decides whether the matching scalar key
		/// setters may still run.
		/// </summary>
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;  //FK_Evenement_Fiche
		private EntityRef<Enregistrement_TypeEvenement> _Enregistrement_TypeEvenement;  //FK_Evenement_TypeEvenement
		/// <summary>
		/// Two inverse collections of links: one where this event is IdEvenement, one where it is
		/// IdEvenementLie.
		/// </summary>
		private EntitySet<Enregistrement_EvenementLien> _Enregistrement_EvenementLien;  //FK_EvenementLien_Evenement
		private EntitySet<Enregistrement_EvenementLien> _EvenementLien_EvenementLie;  //FK_EvenementLien_EvenementLie
		
		public Enregistrement_Evenement()
		{
			// A default EntityRef is neither loaded nor assigned, so the key setters accept direct
			// writes until a reference is set or loaded.
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Enregistrement_TypeEvenement = default(EntityRef<Enregistrement_TypeEvenement>);
			// The callbacks bound here run as items enter or leave each set and write the link's
			// back reference. They are bound once, so the sets must be refilled in place, never
			// replaced.
			this._Enregistrement_EvenementLien = new EntitySet<Enregistrement_EvenementLien>(new Action<Enregistrement_EvenementLien>(this.attach_Enregistrement_EvenementLien), new Action<Enregistrement_EvenementLien>(this.detach_Enregistrement_EvenementLien));
			this._EvenementLien_EvenementLie = new EntitySet<Enregistrement_EvenementLien>(new Action<Enregistrement_EvenementLien>(this.attach_EvenementLien_EvenementLie), new Action<Enregistrement_EvenementLien>(this.detach_EvenementLien_EvenementLie));
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert makes the database produce the identity and reads
		/// it back into _Id after insert, so a value set beforehand is not the inserted key.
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
				// The equality check stops events, and so change tracking, when the same value is
				// written again.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					// Once Enregistrement_Fiche is loaded or assigned, this key must follow that
					// reference. A direct write could make the two disagree, so
					// ForeignKeyReferenceAlreadyHasValueException is thrown instead.
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEvenement", DbType="TinyInt NOT NULL")]
		public byte IdTypeEvenement
		{
			get
			{
				return this._IdTypeEvenement;
			}
			set
			{
				if ((this._IdTypeEvenement != value))
				{
					// Same guard against Enregistrement_TypeEvenement. The key is a TinyInt, so it
					// only holds 0 to 255.
					if (this._Enregistrement_TypeEvenement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeEvenement = value;
					this.SendPropertyChanged("IdTypeEvenement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		/// <summary>
		/// Joins on IdEnregistrement on both sides, so the key copied below is the parent's
		/// IdEnregistrement, not an Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Evenement_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				// Reading Entity loads a deferred reference first, so previousValue is the actual
				// current parent.
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// The body also runs when the same value is written to a reference that was never
				// loaded or assigned. For example, setting null on a fresh event marks the
				// reference assigned and writes 0 to _IdEnregistrement.
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove so that any callback writing null back
						// into this setter sees previousValue null on an assigned reference and
						// returns at once.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_Evenement.Remove(this);
					}
					// Entity is set before Add, so a callback that writes this same parent back
					// finds previousValue equal and assigned, and does nothing.
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Evenement.Add(this);
						// The field is written rather than the property, because the property's
						// guard would throw now that the reference is assigned.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						// Clearing the reference drops the old key and leaves 0 rather than
						// keeping the previous parent's value.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Evenement_TypeEvenement", Storage="_Enregistrement_TypeEvenement", ThisKey="IdTypeEvenement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_TypeEvenement Enregistrement_TypeEvenement
		{
			get
			{
				return this._Enregistrement_TypeEvenement.Entity;
			}
			set
			{
				Enregistrement_TypeEvenement previousValue = this._Enregistrement_TypeEvenement.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_TypeEvenement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_TypeEvenement.Entity = null;
						previousValue.Enregistrement_Evenement.Remove(this);
					}
					this._Enregistrement_TypeEvenement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Evenement.Add(this);
						// The type's Id becomes the byte key, in the same order: reference first,
						// collection next, key last.
						this._IdTypeEvenement = value.Id;
					}
					else
					{
						this._IdTypeEvenement = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_TypeEvenement");
				}
			}
		}
		
		/// <summary>
		/// Inverse side of Enregistrement_EvenementLien.IdEvenement. The mapped delete rule is NO
		/// ACTION, so no cascade to links is declared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_EvenementLien_Evenement", Storage="_Enregistrement_EvenementLien", ThisKey="Id", OtherKey="IdEvenement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_EvenementLien> Enregistrement_EvenementLien
		{
			get
			{
				return this._Enregistrement_EvenementLien;
			}
			set
			{
				// Assign replaces the set's contents with the given items instead of swapping the
				// set instance, so the constructor's callbacks stay bound.
				this._Enregistrement_EvenementLien.Assign(value);
			}
		}
		
		/// <summary>
		/// Inverse side of Enregistrement_EvenementLien.IdEvenementLie, with the same NO ACTION
		/// rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_EvenementLien_EvenementLie", Storage="_EvenementLien_EvenementLie", ThisKey="Id", OtherKey="IdEvenementLie", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_EvenementLien> EvenementLien_EvenementLie
		{
			get
			{
				return this._EvenementLien_EvenementLie;
			}
			set
			{
				this._EvenementLien_EvenementLie.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Shared by every setter and collection callback. The args carry an empty property name,
		/// so listeners learn only that something on this entity is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds new args that carry the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a link is added to Enregistrement_EvenementLien. Raising PropertyChanging
		/// marks this event as changing, and setting the link's reference copies this Id into its
		/// IdEvenement.
		/// </summary>
		private void attach_Enregistrement_EvenementLien(Enregistrement_EvenementLien entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Evenement = this;
		}
		
		/// <summary>
		/// Runs on removal. Nulling the link's reference resets its IdEvenement to 0.
		/// </summary>
		private void detach_Enregistrement_EvenementLien(Enregistrement_EvenementLien entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Evenement = null;
		}
		
		/// <summary>
		/// Same for the second set, but it targets IdEvenementLieEnregistrement_Evenement, so the
		/// link's IdEvenementLie gets this Id.
		/// </summary>
		private void attach_EvenementLien_EvenementLie(Enregistrement_EvenementLien entity)
		{
			this.SendPropertyChanging();
			entity.IdEvenementLieEnregistrement_Evenement = this;
		}
		
		private void detach_EvenementLien_EvenementLie(Enregistrement_EvenementLien entity)
		{
			this.SendPropertyChanging();
			entity.IdEvenementLieEnregistrement_Evenement = null;
		}
		
		/// <summary>
		/// One static instance serves all events, so changes allocate no new changing args.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}

	/// <summary>
	/// Row of Enregistrement.EvenementLien: a pair of events with a time. Both event ids together
	/// form the key, and each also points at an Enregistrement_Evenement.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.EvenementLien")]
	public class Enregistrement_EvenementLien : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Together with _IdEvenementLie this makes a composite primary key.
		/// </summary>
		private int _IdEvenement;
		
		private int _IdEvenementLie;
		
		private System.DateTime _Quand;

		/// <summary>
		/// Two references to the same entity type, told apart only by association name and key
		/// column.
		/// </summary>
		private EntityRef<Enregistrement_Evenement> _Enregistrement_Evenement;  //FK_EvenementLien_Evenement
		private EntityRef<Enregistrement_Evenement> _IdEvenementLieEnregistrement_Evenement;  //FK_EvenementLien_EvenementLie
		
		public Enregistrement_EvenementLien()
		{
			this._Enregistrement_Evenement = default(EntityRef<Enregistrement_Evenement>);
			this._IdEvenementLieEnregistrement_Evenement = default(EntityRef<Enregistrement_Evenement>);
		}
		
		/// <summary>
		/// This is both a key part and a foreign key, so it can be set directly only while
		/// Enregistrement_Evenement is neither loaded nor assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEvenement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdEvenement
		{
			get
			{
				return this._IdEvenement;
			}
			set
			{
				if ((this._IdEvenement != value))
				{
					if (this._Enregistrement_Evenement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEvenement = value;
					this.SendPropertyChanged("IdEvenement");
				}
			}
		}
		
		/// <summary>
		/// The second key part has the same guard, against IdEvenementLieEnregistrement_Evenement.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEvenementLie", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdEvenementLie
		{
			get
			{
				return this._IdEvenementLie;
			}
			set
			{
				if ((this._IdEvenementLie != value))
				{
					if (this._IdEvenementLieEnregistrement_Evenement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEvenementLie = value;
					this.SendPropertyChanged("IdEvenementLie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		/// <summary>
		/// First end of the link. Its inverse is the event's Enregistrement_EvenementLien set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_EvenementLien_Evenement", Storage="_Enregistrement_Evenement", ThisKey="IdEvenement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Evenement Enregistrement_Evenement
		{
			get
			{
				return this._Enregistrement_Evenement.Entity;
			}
			set
			{
				Enregistrement_Evenement previousValue = this._Enregistrement_Evenement.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Evenement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is nulled before Remove because Remove fires
						// detach_Enregistrement_EvenementLien, which sets this property to null.
						// With previousValue already null on an assigned reference, that inner
						// call does nothing.
						this._Enregistrement_Evenement.Entity = null;
						previousValue.Enregistrement_EvenementLien.Remove(this);
					}
					this._Enregistrement_Evenement.Entity = value;
					if ((value != null))
					{
						// Add fires attach_Enregistrement_EvenementLien, which assigns value back
						// here; because Entity already equals value, that call is a no-op.
						// Example: setting link.Enregistrement_Evenement to an event whose Id is 7
						// puts the link in that event's set and sets IdEvenement to 7.
						value.Enregistrement_EvenementLien.Add(this);
						this._IdEvenement = value.Id;
					}
					else
					{
						// Clearing the reference leaves IdEvenement at 0.
						this._IdEvenement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Evenement");
				}
			}
		}
		
		/// <summary>
		/// Second end of the link. Its inverse is EvenementLien_EvenementLie, not
		/// Enregistrement_EvenementLien, so changes here must touch that set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_EvenementLien_EvenementLie", Storage="_IdEvenementLieEnregistrement_Evenement", ThisKey="IdEvenementLie", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Evenement IdEvenementLieEnregistrement_Evenement
		{
			get
			{
				return this._IdEvenementLieEnregistrement_Evenement.Entity;
			}
			set
			{
				Enregistrement_Evenement previousValue = this._IdEvenementLieEnregistrement_Evenement.Entity;
				if (((previousValue != value) 
							|| (this._IdEvenementLieEnregistrement_Evenement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdEvenementLieEnregistrement_Evenement.Entity = null;
						// Remove fires detach_EvenementLien_EvenementLie, which writes null back
						// here and finds nothing to do because Entity was cleared first.
						previousValue.EvenementLien_EvenementLie.Remove(this);
					}
					this._IdEvenementLieEnregistrement_Evenement.Entity = value;
					if ((value != null))
					{
						// attach_EvenementLien_EvenementLie writes value back here and is a no-op,
						// since Entity already equals value.
						value.EvenementLien_EvenementLie.Add(this);
						this._IdEvenementLie = value.Id;
					}
					else
					{
						this._IdEvenementLie = default(int);
					}
					this.SendPropertyChanged("IdEvenementLieEnregistrement_Evenement");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same pattern as in Enregistrement_Evenement, with its own static empty-name args.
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
		/// Shared by all links, so raising PropertyChanging allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}

	/// <summary>
	/// Row of Enregistrement.FicheDialogue: an identity-keyed entry holding Question, Reponse and
	/// an optional DateResolution. It has required references to Enregistrement_Enregistrement,
	/// Enregistrement_BlockGestion and Systeme_Utilisateur, and an optional one to
	/// Systeme_ControleAction.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.FicheDialogue")]
	public class Enregistrement_FicheDialogue : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _Id;
		
		/// <summary>
		/// Nullable because the column is Int without NOT NULL, so the Systeme_ControleAction
		/// reference is optional.
		/// </summary>
		private System.Nullable<int> _IdControleAction;
		
		private short _IdType;
		
		private int _IdEnregistrement;
		
		/// <summary>
		/// Nullable SmallInt with no association, so its setter has no key guard.
		/// </summary>
		private System.Nullable<short> _RangTitre;
		
		private short _IdBlockGestion;
		
		private int _IdEmetteur;
		
		private string _Question;
		
		private string _Reponse;
		
		private System.Nullable<System.DateTime> _DateResolution;

		private EntityRef<Enregistrement_BlockGestion> _Enregistrement_BlockGestion;  //Enregistrement.FK_FicheDialogue_BlockGestion
		private EntityRef<Systeme_ControleAction> _Systeme_ControleAction;  //Enregistrement.FK_FicheDialogue_ControleAction
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;  //Enregistrement.FK_FicheDialogue_Emetteur
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;  //Enregistrement.FK_FicheDialogue_Enregistrement
		
		public Enregistrement_FicheDialogue()
		{
			this._Enregistrement_BlockGestion = default(EntityRef<Enregistrement_BlockGestion>);
			this._Systeme_ControleAction = default(EntityRef<Systeme_ControleAction>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
		}
		
		/// <summary>
		/// The database generates the identity and it is read back after insert, as in
		/// Enregistrement_Evenement.Id.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdControleAction", DbType="Int")]
		public System.Nullable<int> IdControleAction
		{
			get
			{
				return this._IdControleAction;
			}
			set
			{
				// Nullable comparison treats null and a value as different and two nulls as equal,
				// so writing null over null raises no events.
				if ((this._IdControleAction != value))
				{
					// The key may only be written directly while Systeme_ControleAction is neither
					// loaded nor assigned.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdType", DbType="SmallInt NOT NULL")]
		public short IdType
		{
			get
			{
				return this._IdType;
			}
			set
			{
				// IdType has no association here, so it can be written at any time.
				if ((this._IdType != value))
				{
					this.SendPropertyChanging();
					this._IdType = value;
					this.SendPropertyChanged("IdType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					// Guarded by Enregistrement_Enregistrement; it joins on that entity's Id.
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangTitre", DbType="SmallInt")]
		public System.Nullable<short> RangTitre
		{
			get
			{
				return this._RangTitre;
			}
			set
			{
				if ((this._RangTitre != value))
				{
					this.SendPropertyChanging();
					this._RangTitre = value;
					this.SendPropertyChanged("RangTitre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL")]
		public short IdBlockGestion
		{
			get
			{
				return this._IdBlockGestion;
			}
			set
			{
				if ((this._IdBlockGestion != value))
				{
					// Guarded by Enregistrement_BlockGestion; the SmallInt key is copied from that
					// entity's Id.
					if (this._Enregistrement_BlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEmetteur", DbType="Int NOT NULL")]
		public int IdEmetteur
		{
			get
			{
				return this._IdEmetteur;
			}
			set
			{
				if ((this._IdEmetteur != value))
				{
					// The emitter key is guarded by the Systeme_Utilisateur reference.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEmetteur = value;
					this.SendPropertyChanged("IdEmetteur");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this NVarChar(MAX) column out of the optimistic-concurrency
		/// comparison on update, so a concurrent change to it alone raises no conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Question", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Question
		{
			get
			{
				return this._Question;
			}
			set
			{
				// Strings compare by value here; null and an empty string count as different and
				// raise events.
				if ((this._Question != value))
				{
					this.SendPropertyChanging();
					this._Question = value;
					this.SendPropertyChanged("Question");
				}
			}
		}
		
		/// <summary>
		/// Also excluded from the concurrency check, like Question.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reponse", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Reponse
		{
			get
			{
				return this._Reponse;
			}
			set
			{
				if ((this._Reponse != value))
				{
					this.SendPropertyChanging();
					this._Reponse = value;
					this.SendPropertyChanged("Reponse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateResolution", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateResolution
		{
			get
			{
				return this._DateResolution;
			}
			set
			{
				// Null counts as unresolved; moving from a date to null or back raises events.
				if ((this._DateResolution != value))
				{
					this.SendPropertyChanging();
					this._DateResolution = value;
					this.SendPropertyChanged("DateResolution");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true: setting this reference to null and submitting deletes the row instead
		/// of saving a key of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Enregistrement.FK_FicheDialogue_BlockGestion", Storage="_Enregistrement_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Enregistrement_BlockGestion Enregistrement_BlockGestion
		{
			get
			{
				return this._Enregistrement_BlockGestion.Entity;
			}
			set
			{
				Enregistrement_BlockGestion previousValue = this._Enregistrement_BlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_BlockGestion.Entity = null;
						// The old block loses this entry from its Enregistrement_FicheDialogue set
						// before the new one is attached.
						previousValue.Enregistrement_FicheDialogue.Remove(this);
					}
					this._Enregistrement_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_FicheDialogue.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// The key becomes 0 here, but DeleteOnNull means the row is deleted on
						// submit rather than stored with it.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Enregistrement_BlockGestion");
				}
			}
		}
		
		/// <summary>
		/// This is the only optional reference of the four; it has no DeleteOnNull, so clearing it
		/// just leaves the column null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Enregistrement.FK_FicheDialogue_ControleAction", Storage="_Systeme_ControleAction", ThisKey="IdControleAction", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Enregistrement_FicheDialogue.Remove(this);
					}
					this._Systeme_ControleAction.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_FicheDialogue.Add(this);
						this._IdControleAction = value.Id;
					}
					else
					{
						// Clearing writes null rather than 0, which matches the nullable Int
						// column.
						this._IdControleAction = default(Nullable<int>);
					}
					this.SendPropertyChanged("Systeme_ControleAction");
				}
			}
		}
		
		/// <summary>
		/// The emitter is a Systeme_Utilisateur joined through IdEmetteur to its Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Enregistrement.FK_FicheDialogue_Emetteur", Storage="_Systeme_Utilisateur", ThisKey="IdEmetteur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Enregistrement_FicheDialogue.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_FicheDialogue.Add(this);
						// The user's Id becomes IdEmetteur.
						this._IdEmetteur = value.Id;
					}
					else
					{
						// Clearing the emitter writes 0, with no delete rule, so the NOT NULL key
						// keeps 0 unless another user is set.
						this._IdEmetteur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true again: nulling this reference marks the dialogue row for deletion on
		/// submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Enregistrement.FK_FicheDialogue_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.Enregistrement_FicheDialogue.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_FicheDialogue.Add(this);
						// The record's Id is copied into IdEnregistrement after the entry joins
						// the record's collection.
						this._IdEnregistrement = value.Id;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging with the class's shared empty-name args, as the other two
		/// classes do.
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
		/// One static instance serves every dialogue row.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
