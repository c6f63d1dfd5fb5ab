/*
 * Maps four Matiere lock tables to LINQ to SQL entity classes: Geographique, NomCommun, GenreForme
 * and Oeuvre. Each row is keyed by the locked item's id together with a short block id, and also
 * carries a DateTime Quand and the id of a Systeme_Utilisateur. Every foreign key has two sides: a
 * scalar id property and an EntityRef-backed reference property. Assigning a reference copies its
 * Id into the scalar field and moves the row between the parents' lock collections, while the
 * scalar setter refuses a new value once the reference is loaded or assigned. Every setter raises
 * PropertyChanging before a real change and PropertyChanged after it.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;
	
	
	/// <summary>
	/// Both IdGeographique and IdBlockGestion are marked as primary key, so there is one row per
	/// pair and the same Geographique can appear once for each block id; IdUtilisateur and Quand
	/// are ordinary non-null columns that can be rewritten without touching the key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.GeographiqueGestionLock")]
	public class Matiere_GeographiqueGestionLock : EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This instance is shared by every row of this class and every property, so
		/// PropertyChanging listeners get an empty property name and learn only that something on
		/// the row is about to change; PropertyChanged, by contrast, gets a fresh argument naming
		/// the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdGeographique;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// The three EntityRef fields hold the related rows behind the three foreign keys;
		/// HasLoadedOrAssignedValue on each is what the matching scalar id setter checks before it
		/// accepts a new id.
		/// </summary>
		private EntityRef<Matiere_Geographique> _Matiere_Geographique;
		
		private EntityRef<Matiere_GeographiqueBlockGestion> _Matiere_GeographiqueBlockGestion;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Matiere_GeographiqueGestionLock()
		{
			// Starts all three references in the default, unassigned state, so
			// HasLoadedOrAssignedValue is false and the scalar id setters accept values until a
			// reference is loaded or set.
			this._Matiere_Geographique = default(EntityRef<Matiere_Geographique>);
			this._Matiere_GeographiqueBlockGestion = default(EntityRef<Matiere_GeographiqueBlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// This key half is also the foreign key read by the Matiere_Geographique association below
		/// through ThisKey.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGeographique", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdGeographique
		{
			get
			{
				return this._IdGeographique;
			}
			set
			{
				// Writing the current value is a no-op: no exception and no events.
				if ((this._IdGeographique != value))
				{
					// Once the Matiere_Geographique reference has been loaded or assigned, the id
					// can only change by assigning a different reference, which keeps id and
					// entity in agreement. Example: after assigning a Geographique whose Id is 7,
					// setting IdGeographique to 7 stops at the equality check, while setting 8
					// throws.
					if (this._Matiere_Geographique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Raised before the write, so a listener such as the LINQ to SQL change
					// tracker sees the row while it still holds the old value.
					this.SendPropertyChanging();
					this._IdGeographique = value;
					this.SendPropertyChanged("IdGeographique");
				}
			}
		}
		
		/// <summary>
		/// SmallInt key column mapped to short; it pairs with IdGeographique in the primary key and
		/// is the foreign key for Matiere_GeographiqueBlockGestion.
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
					// Same guard as IdGeographique, tied to the block reference instead.
					if (this._Matiere_GeographiqueBlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Has no association, so its setter has only the equality check and the two notifications.
		/// </summary>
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
		/// Not a key column, but it is guarded by the user reference, so it behaves like the key
		/// ids once Systeme_Utilisateur is loaded or set.
		/// </summary>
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
		
		/// <summary>
		/// The setter keeps three things in step: this row's EntityRef, the
		/// Matiere_GeographiqueGestionLock collection on the old and new Geographique, and the
		/// scalar IdGeographique.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueGestionLock_Geographique", Storage="_Matiere_Geographique", ThisKey="IdGeographique", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Geographique Matiere_Geographique
		{
			get
			{
				return this._Matiere_Geographique.Entity;
			}
			set
			{
				Matiere_Geographique previousValue = this._Matiere_Geographique.Entity;
				// The second condition lets the first assignment through even when the value
				// matches. Example: assigning null on a fresh row finds previous and new both
				// null, but HasLoadedOrAssignedValue is false, so the block runs, marks the
				// reference assigned and sets the id to 0; a second null assignment is then
				// skipped.
				if (((previousValue != value) 
							|| (this._Matiere_Geographique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove is called on the old parent's
						// collection, so code reached through that call already finds this row's
						// reference null.
						this._Matiere_Geographique.Entity = null;
						previousValue.Matiere_GeographiqueGestionLock.Remove(this);
					}
					// The new parent is stored before Add is called, so a callback from the
					// collection finds the reference already set, and assigning the same parent
					// from there fails the equality check above.
					this._Matiere_Geographique.Entity = value;
					if ((value != null))
					{
						value.Matiere_GeographiqueGestionLock.Add(this);
						// Writes the field directly, bypassing the IdGeographique setter and its
						// exception; the PropertyChanged raised below names only
						// Matiere_Geographique, not IdGeographique.
						this._IdGeographique = value.Id;
					}
					else
					{
						// Detaching resets the key half to 0 rather than leaving the old parent's
						// id.
						this._IdGeographique = default(int);
					}
					this.SendPropertyChanged("Matiere_Geographique");
				}
			}
		}
		
		/// <summary>
		/// Follows the same pattern as Matiere_Geographique, for the block reference and
		/// IdBlockGestion; this row is added to and removed from the block's
		/// Matiere_GeographiqueGestionLock collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueGestionLock_GeographiqueBlockGestion", Storage="_Matiere_GeographiqueBlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Matiere_GeographiqueBlockGestion Matiere_GeographiqueBlockGestion
		{
			get
			{
				return this._Matiere_GeographiqueBlockGestion.Entity;
			}
			set
			{
				Matiere_GeographiqueBlockGestion previousValue = this._Matiere_GeographiqueBlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_GeographiqueBlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_GeographiqueBlockGestion.Entity = null;
						previousValue.Matiere_GeographiqueGestionLock.Remove(this);
					}
					this._Matiere_GeographiqueBlockGestion.Entity = value;
					if ((value != null))
					{
						value.Matiere_GeographiqueGestionLock.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// default(short) is 0, so clearing the block sets only this key half to 0,
						// while IdGeographique keeps its value.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Matiere_GeographiqueBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// The user side uses a collection also named Matiere_GeographiqueGestionLock on
		/// Systeme_Utilisateur; each of the other three lock classes adds to its own differently
		/// named collection on the same user type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueGestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GeographiqueGestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_GeographiqueGestionLock.Add(this);
						// Reassigning the user does not touch Quand; the two columns are set
						// independently.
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
		
		/// <summary>
		/// Each Send method checks whether an event has subscribers before raising it.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter in this class calls this before its write, always passing the shared empty
		/// argument; virtual so a derived class can change how notification is done.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates a new argument for each call, carrying the name the setter passes, e.g.
		/// "Quand" or "Matiere_Geographique"; a reference assignment reports only the reference
		/// name even though the matching id field changed too.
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
	/// Same structure as the Geographique lock, applied to the NomCommun lock table: the composite
	/// key is IdNomCommun plus IdBlockGestion, and Quand and IdUtilisateur are plain columns.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.NomCommunGestionLock")]
	public class Matiere_NomCommunGestionLock : EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static instance for this class, so here too PropertyChanging never names the
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdNomCommun;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private EntityRef<Matiere_NomCommun> _Matiere_NomCommun;
		
		private EntityRef<Matiere_NomCommunBlockGestion> _Matiere_NomCommunBlockGestion;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Matiere_NomCommunGestionLock()
		{
			// Leaves each reference unassigned, so the scalar ids below can be set freely until a
			// related entity is loaded or assigned.
			this._Matiere_NomCommun = default(EntityRef<Matiere_NomCommun>);
			this._Matiere_NomCommunBlockGestion = default(EntityRef<Matiere_NomCommunBlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Key half and the foreign key for the Matiere_NomCommun association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNomCommun", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdNomCommun
		{
			get
			{
				return this._IdNomCommun;
			}
			set
			{
				if ((this._IdNomCommun != value))
				{
					// Only a differing value can reach this point; it throws
					// ForeignKeyReferenceAlreadyHasValueException when the NomCommun reference is
					// loaded or assigned, so callers must change the reference instead.
					if (this._Matiere_NomCommun.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNomCommun = value;
					this.SendPropertyChanged("IdNomCommun");
				}
			}
		}
		
		/// <summary>
		/// Second key half; the Matiere_NomCommunBlockGestion reference guards it.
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
					if (this._Matiere_NomCommunBlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Free column: only the equality test and the two notifications.
		/// </summary>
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
					// The user id is locked to the Systeme_Utilisateur reference once that
					// reference is loaded or set, just like the key ids.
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
		
		/// <summary>
		/// Keeps the reference, IdNomCommun and the Matiere_NomCommunGestionLock collections of the
		/// old and new NomCommun in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunGestionLock_NomCommun", Storage="_Matiere_NomCommun", ThisKey="IdNomCommun", OtherKey="Id", IsForeignKey=true)]
		public Matiere_NomCommun Matiere_NomCommun
		{
			get
			{
				return this._Matiere_NomCommun.Entity;
			}
			set
			{
				Matiere_NomCommun previousValue = this._Matiere_NomCommun.Entity;
				// A first assignment runs even if it equals the current entity, because the
				// reference has not yet been marked as loaded or assigned.
				if (((previousValue != value) 
							|| (this._Matiere_NomCommun.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before Remove means the old parent's collection sees this row
						// already detached.
						this._Matiere_NomCommun.Entity = null;
						previousValue.Matiere_NomCommunGestionLock.Remove(this);
					}
					this._Matiere_NomCommun.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommunGestionLock.Add(this);
						// Copies the parent's Id straight into the field, so a later differing
						// write through IdNomCommun would throw.
						this._IdNomCommun = value.Id;
					}
					else
					{
						this._IdNomCommun = default(int);
					}
					this.SendPropertyChanged("Matiere_NomCommun");
				}
			}
		}
		
		/// <summary>
		/// Mirrors the NomCommun association for the block side and IdBlockGestion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunGestionLock_NomCommunBlockGestion", Storage="_Matiere_NomCommunBlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Matiere_NomCommunBlockGestion Matiere_NomCommunBlockGestion
		{
			get
			{
				return this._Matiere_NomCommunBlockGestion.Entity;
			}
			set
			{
				Matiere_NomCommunBlockGestion previousValue = this._Matiere_NomCommunBlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_NomCommunBlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_NomCommunBlockGestion.Entity = null;
						previousValue.Matiere_NomCommunGestionLock.Remove(this);
					}
					this._Matiere_NomCommunBlockGestion.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommunGestionLock.Add(this);
						// The block's short Id becomes this row's key half; null below resets it
						// to 0.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Matiere_NomCommunBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// The row joins the user's Matiere_NomCommunGestionLock collection, separate from the
		/// Geographique one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunGestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_NomCommunGestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						// Add runs before the id copy, after the reference is set.
						value.Matiere_NomCommunGestionLock.Add(this);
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
		/// Raises with the shared empty argument before each write.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Names the changed property; for association setters, this is the reference name only.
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
	/// Lock table for GenreForme, built like the two classes above: IdGenreForme and IdBlockGestion
	/// form the key, with Quand and IdUtilisateur alongside.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.GenreFormeGestionLock")]
	public class Matiere_GenreFormeGestionLock : EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Static empty-name argument reused for every PropertyChanging raised by this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdGenreForme;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private EntityRef<Matiere_GenreForme> _Matiere_GenreForme;
		
		private EntityRef<Matiere_GenreFormeBlockGestion> _Matiere_GenreFormeBlockGestion;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Matiere_GenreFormeGestionLock()
		{
			// The default EntityRef values mean no related row is assigned yet.
			this._Matiere_GenreForme = default(EntityRef<Matiere_GenreForme>);
			this._Matiere_GenreFormeBlockGestion = default(EntityRef<Matiere_GenreFormeBlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Key half and the foreign key for Matiere_GenreForme.
		/// </summary>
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
					// A different id is rejected with an exception once the GenreForme reference
					// holds a loaded or assigned value.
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
		
		/// <summary>
		/// Block key half, guarded by Matiere_GenreFormeBlockGestion.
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
					if (this._Matiere_GenreFormeBlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Quand has no related reference, so any new value is accepted.
		/// </summary>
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
					// Same reference guard as the key ids, here on Systeme_Utilisateur.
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
		
		/// <summary>
		/// Moving the row to another GenreForme removes it from the old parent's
		/// Matiere_GenreFormeGestionLock collection and adds it to the new one, then copies the Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeGestionLock_GenreForme", Storage="_Matiere_GenreForme", ThisKey="IdGenreForme", OtherKey="Id", IsForeignKey=true)]
		public Matiere_GenreForme Matiere_GenreForme
		{
			get
			{
				return this._Matiere_GenreForme.Entity;
			}
			set
			{
				Matiere_GenreForme previousValue = this._Matiere_GenreForme.Entity;
				// Like the other association setters, this passes on first use even for an equal
				// value, e.g. a null assignment on a new row still sets IdGenreForme to 0.
				if (((previousValue != value) 
							|| (this._Matiere_GenreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Reference cleared before the old collection's Remove, keeping the two
						// sides consistent during the call.
						this._Matiere_GenreForme.Entity = null;
						previousValue.Matiere_GenreFormeGestionLock.Remove(this);
					}
					this._Matiere_GenreForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeGestionLock.Add(this);
						// Direct field write; no IdGenreForme change event is raised.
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
		
		/// <summary>
		/// Block association for this table, following the same detach, attach and copy order.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeGestionLock_GenreFormeBlockGestion", Storage="_Matiere_GenreFormeBlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Matiere_GenreFormeBlockGestion Matiere_GenreFormeBlockGestion
		{
			get
			{
				return this._Matiere_GenreFormeBlockGestion.Entity;
			}
			set
			{
				Matiere_GenreFormeBlockGestion previousValue = this._Matiere_GenreFormeBlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_GenreFormeBlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_GenreFormeBlockGestion.Entity = null;
						previousValue.Matiere_GenreFormeGestionLock.Remove(this);
					}
					this._Matiere_GenreFormeBlockGestion.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeGestionLock.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// Zero is what remains in the block key half after detaching.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Matiere_GenreFormeBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Registers this row in the user's Matiere_GenreFormeGestionLock collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeGestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GenreFormeGestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeGestionLock.Add(this);
						// The user id follows the assigned user; null sets it to 0.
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
		/// Fires before the field write with no property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fires after the write with the setter's property name.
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
	/// Oeuvre lock table, fourth of the same kind: IdOeuvre plus IdBlockGestion is the key, with
	/// Quand and IdUtilisateur as plain columns.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.OeuvreGestionLock")]
	public class Matiere_OeuvreGestionLock : EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name argument for this class's PropertyChanging events.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private EntityRef<Matiere_Oeuvre> _Matiere_Oeuvre;
		
		private EntityRef<Matiere_OeuvreBlockGestion> _Matiere_OeuvreBlockGestion;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Matiere_OeuvreGestionLock()
		{
			// All three references start unassigned.
			this._Matiere_Oeuvre = default(EntityRef<Matiere_Oeuvre>);
			this._Matiere_OeuvreBlockGestion = default(EntityRef<Matiere_OeuvreBlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Key half and the foreign key for Matiere_Oeuvre.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					// A different id throws while the Oeuvre reference is loaded or assigned.
					if (this._Matiere_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		/// <summary>
		/// Block key half, guarded by Matiere_OeuvreBlockGestion.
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
					if (this._Matiere_OeuvreBlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Unguarded DateTime column.
		/// </summary>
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
					// The user id is guarded by Systeme_Utilisateur in the same way as the key
					// ids.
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
		
		/// <summary>
		/// Keeps Matiere_Oeuvre, IdOeuvre and the Oeuvre-side Matiere_OeuvreGestionLock collections
		/// consistent on each assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreGestionLock_Oeuvre", Storage="_Matiere_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Oeuvre Matiere_Oeuvre
		{
			get
			{
				return this._Matiere_Oeuvre.Entity;
			}
			set
			{
				Matiere_Oeuvre previousValue = this._Matiere_Oeuvre.Entity;
				// The unassigned state forces the block to run on the first assignment, even when
				// the value is equal.
				if (((previousValue != value) 
							|| (this._Matiere_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Detaches before Remove is called on the previous Oeuvre's collection.
						this._Matiere_Oeuvre.Entity = null;
						previousValue.Matiere_OeuvreGestionLock.Remove(this);
					}
					this._Matiere_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Matiere_OeuvreGestionLock.Add(this);
						// The key half takes the new Oeuvre's Id; it becomes 0 when the reference
						// is cleared.
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Matiere_Oeuvre");
				}
			}
		}
		
		/// <summary>
		/// Block association, with the same ordering and id copy into IdBlockGestion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreGestionLock_OeuvreBlockGestion", Storage="_Matiere_OeuvreBlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Matiere_OeuvreBlockGestion Matiere_OeuvreBlockGestion
		{
			get
			{
				return this._Matiere_OeuvreBlockGestion.Entity;
			}
			set
			{
				Matiere_OeuvreBlockGestion previousValue = this._Matiere_OeuvreBlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_OeuvreBlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_OeuvreBlockGestion.Entity = null;
						previousValue.Matiere_OeuvreGestionLock.Remove(this);
					}
					this._Matiere_OeuvreBlockGestion.Entity = value;
					if ((value != null))
					{
						value.Matiere_OeuvreGestionLock.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// A cleared block leaves IdBlockGestion at 0 and IdOeuvre unchanged.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Matiere_OeuvreBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Adds this row to the user's Matiere_OeuvreGestionLock collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreGestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_OeuvreGestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_OeuvreGestionLock.Add(this);
						// Sets the user id from the new user without raising an IdUtilisateur
						// event.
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
		/// Before-change notification, using the shared empty argument.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// After-change notification, carrying the property name.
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
