/*
 * Maps one row of Societe.GestionLockDepartementEditorial for LINQ to SQL. The row is keyed by an
 * editorial department id plus a block id, and it also carries a timestamp and a user id. Scalar
 * id properties and EntityRef-backed parent properties describe the same foreign keys from two
 * sides. An id setter throws once its parent is loaded or assigned, so after that point changes go
 * through the parent property. That parent property re-links collections and copies the parent's
 * Id into the key field. PropertyChanging fires before each real change and PropertyChanged after
 * it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = @"Societe.GestionLockDepartementEditorial")]
	public class Societe_GestionLockDepartementEditorial: EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging raise; the empty name tells listeners nothing about
		/// which property is changing.
		/// </summary>
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdDepartementEditorial;
		private short _IdBlockGestion;
		private DateTime _Quand;
		private int _IdUtilisateur;
		
		/// <summary>
		/// One EntityRef per foreign key. Its loaded-or-assigned state decides whether the raw id
		/// may still be written.
		/// </summary>
		private EntityRef<Societe_BlockGestionDepartementEditorial> _Societe_BlockGestionDepartementEditorial;
		private EntityRef<Societe_DepartementEditorial> _Societe_DepartementEditorial;
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		/// <summary>
		/// All references start unset, so a new row may take its ids directly before any parent is
		/// attached.
		/// </summary>
		public Societe_GestionLockDepartementEditorial()
		{
			this._Societe_BlockGestionDepartementEditorial = default(EntityRef<Societe_BlockGestionDepartementEditorial>);
			this._Societe_DepartementEditorial = default(EntityRef<Societe_DepartementEditorial>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// First key column. It is writable only while Societe_DepartementEditorial has not been
		/// loaded or assigned.
		/// </summary>
		[Column(Storage = "_IdDepartementEditorial", DbType = "Int NOT NULL", IsPrimaryKey = true)]
		public int IdDepartementEditorial
		{
			get
			{
				return this._IdDepartementEditorial;
			}
			set
			{
				if ((this._IdDepartementEditorial != value))
				{
					// Once a department is known, a differing id would contradict it, so the
					// setter throws. For example, with department 9 attached, setting 9 again
					// passes silently, but setting 10 throws.
					if (this._Societe_DepartementEditorial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDepartementEditorial = value;
					this.SendPropertyChanged("IdDepartementEditorial");
				}
			}
		}
		
		/// <summary>
		/// Second key column, held as SmallInt and guarded by the block reference.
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
					// Same guard as the department id, tied to the block reference.
					if (this._Societe_BlockGestionDepartementEditorial.HasLoadedOrAssignedValue)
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
		/// Timestamp column with no parent; only the value-changed test applies.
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
		/// User foreign key, not part of the key, guarded by the user reference.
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
		
		[Association(Name = "FK_GestionLockDepartementEditorial_BlockGestionDepartementEditorial", Storage = "_Societe_BlockGestionDepartementEditorial", ThisKey = "IdBlockGestion", OtherKey = "Id", IsForeignKey = true)]
		public Societe_BlockGestionDepartementEditorial Societe_BlockGestionDepartementEditorial
		{
			get
			{
				return this._Societe_BlockGestionDepartementEditorial.Entity;
			}
			set
			{
				Societe_BlockGestionDepartementEditorial previousValue = this._Societe_BlockGestionDepartementEditorial.Entity;
				// The second test lets a first assignment through even if it equals the current
				// entity, for example null on a new row.
				if (((previousValue != value) 
							|| (this._Societe_BlockGestionDepartementEditorial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before Remove means a call back into this setter with null
						// finds the reference already empty and stops.
						this._Societe_BlockGestionDepartementEditorial.Entity = null;
						previousValue.Societe_GestionLockDepartementEditorial.Remove(this);
					}
					this._Societe_BlockGestionDepartementEditorial.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockDepartementEditorial.Add(this);
						// The block's short Id is written to the field directly, because the
						// IdBlockGestion setter would throw with the reference now set.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// Null returns the key part to 0.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Societe_BlockGestionDepartementEditorial");
				}
			}
		}
		
		[Association(Name = "FK_GestionLockDepartementEditorial_DepartementEditorial", Storage = "_Societe_DepartementEditorial", ThisKey = "IdDepartementEditorial", OtherKey = "Id", IsForeignKey = true)]
		public Societe_DepartementEditorial Societe_DepartementEditorial
		{
			get
			{
				return this._Societe_DepartementEditorial.Entity;
			}
			set
			{
				Societe_DepartementEditorial previousValue = this._Societe_DepartementEditorial.Entity;
				// The same detach-then-attach sequence, applied to the department.
				if (((previousValue != value) 
							|| (this._Societe_DepartementEditorial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_DepartementEditorial.Entity = null;
						previousValue.Societe_GestionLockDepartementEditorial.Remove(this);
					}
					this._Societe_DepartementEditorial.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockDepartementEditorial.Add(this);
						// The department's Id becomes the first key part. For example, assigning a
						// department with Id 9 sets IdDepartementEditorial to 9 but raises only a
						// Societe_DepartementEditorial change.
						this._IdDepartementEditorial = value.Id;
					}
					else
					{
						// Null resets the key part to 0 and leaves the row in no department's
						// collection.
						this._IdDepartementEditorial = default(int);
					}
					this.SendPropertyChanged("Societe_DepartementEditorial");
				}
			}
		}
		
		[Association(Name = "FK_GestionLockDepartementEditorial_Utilisateur", Storage = "_Systeme_Utilisateur", ThisKey = "IdUtilisateur", OtherKey = "Id", IsForeignKey = true)]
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
						previousValue.Societe_GestionLockDepartementEditorial.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockDepartementEditorial.Add(this);
						// Copies the user's Id into IdUtilisateur, which does not touch the row's
						// key.
						this._IdUtilisateur = value.Id;
					}
					else
					{
						// Null resets IdUtilisateur to 0.
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter just before a real write.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh arguments carrying the name passed in, which for association setters is the
		/// association's name.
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
