/*
 * Maps a row of Enregistrement.LiaisonCLIL, linking one Enregistrement_Fiche to one
 * Indexation_CLIL. The CLIL side is many-to-one: its setter moves this row between CLIL entries'
 * Enregistrement_LiaisonCLIL collections. The fiche side is keyed by IdEnregistrement alone, and
 * the fiche holds a single Enregistrement_LiaisonCLIL reference, so its setter assigns that
 * reference instead of using a collection. For both links, assigning the object copies its key,
 * and after loading or assignment the key setter throws.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LiaisonCLIL")]
	public partial class Enregistrement_LiaisonCLIL : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-named argument for every changing event on this row.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		private int _IdCLIL;

		private EntityRef<Indexation_CLIL> _Indexation_CLIL;

		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

		public Enregistrement_LiaisonCLIL()
		{
			// Both references start empty, so HasLoadedOrAssignedValue is false for each until one
			// is loaded or assigned.
			this._Indexation_CLIL = default(EntityRef<Indexation_CLIL>);
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			OnCreated();
		}
		
		/// <summary>
		/// Sole primary key, so each fiche has at most one row here. It is also the foreign key to
		/// Enregistrement_Fiche.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					// Once the fiche reference is loaded or assigned, the key may only change
					// through Enregistrement_Fiche, so this throws.
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		/// <summary>
		/// Not part of the key, so pointing the fiche at another CLIL entry changes this column on
		/// the same row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCLIL", DbType="Int NOT NULL")]
		public int IdCLIL
		{
			get
			{
				return this._IdCLIL;
			}
			set
			{
				if ((this._IdCLIL != value))
				{
					// Once the Indexation_CLIL reference is loaded or assigned, this key is fixed
					// here and must change through that reference.
					if (this._Indexation_CLIL.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCLILChanging(value);
					this.SendPropertyChanging();
					this._IdCLIL = value;
					this.SendPropertyChanged("IdCLIL");
					this.OnIdCLILChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonCLIL_CLIL", Storage="_Indexation_CLIL", ThisKey="IdCLIL", OtherKey="Id", IsForeignKey=true)]
		public Indexation_CLIL Indexation_CLIL
		{
			get
			{
				return this._Indexation_CLIL.Entity;
			}
			set
			{
				Indexation_CLIL previousValue = this._Indexation_CLIL.Entity;
				// Goes ahead on a different entry, or on a first assignment even if it is null.
				if (((previousValue != value) 
							|| (this._Indexation_CLIL.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before Remove makes any call back into this setter with null a
						// no-op.
						this._Indexation_CLIL.Entity = null;
						previousValue.Enregistrement_LiaisonCLIL.Remove(this);
					}
					this._Indexation_CLIL.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonCLIL.Add(this);
						// Copies the entry's Id directly; an entry with Id 7 makes IdCLIL 7.
						this._IdCLIL = value.Id;
					}
					else
					{
						// Without an entry, the key becomes 0.
						this._IdCLIL = default(int);
					}
					this.SendPropertyChanged("Indexation_CLIL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonCLIL_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						// Clears the old fiche's single reference to this row. Because this side
						// was cleared first, a call back here with null finds no change.
						previousValue.Enregistrement_LiaisonCLIL = null;
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						// Points the new fiche at this row. Since the reference already holds that
						// fiche, a call back here returns unchanged.
						value.Enregistrement_LiaisonCLIL = this;
						// The key takes the fiche's IdEnregistrement, written straight to the
						// field.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						// Without a fiche, the primary key becomes 0.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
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
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdEnregistrementChanging(int value);
		partial void OnIdEnregistrementChanged();
		partial void OnIdCLILChanging(int value);
		partial void OnIdCLILChanged();
		#endregion
	}
}
