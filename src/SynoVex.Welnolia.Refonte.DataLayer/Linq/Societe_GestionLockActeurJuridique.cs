/*
 * Maps one row of the Societe.GestionLockActeurJuridique table to an object that LINQ to SQL can
 * load and track. A row is keyed by an acteur id together with a block id, and it also records a
 * Quand timestamp and a user id. Each of the three ids can also be reached as an object through an
 * EntityRef, and the setters keep each id field and its reference in step. A raw id may only
 * change while its reference is unset; setting a reference rewrites the id and moves this row from
 * one parent's collection to the other's. Every real change raises PropertyChanging before the
 * write and PropertyChanged after it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = @"Societe.GestionLockActeurJuridique")]
	public class Societe_GestionLockActeurJuridique: EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance serves every PropertyChanging raise. Its property name is empty, so
		/// listeners cannot tell from it which property is about to change.
		/// </summary>
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdActeurJuridique;
		private short _IdBlockGestion;
		private DateTime _Quand;
		private int _IdUtilisateur;
		
		/// <summary>
		/// Each EntityRef holds the parent object for one foreign key. Its HasLoadedOrAssignedValue
		/// flag decides whether the matching id setter may still be used.
		/// </summary>
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		private EntityRef<Societe_BlockGestionActeurJuridique> _Societe_BlockGestionActeurJuridique;
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		/// <summary>
		/// Starts all three references empty, with nothing loaded or assigned, so a new row's ids
		/// can be set directly until an association is assigned or loaded.
		/// </summary>
		public Societe_GestionLockActeurJuridique()
		{
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._Societe_BlockGestionActeurJuridique = default(EntityRef<Societe_BlockGestionActeurJuridique>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// First half of the composite key. Once Societe_ActeurJuridique is loaded or assigned,
		/// this id must be changed through that property instead.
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
				// Writing the value already held does nothing: there is no check and no event.
				if ((this._IdActeurJuridique != value))
				{
					// Changing the id under a known parent would split the two apart, so the
					// setter throws instead. For example, after an acteur with Id 5 is assigned,
					// setting 7 throws, while setting 5 returns quietly.
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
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
		/// Second half of the key, stored as SmallInt, so it is guarded the same way but by the
		/// block reference.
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
					if (this._Societe_BlockGestionActeurJuridique.HasLoadedOrAssignedValue)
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
		/// Quand has no reference behind it, so it can be set at any time; only a changed value
		/// raises events.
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
		/// Not part of the key, but guarded like the key ids, here by the user reference.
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
		
		[Association(Name = "FK_GestionLockActeurJuridique_ActeurJuridique", Storage = "_Societe_ActeurJuridique", ThisKey = "IdActeurJuridique", OtherKey = "Id", IsForeignKey = true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				// The second test lets a first assignment through even when value equals the
				// current entity, such as null on a fresh row. That way the reference is recorded
				// as assigned.
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove is called, so if Remove calls
						// back into this setter with null, it finds nothing left to detach.
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Societe_GestionLockActeurJuridique.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockActeurJuridique.Add(this);
						// The field is written directly because the IdActeurJuridique setter would
						// now throw. For example, assigning an acteur with Id 12 makes the key 12,
						// yet only Societe_ActeurJuridique is announced.
						this._IdActeurJuridique = value.Id;
					}
					else
					{
						// Assigning null resets the key to 0, and the row is left in no parent's
						// collection.
						this._IdActeurJuridique = default(int);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		[Association(Name = "FK_GestionLockActeurJuridique_BlockGestionActeurJuridique", Storage = "_Societe_BlockGestionActeurJuridique", ThisKey = "IdBlockGestion", OtherKey = "Id", IsForeignKey = true)]
		public Societe_BlockGestionActeurJuridique Societe_BlockGestionActeurJuridique
		{
			get
			{
				return this._Societe_BlockGestionActeurJuridique.Entity;
			}
			set
			{
				Societe_BlockGestionActeurJuridique previousValue = this._Societe_BlockGestionActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Societe_BlockGestionActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_BlockGestionActeurJuridique.Entity = null;
						previousValue.Societe_GestionLockActeurJuridique.Remove(this);
					}
					this._Societe_BlockGestionActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockActeurJuridique.Add(this);
						// The block's short Id becomes the second key part; assigning null later
						// resets it to 0.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Societe_BlockGestionActeurJuridique");
				}
			}
		}
		
		[Association(Name = "FK_GestionLockActeurJuridique_Utilisateur", Storage = "_Systeme_Utilisateur", ThisKey = "IdUtilisateur", OtherKey = "Id", IsForeignKey = true)]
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
						previousValue.Societe_GestionLockActeurJuridique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionLockActeurJuridique.Add(this);
						// The user's Id is copied into IdUtilisateur, which is not part of the
						// key, so changing the user does not change this row's identity.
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
		/// Raised by every setter before its field changes, and only when the value actually
		/// differs.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new arguments on each call. Association setters pass the association's name, not
		/// the name of the id they rewrite.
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
