/*
 * Maps one row of the Enregistrement.LiaisonMatiere table to an object. Its scalar properties hold
 * the columns, and its reference properties hold the linked Enregistrement_Fiche and up to six
 * Matiere_Autorite rows. Each key column is paired with an EntityRef: once that reference is
 * loaded or assigned, the key setter refuses to change the key. The reference setter copies the
 * referenced key into the column field itself and moves this object between the old and new
 * entities' collections. Every change calls SendPropertyChanging before the field is written and
 * SendPropertyChanged after it, and that is how listeners learn of edits.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LiaisonMatiere")]
	public class Enregistrement_LiaisonMatiere : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is passed with every PropertyChanging event. Its property name is
		/// empty, so a handler learns that something will change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdEnregistrement;
		
		private byte _Rang;
		
		private int _IdMatiere1;
		
		/// <summary>
		/// Slots 2 to 6 are nullable, unlike slot 1; null means that slot links no
		/// Matiere_Autorite.
		/// </summary>
		private System.Nullable<int> _IdMatiere2;
		
		private System.Nullable<int> _IdMatiere3;
		
		private System.Nullable<int> _IdMatiere4;
		
		private System.Nullable<int> _IdMatiere5;
		
		private System.Nullable<int> _IdMatiere6;
		
		private bool _Sujet;
		
		/// <summary>
		/// Each EntityRef holds the entity behind one key field: _Enregistrement_Fiche for
		/// _IdEnregistrement, _Matiere_Autorite for _IdMatiere1, and _IdMatiere2Matiere_Autorite to
		/// _IdMatiere6Matiere_Autorite for _IdMatiere2 to _IdMatiere6.
		/// </summary>
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		private EntityRef<Matiere_Autorite> _IdMatiere2Matiere_Autorite;
		
		private EntityRef<Matiere_Autorite> _IdMatiere3Matiere_Autorite;
		
		private EntityRef<Matiere_Autorite> _IdMatiere4Matiere_Autorite;
		
		private EntityRef<Matiere_Autorite> _IdMatiere5Matiere_Autorite;
		
		private EntityRef<Matiere_Autorite> _IdMatiere6Matiere_Autorite;

		public Enregistrement_LiaisonMatiere()
		{
			// Resetting each reference to its default leaves it neither loaded nor assigned.
			// HasLoadedOrAssignedValue stays false until a query loads it or a setter assigns it,
			// and until then the key setters accept changes.
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._IdMatiere2Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._IdMatiere3Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._IdMatiere4Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._IdMatiere5Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._IdMatiere6Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
		}
		
		/// <summary>
		/// The primary key comes from the database identity, and AutoSync.OnInsert reads the new
		/// value back into _Id after an insert. Before that, _Id holds whatever was set, by default
		/// 0.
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
				// Assigning the current value does nothing and raises no event.
				if ((this._Id != value))
				{
					// PropertyChanging goes out before the write, so a listener such as a
					// DataContext tracking this object can capture the old state first.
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
					// Once the Enregistrement_Fiche reference is loaded or assigned, the key may
					// only change through that reference, and a raw change here throws. Setting
					// the same value again does not throw, because the equality check comes first.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMatiere1", DbType="Int NOT NULL")]
		public int IdMatiere1
		{
			get
			{
				return this._IdMatiere1;
			}
			set
			{
				if ((this._IdMatiere1 != value))
				{
					// The same rule applies to slot 1, guarded by _Matiere_Autorite.
					if (this._Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMatiere1 = value;
					this.SendPropertyChanged("IdMatiere1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMatiere2", DbType="Int")]
		public System.Nullable<int> IdMatiere2
		{
			get
			{
				return this._IdMatiere2;
			}
			set
			{
				// Comparing nullable values: null to null is no change, while null to 7 or 7 to
				// null is a change and goes on to the guard.
				if ((this._IdMatiere2 != value))
				{
					if (this._IdMatiere2Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMatiere2 = value;
					this.SendPropertyChanged("IdMatiere2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMatiere3", DbType="Int")]
		public System.Nullable<int> IdMatiere3
		{
			get
			{
				return this._IdMatiere3;
			}
			set
			{
				if ((this._IdMatiere3 != value))
				{
					if (this._IdMatiere3Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMatiere3 = value;
					this.SendPropertyChanged("IdMatiere3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMatiere4", DbType="Int")]
		public System.Nullable<int> IdMatiere4
		{
			get
			{
				return this._IdMatiere4;
			}
			set
			{
				if ((this._IdMatiere4 != value))
				{
					if (this._IdMatiere4Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMatiere4 = value;
					this.SendPropertyChanged("IdMatiere4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMatiere5", DbType="Int")]
		public System.Nullable<int> IdMatiere5
		{
			get
			{
				return this._IdMatiere5;
			}
			set
			{
				if ((this._IdMatiere5 != value))
				{
					if (this._IdMatiere5Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMatiere5 = value;
					this.SendPropertyChanged("IdMatiere5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMatiere6", DbType="Int")]
		public System.Nullable<int> IdMatiere6
		{
			get
			{
				return this._IdMatiere6;
			}
			set
			{
				if ((this._IdMatiere6 != value))
				{
					if (this._IdMatiere6Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMatiere6 = value;
					this.SendPropertyChanged("IdMatiere6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sujet", DbType="Bit NOT NULL")]
		public bool Sujet
		{
			get
			{
				return this._Sujet;
			}
			set
			{
				if ((this._Sujet != value))
				{
					this.SendPropertyChanging();
					this._Sujet = value;
					this.SendPropertyChanged("Sujet");
				}
			}
		}
		
		/// <summary>
		/// Links this row to its parent record through IdEnregistrement. The setter keeps this
		/// object in the parent's Enregistrement_LiaisonMatiere collection in step with the
		/// reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// The block also runs when the value is unchanged but the reference was never
				// loaded or assigned, as when null is assigned on a new object. That case still
				// clears the key and marks the reference as assigned, and from then on the
				// IdEnregistrement setter throws on a different value.
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this object is removed from the old
						// parent's collection. If that removal calls back into this setter with
						// null, the check above then sees no change and does not recurse.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_LiaisonMatiere.Remove(this);
					}
					// The new entity is stored before it adds this object to its collection, for
					// the same reason on the add path.
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonMatiere.Add(this);
						// The key is written straight to the field, not through IdEnregistrement,
						// whose guard would now throw. Only an Enregistrement_Fiche change event
						// is raised, none for IdEnregistrement.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						// With no parent, the required key falls back to 0. Example: setting
						// IdEnregistrement = 12 on a new object, then Enregistrement_Fiche = null,
						// leaves _IdEnregistrement at 0.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
		/// <summary>
		/// Slot 1 registers this row in Matiere_Autorite.Enregistrement_LiaisonMatiere, while slots
		/// 2 to 6 each use their own collection, LiaisonMatiere_Matiere2 to
		/// LiaisonMatiere_Matiere6. One Matiere_Autorite can therefore reach this row through a
		/// different collection for each slot it fills.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere1", Storage="_Matiere_Autorite", ThisKey="IdMatiere1", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Autorite.Entity = null;
						previousValue.Enregistrement_LiaisonMatiere.Remove(this);
					}
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonMatiere.Add(this);
						// value.Id is read at assignment time; this setter does not copy a later
						// change to it.
						this._IdMatiere1 = value.Id;
					}
					else
					{
						this._IdMatiere1 = default(int);
					}
					this.SendPropertyChanged("Matiere_Autorite");
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps as Matiere_Autorite, for slot 2 and the LiaisonMatiere_Matiere2
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere2", Storage="_IdMatiere2Matiere_Autorite", ThisKey="IdMatiere2", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite IdMatiere2Matiere_Autorite
		{
			get
			{
				return this._IdMatiere2Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._IdMatiere2Matiere_Autorite.Entity;
				if (((previousValue != value) 
							|| (this._IdMatiere2Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdMatiere2Matiere_Autorite.Entity = null;
						previousValue.LiaisonMatiere_Matiere2.Remove(this);
					}
					this._IdMatiere2Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.LiaisonMatiere_Matiere2.Add(this);
						this._IdMatiere2 = value.Id;
					}
					else
					{
						// Unlike slot 1, clearing this reference sets the nullable key back to
						// null rather than 0.
						this._IdMatiere2 = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdMatiere2Matiere_Autorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere3", Storage="_IdMatiere3Matiere_Autorite", ThisKey="IdMatiere3", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite IdMatiere3Matiere_Autorite
		{
			get
			{
				return this._IdMatiere3Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._IdMatiere3Matiere_Autorite.Entity;
				if (((previousValue != value) 
							|| (this._IdMatiere3Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdMatiere3Matiere_Autorite.Entity = null;
						previousValue.LiaisonMatiere_Matiere3.Remove(this);
					}
					this._IdMatiere3Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.LiaisonMatiere_Matiere3.Add(this);
						this._IdMatiere3 = value.Id;
					}
					else
					{
						this._IdMatiere3 = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdMatiere3Matiere_Autorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere4", Storage="_IdMatiere4Matiere_Autorite", ThisKey="IdMatiere4", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite IdMatiere4Matiere_Autorite
		{
			get
			{
				return this._IdMatiere4Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._IdMatiere4Matiere_Autorite.Entity;
				if (((previousValue != value) 
							|| (this._IdMatiere4Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdMatiere4Matiere_Autorite.Entity = null;
						previousValue.LiaisonMatiere_Matiere4.Remove(this);
					}
					this._IdMatiere4Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.LiaisonMatiere_Matiere4.Add(this);
						this._IdMatiere4 = value.Id;
					}
					else
					{
						this._IdMatiere4 = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdMatiere4Matiere_Autorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere5", Storage="_IdMatiere5Matiere_Autorite", ThisKey="IdMatiere5", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite IdMatiere5Matiere_Autorite
		{
			get
			{
				return this._IdMatiere5Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._IdMatiere5Matiere_Autorite.Entity;
				if (((previousValue != value) 
							|| (this._IdMatiere5Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdMatiere5Matiere_Autorite.Entity = null;
						previousValue.LiaisonMatiere_Matiere5.Remove(this);
					}
					this._IdMatiere5Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.LiaisonMatiere_Matiere5.Add(this);
						this._IdMatiere5 = value.Id;
					}
					else
					{
						this._IdMatiere5 = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdMatiere5Matiere_Autorite");
				}
			}
		}
		
		/// <summary>
		/// Slot 6 follows the same steps; clearing it sets _IdMatiere6 to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere6", Storage="_IdMatiere6Matiere_Autorite", ThisKey="IdMatiere6", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite IdMatiere6Matiere_Autorite
		{
			get
			{
				return this._IdMatiere6Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._IdMatiere6Matiere_Autorite.Entity;
				if (((previousValue != value) 
							|| (this._IdMatiere6Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdMatiere6Matiere_Autorite.Entity = null;
						previousValue.LiaisonMatiere_Matiere6.Remove(this);
					}
					this._IdMatiere6Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.LiaisonMatiere_Matiere6.Add(this);
						this._IdMatiere6 = value.Id;
					}
					else
					{
						this._IdMatiere6 = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdMatiere6Matiere_Autorite");
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty-name arguments before any property is written.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change with the changed property's name. For reference setters that name
		/// is the association, not the key column.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can change how notification happens; it does nothing when no
		/// handler is attached.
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
				// A new arguments object is built for each call, because each one carries the
				// property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
