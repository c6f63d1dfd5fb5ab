/*
 * Maps four database tables for LINQ to SQL. One is TitreForme.GestionTitreForme, keyed by a
 * database-generated identity. The other three are the Auteur, Collectivite and Congres
 * GestionLock tables, each keyed by an entity id paired with a block id. Every class keeps plain
 * column fields next to three EntityRef fields for the rows its foreign keys point at. Raw key
 * setters refuse changes once the matching reference is loaded or assigned, and reference setters
 * move this row between the other side's collections and copy the referenced Id into the key
 * field. Each write raises PropertyChanging before and PropertyChanged after, which is what a
 * DataContext listens to for change tracking.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;


    /// <summary>
    /// Unlike the three lock classes below, rows here are identified by Id alone, so the mapping
    /// does not make the title form and block pair a key; IdTitreForme, IdBlockGestion and
    /// IdUtilisateur are ordinary foreign key columns.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="TitreForme.GestionTitreForme")]
    public class TitreForme_GestionTitreForme : EntityBase, IEntityGestion , INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every object of this class and sent with each PropertyChanging
		/// event, so listeners receive an empty property name and learn only that something on the
		/// object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdTitreForme;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// The three EntityRef fields hold the rows behind IdBlockGestion, IdTitreForme and
		/// IdUtilisateur; each one's HasLoadedOrAssignedValue flag decides whether its key column
		/// can still be set directly.
		/// </summary>
		private EntityRef<TitreForme_BlockGestionTitreForme> _TitreForme_BlockGestionTitreForme;
		
		private EntityRef<TitreForme_TitreForme> _TitreForme_TitreForme;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public TitreForme_GestionTitreForme()
		{
			// A default EntityRef holds no entity and counts as neither loaded nor assigned, so a
			// new object accepts raw key values until one of the reference properties is set.
			this._TitreForme_BlockGestionTitreForme = default(EntityRef<TitreForme_BlockGestionTitreForme>);
			this._TitreForme_TitreForme = default(EntityRef<TitreForme_TitreForme>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Because the column is an identity marked IsDbGenerated, LINQ to SQL leaves it out of the
		/// insert and, through AutoSync.OnInsert, copies the generated value back into _Id after
		/// SubmitChanges.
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
				// Writing the current value returns without raising either event, so the change
				// tracker records nothing.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTitreForme", DbType="Int NOT NULL")]
		public int IdTitreForme
		{
			get
			{
				return this._IdTitreForme;
			}
			set
			{
				if ((this._IdTitreForme != value))
				{
					// Once the title form reference is loaded or assigned, the key may only follow
					// that reference. Example: after assigning a title form whose Id is 7, setting
					// IdTitreForme to 7 does nothing because of the equality check, while setting
					// it to 8 throws; assign TitreForme_TitreForme instead.
					if (this._TitreForme_TitreForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTitreForme = value;
					this.SendPropertyChanged("IdTitreForme");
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
					// Same rule for the block: once TitreForme_BlockGestionTitreForme holds a
					// value, change the block through that property so the SmallInt key and the
					// reference cannot disagree.
					if (this._TitreForme_BlockGestionTitreForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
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
				// DateTime inequality compares ticks only, so a value that differs from the stored
				// one only in its Kind counts as unchanged and is not written.
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					// The user key is guarded the same way as the other two foreign keys, by the
					// state of the Systeme_Utilisateur reference.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionTitreForme_BlockGestion", Storage="_TitreForme_BlockGestionTitreForme", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_BlockGestionTitreForme TitreForme_BlockGestionTitreForme
		{
			get
			{
				return this._TitreForme_BlockGestionTitreForme.Entity;
			}
			set
			{
				TitreForme_BlockGestionTitreForme previousValue = this._TitreForme_BlockGestionTitreForme.Entity;
				// The second clause lets the first assignment run even when it equals the current
				// entity, including null, so the reference becomes assigned and the raw
				// IdBlockGestion setter refuses changes from then on.
				if (((previousValue != value) 
							|| (this._TitreForme_BlockGestionTitreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove is called, so if that removal
						// comes back into this setter, previousValue is null, the guard above
						// fails and the old block is not detached a second time.
						this._TitreForme_BlockGestionTitreForme.Entity = null;
						previousValue.TitreForme_GestionTitreForme.Remove(this);
					}
					this._TitreForme_BlockGestionTitreForme.Entity = value;
					if ((value != null))
					{
						// The key is written to the field rather than through IdBlockGestion,
						// which would throw now that the reference is assigned, so no
						// IdBlockGestion event is raised, only the association one. Example:
						// assigning a block whose Id is 3 adds this row to that block's collection
						// and sets _IdBlockGestion to 3.
						value.TitreForme_GestionTitreForme.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// Setting the reference to null resets the key to 0; the column is NOT
						// NULL, so 0 is the value sent if the row is saved in this state.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("TitreForme_BlockGestionTitreForme");
				}
			}
		}
		
		/// <summary>
		/// The title form association repeats the detach, attach and key-copy steps of the block
		/// association above, with an int key reset to 0 when null is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionTitreForme_TitreForme", Storage="_TitreForme_TitreForme", ThisKey="IdTitreForme", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_TitreForme TitreForme_TitreForme
		{
			get
			{
				return this._TitreForme_TitreForme.Entity;
			}
			set
			{
				TitreForme_TitreForme previousValue = this._TitreForme_TitreForme.Entity;
				if (((previousValue != value) 
							|| (this._TitreForme_TitreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TitreForme_TitreForme.Entity = null;
						previousValue.TitreForme_GestionTitreForme.Remove(this);
					}
					this._TitreForme_TitreForme.Entity = value;
					if ((value != null))
					{
						value.TitreForme_GestionTitreForme.Add(this);
						// Example: moving this row from a title form with Id 4 to one with Id 9
						// removes it from the first one's collection, adds it to the second one's
						// and leaves _IdTitreForme at 9.
						this._IdTitreForme = value.Id;
					}
					else
					{
						this._IdTitreForme = default(int);
					}
					this.SendPropertyChanged("TitreForme_TitreForme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionTitreForme_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.TitreForme_GestionTitreForme.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						// On the user side the collection is also named
						// TitreForme_GestionTitreForme, so the user, the title form and the block
						// each list this row under that one name.
						value.TitreForme_GestionTitreForme.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every field write, never after; a DataContext attached to the object uses
		/// this moment to keep the original values it needs to build updates. With no subscriber
		/// the call does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh arguments each time, carrying the property name; the association setters
		/// pass the association name even though they also change a key field.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Rows are identified by the pair IdAuteur and IdBlockGestion, both also foreign keys, so in
	/// this mapping an author and a block together name one row, and Quand and IdUtilisateur are
	/// ordinary columns on it. No column is generated, so both key parts must be set, directly or
	/// through the references, before insert.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.GestionLock")]
    public class Auteur_GestionLock : EntityBase, IEntityGestionLock , INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAuteur;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private EntityRef<Auteur_Auteur> _Auteur_Auteur;
		
		private EntityRef<Auteur_BlockGestion> _Auteur_BlockGestion;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Auteur_GestionLock()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Auteur_BlockGestion = default(EntityRef<Auteur_BlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// As a key member, IdAuteur should be settled before the object is attached: LINQ to SQL
		/// rejects a change to an identity member of a tracked entity when changes are submitted.
		/// Apart from that, it follows the same foreign key guard as the other keys.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				if ((this._IdAuteur != value))
				{
					// Once Auteur_Auteur is loaded or assigned, the author key can only change by
					// assigning another author there.
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
				}
			}
		}
		
		/// <summary>
		/// The block half of the composite key; like the author half, it is locked to its reference
		/// once Auteur_BlockGestion holds a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
					if (this._Auteur_BlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					// Unlike the two key columns, IdUtilisateur may change on a tracked row, but
					// it is still tied to the Systeme_Utilisateur reference once that holds a
					// value.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// The first assignment always runs, so the author reference becomes assigned;
				// later assignments of the same author are skipped.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before Remove means a callback from the old author's collection
						// into this setter finds no previous author and stops.
						this._Auteur_Auteur.Entity = null;
						previousValue.Auteur_GestionLock.Remove(this);
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_GestionLock.Add(this);
						// Example: assigning an author whose Id is 12 sets _IdAuteur to 12 without
						// going through the guarded IdAuteur setter, and the row joins that
						// author's Auteur_GestionLock collection.
						this._IdAuteur = value.Id;
					}
					else
					{
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_BlockGestion", Storage="_Auteur_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Auteur_BlockGestion Auteur_BlockGestion
		{
			get
			{
				return this._Auteur_BlockGestion.Entity;
			}
			set
			{
				Auteur_BlockGestion previousValue = this._Auteur_BlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_BlockGestion.Entity = null;
						previousValue.Auteur_GestionLock.Remove(this);
					}
					this._Auteur_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Auteur_GestionLock.Add(this);
						// The block's Id, a short, is copied into the second key column; assigning
						// null resets it to 0.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Auteur_BlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						// The user's collection here is Auteur_GestionLock, separate from the one
						// used by the title form class, so a user object keeps one collection per
						// table.
						previousValue.Auteur_GestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Auteur_GestionLock.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Listeners get the shared empty-name arguments here as well, so only PropertyChanged
		/// tells them which member changed.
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
	/// Mirrors the author lock class for Collectivite.GestionLock: the key is IdCollectivite with
	/// IdBlockGestion, and each of the three foreign keys is tied to its reference in the same way.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Collectivite.GestionLock")]
    public class Collectivite_GestionLock : EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdCollectivite;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private EntityRef<Collectivite_BlockGestion> _Collectivite_BlockGestion;
		
		private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Collectivite_GestionLock()
		{
			this._Collectivite_BlockGestion = default(EntityRef<Collectivite_BlockGestion>);
			this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// The collectivity half of the key; settle it before attaching, since LINQ to SQL will not
		/// submit a changed identity member.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				if ((this._IdCollectivite != value))
				{
					// A loaded or assigned Collectivite_Collectivite makes any new value here
					// throw.
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
					// Example: once a block with Id 2 is assigned through
					// Collectivite_BlockGestion, IdBlockGestion reads 2, setting it to 2 is a
					// no-op and setting it to 5 throws.
					if (this._Collectivite_BlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_BlockGestion", Storage="_Collectivite_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_BlockGestion Collectivite_BlockGestion
		{
			get
			{
				return this._Collectivite_BlockGestion.Entity;
			}
			set
			{
				Collectivite_BlockGestion previousValue = this._Collectivite_BlockGestion.Entity;
				// Each association setter touches only its own reference, its own key field and
				// the two related collections, so the three references can be assigned in any
				// order.
				if (((previousValue != value) 
							|| (this._Collectivite_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so that a re-entry from the old block's collection
						// sees no previous block.
						this._Collectivite_BlockGestion.Entity = null;
						previousValue.Collectivite_GestionLock.Remove(this);
					}
					this._Collectivite_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Collectivite_GestionLock.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Collectivite_BlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_Collectivite.Entity = null;
						previousValue.Collectivite_GestionLock.Remove(this);
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						value.Collectivite_GestionLock.Add(this);
						// Example: assigning a collectivity whose Id is 30 sets _IdCollectivite to
						// 30 and adds this row to that collectivity's Collectivite_GestionLock
						// collection.
						this._IdCollectivite = value.Id;
					}
					else
					{
						this._IdCollectivite = default(int);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						// The user side uses a collection named Collectivite_GestionLock for these
						// rows.
						previousValue.Collectivite_GestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Collectivite_GestionLock.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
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
	/// Same layout for Congres.GestionLock, keyed by IdCongres with IdBlockGestion, with references
	/// to the congress, the block and the user.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Congres.GestionLock")]
    public class Congres_GestionLock : EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdCongres;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private EntityRef<Congres_BlockGestion> _Congres_BlockGestion;
		
		private EntityRef<Congres_Congres> _Congres_Congres;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Congres_GestionLock()
		{
			this._Congres_BlockGestion = default(EntityRef<Congres_BlockGestion>);
			this._Congres_Congres = default(EntityRef<Congres_Congres>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// The congress half of the composite key; as with the other lock tables, set it before the
		/// object is tracked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCongres", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdCongres
		{
			get
			{
				return this._IdCongres;
			}
			set
			{
				if ((this._IdCongres != value))
				{
					// Throws once Congres_Congres is loaded or assigned; change the congress
					// through that property instead.
					if (this._Congres_Congres.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCongres = value;
					this.SendPropertyChanged("IdCongres");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
					// Tied to Congres_BlockGestion in the same way as the congress key is tied to
					// its reference.
					if (this._Congres_BlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					// The user column is not part of the key, but it is guarded by the
					// Systeme_Utilisateur reference like the others.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_BlockGestion", Storage="_Congres_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Congres_BlockGestion Congres_BlockGestion
		{
			get
			{
				return this._Congres_BlockGestion.Entity;
			}
			set
			{
				Congres_BlockGestion previousValue = this._Congres_BlockGestion.Entity;
				// A first assignment always passes this test, even with null, which marks the
				// block reference as assigned.
				if (((previousValue != value) 
							|| (this._Congres_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Congres_BlockGestion.Entity = null;
						previousValue.Congres_GestionLock.Remove(this);
					}
					this._Congres_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Congres_GestionLock.Add(this);
						// Example: a block whose Id is 6 puts 6 into _IdBlockGestion directly, so
						// the composite key becomes (IdCongres, 6).
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Congres_BlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Congres", Storage="_Congres_Congres", ThisKey="IdCongres", OtherKey="Id", IsForeignKey=true)]
		public Congres_Congres Congres_Congres
		{
			get
			{
				return this._Congres_Congres.Entity;
			}
			set
			{
				Congres_Congres previousValue = this._Congres_Congres.Entity;
				if (((previousValue != value) 
							|| (this._Congres_Congres.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Congres_Congres.Entity = null;
						previousValue.Congres_GestionLock.Remove(this);
					}
					this._Congres_Congres.Entity = value;
					if ((value != null))
					{
						value.Congres_GestionLock.Add(this);
						// The congress Id is copied into the field without the guarded setter, and
						// the row is added to that congress's Congres_GestionLock collection.
						this._IdCongres = value.Id;
					}
					else
					{
						this._IdCongres = default(int);
					}
					this.SendPropertyChanged("Congres_Congres");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						// The user's collection for this table is Congres_GestionLock.
						previousValue.Congres_GestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Congres_GestionLock.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the class's shared empty-name arguments, as in the other three classes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is created per call, so handlers may keep it.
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
