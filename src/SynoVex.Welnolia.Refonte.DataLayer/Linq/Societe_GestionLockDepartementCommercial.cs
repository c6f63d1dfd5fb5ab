/*
 * Maps one row of Societe.GestionLockDepartementCommercial for LINQ to SQL. The row's key is the
 * pair IdActeurJuridique and IdBlockGestion, and it also stores a Quand timestamp and an
 * IdUtilisateur. Three EntityRef fields hold the department, block and user objects that these ids
 * point to. An id setter refuses to change while its reference is loaded or assigned. A reference
 * setter detaches the row from the old parent's collection, attaches it to the new one and copies
 * that parent's key into the id field. The department link is matched on the department's
 * IdActeurJuridique rather than on an Id column.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = @"Societe.GestionLockDepartementCommercial")]
	public class Societe_GestionLockDepartementCommercial: EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared argument object with an empty property name, reused for every
		/// PropertyChanging raise.
		/// </summary>
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdActeurJuridique;
		private short _IdBlockGestion;
		private DateTime _Quand;
		private int _IdUtilisateur;
		
		/// <summary>
		/// The parent references. Until one is loaded or assigned, the id it guards can be written
		/// freely.
		/// </summary>
		private EntityRef<Societe_BlockGestionDepartementCommercial> _Societe_BlockGestionDepartementCommercial;
		private EntityRef<Societe_DepartementCommercial> _Societe_DepartementCommercial;
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		/// <summary>
		/// Each reference starts with no loaded or assigned value, so all three id setters are
		/// usable on a new row.
		/// </summary>
		public Societe_GestionLockDepartementCommercial()
		{
			this._Societe_BlockGestionDepartementCommercial = default(EntityRef<Societe_BlockGestionDepartementCommercial>);
			this._Societe_DepartementCommercial = default(EntityRef<Societe_DepartementCommercial>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Key column that the department association reads on both sides: this row's
		/// IdActeurJuridique matches the department's IdActeurJuridique.
		/// </summary>
		[Column(Storage = "_IdActeurJuridique", DbType = "Int NOT NULL", IsPrimaryKey = true)]
		public int IdActeurJuridique
		{
			get
			{
				return this._IdActeurJuridique;
			}
			set
			{
				if ((this._IdActeurJuridique != value))
				{
					// Guarded by the department reference, not by any acteur reference, because no
					// other association in this type uses this field.
					if (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActeurJuridique = value;
					this.SendPropertyChanged("IdActeurJuridique");
				}
			}
		}
		
		/// <summary>
		/// Second key column, SmallInt, tied to the block reference.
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
					// Throws when a block is loaded or assigned and the new id differs. Setting
					// the id the row already has skips the check.
					if (this._Societe_BlockGestionDepartementCommercial.HasLoadedOrAssignedValue)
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
		/// Plain column with no reference, so only the change test applies.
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
		/// Foreign key to the user, outside the composite key.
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
		
		[Association(Name = "FK_GestionLockDepartementCommercial_BlockGestionDepartementCommercial", Storage = "_Societe_BlockGestionDepartementCommercial", ThisKey = "IdBlockGestion", OtherKey = "Id", IsForeignKey = true)]
		public Societe_BlockGestionDepartementCommercial Societe_BlockGestionDepartementCommercial
		{
			get
			{
				return this._Societe_BlockGestionDepartementCommercial.Entity;
			}
			set
			{
				Societe_BlockGestionDepartementCommercial previousValue = this._Societe_BlockGestionDepartementCommercial.Entity;
				// A fresh row with an unset reference still passes here, so even assigning null
				// marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Societe_BlockGestionDepartementCommercial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old reference is emptied first, so a call back into this setter
						// during Remove sees no previous parent.
						this._Societe_BlockGestionDepartementCommercial.Entity = null;
						previousValue.Societe_GestionLockDepartementCommercial.Remove(this);
					}
					this._Societe_BlockGestionDepartementCommercial.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockDepartementCommercial.Add(this);
						// Copies the block's short Id straight into the field, bypassing the
						// guarded IdBlockGestion setter, which would throw now that the reference
						// is set.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// Null clears the block key to 0.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Societe_BlockGestionDepartementCommercial");
				}
			}
		}
		
		[Association(Name = "FK_GestionLockDepartementCommercial_DepartementCommercial", Storage = "_Societe_DepartementCommercial", ThisKey = "IdActeurJuridique", OtherKey = "IdActeurJuridique", IsForeignKey = true)]
		public Societe_DepartementCommercial Societe_DepartementCommercial
		{
			get
			{
				return this._Societe_DepartementCommercial.Entity;
			}
			set
			{
				Societe_DepartementCommercial previousValue = this._Societe_DepartementCommercial.Entity;
				// The same pattern as the block setter, applied to the department.
				if (((previousValue != value) 
							|| (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_DepartementCommercial.Entity = null;
						previousValue.Societe_GestionLockDepartementCommercial.Remove(this);
					}
					this._Societe_DepartementCommercial.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockDepartementCommercial.Add(this);
						// The value copied is the department's IdActeurJuridique. For example, a
						// department whose IdActeurJuridique is 30 makes this row's key part 30,
						// whatever other id the department holds.
						this._IdActeurJuridique = value.IdActeurJuridique;
					}
					else
					{
						// Null resets the key part to 0 and leaves the row attached to no
						// department.
						this._IdActeurJuridique = default(int);
					}
					this.SendPropertyChanged("Societe_DepartementCommercial");
				}
			}
		}
		
		[Association(Name = "FK_GestionLockDepartementCommercial_Utilisateur", Storage = "_Systeme_Utilisateur", ThisKey = "IdUtilisateur", OtherKey = "Id", IsForeignKey = true)]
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
						previousValue.Societe_GestionLockDepartementCommercial.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockDepartementCommercial.Add(this);
						// The user's Id replaces IdUtilisateur without raising an IdUtilisateur
						// event; only Systeme_Utilisateur is announced.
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
		/// Every setter calls this before writing, and only after confirming the value differs.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Sends the given name with fresh arguments. After an association change, listeners see
		/// the association's name, not the name of the id field it rewrote.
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
