/*
 * Maps one row of Enregistrement.RacineEditorialeRevueLiaisonAuteur for LINQ to SQL; each row
 * links an author to a RacineEditorialeRevue record under a contribution code. Every scalar setter
 * raises PropertyChanging before the write and PropertyChanged after it, and only when the value
 * really differs, so a tracking DataContext can record original values. Three many-to-one
 * references keep each foreign-key field in step with its related entity and with that entity's
 * back collection. While a reference is loaded or assigned, the matching key setter refuses
 * changes. HasSameAuteur and GetHasSameAuteurHashCode give callers working through
 * IContributionAuteur an identity based on IdAuteur alone.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.Collections.Generic;

    using SynoVex.Welnolia.Refonte.DataLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.Auteur;
    
	/// <summary>
	/// Data class for [Enregistrement].[RacineEditorialeRevueLiaisonAuteur]
	/// </summary>
    [System.Data.Linq.Mapping.Table(Name="Enregistrement.RacineEditorialeRevueLiaisonAuteur")]
    public class Enregistrement_RacineEditorialeRevueLiaisonAuteur : EntityBase, SynoVex.Welnolia.Refonte.DataContracts.Auteur.IContributionAuteur, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[IdLanguesTraduction] storage
        /// </summary>
        public System.Collections.Generic.IList<short> IdLanguesTraductionList
        {
            // Rebuilt from the XML column by GlobalDataService on every read. It carries no Column
            // attribute, so LINQ to SQL neither loads nor saves it.
            get { return GlobalDataService.IdLanguesXmlToList(this.IdLanguesTraduction, true); }
        }

        /// <summary>
        /// 'Deep dirty' comparison: to tell whether another StrictContributionItem
        /// represents a different object than us: only rely on IdAuteur, nothing else.
        /// </summary>
        public bool HasSameAuteur(IContributionAuteur other)
        {
            // The cast requires other to be this same class. Any other IContributionAuteur
            // implementation throws InvalidCastException; null passes the cast but throws
            // NullReferenceException when IdAuteur is read on the next line.
            Enregistrement_RacineEditorialeRevueLiaisonAuteur downcast = (Enregistrement_RacineEditorialeRevueLiaisonAuteur)other;
            // Only IdAuteur is compared, so rows for the same author under different editorial
            // roots or contribution codes count as the same author.
            return this.IdAuteur == downcast.IdAuteur;
        }

        /// <summary>
        /// Pairs with HasSameAuteur: equal IdAuteur values give equal hash codes. For example,
        /// IdAuteur 42 hashes to 42 whatever the other columns hold.
        /// </summary>
        public int GetHasSameAuteurHashCode()
        {
            return this.IdAuteur;
        }

        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[IdRacineEditoriale]
        /// Primary key
        /// </summary>
        private int _IdRacineEditoriale;

        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[IdAuteur]
        /// Primary key
        /// </summary>
        private int _IdAuteur;

        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[Rang]
        /// </summary>
        private int _Rang;

        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[IdCodeContribution]
        /// Primary key
        /// </summary>
        private short _IdCodeContribution;

        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[IdLanguesTraduction]
        /// </summary>
        private System.Xml.Linq.XElement _IdLanguesTraduction;

        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[FormeNominale]
        /// </summary>
        private string _FormeNominale;

        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[Privilege]
        /// </summary>
        private bool _Privilege;

        /// <summary>
        /// Referenced fields
        /// </summary>
        private EntityRef<Auteur_Auteur> _Auteur_Auteur;
        private EntityRef<Auteur_CodeContribution> _Auteur_CodeContribution;
        private EntityRef<Enregistrement_RacineEditorialeRevue> _Enregistrement_RacineEditorialeRevue;

        public Enregistrement_RacineEditorialeRevueLiaisonAuteur()
        {
                // A default EntityRef has no loaded or assigned value, so HasLoadedOrAssignedValue
                // starts false and the key setters below may change their keys until a reference
                // is loaded or set.
                this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
                this._Auteur_CodeContribution = default(EntityRef<Auteur_CodeContribution>);
                this._Enregistrement_RacineEditorialeRevue = default(EntityRef<Enregistrement_RacineEditorialeRevue>);
        }

        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[IdRacineEditoriale]
        /// Primary key
        /// </summary>
        [Column(Storage="_IdRacineEditoriale", DbType="Int NOT NULL", IsPrimaryKey=true)]
        public int IdRacineEditoriale
        {
            get
            {
                return this._IdRacineEditoriale;
            }
            set
            {
                // Setting the value already held raises no events, so the row is not marked as
                // modified.
                if ((this._IdRacineEditoriale != value))
                {
					// Once the RacineEditorialeRevue reference is loaded or assigned, that
					// reference owns the key. Change it through
					// Enregistrement_RacineEditorialeRevue instead, or this throws.
					if (this._Enregistrement_RacineEditorialeRevue.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    // Changing is raised before the field is written so the old value can still be
                    // captured. This column is one of three primary-key columns, together with
                    // IdAuteur and IdCodeContribution.
                    this.SendPropertyChanging();
                    this._IdRacineEditoriale = value;
                    this.SendPropertyChanged("IdRacineEditoriale");
                }
            }
        }
        
        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[IdAuteur]
        /// Primary key
        /// </summary>
        [Column(Storage="_IdAuteur", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					// Same rule as IdRacineEditoriale: while Auteur_Auteur is loaded or assigned,
					// change the author through that property.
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
        /// [RacineEditorialeRevueLiaisonAuteur].[Rang]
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
        /// [RacineEditorialeRevueLiaisonAuteur].[IdCodeContribution]
        /// Primary key
        /// </summary>
        [Column(Storage="_IdCodeContribution", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
					// Same rule again: while Auteur_CodeContribution is loaded or assigned, change
					// the code through that reference.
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
        /// [RacineEditorialeRevueLiaisonAuteur].[IdLanguesTraduction]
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
                // XElement does not overload !=, so this compares references. A new element with
                // identical content still counts as a change and raises both events.
                if ((this._IdLanguesTraduction != value))
                {
                    // The column is marked UpdateCheck.Never, so its old value is left out of
                    // optimistic-concurrency checks when the row is updated.
                    this.SendPropertyChanging();
                    this._IdLanguesTraduction = value;
                    this.SendPropertyChanged("IdLanguesTraduction");
                }
            }
        }
        
        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[FormeNominale]
        /// </summary>
        [Column(Storage="_FormeNominale", DbType="NVarChar(400)")]
        public string FormeNominale
        {
            get
            {
                return this._FormeNominale;
            }
            set
            {
                // String != compares content, so assigning an equal string raises no events. The
                // column holds up to 400 characters and allows null.
                if ((this._FormeNominale != value))
                {
                    this.SendPropertyChanging();
                    this._FormeNominale = value;
                    this.SendPropertyChanged("FormeNominale");
                }
            }
        }
        
        /// <summary>
        /// [RacineEditorialeRevueLiaisonAuteur].[Privilege]
        /// </summary>
        [Column(Storage="_Privilege", DbType="Bit NOT NULL")]
        public bool Privilege
        {
            get
            {
                return this._Privilege;
            }
            set
            {
                if ((this._Privilege != value))
                {
                    this.SendPropertyChanging();
                    this._Privilege = value;
                    this.SendPropertyChanged("Privilege");
                }
            }
        }

        /// <summary>
        /// [Auteur].[Auteur(Enregistrement_RacineEditorialeRevueLiaisonAuteur.IdAuteur -> Auteur_Auteur.Id)]
        /// Many-to-one
        /// </summary>
        [Association(Name = "FK_RacineEditorialeRevueLiaisonAuteur_Auteur", Storage = "_Auteur_Auteur", ThisKey = "IdAuteur", OtherKey = "Id", IsForeignKey = true)]
        public Auteur_Auteur Auteur_Auteur
        {
            get
            {
                return this._Auteur_Auteur.Entity;
            }
			set
			{
				// Captured before anything changes so the old author can be removed from its
				// collection below.
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// The body runs when the author differs, or when the reference was never loaded or
				// assigned. In the second case, even assigning null to a fresh row marks the
				// reference assigned and sets IdAuteur to 0.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove. If the old author's collection calls
						// back into this setter with null, previous and new values are then both
						// null and the reference counts as assigned, so the condition is false and
						// nothing repeats.
						this._Auteur_Auteur.Entity = null;
						previousValue.Enregistrement_RacineEditorialeRevueLiaisonAuteur.Remove(this);
					}
					// Entity is set before Add for the same reason: a callback that assigns this
					// row back to value finds it already there.
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RacineEditorialeRevueLiaisonAuteur.Add(this);
						// The field is written directly, not through IdAuteur, whose setter would
						// now throw because the reference is assigned. For example, assigning an
						// author whose Id is 42 leaves IdAuteur at 42.
						this._IdAuteur = value.Id;
					}
					else
					{
						// Detaching resets IdAuteur to 0 rather than keeping the previous author's
						// key.
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
			}
        }

        /// <summary>
        /// [Auteur].[CodeContribution(Enregistrement_RacineEditorialeRevueLiaisonAuteur.IdCodeContribution -> Auteur_CodeContribution.Id)]
        /// Many-to-one
        /// </summary>
        [Association(Name = "FK_RacineEditorialeRevueLiaisonAuteur_CodeContribution", Storage = "_Auteur_CodeContribution", ThisKey = "IdCodeContribution", OtherKey = "Id", IsForeignKey = true)]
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
				// collection in step.
				if (((previousValue != value) 
							|| (this._Auteur_CodeContribution.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_CodeContribution.Entity = null;
						previousValue.Enregistrement_RacineEditorialeRevueLiaisonAuteur.Remove(this);
					}
					this._Auteur_CodeContribution.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RacineEditorialeRevueLiaisonAuteur.Add(this);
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
        /// [Enregistrement].[RacineEditorialeRevue(Enregistrement_RacineEditorialeRevueLiaisonAuteur.IdRacineEditoriale -> Enregistrement_RacineEditorialeRevue.IdRacineEditoriale)]
        /// Many-to-one
        /// </summary>
        [Association(Name = "FK_RacineEditorialeRevueLiaisonAuteur_RacineEditorialeRevue", Storage = "_Enregistrement_RacineEditorialeRevue", ThisKey = "IdRacineEditoriale", OtherKey = "IdRacineEditoriale", IsForeignKey = true)]
        public Enregistrement_RacineEditorialeRevue Enregistrement_RacineEditorialeRevue
        {
            get
            {
                return this._Enregistrement_RacineEditorialeRevue.Entity;
            }
			set
			{
				Enregistrement_RacineEditorialeRevue previousValue = this._Enregistrement_RacineEditorialeRevue.Entity;
				// Same flow once more, but the referenced key is the other entity's
				// IdRacineEditoriale column, not an Id.
				if (((previousValue != value) 
							|| (this._Enregistrement_RacineEditorialeRevue.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_RacineEditorialeRevue.Entity = null;
						previousValue.Enregistrement_RacineEditorialeRevueLiaisonAuteur.Remove(this);
					}
					this._Enregistrement_RacineEditorialeRevue.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RacineEditorialeRevueLiaisonAuteur.Add(this);
						// Copies the revue's own IdRacineEditoriale. A revue with
						// IdRacineEditoriale 7 makes this row's IdRacineEditoriale 7.
						this._IdRacineEditoriale = value.IdRacineEditoriale;
					}
					else
					{
						this._IdRacineEditoriale = default(int);
					}
					this.SendPropertyChanged("Enregistrement_RacineEditorialeRevue");
				}
			}
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // With no subscriber attached, notification is skipped entirely.
            if ((this.PropertyChanging != null))
            {
                // Every call reuses one static args object with an empty property name, so
                // subscribers learn that a change is coming but not which property.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Unlike the Changing event, a new args object is built each time so the actual
                // property name is passed on.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by all instances of this class and read only by SendPropertyChanging.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
