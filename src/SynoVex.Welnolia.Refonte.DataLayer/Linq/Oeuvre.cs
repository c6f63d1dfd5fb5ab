/*
 * LINQ to SQL entity mappings for four tables: three link tables that tie a work row to subjects,
 * audiences and themes, and a media lookup table. Each class keeps its column values in private
 * fields. Every real change raises PropertyChanging before the write and PropertyChanged after it,
 * so a DataContext can track it. A foreign-key column and its EntityRef are kept in step:
 * assigning the related object rewrites the key and updates the other side's collection, while
 * assigning the key directly throws once that reference is loaded or assigned. Oeuvre_Media holds
 * the one-to-many side, and its EntitySet callbacks set or clear each work's back-reference.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.LiaisonMatiere")]
	public class Oeuvre_LiaisonMatiere : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name; SendPropertyChanging passes it for
		/// every change, so listeners learn that the object is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Database-generated identity key; with AutoSync.OnInsert the value produced by the insert
		/// is read back into this field, so a new, unsaved row still reads 0 here.
		/// </summary>
		private int _Id;
		
		private int _IdOeuvre;
		
		/// <summary>
		/// Mapped to TinyInt, so the rank fits 0..255; larger values cannot be represented by this
		/// byte field.
		/// </summary>
		private System.Byte _Rang;
		
		/// <summary>
		/// Only the first subject key is NOT NULL; keys 2 to 6 are nullable, so a row needs at
		/// least one subject and at most six.
		/// </summary>
		private int _IdMatiere1;
		
		private System.Nullable<int> _IdMatiere2;
		
		private System.Nullable<int> _IdMatiere3;
		
		private System.Nullable<int> _IdMatiere4;
		
		private System.Nullable<int> _IdMatiere5;
		
		private System.Nullable<int> _IdMatiere6;
		
		/// <summary>
		/// The six EntityRef fields pair one to one with IdMatiere1..IdMatiere6, and _Oeuvre_Oeuvre
		/// pairs with IdOeuvre; each holds the related row once it is loaded or assigned.
		/// </summary>
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		private EntityRef<Matiere_Autorite> _IdMatiere2Matiere_Autorite;
		
		private EntityRef<Matiere_Autorite> _IdMatiere3Matiere_Autorite;
		
		private EntityRef<Matiere_Autorite> _IdMatiere4Matiere_Autorite;
		
		private EntityRef<Matiere_Autorite> _IdMatiere5Matiere_Autorite;
		
		private EntityRef<Matiere_Autorite> _IdMatiere6Matiere_Autorite;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		public Oeuvre_LiaisonMatiere()
		{
			// A default EntityRef is empty with HasLoadedOrAssignedValue false, which is what lets
			// the key setters below accept a direct key value on a new row.
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._IdMatiere2Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._IdMatiere3Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._IdMatiere4Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._IdMatiere5Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._IdMatiere6Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Equal values return early, so re-assigning the same value raises no events and
				// records no change.
				if ((this._Id != value))
				{	
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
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
					// Once the Oeuvre_Oeuvre reference is loaded or assigned, writing the key
					// alone would leave key and object disagreeing, so it throws; change
					// Oeuvre_Oeuvre instead. For example, on a new row IdOeuvre = 12 works, but
					// after Oeuvre_Oeuvre is assigned, IdOeuvre = 13 throws.
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public System.Byte Rang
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
					// Same guard for subject slot 1: after Matiere_Autorite is set or loaded, only
					// that association may change IdMatiere1.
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
				// Nullable comparison: null to null counts as no change, while null to 5 or 5 to
				// null counts as a change and goes through the guard and events.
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
		
		/// <summary>
		/// Slot 1 association, matching IdMatiere1 to Matiere_Autorite.Id; the setter keeps the
		/// key, this reference and the other side's Oeuvre_LiaisonMatiere collection consistent.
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
				// The body runs when the object differs, or when nothing has yet been loaded or
				// assigned. On a fresh row with IdMatiere1 = 7 and no loaded reference, assigning
				// null still runs and resets IdMatiere1 to 0.
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old subject's
						// collection. If that removal calls back into this setter, as
						// Oeuvre_Media's detach does for its side, the call sees no previous value
						// on an assigned reference and returns without doing anything.
						this._Matiere_Autorite.Entity = null;
						previousValue.Oeuvre_LiaisonMatiere.Remove(this);
					}
					// The reference is assigned before the Add so that a callback from the other
					// collection finds the same object already in place and does nothing.
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonMatiere.Add(this);
						// The key is written to the field, not through IdMatiere1, whose setter
						// would now throw because the reference is assigned; for the same reason
						// only "Matiere_Autorite" is announced, not "IdMatiere1".
						this._IdMatiere1 = value.Id;
					}
					else
					{
						// Clearing a required key leaves 0 in the NOT NULL column; the nullable
						// slots below clear to null instead.
						this._IdMatiere1 = default(int);
					}
					this.SendPropertyChanged("Matiere_Autorite");
				}
			}
		}
		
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
						// Each slot maintains its own inverse collection on Matiere_Autorite
						// (LiaisonMatiere_Matiere21 for slot 2, and so on), so a subject row
						// tracks separately the rows that use it in each position.
						previousValue.LiaisonMatiere_Matiere21.Remove(this);
					}
					this._IdMatiere2Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.LiaisonMatiere_Matiere21.Add(this);
						this._IdMatiere2 = value.Id;
					}
					else
					{
						// Clearing an optional slot stores null, so the column is written as NULL
						// rather than 0.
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
						// Slot 3 follows the same order as slot 1: clear the reference, leave the
						// old collection, assign, join the new collection, copy the key.
						previousValue.LiaisonMatiere_Matiere31.Remove(this);
					}
					this._IdMatiere3Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.LiaisonMatiere_Matiere31.Add(this);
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
						// Slot 4 uses LiaisonMatiere_Matiere41 on both the removal and the add, so
						// a move between subjects leaves no stale entry behind.
						previousValue.LiaisonMatiere_Matiere41.Remove(this);
					}
					this._IdMatiere4Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.LiaisonMatiere_Matiere41.Add(this);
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
						// Slot 5 works like slot 2, with LiaisonMatiere_Matiere51 as its inverse
						// collection.
						previousValue.LiaisonMatiere_Matiere51.Remove(this);
					}
					this._IdMatiere5Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.LiaisonMatiere_Matiere51.Add(this);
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
						// Slot 6 works like slot 2, with LiaisonMatiere_Matiere61 as its inverse
						// collection.
						previousValue.LiaisonMatiere_Matiere61.Remove(this);
					}
					this._IdMatiere6Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.LiaisonMatiere_Matiere61.Add(this);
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
		/// The owning work, matching IdOeuvre to Oeuvre_Oeuvre.Id; moving a row to another work
		/// removes it from the old work's Oeuvre_LiaisonMatiere and adds it to the new one's.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_LiaisonMatiere.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonMatiere.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						// Setting the work to null sets IdOeuvre to 0 in the field only; the
						// IdOeuvre setter's guard is bypassed.
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before each field write, so a change tracker listening here can capture the
		/// original values before they are overwritten.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is built per call because, unlike the changing event, this one carries
		/// the property name.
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
	/// Pure link table whose composite key (IdOeuvre, IdPublic) is made of two foreign keys, so
	/// each work and audience pair can appear only once.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.LiaisonPublic")]
	public class Oeuvre_LiaisonPublic : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		private int _IdPublic;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		private EntityRef<Indexation_Public> _Indexation_Public;

		public Oeuvre_LiaisonPublic()
		{
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._Indexation_Public = default(EntityRef<Indexation_Public>);
		}
		
		/// <summary>
		/// Part of the primary key and also a foreign key; once Oeuvre_Oeuvre is loaded or
		/// assigned, it can only change through that association.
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
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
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
		/// Second half of the composite key; it is guarded in the same way by the Indexation_Public
		/// reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPublic", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPublic
		{
			get
			{
				return this._IdPublic;
			}
			set
			{
				if ((this._IdPublic != value))
				{
					if (this._Indexation_Public.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPublic = value;
					this.SendPropertyChanged("IdPublic");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonPublic_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						// The link leaves the old work's Oeuvre_LiaisonPublic collection before it
						// joins the new work's, keeping both sides' collections in step.
						previousValue.Oeuvre_LiaisonPublic.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonPublic.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonPublic_Public", Storage="_Indexation_Public", ThisKey="IdPublic", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Public Indexation_Public
		{
			get
			{
				return this._Indexation_Public.Entity;
			}
			set
			{
				Indexation_Public previousValue = this._Indexation_Public.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_Public.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Public.Entity = null;
						// Moving the link to another audience updates both audiences'
						// Oeuvre_LiaisonPublic collections and then copies the new Id into
						// IdPublic.
						previousValue.Oeuvre_LiaisonPublic.Remove(this);
					}
					this._Indexation_Public.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonPublic.Add(this);
						this._IdPublic = value.Id;
					}
					else
					{
						// Clearing the audience leaves IdPublic at 0, a key part that no longer
						// matches the removed audience.
						this._IdPublic = default(int);
					}
					this.SendPropertyChanged("Indexation_Public");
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
	/// Same shape as Oeuvre_LiaisonPublic, with a composite key (IdOeuvre, IdTheme) linking a work
	/// to a theme.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.LiaisonTheme")]
	public class Oeuvre_LiaisonTheme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		private int _IdTheme;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;

		public Oeuvre_LiaisonTheme()
		{
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
		}
		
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
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTheme", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdTheme
		{
			get
			{
				return this._IdTheme;
			}
			set
			{
				if ((this._IdTheme != value))
				{
					// After Indexation_Theme is set or loaded, the key can only change through it,
					// because a direct change here throws.
					if (this._Indexation_Theme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTheme = value;
					this.SendPropertyChanged("IdTheme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						// Removal uses the old work's Oeuvre_LiaisonTheme collection, which was
						// read before the reference was cleared.
						previousValue.Oeuvre_LiaisonTheme.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonTheme.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Theme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Theme Indexation_Theme
		{
			get
			{
				return this._Indexation_Theme.Entity;
			}
			set
			{
				Indexation_Theme previousValue = this._Indexation_Theme.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_Theme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Theme.Entity = null;
						// The old theme drops this link before the reference moves to the new
						// theme.
						previousValue.Oeuvre_LiaisonTheme.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonTheme.Add(this);
						this._IdTheme = value.Id;
					}
					else
					{
						this._IdTheme = default(int);
					}
					this.SendPropertyChanged("Indexation_Theme");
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
	/// Lookup table of media types, and the one-to-many side of each work's Oeuvre_Media reference.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.Media")]
	public class Oeuvre_Media : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// SmallInt key without IsDbGenerated, so the caller must supply the Id on insert.
		/// </summary>
		private short _Id;
		
		private string _LibelleFr;
		
		private short _Rang;
		
		/// <summary>
		/// Nullable parent id stored as a plain column, with no association mapped for it here.
		/// </summary>
		private System.Nullable<short> _IdMediaParent;
		
		private EntitySet<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		public Oeuvre_Media()
		{
			// The EntitySet calls attach_Oeuvre_Oeuvre for each work added and
			// detach_Oeuvre_Oeuvre for each work removed, so each work's Oeuvre_Media follows
			// changes made through this collection.
			this._Oeuvre_Oeuvre = new EntitySet<Oeuvre_Oeuvre>(new Action<Oeuvre_Oeuvre>(this.attach_Oeuvre_Oeuvre), new Action<Oeuvre_Oeuvre>(this.detach_Oeuvre_Oeuvre));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and NVarChar(100): the label is required and limited to 100 characters
		/// at the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMediaParent", DbType="SmallInt")]
		public System.Nullable<short> IdMediaParent
		{
			get
			{
				return this._IdMediaParent;
			}
			set
			{
				if ((this._IdMediaParent != value))
				{
					this.SendPropertyChanging();
					this._IdMediaParent = value;
					this.SendPropertyChanged("IdMediaParent");
				}
			}
		}
		
		/// <summary>
		/// Matches this Id to Oeuvre_Oeuvre.IdMedia; DeleteRule NO ACTION is the database rule for
		/// deleting a media row that still has works.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Media", Storage="_Oeuvre_Oeuvre", ThisKey="Id", OtherKey="IdMedia", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_Oeuvre> Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre;
			}
			set
			{
				// Assign replaces the contents with the given sequence, so the detach and attach
				// callbacks run for the items removed and added, instead of swapping in another
				// set object.
				this._Oeuvre_Oeuvre.Assign(value);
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
		
		/// <summary>
		/// Raises PropertyChanging on this media and then points the added work back at it.
		/// </summary>
		private void attach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Media = this;
		}
		
		private void detach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			// Clears the removed work's back-reference so it no longer points at this media.
			this.SendPropertyChanging();
			entity.Oeuvre_Media = null;
		}
	}
}
