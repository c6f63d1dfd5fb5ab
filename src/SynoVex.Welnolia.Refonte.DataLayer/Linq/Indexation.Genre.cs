/*
 * Maps rows of the Indexation.Genre table to objects for LINQ to SQL. Each column setter raises
 * PropertyChanging before it writes and PropertyChanged after, and only when the value really
 * differs, so change tracking records the edit. Genres form a tree through IdParent: the
 * IdParentIndexation_Genre reference points up to the parent, and the Genre_Parent set holds the
 * genres whose IdParent equals this Id. The child collections are EntitySets built with attach and
 * detach callbacks. Adding or removing an item sets or clears that item's back reference, which
 * also rewrites its foreign key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;



namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// The entity is bound to the schema-qualified table name, and the column mapping comes from
	/// the attributes on each property.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.Genre")]
	public class Indexation_Genre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused by every SendPropertyChanging
		/// call, so no allocation happens per change, but listeners cannot tell which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private string _LibelleCA;
		
		/// <summary>
		/// Nullable because a genre without a parent stores NULL here.
		/// </summary>
		private System.Nullable<int> _IdParent;
		
		private bool _PourGeneral;
		
		private bool _PourSpecialite;
		
		private string _Note;
		
		private int _Rang;
		
		private EntitySet<Enregistrement_LiaisonGenre> _Enregistrement_LiaisonGenre;
		
		/// <summary>
		/// Despite its name, this holds the genres whose IdParent equals this genre's Id, as the
		/// association on Genre_Parent below maps it.
		/// </summary>
		private EntitySet<Indexation_Genre> _Genre_Parent;
		
		private EntitySet<Indexation_GenreLiaisonPublic> _Indexation_GenreLiaisonPublic;
		
		private EntitySet<Indexation_IndexationFromCLIL> _Indexation_IndexationFromCLIL;
		
		private EntitySet<Indexation_IndexationFromInterartSujet> _Indexation_IndexationFromInterartSujet;
		
		private EntitySet<Indexation_IndexationFromOLFID> _Indexation_IndexationFromOLFID;
		
		private EntitySet<Indexation_IndexationFromTHEMA> _Indexation_IndexationFromTHEMA;
		
		private EntitySet<Oeuvre_LiaisonGenre> _Oeuvre_LiaisonGenre;
		
		private EntitySet<Serie_LiaisonGenre> _Serie_LiaisonGenre;
		
		/// <summary>
		/// Holds the parent genre. While it has neither been loaded nor assigned, IdParent may
		/// still be set directly.
		/// </summary>
		private EntityRef<Indexation_Genre> _IdParentIndexation_Genre;

        public Indexation_Genre()
		{
			// Each set gets this genre's attach and detach callbacks, so Add and Remove on the set
			// keep the item's back reference and key in step with membership.
			this._Enregistrement_LiaisonGenre = new EntitySet<Enregistrement_LiaisonGenre>(new Action<Enregistrement_LiaisonGenre>(this.attach_Enregistrement_LiaisonGenre), new Action<Enregistrement_LiaisonGenre>(this.detach_Enregistrement_LiaisonGenre));
			// A default EntityRef has no loaded or assigned value, which keeps the IdParent setter
			// from throwing until a parent is loaded or assigned.
			this._IdParentIndexation_Genre = default(EntityRef<Indexation_Genre>);
			this._Genre_Parent = new EntitySet<Indexation_Genre>(new Action<Indexation_Genre>(this.attach_Genre_Parent), new Action<Indexation_Genre>(this.detach_Genre_Parent));
			this._Indexation_GenreLiaisonPublic = new EntitySet<Indexation_GenreLiaisonPublic>(new Action<Indexation_GenreLiaisonPublic>(this.attach_Indexation_GenreLiaisonPublic), new Action<Indexation_GenreLiaisonPublic>(this.detach_Indexation_GenreLiaisonPublic));
			this._Indexation_IndexationFromCLIL = new EntitySet<Indexation_IndexationFromCLIL>(new Action<Indexation_IndexationFromCLIL>(this.attach_Indexation_IndexationFromCLIL), new Action<Indexation_IndexationFromCLIL>(this.detach_Indexation_IndexationFromCLIL));
			this._Indexation_IndexationFromInterartSujet = new EntitySet<Indexation_IndexationFromInterartSujet>(new Action<Indexation_IndexationFromInterartSujet>(this.attach_Indexation_IndexationFromInterartSujet), new Action<Indexation_IndexationFromInterartSujet>(this.detach_Indexation_IndexationFromInterartSujet));
			this._Indexation_IndexationFromOLFID = new EntitySet<Indexation_IndexationFromOLFID>(new Action<Indexation_IndexationFromOLFID>(this.attach_Indexation_IndexationFromOLFID), new Action<Indexation_IndexationFromOLFID>(this.detach_Indexation_IndexationFromOLFID));
			this._Indexation_IndexationFromTHEMA = new EntitySet<Indexation_IndexationFromTHEMA>(new Action<Indexation_IndexationFromTHEMA>(this.attach_Indexation_IndexationFromTHEMA), new Action<Indexation_IndexationFromTHEMA>(this.detach_Indexation_IndexationFromTHEMA));
			this._Oeuvre_LiaisonGenre = new EntitySet<Oeuvre_LiaisonGenre>(new Action<Oeuvre_LiaisonGenre>(this.attach_Oeuvre_LiaisonGenre), new Action<Oeuvre_LiaisonGenre>(this.detach_Oeuvre_LiaisonGenre));
			this._Serie_LiaisonGenre = new EntitySet<Serie_LiaisonGenre>(new Action<Serie_LiaisonGenre>(this.attach_Serie_LiaisonGenre), new Action<Serie_LiaisonGenre>(this.detach_Serie_LiaisonGenre));
		}
		
		/// <summary>
		/// Identity column generated by the database. AutoSync.OnInsert reads the generated value
		/// back into _Id after an insert, so a new object's Id is 0 until then.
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
				// Comparing first means assigning the same value raises no events and leaves the
				// entity unmarked.
				if ((this._Id != value))
				{
					// Changing must fire before the field is written so a tracker can capture the
					// state as it was before the edit.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Char(7) is fixed length in SQL Server, so shorter codes come back space-padded. For
		/// example "AB" is read as "AB" plus five spaces, and the ordinal != test then treats them
		/// as different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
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

        /// <summary>
        /// Same pattern as LibelleFr: a non-null NVarChar(100) column with change notification.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LibelleCA", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string LibelleCA
        {
            get
            {
                return this._LibelleCA;
            }
            set
            {
                if ((this._LibelleCA != value))
                {
                    this.SendPropertyChanging();
                    this._LibelleCA = value;
                    this.SendPropertyChanged("LibelleCA");
                }
            }
        }
		
		/// <summary>
		/// NULL means the genre has no parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdParent", DbType="Int")]
		public System.Nullable<int> IdParent
		{
			get
			{
				return this._IdParent;
			}
			set
			{
				if ((this._IdParent != value))
				{
					// Once the parent reference is loaded or assigned, the key must change through
					// IdParentIndexation_Genre. Throwing here keeps the key and the reference from
					// disagreeing.
					if (this._IdParentIndexation_Genre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdParent = value;
					this.SendPropertyChanged("IdParent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PourGeneral", DbType="Bit NOT NULL")]
		public bool PourGeneral
		{
			get
			{
				return this._PourGeneral;
			}
			set
			{
				if ((this._PourGeneral != value))
				{
					this.SendPropertyChanging();
					this._PourGeneral = value;
					this.SendPropertyChanged("PourGeneral");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PourSpecialite", DbType="Bit NOT NULL")]
		public bool PourSpecialite
		{
			get
			{
				return this._PourSpecialite;
			}
			set
			{
				if ((this._PourSpecialite != value))
				{
					this.SendPropertyChanging();
					this._PourSpecialite = value;
					this.SendPropertyChanged("PourSpecialite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int NOT NULL")]
		public int Rang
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
		
		/// <summary>
		/// Rows whose IdGenre equals this Id. Adding one here runs
		/// attach_Enregistrement_LiaisonGenre, which points the row back at this genre.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Genre", Storage="_Enregistrement_LiaisonGenre", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonGenre> Enregistrement_LiaisonGenre
		{
			get
			{
				return this._Enregistrement_LiaisonGenre;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set itself, so
				// the callbacks wired in the constructor stay attached.
				this._Enregistrement_LiaisonGenre.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Genre_Parent", Storage="_IdParentIndexation_Genre", ThisKey="IdParent", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Genre IdParentIndexation_Genre
		{
			get
			{
				return this._IdParentIndexation_Genre.Entity;
			}
			set
			{
				Indexation_Genre previousValue = this._IdParentIndexation_Genre.Entity;
				// The setter also proceeds when the value is unchanged but nothing has been loaded
				// or assigned yet, so a first assignment of null is still recorded as an assigned
				// value.
				if (((previousValue != value) 
							|| (this._IdParentIndexation_Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. Remove runs detach_Genre_Parent,
						// which sets this property to null again, and that re-entry finds
						// previousValue null, equal to value with an assigned value, so it stops
						// instead of recursing.
						this._IdParentIndexation_Genre.Entity = null;
						previousValue.Genre_Parent.Remove(this);
					}
					// The reference must be set before Add. Add runs attach_Genre_Parent, which
					// assigns this same parent back, and that re-entry finds nothing changed and
					// returns.
					this._IdParentIndexation_Genre.Entity = value;
					if ((value != null))
					{
						value.Genre_Parent.Add(this);
						// The key copies the parent's current Id. For example, a parent with Id 12
						// sets IdParent to 12, and a parent not yet inserted gives 0.
						this._IdParent = value.Id;
					}
					else
					{
						// Clearing the parent resets the key to NULL, leaving the genre without a
						// parent.
						this._IdParent = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdParentIndexation_Genre");
				}
			}
		}
		
		/// <summary>
		/// Rows of this same table whose IdParent equals this Id. Adding a genre here makes this
		/// genre its parent through attach_Genre_Parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Genre_Parent", Storage="_Genre_Parent", ThisKey="Id", OtherKey="IdParent", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_Genre> Genre_Parent
		{
			get
			{
				return this._Genre_Parent;
			}
			set
			{
				this._Genre_Parent.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreLiaisonPublic_Genre", Storage="_Indexation_GenreLiaisonPublic", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_GenreLiaisonPublic> Indexation_GenreLiaisonPublic
		{
			get
			{
				return this._Indexation_GenreLiaisonPublic;
			}
			set
			{
				this._Indexation_GenreLiaisonPublic.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromCLIL_IdGenre", Storage="_Indexation_IndexationFromCLIL", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromCLIL> Indexation_IndexationFromCLIL
		{
			get
			{
				return this._Indexation_IndexationFromCLIL;
			}
			set
			{
				this._Indexation_IndexationFromCLIL.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromInterartSujet_IdGenre", Storage="_Indexation_IndexationFromInterartSujet", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromInterartSujet> Indexation_IndexationFromInterartSujet
		{
			get
			{
				return this._Indexation_IndexationFromInterartSujet;
			}
			set
			{
				this._Indexation_IndexationFromInterartSujet.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromOLFID_IdGenre", Storage="_Indexation_IndexationFromOLFID", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromOLFID> Indexation_IndexationFromOLFID
		{
			get
			{
				return this._Indexation_IndexationFromOLFID;
			}
			set
			{
				this._Indexation_IndexationFromOLFID.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromTHEMA_IdGenre", Storage="_Indexation_IndexationFromTHEMA", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromTHEMA> Indexation_IndexationFromTHEMA
		{
			get
			{
				return this._Indexation_IndexationFromTHEMA;
			}
			set
			{
				this._Indexation_IndexationFromTHEMA.Assign(value);
			}
		}
		
		/// <summary>
		/// Same association name as Enregistrement_LiaisonGenre but a different child type. Each is
		/// bound by its own Storage field and keyed on IdGenre.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Genre", Storage="_Oeuvre_LiaisonGenre", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonGenre> Oeuvre_LiaisonGenre
		{
			get
			{
				return this._Oeuvre_LiaisonGenre;
			}
			set
			{
				this._Oeuvre_LiaisonGenre.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Genre", Storage="_Serie_LiaisonGenre", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Serie_LiaisonGenre> Serie_LiaisonGenre
		{
			get
			{
				return this._Serie_LiaisonGenre;
			}
			set
			{
				this._Serie_LiaisonGenre.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can change how notifications are raised. Every setter and
		/// every attach or detach callback calls it before changing anything.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call allocates new args carrying the property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when an item is added. Setting the item's reference lets the
		/// item's own setter copy this genre's Id into its key.
		/// </summary>
		private void attach_Enregistrement_LiaisonGenre(Enregistrement_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = this;
		}
		
		/// <summary>
		/// Called on removal. Clearing the item's reference also resets its key through that item's
		/// setter.
		/// </summary>
		private void detach_Enregistrement_LiaisonGenre(Enregistrement_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = null;
		}
		
		/// <summary>
		/// Adding a genre to Genre_Parent makes this genre its parent. For example, adding genre 7
		/// to genre 3's set sets genre 7's IdParent to 3.
		/// </summary>
		private void attach_Genre_Parent(Indexation_Genre entity)
		{
			this.SendPropertyChanging();
			entity.IdParentIndexation_Genre = this;
		}
		
		/// <summary>
		/// Removal sets the child's parent to null, which clears its IdParent.
		/// </summary>
		private void detach_Genre_Parent(Indexation_Genre entity)
		{
			this.SendPropertyChanging();
			entity.IdParentIndexation_Genre = null;
		}
		
		private void attach_Indexation_GenreLiaisonPublic(Indexation_GenreLiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = this;
		}
		
		private void detach_Indexation_GenreLiaisonPublic(Indexation_GenreLiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = null;
		}
		
		private void attach_Indexation_IndexationFromCLIL(Indexation_IndexationFromCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = this;
		}
		
		private void detach_Indexation_IndexationFromCLIL(Indexation_IndexationFromCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = null;
		}
		
		private void attach_Indexation_IndexationFromInterartSujet(Indexation_IndexationFromInterartSujet entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = this;
		}
		
		private void detach_Indexation_IndexationFromInterartSujet(Indexation_IndexationFromInterartSujet entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = null;
		}
		
		private void attach_Indexation_IndexationFromOLFID(Indexation_IndexationFromOLFID entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = this;
		}
		
		private void detach_Indexation_IndexationFromOLFID(Indexation_IndexationFromOLFID entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = null;
		}
		
		private void attach_Indexation_IndexationFromTHEMA(Indexation_IndexationFromTHEMA entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = this;
		}
		
		private void detach_Indexation_IndexationFromTHEMA(Indexation_IndexationFromTHEMA entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = null;
		}
		
		private void attach_Oeuvre_LiaisonGenre(Oeuvre_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = this;
		}
		
		private void detach_Oeuvre_LiaisonGenre(Oeuvre_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = null;
		}
		
		/// <summary>
		/// Same pattern as the other attach callbacks: notify first, then point the added row at
		/// this genre.
		/// </summary>
		private void attach_Serie_LiaisonGenre(Serie_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = this;
		}
		
		/// <summary>
		/// Clears the removed row's reference so it no longer points at this genre.
		/// </summary>
		private void detach_Serie_LiaisonGenre(Serie_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Genre = null;
		}
	}
}
