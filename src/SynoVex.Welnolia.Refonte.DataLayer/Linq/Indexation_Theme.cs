/*
 * Maps one row of the Indexation.Theme table to an object for LINQ to SQL. It carries the scalar
 * columns, a nullable reference to a parent row of the same table, and one EntitySet for each
 * table whose key column points at this row's Id. Every setter raises PropertyChanging before it
 * writes its field and PropertyChanged after, so a listening DataContext can record the old state
 * first. The constructor gives each EntitySet an attach and a detach handler, and each handler
 * sets the child's back-reference. The parent-reference setter adds this row to the parent's
 * Theme_Parent set or removes it, so both ends of every link stay in step whichever end is
 * changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Objects of this type are tracked by a DataContext against the Indexation.Theme table, a
	/// dotted name that SQL Server reads as schema and table.
	/// </summary>
	[System.Data.Linq.Mapping.TableAttribute(Name="Indexation.Theme")]
	public class Indexation_Theme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Filled by the database identity column, so a newly constructed instance holds 0 until
		/// the row has been inserted.
		/// </summary>
		private int _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private string _LibelleCA;
		
		/// <summary>
		/// Null marks a theme with no parent. While a parent entity is held in
		/// _IdParentIndexation_Theme, that property's setter keeps this field equal to the parent's
		/// Id.
		/// </summary>
		private System.Nullable<int> _IdParent;
		
		private bool _Indexation;
		
		private bool _Scolaire;

        private bool _Fiction;

        private bool _NecessiteRameau;

        private bool _NecessiteLexique;

        private bool _NecessiteDewey;

        /// <summary>
        /// Plain ordering value with no link to the other fields; it holds 0 on a new instance
        /// until set.
        /// </summary>
        private int _Rang;
		
		/// <summary>
		/// Each EntitySet below holds rows of another table whose key column refers to Id. All are
		/// created once in the constructor, and the public setters copy items in through Assign
		/// rather than replacing the set.
		/// </summary>
		private EntitySet<Auteur_LiaisonTheme> _Auteur_LiaisonTheme;
		
		private EntitySet<Enregistrement_LiaisonTheme> _Enregistrement_LiaisonTheme;
		
		private EntitySet<Indexation_DeweyLHCalcul> _Indexation_DeweyLHCalcul;
		
		private EntitySet<Indexation_IndexationFromCLIL> _Indexation_IndexationFromCLIL;
		
		private EntitySet<Indexation_IndexationFromInterartSujet> _Indexation_IndexationFromInterartSujet;
		
		private EntitySet<Indexation_IndexationFromOLFID> _Indexation_IndexationFromOLFID;
		
		private EntitySet<Indexation_IndexationFromTHEMA> _Indexation_IndexationFromTHEMA;
		
		/// <summary>
		/// Parent side of the self-reference. Once it has been loaded or assigned,
		/// HasLoadedOrAssignedValue is true, and from then on the IdParent setter refuses direct
		/// writes.
		/// </summary>
		private EntityRef<Indexation_Theme> _IdParentIndexation_Theme;
		
		/// <summary>
		/// Holds the themes whose IdParent equals this row's Id, per its association attribute.
		/// </summary>
		private EntitySet<Indexation_Theme> _Theme_Parent;
		
		private EntitySet<Indexation_ThemeLiaisonDewey> _Indexation_ThemeLiaisonDewey;
		
		private EntitySet<Indexation_ThemeLiaisonGenre> _Indexation_ThemeLiaisonGenre;
		
		private EntitySet<Indexation_ThemeLiaisonPublic> _Indexation_ThemeLiaisonPublic;
		
		/// <summary>
		/// _Indexation_ThemeLie holds link rows matched on IdTheme, while _ThemeLie_ThemeLie holds
		/// rows of the same type matched on IdThemeLie. One theme can therefore sit at either end
		/// of an Indexation_ThemeLie row.
		/// </summary>
		private EntitySet<Indexation_ThemeLie> _Indexation_ThemeLie;
		
		private EntitySet<Indexation_ThemeLie> _ThemeLie_ThemeLie;
		
		private EntitySet<Oeuvre_LiaisonTheme> _Oeuvre_LiaisonTheme;

        private EntitySet<Serie_LiaisonTheme> _Serie_LiaisonTheme;

        /// <summary>
        /// A single instance is shared by all objects. The changing event never names the property,
        /// so one set of arguments with an empty name serves every setter.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Passes each EntitySet a pair of callbacks. LINQ to SQL calls the first when an item is
        /// added and the second when one is removed, which is how back-references get set without
        /// the caller touching the child.
        /// </summary>
        public Indexation_Theme()
		{
			this._Auteur_LiaisonTheme = new EntitySet<Auteur_LiaisonTheme>(new Action<Auteur_LiaisonTheme>(this.attach_Auteur_LiaisonTheme), new Action<Auteur_LiaisonTheme>(this.detach_Auteur_LiaisonTheme));
			this._Enregistrement_LiaisonTheme = new EntitySet<Enregistrement_LiaisonTheme>(new Action<Enregistrement_LiaisonTheme>(this.attach_Enregistrement_LiaisonTheme), new Action<Enregistrement_LiaisonTheme>(this.detach_Enregistrement_LiaisonTheme));
			this._Indexation_DeweyLHCalcul = new EntitySet<Indexation_DeweyLHCalcul>(new Action<Indexation_DeweyLHCalcul>(this.attach_Indexation_DeweyLHCalcul), new Action<Indexation_DeweyLHCalcul>(this.detach_Indexation_DeweyLHCalcul));
			this._Indexation_IndexationFromCLIL = new EntitySet<Indexation_IndexationFromCLIL>(new Action<Indexation_IndexationFromCLIL>(this.attach_Indexation_IndexationFromCLIL), new Action<Indexation_IndexationFromCLIL>(this.detach_Indexation_IndexationFromCLIL));
			this._Indexation_IndexationFromInterartSujet = new EntitySet<Indexation_IndexationFromInterartSujet>(new Action<Indexation_IndexationFromInterartSujet>(this.attach_Indexation_IndexationFromInterartSujet), new Action<Indexation_IndexationFromInterartSujet>(this.detach_Indexation_IndexationFromInterartSujet));
			this._Indexation_IndexationFromOLFID = new EntitySet<Indexation_IndexationFromOLFID>(new Action<Indexation_IndexationFromOLFID>(this.attach_Indexation_IndexationFromOLFID), new Action<Indexation_IndexationFromOLFID>(this.detach_Indexation_IndexationFromOLFID));
			this._Indexation_IndexationFromTHEMA = new EntitySet<Indexation_IndexationFromTHEMA>(new Action<Indexation_IndexationFromTHEMA>(this.attach_Indexation_IndexationFromTHEMA), new Action<Indexation_IndexationFromTHEMA>(this.detach_Indexation_IndexationFromTHEMA));
			// A default EntityRef holds no entity and no loaded value, so IdParent stays freely
			// settable until a parent is loaded or assigned.
			this._IdParentIndexation_Theme = default(EntityRef<Indexation_Theme>);
			this._Theme_Parent = new EntitySet<Indexation_Theme>(new Action<Indexation_Theme>(this.attach_Theme_Parent), new Action<Indexation_Theme>(this.detach_Theme_Parent));
			this._Indexation_ThemeLiaisonDewey = new EntitySet<Indexation_ThemeLiaisonDewey>(new Action<Indexation_ThemeLiaisonDewey>(this.attach_Indexation_ThemeLiaisonDewey), new Action<Indexation_ThemeLiaisonDewey>(this.detach_Indexation_ThemeLiaisonDewey));
			this._Indexation_ThemeLiaisonGenre = new EntitySet<Indexation_ThemeLiaisonGenre>(new Action<Indexation_ThemeLiaisonGenre>(this.attach_Indexation_ThemeLiaisonGenre), new Action<Indexation_ThemeLiaisonGenre>(this.detach_Indexation_ThemeLiaisonGenre));
			this._Indexation_ThemeLiaisonPublic = new EntitySet<Indexation_ThemeLiaisonPublic>(new Action<Indexation_ThemeLiaisonPublic>(this.attach_Indexation_ThemeLiaisonPublic), new Action<Indexation_ThemeLiaisonPublic>(this.detach_Indexation_ThemeLiaisonPublic));
			this._Indexation_ThemeLie = new EntitySet<Indexation_ThemeLie>(new Action<Indexation_ThemeLie>(this.attach_Indexation_ThemeLie), new Action<Indexation_ThemeLie>(this.detach_Indexation_ThemeLie));
			this._ThemeLie_ThemeLie = new EntitySet<Indexation_ThemeLie>(new Action<Indexation_ThemeLie>(this.attach_ThemeLie_ThemeLie), new Action<Indexation_ThemeLie>(this.detach_ThemeLie_ThemeLie));
			this._Oeuvre_LiaisonTheme = new EntitySet<Oeuvre_LiaisonTheme>(new Action<Oeuvre_LiaisonTheme>(this.attach_Oeuvre_LiaisonTheme), new Action<Oeuvre_LiaisonTheme>(this.detach_Oeuvre_LiaisonTheme));
            this._Serie_LiaisonTheme = new EntitySet<Serie_LiaisonTheme>(new Action<Serie_LiaisonTheme>(this.attach_Serie_LiaisonTheme), new Action<Serie_LiaisonTheme>(this.detach_Serie_LiaisonTheme));
        }
		
		/// <summary>
		/// AutoSync.OnInsert makes LINQ to SQL copy the generated identity into this property once
		/// the insert has run. IsDbGenerated keeps the value out of the INSERT statement.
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
				// Equal values skip the block, so reassigning the same Id raises no events and the
				// row is not marked as changed.
				if ((this._Id != value))
				{
					// Raised before the write so a change tracker listening on PropertyChanging
					// can snapshot the original value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Char(7) is a fixed-width column, so SQL Server pads shorter codes with trailing spaces
		/// when it stores them.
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
				// The != operator on strings compares contents rather than references, so setting
				// an equal string changes nothing and raises nothing.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleCA", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
		/// A null value leaves the theme at the top of the hierarchy.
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
					// Once the parent entity is loaded or assigned, the key may change only
					// through IdParentIndexation_Theme. A direct write throws
					// ForeignKeyReferenceAlreadyHasValueException, so the key and the reference
					// cannot disagree.
					if (this._IdParentIndexation_Theme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdParent = value;
					this.SendPropertyChanged("IdParent");
				}
			}
		}
		
		/// <summary>
		/// This flag and those after it are Bit NOT NULL columns that follow the plain setter
		/// pattern; each is false on a new instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indexation", DbType="Bit NOT NULL")]
		public bool Indexation
		{
			get
			{
				return this._Indexation;
			}
			set
			{
				if ((this._Indexation != value))
				{
					this.SendPropertyChanging();
					this._Indexation = value;
					this.SendPropertyChanged("Indexation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Scolaire", DbType="Bit NOT NULL")]
		public bool Scolaire
		{
			get
			{
				return this._Scolaire;
			}
			set
			{
				if ((this._Scolaire != value))
				{
					this.SendPropertyChanging();
					this._Scolaire = value;
					this.SendPropertyChanged("Scolaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fiction", DbType="Bit NOT NULL")]
		public bool Fiction
		{
			get
			{
				return this._Fiction;
			}
			set
			{
				if ((this._Fiction != value))
				{
					this.SendPropertyChanging();
					this._Fiction = value;
					this.SendPropertyChanged("Fiction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NecessiteRameau", DbType="Bit NOT NULL")]
		public bool NecessiteRameau
		{
			get
			{
				return this._NecessiteRameau;
			}
			set
			{
				if ((this._NecessiteRameau != value))
				{
					this.SendPropertyChanging();
					this._NecessiteRameau = value;
					this.SendPropertyChanged("NecessiteRameau");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NecessiteLexique", DbType="Bit NOT NULL")]
		public bool NecessiteLexique
		{
			get
			{
				return this._NecessiteLexique;
			}
			set
			{
				if ((this._NecessiteLexique != value))
				{
					this.SendPropertyChanging();
					this._NecessiteLexique = value;
					this.SendPropertyChanged("NecessiteLexique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NecessiteDewey", DbType="Bit NOT NULL")]
		public bool NecessiteDewey
		{
			get
			{
				return this._NecessiteDewey;
			}
			set
			{
				if ((this._NecessiteDewey != value))
				{
					this.SendPropertyChanging();
					this._NecessiteDewey = value;
					this.SendPropertyChanged("NecessiteDewey");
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
		/// Several associations share the name FK_LiaisonTheme_Theme: this one and those for
		/// Enregistrement_LiaisonTheme, Oeuvre_LiaisonTheme and Serie_LiaisonTheme. They are told
		/// apart by Storage and by the child type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Theme", Storage="_Auteur_LiaisonTheme", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_LiaisonTheme> Auteur_LiaisonTheme
		{
			get
			{
				return this._Auteur_LiaisonTheme;
			}
			set
			{
				// Assign copies the given items into the existing EntitySet instead of replacing
				// it, so the callbacks wired in the constructor stay in place.
				this._Auteur_LiaisonTheme.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Theme", Storage="_Enregistrement_LiaisonTheme", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonTheme> Enregistrement_LiaisonTheme
		{
			get
			{
				return this._Enregistrement_LiaisonTheme;
			}
			set
			{
				this._Enregistrement_LiaisonTheme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DeweyLHCalcul_Theme", Storage="_Indexation_DeweyLHCalcul", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_DeweyLHCalcul> Indexation_DeweyLHCalcul
		{
			get
			{
				return this._Indexation_DeweyLHCalcul;
			}
			set
			{
				this._Indexation_DeweyLHCalcul.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromCLIL_IdTheme", Storage="_Indexation_IndexationFromCLIL", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromInterartSujet_IdTheme", Storage="_Indexation_IndexationFromInterartSujet", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromOLFID_IdTheme", Storage="_Indexation_IndexationFromOLFID", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromTHEMA_IdTheme", Storage="_Indexation_IndexationFromTHEMA", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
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
		/// This side owns the foreign key: IdParent on this row is matched against Id on the parent
		/// row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Theme_Parent", Storage="_IdParentIndexation_Theme", ThisKey="IdParent", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Theme IdParentIndexation_Theme
		{
			get
			{
				return this._IdParentIndexation_Theme.Entity;
			}
			set
			{
				Indexation_Theme previousValue = this._IdParentIndexation_Theme.Entity;
				// The block also runs when the reference has never been loaded or set. A first
				// assignment of null therefore still sets IdParent and marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._IdParentIndexation_Theme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity must be cleared before Remove. Remove calls
						// detach_Theme_Parent on the old parent, which sets this property to null
						// again; with the entity already null and marked assigned, that nested
						// call finds nothing to change and returns.
						this._IdParentIndexation_Theme.Entity = null;
						previousValue.Theme_Parent.Remove(this);
					}
					// Stored before Add for the same reason. attach_Theme_Parent on the new parent
					// sets this property back to value, finds it equal and does nothing, which
					// ends the recursion.
					this._IdParentIndexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Theme_Parent.Add(this);
						// For a parent whose Id is 5, IdParent becomes 5. The field is written
						// directly because the IdParent setter would now throw, so no
						// PropertyChanged event is raised for IdParent itself.
						this._IdParent = value.Id;
					}
					else
					{
						// With no parent, IdParent becomes null and this row is again a top-level
						// theme.
						this._IdParent = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdParentIndexation_Theme");
				}
			}
		}
		
		/// <summary>
		/// Inverse of IdParentIndexation_Theme: it lists the themes whose IdParent is this Id.
		/// Adding a theme here reparents it through attach_Theme_Parent, and removing one leaves it
		/// with no parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Theme_Parent", Storage="_Theme_Parent", ThisKey="Id", OtherKey="IdParent", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_Theme> Theme_Parent
		{
			get
			{
				return this._Theme_Parent;
			}
			set
			{
				this._Theme_Parent.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLiaisonDewey_Theme", Storage="_Indexation_ThemeLiaisonDewey", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_ThemeLiaisonDewey> Indexation_ThemeLiaisonDewey
		{
			get
			{
				return this._Indexation_ThemeLiaisonDewey;
			}
			set
			{
				this._Indexation_ThemeLiaisonDewey.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLiaisonGenre_Theme", Storage="_Indexation_ThemeLiaisonGenre", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_ThemeLiaisonGenre> Indexation_ThemeLiaisonGenre
		{
			get
			{
				return this._Indexation_ThemeLiaisonGenre;
			}
			set
			{
				this._Indexation_ThemeLiaisonGenre.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLiaisonPublic_Theme", Storage="_Indexation_ThemeLiaisonPublic", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_ThemeLiaisonPublic> Indexation_ThemeLiaisonPublic
		{
			get
			{
				return this._Indexation_ThemeLiaisonPublic;
			}
			set
			{
				this._Indexation_ThemeLiaisonPublic.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLie_Theme", Storage="_Indexation_ThemeLie", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_ThemeLie> Indexation_ThemeLie
		{
			get
			{
				return this._Indexation_ThemeLie;
			}
			set
			{
				this._Indexation_ThemeLie.Assign(value);
			}
		}

		/// <summary>
		/// Matched on IdThemeLie rather than IdTheme, so this set lists link rows where this theme
		/// is the linked end.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLie_ThemeLie", Storage="_ThemeLie_ThemeLie", ThisKey="Id", OtherKey="IdThemeLie", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_ThemeLie> ThemeLie_ThemeLie
		{
			get
			{
				return this._ThemeLie_ThemeLie;
			}
			set
			{
				this._ThemeLie_ThemeLie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Theme", Storage="_Oeuvre_LiaisonTheme", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonTheme> Oeuvre_LiaisonTheme
		{
			get
			{
				return this._Oeuvre_LiaisonTheme;
			}
			set
			{
				this._Oeuvre_LiaisonTheme.Assign(value);
			}
		}

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Theme", Storage="_Serie_LiaisonTheme", ThisKey="Id", OtherKey="IdTheme", DeleteRule="NO ACTION")]
		public EntitySet<Serie_LiaisonTheme> Serie_LiaisonTheme
		{
			get
			{
				return this._Serie_LiaisonTheme;
			}
			set
			{
				this._Serie_LiaisonTheme.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can add its own handling. When nothing has subscribed to the
		/// event, no event is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Because the arguments carry an empty name, listeners learn only that this object
				// is about to change, not which property.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Each call builds new arguments naming the property. Reference properties pass
				// their own name, not the key column's.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when an item is added. It raises PropertyChanging on this theme,
		/// then points the item's Indexation_Theme reference back at this row.
		/// </summary>
		private void attach_Auteur_LiaisonTheme(Auteur_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		/// <summary>
		/// Called on removal. Clearing the item's reference drops its link to this theme; the item
		/// itself is not deleted here.
		/// </summary>
		private void detach_Auteur_LiaisonTheme(Auteur_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		private void attach_Enregistrement_LiaisonTheme(Enregistrement_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Enregistrement_LiaisonTheme(Enregistrement_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		private void attach_Indexation_DeweyLHCalcul(Indexation_DeweyLHCalcul entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Indexation_DeweyLHCalcul(Indexation_DeweyLHCalcul entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		private void attach_Indexation_IndexationFromCLIL(Indexation_IndexationFromCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Indexation_IndexationFromCLIL(Indexation_IndexationFromCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		private void attach_Indexation_IndexationFromInterartSujet(Indexation_IndexationFromInterartSujet entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Indexation_IndexationFromInterartSujet(Indexation_IndexationFromInterartSujet entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		private void attach_Indexation_IndexationFromOLFID(Indexation_IndexationFromOLFID entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Indexation_IndexationFromOLFID(Indexation_IndexationFromOLFID entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		private void attach_Indexation_IndexationFromTHEMA(Indexation_IndexationFromTHEMA entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Indexation_IndexationFromTHEMA(Indexation_IndexationFromTHEMA entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		/// <summary>
		/// Called when a theme is added to Theme_Parent. Setting the child's parent reference runs
		/// the setter above on the child, which copies this Id into the child's IdParent.
		/// </summary>
		private void attach_Theme_Parent(Indexation_Theme entity)
		{
			this.SendPropertyChanging();
			entity.IdParentIndexation_Theme = this;
		}
		
		/// <summary>
		/// The child's IdParent becomes null. The child row stays in place and simply loses its
		/// parent.
		/// </summary>
		private void detach_Theme_Parent(Indexation_Theme entity)
		{
			this.SendPropertyChanging();
			entity.IdParentIndexation_Theme = null;
		}
		
		private void attach_Indexation_ThemeLiaisonDewey(Indexation_ThemeLiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Indexation_ThemeLiaisonDewey(Indexation_ThemeLiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		private void attach_Indexation_ThemeLiaisonGenre(Indexation_ThemeLiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Indexation_ThemeLiaisonGenre(Indexation_ThemeLiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		private void attach_Indexation_ThemeLiaisonPublic(Indexation_ThemeLiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Indexation_ThemeLiaisonPublic(Indexation_ThemeLiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		private void attach_Indexation_ThemeLie(Indexation_ThemeLie entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Indexation_ThemeLie(Indexation_ThemeLie entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
		
		/// <summary>
		/// Sets the link row's IdThemeLieIndexation_Theme, not its Indexation_Theme, which matches
		/// the IdThemeLie key this set is mapped on.
		/// </summary>
		private void attach_ThemeLie_ThemeLie(Indexation_ThemeLie entity)
		{
			this.SendPropertyChanging();
			entity.IdThemeLieIndexation_Theme = this;
		}
		
		private void detach_ThemeLie_ThemeLie(Indexation_ThemeLie entity)
		{
			this.SendPropertyChanging();
			entity.IdThemeLieIndexation_Theme = null;
		}
		
		private void attach_Oeuvre_LiaisonTheme(Oeuvre_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Oeuvre_LiaisonTheme(Oeuvre_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}

		/// <summary>
		/// Like every other handler, this one raises change notification on this theme before it
		/// touches the child.
		/// </summary>
		private void attach_Serie_LiaisonTheme(Serie_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = this;
		}
		
		private void detach_Serie_LiaisonTheme(Serie_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Theme = null;
		}
	}
}
