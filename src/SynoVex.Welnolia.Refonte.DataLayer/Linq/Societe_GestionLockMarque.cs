/*
 * Maps one row of Societe.GestionLockMarque for LINQ to SQL. The row's key is the pair IdMarque
 * and IdBlockGestion, and it also holds a Quand timestamp and an IdUtilisateur. Each foreign key
 * exists both as a scalar id and as an EntityRef to the parent object. The scalar setter is
 * blocked once the parent is loaded or assigned, while the parent setter re-links collections and
 * rewrites the scalar. Real changes are announced through PropertyChanging and PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = @"Societe.GestionLockMarque")]
	public class Societe_GestionLockMarque: EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared PropertyChanging argument whose property name is empty.
		/// </summary>
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdMarque;
		private short _IdBlockGestion;
		private DateTime _Quand;
		private int _IdUtilisateur;
		
		/// <summary>
		/// Parent references; each guards the id column named in its Association attribute.
		/// </summary>
		private EntityRef<Societe_BlockGestionMarque> _Societe_BlockGestionMarque;
		private EntityRef<Societe_Marque> _Societe_Marque;
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		/// <summary>
		/// References start with nothing loaded or assigned, so all ids are open to direct writes
		/// on a new row.
		/// </summary>
		public Societe_GestionLockMarque()
		{
			this._Societe_BlockGestionMarque = default(EntityRef<Societe_BlockGestionMarque>);
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// First key column, guarded by the Societe_Marque reference.
		/// </summary>
		[Column(Storage = "_IdMarque", DbType = "Int NOT NULL", IsPrimaryKey = true)]
		public int IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					// A differing id is refused once a marque is attached. For example, with
					// marque 3 assigned, setting 4 throws; setting 3 is skipped before this check.
					if (this._Societe_Marque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
				}
			}
		}
		
		/// <summary>
		/// Second key column, SmallInt, guarded by the block reference.
		/// </summary>
		[Column(Storage = "_IdBlockGestion", DbType = "SmallInt NOT NULL", IsPrimaryKey = true)]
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
					if (this._Societe_BlockGestionMarque.HasLoadedOrAssignedValue)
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
		/// Timestamp with no parent reference, so it can always be written.
		/// </summary>
		[Column(Storage = "_Quand", DbType = "DateTime NOT NULL")]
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
		/// User foreign key outside the composite key.
		/// </summary>
		[Column(Storage = "_IdUtilisateur", DbType = "Int NOT NULL")]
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
		
		[Association(Name = "FK_GestionLockMarque_BlockGestionMarque", Storage = "_Societe_BlockGestionMarque", ThisKey = "IdBlockGestion", OtherKey = "Id", IsForeignKey = true)]
		public Societe_BlockGestionMarque Societe_BlockGestionMarque
		{
			get
			{
				return this._Societe_BlockGestionMarque.Entity;
			}
			set
			{
				Societe_BlockGestionMarque previousValue = this._Societe_BlockGestionMarque.Entity;
				// The second test lets a first assignment of the current value, such as null, go
				// through so the reference is recorded as assigned.
				if (((previousValue != value) 
							|| (this._Societe_BlockGestionMarque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before Remove, so a call back into this setter
						// with null stops at the test above.
						this._Societe_BlockGestionMarque.Entity = null;
						previousValue.Societe_GestionLockMarque.Remove(this);
					}
					this._Societe_BlockGestionMarque.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockMarque.Add(this);
						// The field is written directly because the guarded IdBlockGestion setter
						// would throw here. Null below resets it to 0.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Societe_BlockGestionMarque");
				}
			}
		}
		
		[Association(Name = "FK_GestionLockMarque_Marque", Storage = "_Societe_Marque", ThisKey = "IdMarque", OtherKey = "Id", IsForeignKey = true)]
		public Societe_Marque Societe_Marque
		{
			get
			{
				return this._Societe_Marque.Entity;
			}
			set
			{
				Societe_Marque previousValue = this._Societe_Marque.Entity;
				if (((previousValue != value) 
							|| (this._Societe_Marque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Marque.Entity = null;
						previousValue.Societe_GestionLockMarque.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockMarque.Add(this);
						// The marque's Id becomes the first key part. For example, assigning
						// marque 3 sets IdMarque to 3 and raises only a Societe_Marque change.
						this._IdMarque = value.Id;
					}
					else
					{
						// Null sets IdMarque to 0 and leaves the row attached to no marque.
						this._IdMarque = default(int);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		[Association(Name = "FK_GestionLockMarque_Utilisateur", Storage = "_Systeme_Utilisateur", ThisKey = "IdUtilisateur", OtherKey = "Id", IsForeignKey = true)]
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
						previousValue.Societe_GestionLockMarque.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockMarque.Add(this);
						// Copies the user's Id; IdUtilisateur changes without its own event.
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
		/// Every setter calls this before writing, and only for a differing value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Sends fresh arguments carrying the name given; association setters pass their own name.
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
