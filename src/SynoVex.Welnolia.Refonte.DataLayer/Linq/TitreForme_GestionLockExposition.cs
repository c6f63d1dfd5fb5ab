/*
 * Maps one row of TitreForme.GestionLockExposition. Each row records a time, Quand, and a user id
 * for one pair of exposition and management block. The key is composite over IdExposition and
 * IdBlockGestion, so at most one row exists per pair; IdUtilisateur is an ordinary column. Each of
 * the three foreign keys has a reference property. Setting a reference copies the referenced Id
 * into the key and moves this row between the parents' TitreForme_GestionLockExposition
 * collections. Setting a key directly throws once its reference is loaded or assigned. No
 * association deletes the row on null; clearing one only resets its key to 0.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="TitreForme.GestionLockExposition")]
	public class TitreForme_GestionLockExposition : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdExposition;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private EntityRef<TitreForme_BlockGestionExposition> _TitreForme_BlockGestionExposition;
		
		private EntityRef<TitreForme_Exposition> _TitreForme_Exposition;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

	    public TitreForme_GestionLockExposition()
		{
			// The three default EntityRefs start empty and unassigned, so each raw key stays
			// writable until its own reference is loaded or assigned.
			this._TitreForme_BlockGestionExposition = default(EntityRef<TitreForme_BlockGestionExposition>);
			this._TitreForme_Exposition = default(EntityRef<TitreForme_Exposition>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		[Column(Storage="_IdExposition", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdExposition
		{
			get
			{
				return this._IdExposition;
			}
			set
			{
				if ((this._IdExposition != value))
				{
					// A held exposition would disagree with a new raw key, so the setter throws;
					// change it through TitreForme_Exposition, which writes the field directly.
					if (this._TitreForme_Exposition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdExposition = value;
					this.SendPropertyChanged("IdExposition");
				}
			}
		}
		
		[Column(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
					// Same rule for the block: once TitreForme_BlockGestionExposition is held,
					// only that property may change IdBlockGestion.
					if (this._TitreForme_BlockGestionExposition.HasLoadedOrAssignedValue)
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
		/// Quand is a plain column with no association and no key role, so the setter only
		/// compares, notifies and stores.
		/// </summary>
		[Column(Storage="_Quand", DbType="DateTime NOT NULL")]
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
		
		[Column(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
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
					// Same rule for the user, although IdUtilisateur is not part of the key.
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
		/// The key is a SmallInt, matched here by short on both this side and the block's Id.
		/// </summary>
		[Association(Name="FK_GestionLockExposition_BlockGestion", Storage="_TitreForme_BlockGestionExposition", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_BlockGestionExposition TitreForme_BlockGestionExposition
		{
			get
			{
				return this._TitreForme_BlockGestionExposition.Entity;
			}
			set
			{
				TitreForme_BlockGestionExposition previousValue = this._TitreForme_BlockGestionExposition.Entity;
				// The second test lets a first assignment run even when it equals the current
				// value, so the reference becomes assigned.
				if (((previousValue != value) 
							|| (this._TitreForme_BlockGestionExposition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before Remove means that, if the old block's collection
						// callback writes back to this property, it finds null already held and
						// changes nothing.
						this._TitreForme_BlockGestionExposition.Entity = null;
						previousValue.TitreForme_GestionLockExposition.Remove(this);
					}
					this._TitreForme_BlockGestionExposition.Entity = value;
					if ((value != null))
					{
						value.TitreForme_GestionLockExposition.Add(this);
						// The key follows the new block. For example, a block with Id 12 sets
						// IdBlockGestion to 12.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0 but leaves the row, since
						// this association has no DeleteOnNull.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("TitreForme_BlockGestionExposition");
				}
			}
		}
		
		[Association(Name="FK_GestionLockExposition_Exposition", Storage="_TitreForme_Exposition", ThisKey="IdExposition", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_Exposition TitreForme_Exposition
		{
			get
			{
				return this._TitreForme_Exposition.Entity;
			}
			set
			{
				TitreForme_Exposition previousValue = this._TitreForme_Exposition.Entity;
				if (((previousValue != value) 
							|| (this._TitreForme_Exposition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TitreForme_Exposition.Entity = null;
						// The row leaves the old exposition's collection before joining the new
						// one, so it is never listed under two expositions.
						previousValue.TitreForme_GestionLockExposition.Remove(this);
					}
					this._TitreForme_Exposition.Entity = value;
					if ((value != null))
					{
						value.TitreForme_GestionLockExposition.Add(this);
						// The key follows the new exposition's Id, which moves this row to another
						// key pair.
						this._IdExposition = value.Id;
					}
					else
					{
						this._IdExposition = default(int);
					}
					this.SendPropertyChanged("TitreForme_Exposition");
				}
			}
		}
		
		[Association(Name="FK_GestionLockExposition_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// The same first-assignment rule as for the other two references applies to the
				// user.
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						// The user's collection also bears the name
						// TitreForme_GestionLockExposition. The row is removed from the old user's
						// collection after the reference is cleared, as with the other two.
						previousValue.TitreForme_GestionLockExposition.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.TitreForme_GestionLockExposition.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						// Clearing the user resets IdUtilisateur to 0; the lock row itself stays.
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
				// The shared empty-named args only signal that some member is about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object per call carries the changed property's name, unlike the
				// shared PropertyChanging args.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
