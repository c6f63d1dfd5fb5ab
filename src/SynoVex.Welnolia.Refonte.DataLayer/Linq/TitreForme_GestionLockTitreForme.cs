/*
 * Maps one row of the TitreForme.GestionLockTitreForme table to an object that LINQ to SQL tracks.
 * The row is keyed by the pair IdTitreForme and IdBlockGestion and also carries a Quand timestamp
 * and an IdUtilisateur. Each of the three id columns mirrors an EntityRef, and the two are kept in
 * step: the association setters copy the related entity's Id into the key field, and the key
 * setters refuse to change once that reference is loaded or assigned. Every setter raises
 * PropertyChanging before it writes and PropertyChanged after, so the change tracker can record
 * the old state.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="TitreForme.GestionLockTitreForme")]
	public class TitreForme_GestionLockTitreForme : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private int 						_IdTitreForme;
		private short 						_IdBlockGestion;
		private System.DateTime 			_Quand;
		private int 						_IdUtilisateur;
		private EntityRef<TitreForme_BlockGestionTitreForme> _TitreForme_BlockGestionTitreForme = default(EntityRef<TitreForme_BlockGestionTitreForme>);
		private EntityRef<TitreForme_TitreForme> 			 _TitreForme_TitreForme = default(EntityRef<TitreForme_TitreForme>);
		private EntityRef<Systeme_Utilisateur> 				 _Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);

		public TitreForme_GestionLockTitreForme()
		{
			_TitreForme_BlockGestionTitreForme = default(EntityRef<TitreForme_BlockGestionTitreForme>);
			_TitreForme_TitreForme = default(EntityRef<TitreForme_TitreForme>);
			_Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}


		/// <summary>
		/// Together with IdBlockGestion this forms a composite primary key, so a given pair such as
		/// (12, 3) can appear in at most one row.
		/// </summary>
		[Column(Storage="_IdTitreForme", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					// Once TitreForme_TitreForme has been loaded or assigned, that reference owns
					// the key. Changing the key here would leave the key pointing at one row and
					// the reference at another, so the setter throws instead. Assigning the
					// current value is filtered out by the outer check and does not throw.
					if (this._TitreForme_TitreForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// PropertyChanging must fire before the field changes so that a listener can
					// still read the original value; PropertyChanged follows with the property's
					// name.
					this.SendPropertyChanging();
					this._IdTitreForme = value;
					this.SendPropertyChanged("IdTitreForme");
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
					// Same rule as for IdTitreForme: the key is frozen as soon as the block
					// reference has been loaded or assigned.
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

		[Association(Name="FK_GestionLockTitreForme_BlockGestion", Storage="_TitreForme_BlockGestionTitreForme", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_BlockGestionTitreForme TitreForme_BlockGestionTitreForme
		{
			get
			{
				return this._TitreForme_BlockGestionTitreForme.Entity;
			}
			set
			{
				TitreForme_BlockGestionTitreForme previousValue = this._TitreForme_BlockGestionTitreForme.Entity;
				// The second test lets a first assignment through even when it matches the current
				// value. On a reference that was never loaded, Entity is null, so assigning null
				// still runs, marks the reference as assigned and sets IdBlockGestion to 0.
				if (((previousValue != value) 
							|| (this._TitreForme_BlockGestionTitreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before Remove is called. If the other side's
						// collection calls back into this setter with null, previousValue is then
						// already null and the guard ends that call instead of repeating the
						// removal.
						this._TitreForme_BlockGestionTitreForme.Entity = null;
						previousValue.TitreForme_GestionLockTitreForme.Remove(this);
					}
					this._TitreForme_BlockGestionTitreForme.Entity = value;
					if ((value != null))
					{
						value.TitreForme_GestionLockTitreForme.Add(this);
						// The key is written to the field directly rather than through
						// IdBlockGestion, whose setter would now throw, so no IdBlockGestion
						// change event is raised. Example: assigning a block whose Id is 5 sets
						// IdBlockGestion to 5.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("TitreForme_BlockGestionTitreForme");
				}
			}
		}

		[Association(Name="FK_GestionLockTitreForme_TitreForme", Storage="_TitreForme_TitreForme", ThisKey="IdTitreForme", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.TitreForme_GestionLockTitreForme.Remove(this);
					}
					this._TitreForme_TitreForme.Entity = value;
					if ((value != null))
					{
						value.TitreForme_GestionLockTitreForme.Add(this);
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

		[Association(Name="FK_GestionLockTitreForme_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.TitreForme_GestionLockTitreForme.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.TitreForme_GestionLockTitreForme.Add(this);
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

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Every PropertyChanging event reuses this one instance with an empty property name, so
		/// listeners learn that the entity is about to change but not which property, and no
		/// arguments are allocated per change.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);
	}
}
