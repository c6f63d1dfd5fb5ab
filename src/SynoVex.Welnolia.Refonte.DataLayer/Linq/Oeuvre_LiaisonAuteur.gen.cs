/*
 * Maps one row of Oeuvre.LiaisonAuteur for LINQ to SQL; each row links a work to an author with a
 * contribution code and a rank. Setters raise PropertyChanging and PropertyChanged only on real
 * changes, as in the other link row. This row has its own database-generated Id. Child
 * Enregistrement_LiaisonAuteur rows point to it through an EntitySet whose attach and detach
 * callbacks set each child's back reference. Three many-to-one references keep IdAuteur,
 * IdCodeContribution and IdOeuvre in step with their entities and with those entities'
 * Oeuvre_LiaisonAuteur collections. Two singleton comparers test IdAuteur together with a
 * contribution comparer, for use in hashed collections.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.Collections.Generic;

    using SynoVex.Welnolia.Refonte.Shared.Comparers;
    using SynoVex.Welnolia.Refonte.DataLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.Auteur;

	/// <summary>
	/// Data class for [Oeuvre].[LiaisonAuteur]
	/// </summary>
    [System.Data.Linq.Mapping.Table(Name="Oeuvre.LiaisonAuteur")]
    public class Oeuvre_LiaisonAuteur : EntityBase, SynoVex.Welnolia.Refonte.DataContracts.Auteur.IContributionAuteur, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// [LiaisonAuteur].[IdLanguesTraduction] storage
        /// </summary>
        public System.Collections.Generic.IList<short> IdLanguesTraductionList
        {
            // Recomputed from the XML column through GlobalDataService on every read. It has no
            // Column attribute, so it is not persisted itself.
            get { return GlobalDataService.IdLanguesXmlToList(this.IdLanguesTraduction, true); }
        }

        /// <summary>
        /// 'Deep dirty' comparison: to tell whether another StrictContributionItem
        /// represents a different object than us: only rely on IdAuteur, nothing else.
        /// </summary>
        public bool HasSameAuteur(IContributionAuteur other)
        {
            // The argument must be an Oeuvre_LiaisonAuteur. Another IContributionAuteur type
            // throws InvalidCastException, and null fails with NullReferenceException on the next
            // line.
            Oeuvre_LiaisonAuteur downcast = (Oeuvre_LiaisonAuteur)other;
            // Identity here ignores Id, IdOeuvre, Rang and the contribution code; two links of one
            // author to different works compare equal.
            return this.IdAuteur == downcast.IdAuteur;
        }

        /// <summary>
        /// Consistent with HasSameAuteur because both use only IdAuteur. For example, author 15
        /// hashes to 15.
        /// </summary>
        public int GetHasSameAuteurHashCode()
        {
            return this.IdAuteur;
        }

        /// <summary>
        /// [LiaisonAuteur].[Id]
        /// Primary key
        /// </summary>
        private int _Id;

        /// <summary>
        /// [LiaisonAuteur].[IdOeuvre]
        /// </summary>
        private int _IdOeuvre;

        /// <summary>
        /// [LiaisonAuteur].[IdAuteur]
        /// </summary>
        private int _IdAuteur;

        /// <summary>
        /// [LiaisonAuteur].[Rang]
        /// </summary>
        private int _Rang;

        /// <summary>
        /// [LiaisonAuteur].[IdCodeContribution]
        /// </summary>
        private short _IdCodeContribution;

        /// <summary>
        /// [LiaisonAuteur].[IdLanguesTraduction]
        /// </summary>
        private System.Xml.Linq.XElement _IdLanguesTraduction;

        /// <summary>
        /// [LiaisonAuteur].[Migration_TypeContributionSource]
        /// </summary>
        private string _Migration_TypeContributionSource;

        /// <summary>
        /// Referencing fields
        /// </summary>
        private EntitySet<Enregistrement_LiaisonAuteur> _Enregistrement_LiaisonAuteur;

        /// <summary>
        /// Referenced fields
        /// </summary>
        private EntityRef<Auteur_Auteur> _Auteur_Auteur;
        private EntityRef<Auteur_CodeContribution> _Auteur_CodeContribution;
        private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

        public Oeuvre_LiaisonAuteur()
        {
                // The two callbacks run whenever a child is added to or removed from this set, so
                // each child's back reference follows membership in the collection.
                this._Enregistrement_LiaisonAuteur = new EntitySet<Enregistrement_LiaisonAuteur>(new Action<Enregistrement_LiaisonAuteur>(this.attach_Enregistrement_LiaisonAuteur), new Action<Enregistrement_LiaisonAuteur>(this.detach_Enregistrement_LiaisonAuteur));
                // A default EntityRef reports no loaded or assigned value, which leaves the three
                // key setters free to change until a reference is set or loaded.
                this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
                this._Auteur_CodeContribution = default(EntityRef<Auteur_CodeContribution>);
                this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
        }

        /// <summary>
        /// [LiaisonAuteur].[Id]
        /// Primary key
        /// </summary>
        [Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id != value))
                {
                    // Id is database-generated with AutoSync.OnInsert, so the identity value is
                    // read back into this field after the row is inserted. Until then it usually
                    // stays 0.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// [LiaisonAuteur].[IdOeuvre]
        /// </summary>
        [Column(Storage="_IdOeuvre", DbType="Int NOT NULL")]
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
					// While Oeuvre_Oeuvre is loaded or assigned, changing IdOeuvre throws. Assign
					// a different Oeuvre_Oeuvre instead, and that setter rewrites the key.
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
        /// [LiaisonAuteur].[IdAuteur]
        /// </summary>
        [Column(Storage="_IdAuteur", DbType="Int NOT NULL")]
        public int IdAuteur
        {
            get
            {
                return this._IdAuteur;
            }
            set
            {
                if ((this._IdAuteur != value))
                {
					// Same rule for the author: change it through Auteur_Auteur once that
					// reference is loaded or assigned.
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._IdAuteur = value;
                    this.SendPropertyChanged("IdAuteur");
                }
            }
        }
        
        /// <summary>
        /// [LiaisonAuteur].[Rang]
        /// </summary>
        [Column(Storage="_Rang", DbType="Int NOT NULL")]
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
        /// [LiaisonAuteur].[IdCodeContribution]
        /// </summary>
        [Column(Storage="_IdCodeContribution", DbType="SmallInt NOT NULL")]
        public short IdCodeContribution
        {
            get
            {
                return this._IdCodeContribution;
            }
            set
            {
                if ((this._IdCodeContribution != value))
                {
					// Same rule for the contribution code and its Auteur_CodeContribution
					// reference.
					if (this._Auteur_CodeContribution.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._IdCodeContribution = value;
                    this.SendPropertyChanged("IdCodeContribution");
                }
            }
        }
        
        /// <summary>
        /// [LiaisonAuteur].[IdLanguesTraduction]
        /// </summary>
        [Column(Storage="_IdLanguesTraduction", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
        public System.Xml.Linq.XElement IdLanguesTraduction
        {
            get
            {
                return this._IdLanguesTraduction;
            }
            set
            {
                // A reference comparison, because XElement has no == overload. A fresh element
                // with identical content still raises both events.
                if ((this._IdLanguesTraduction != value))
                {
                    // The column uses UpdateCheck.Never, so its value takes no part in
                    // optimistic-concurrency checks on update.
                    this.SendPropertyChanging();
                    this._IdLanguesTraduction = value;
                    this.SendPropertyChanged("IdLanguesTraduction");
                }
            }
        }
        
        /// <summary>
        /// [LiaisonAuteur].[Migration_TypeContributionSource]
        /// </summary>
        [Column(Storage="_Migration_TypeContributionSource", DbType="NVarChar(5)")]
        public string Migration_TypeContributionSource
        {
            get
            {
                return this._Migration_TypeContributionSource;
            }
            set
            {
                // Strings compare by content. The column holds at most 5 characters and may be
                // null.
                if ((this._Migration_TypeContributionSource != value))
                {
                    this.SendPropertyChanging();
                    this._Migration_TypeContributionSource = value;
                    this.SendPropertyChanged("Migration_TypeContributionSource");
                }
            }
        }
        
        /// <summary>
        /// [Enregistrement].[LiaisonAuteur(Oeuvre_LiaisonAuteur.Id -> Enregistrement_LiaisonAuteur.IdLiaisonAuteur)]
        /// One-to-many
        /// </summary>
        [Association(Name = "FK_LiaisonAuteur_OeuvreLiaisonAuteur", Storage = "_Enregistrement_LiaisonAuteur", ThisKey = "Id", OtherKey = "IdLiaisonAuteur", DeleteRule = "NO ACTION")]
        public EntitySet<Enregistrement_LiaisonAuteur> Enregistrement_LiaisonAuteur
        {
            get
            {
                return this._Enregistrement_LiaisonAuteur;
            }
            set
            {
                // Assign copies the given items into the existing set instead of replacing the
                // field, so the attach and detach callbacks from the constructor stay wired.
                this._Enregistrement_LiaisonAuteur.Assign(value);
            }
        }

        /// <summary>
        /// [Auteur].[Auteur(Oeuvre_LiaisonAuteur.IdAuteur -> Auteur_Auteur.Id)]
        /// Many-to-one
        /// </summary>
        [Association(Name = "FK_LiaisonAuteur_Auteur", Storage = "_Auteur_Auteur", ThisKey = "IdAuteur", OtherKey = "Id", IsForeignKey = true)]
        public Auteur_Auteur Auteur_Auteur
        {
            get
            {
                return this._Auteur_Auteur.Entity;
            }
			set
			{
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// Runs on a different work, or on the first assignment even when both values are
				// null. That first assignment marks the reference assigned and locks IdOeuvre
				// against direct changes.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing Entity before Remove lets any callback from the old author's
						// collection that sets this property to null find nothing to change, so
						// the removal does not loop.
						this._Auteur_Auteur.Entity = null;
						previousValue.Oeuvre_LiaisonAuteur.Remove(this);
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						// Entity already holds value here, so a callback from Add that assigns
						// this row back to value finds no difference and stops.
						value.Oeuvre_LiaisonAuteur.Add(this);
						// Writes the field directly because the IdAuteur setter would throw now
						// that the reference is assigned. An author with Id 42 gives IdAuteur 42.
						this._IdAuteur = value.Id;
					}
					else
					{
						// With no author, the key becomes 0 instead of keeping the old author's
						// Id.
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
			}
        }

        /// <summary>
        /// [Auteur].[CodeContribution(Oeuvre_LiaisonAuteur.IdCodeContribution -> Auteur_CodeContribution.Id)]
        /// Many-to-one
        /// </summary>
        [Association(Name = "FK_LiaisonAuteur_CodeContribution", Storage = "_Auteur_CodeContribution", ThisKey = "IdCodeContribution", OtherKey = "Id", IsForeignKey = true)]
        public Auteur_CodeContribution Auteur_CodeContribution
        {
            get
            {
                return this._Auteur_CodeContribution.Entity;
            }
			set
			{
				Auteur_CodeContribution previousValue = this._Auteur_CodeContribution.Entity;
				// Same flow as Auteur_Auteur, keeping IdCodeContribution and the code entity's
				// Oeuvre_LiaisonAuteur collection in step.
				if (((previousValue != value) 
							|| (this._Auteur_CodeContribution.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_CodeContribution.Entity = null;
						previousValue.Oeuvre_LiaisonAuteur.Remove(this);
					}
					this._Auteur_CodeContribution.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonAuteur.Add(this);
						this._IdCodeContribution = value.Id;
					}
					else
					{
						this._IdCodeContribution = default(short);
					}
					this.SendPropertyChanged("Auteur_CodeContribution");
				}
			}
        }

        /// <summary>
        /// [Oeuvre].[Oeuvre(Oeuvre_LiaisonAuteur.IdOeuvre -> Oeuvre_Oeuvre.Id)]
        /// Many-to-one
        /// </summary>
        [Association(Name = "FK_LiaisonAuteur_Oeuvre", Storage = "_Oeuvre_Oeuvre", ThisKey = "IdOeuvre", OtherKey = "Id", IsForeignKey = true)]
        public Oeuvre_Oeuvre Oeuvre_Oeuvre
        {
            get
            {
                return this._Oeuvre_Oeuvre.Entity;
            }
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				// Same flow for the work. The old work loses this row from its
				// Oeuvre_LiaisonAuteur collection before the new one gains it.
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_LiaisonAuteur.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonAuteur.Add(this);
						// For example, assigning a work with Id 300 sets IdOeuvre to 300.
						// Assigning null below resets it to 0.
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

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Every instance shares one args object with an empty property name, so Changing
                // subscribers are not told which property is about to change.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Each call allocates new args so the changed property's name reaches subscribers.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void attach_Enregistrement_LiaisonAuteur(Enregistrement_LiaisonAuteur entity)
        {
            // Notifies that this parent is about to change before the child is linked. The
            // EntitySet calls this when a child is added.
            this.SendPropertyChanging();
            // Runs the child's own Oeuvre_LiaisonAuteur setter, which is expected to copy this
            // row's Id into the child's key.
            entity.Oeuvre_LiaisonAuteur = this;
        }

        private void detach_Enregistrement_LiaisonAuteur(Enregistrement_LiaisonAuteur entity)
        {
            this.SendPropertyChanging();
            // Setting the child's back reference to null is how removal from the set reaches the
            // child row.
            entity.Oeuvre_LiaisonAuteur = null;
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }

    /// <summary>
    /// Equality on the same author plus StrictContributionEqualityComparer's notion of matching
    /// contributions. The private constructor makes Instance the only way to obtain one.
    /// </summary>
    public class StrictContributionAndIdAuteurEqualityComparer : IEqualityComparer<Oeuvre_LiaisonAuteur>
    {
        private StrictContributionAndIdAuteurEqualityComparer() {}

        public bool Equals(Oeuvre_LiaisonAuteur x, Oeuvre_LiaisonAuteur y)
        {
            // The cheap IdAuteur test runs first, so the inner comparer is consulted only for rows
            // of the same author. A null x or y throws here.
            if (x.IdAuteur != y.IdAuteur) return false;
            return StrictContributionEqualityComparer.Instance.Equals(x, y);
        }

        public int GetHashCode(Oeuvre_LiaisonAuteur obj)
        {
            // Mixes IdAuteur into the inner hash. With IdAuteur 5 and inner hash 3, this gives 5 +
            // 97 × 3 = 296. In an unchecked context large values wrap around rather than throw.
            return obj.IdAuteur + 97 * StrictContributionEqualityComparer.Instance.GetHashCode(obj);
        }

        public static readonly StrictContributionAndIdAuteurEqualityComparer Instance = new StrictContributionAndIdAuteurEqualityComparer();
    }

    /// <summary>
    /// Same shape as the strict comparer above, but delegates to ContributionEqualityComparer for
    /// the contribution part.
    /// </summary>
    public class ContributionAndIdAuteurEqualityComparer : IEqualityComparer<Oeuvre_LiaisonAuteur>
    {
        private ContributionAndIdAuteurEqualityComparer() {}

        public bool Equals(Oeuvre_LiaisonAuteur x, Oeuvre_LiaisonAuteur y)
        {
            // Rows with different authors are unequal regardless of contribution; equal authors
            // defer to ContributionEqualityComparer.
            if (x.IdAuteur != y.IdAuteur) return false;
            return ContributionEqualityComparer.Instance.Equals(x, y);
        }

        public int GetHashCode(Oeuvre_LiaisonAuteur obj)
        {
            // Uses the same 97 multiplier as the strict comparer. Equal rows agree on IdAuteur, so
            // hashes stay consistent as long as the inner comparer's are.
            return obj.IdAuteur + 97 * ContributionEqualityComparer.Instance.GetHashCode(obj);
        }

        public static readonly ContributionAndIdAuteurEqualityComparer Instance = new ContributionAndIdAuteurEqualityComparer();
    }
}
