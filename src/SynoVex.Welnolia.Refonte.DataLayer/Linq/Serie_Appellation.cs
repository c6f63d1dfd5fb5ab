/*
 * Maps one row of the Serie.Appellation table for LINQ to SQL: a title given to a series, with its
 * type, a start and end date, and optional variant titles stored as XML. Column setters raise
 * PropertyChanging and PropertyChanged around real changes. The two foreign keys, IdSerie and
 * IdTypeAppellation, each pair with an EntityRef whose setter keeps the parent collection and the
 * raw key in step. Helper methods turn the Titre and Variante XML into strings or a TitreDetails
 * object through title utilities from other namespaces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [Table(Name = "Serie.Appellation")]
    public class Serie_Appellation : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared empty-name argument serves every PropertyChanging raise, so listeners are not
        /// told which property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _IdSerie;

        private byte _IdTypeAppellation;

        /// <summary>
        /// Title stored as an XML column and read by GetTitre and GetTitreDetails; it may be null
        /// because the column allows it.
        /// </summary>
        private XElement _Titre;

        /// <summary>
        /// Dates are kept as text of at most ten characters and are not parsed here.
        /// </summary>
        private string _DateDebut;

        private string _DateFin;

        private XElement _Variante;

        private EntityRef<Serie_Fiche> _Serie_Fiche;

        private EntityRef<Serie_TypeAppellation> _Serie_TypeAppellation;

        /// <summary>
        /// Builds a flat string from a title element by appending, in order, the "tr" child through
        /// ObvoLioFormeUtils.AppendArticle, then the "l" child, then each "st" child prefixed by "
        /// : ". For example, with no "tr", an "l" of "Saga" and two "st" children "Tome" and "Fin",
        /// the result is "Saga : Tome : Fin".
        /// </summary>
        [Obsolete]
        public static string TitleToString(XElement t, TitreFormat titreFormat)
        {
            // A missing title yields an empty string rather than throwing.
            if (t == null) return string.Empty;
            var res = new StringBuilder(string.Empty);

            // Only the first "tr" and first "l" children are used; either may be absent and is
            // then skipped.
            var tr = t.Element("tr");
            if (tr != null) ObvoLioFormeUtils.AppendArticle(res, tr.Value);

            var l = t.Element("l");
            if (l != null) res.Append(l.Value);

            // Every "st" child is appended in document order, each one preceded by the separator.
            var sts = t.Elements("st");
            foreach (var st in sts)
            {
                res.Append(" : ");
                res.Append(st.Value);
            }

            return res.ToString();
        }

        /// <summary>
        /// Returns one normalized string per variant title; the list is empty when Variante is null
        /// or holds no "t" elements.
        /// </summary>
        public ICollection<string> GetVariantes(TitreFormat titreFormat)
        {
            var res = new List<string>();
            var varXml = this.Variante;
            if (varXml != null)
            {
                // Descendants finds "t" elements at any depth under the variant root, not just
                // direct children.
                var titres = varXml.Descendants("t");
                foreach (var titre in titres)
                {
                    var titreD = TitreCalipseUtils.SingleTitreFromXml(titre);
                    res.Add(titreD.TitreNorme());
                }
            }
            return res;
        }

        /// <summary>
        /// The language id passed by reference starts at 0, and whatever value the call leaves in
        /// it is dropped, so only the normalized title text is returned.
        /// </summary>
        public string GetTitre(TitreFormat titreFormat)
        {
            int idLangue = 0;
            return this.Titre.TitreNormeFromTitreDetailsXml(ref idLangue);
        }


        /// <summary>
        /// Parses the Titre XML into a TitreDetails object, passing false as the conversion flag.
        /// </summary>
        public TitreDetails GetTitreDetails() 
        {
            return this.Titre.TitreDetailsFromXml(false);
        }

        public Serie_Appellation()
        {
            this._Serie_Fiche = default(EntityRef<Serie_Fiche>);
            this._Serie_TypeAppellation = default(EntityRef<Serie_TypeAppellation>);
        }

        [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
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
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(Storage = "_IdSerie", DbType = "Int NOT NULL")]
        public int IdSerie
        {
            get
            {
                return this._IdSerie;
            }
            set
            {
                if ((this._IdSerie != value))
                {
                    // A raw series key change is refused while a Serie_Fiche object is attached,
                    // because the two would then name different series.
                    if (this._Serie_Fiche.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdSerie = value;
                    this.SendPropertyChanged("IdSerie");
                }
            }
        }

        [Column(Storage = "_IdTypeAppellation", DbType = "TinyInt NOT NULL")]
        public byte IdTypeAppellation
        {
            get
            {
                return this._IdTypeAppellation;
            }
            set
            {
                if ((this._IdTypeAppellation != value))
                {
                    // Same guard for the byte type key once Serie_TypeAppellation is loaded or
                    // assigned.
                    if (this._Serie_TypeAppellation.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTypeAppellation = value;
                    this.SendPropertyChanged("IdTypeAppellation");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never keeps this XML column out of LINQ to SQL's optimistic concurrency
        /// comparison on update.
        /// </summary>
        [Column(Storage = "_Titre", DbType = "Xml", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
        public XElement Titre
        {
            get
            {
                return this._Titre;
            }
            set
            {
                // XElement has no value equality, so this compares references: assigning a
                // different element with identical content still counts as a change.
                if ((this._Titre != value))
                {
                    this.SendPropertyChanging();
                    this._Titre = value;
                    this.SendPropertyChanged("Titre");
                }
            }
        }

        /// <summary>
        /// Declared non-null in the database, but the setter accepts null and only compares for
        /// change.
        /// </summary>
        [Column(Storage = "_DateDebut", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
        public string DateDebut
        {
            get
            {
                return this._DateDebut;
            }
            set
            {
                if ((this._DateDebut != value))
                {
                    this.SendPropertyChanging();
                    this._DateDebut = value;
                    this.SendPropertyChanged("DateDebut");
                }
            }
        }

        [Column(Storage = "_DateFin", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
        public string DateFin
        {
            get
            {
                return this._DateFin;
            }
            set
            {
                if ((this._DateFin != value))
                {
                    this.SendPropertyChanging();
                    this._DateFin = value;
                    this.SendPropertyChanged("DateFin");
                }
            }
        }

        [Column(Storage = "_Variante", DbType = "Xml", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
        public XElement Variante
        {
            get
            {
                return this._Variante;
            }
            set
            {
                if ((this._Variante != value))
                {
                    this.SendPropertyChanging();
                    this._Variante = value;
                    this.SendPropertyChanged("Variante");
                }
            }
        }

        /// <summary>
        /// Unlike the other associations, the parent key here is Serie_Fiche.IdSerie rather than an
        /// Id column, so the key copied on assignment comes from IdSerie.
        /// </summary>
        [Association(Name = "FK_Appellation_Serie", Storage = "_Serie_Fiche", ThisKey = "IdSerie", OtherKey = "IdSerie", IsForeignKey = true)]
        public Serie_Fiche Serie_Fiche
        {
            get
            {
                return this._Serie_Fiche.Entity;
            }
            set
            {
                Serie_Fiche previousValue = this._Serie_Fiche.Entity;
                // Runs also when the value is unchanged but the reference was never loaded or set,
                // so assigning null to a new row marks it assigned.
                if (((previousValue != value)
                            || (this._Serie_Fiche.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing the reference before Remove makes any callback from the old
                        // series' collection that re-assigns null a no-op.
                        this._Serie_Fiche.Entity = null;
                        previousValue.Serie_Appellation.Remove(this);
                    }
                    this._Serie_Fiche.Entity = value;
                    if ((value != null))
                    {
                        value.Serie_Appellation.Add(this);
                        // Written to the field directly, since the IdSerie setter would throw with
                        // the reference assigned. A series with IdSerie 15 gives IdSerie 15 here,
                        // and null gives 0.
                        this._IdSerie = value.IdSerie;
                    }
                    else
                    {
                        this._IdSerie = default(int);
                    }
                    this.SendPropertyChanged("Serie_Fiche");
                }
            }
        }

        [Association(Name = "FK_Appellation_TypeAppellation", Storage = "_Serie_TypeAppellation", ThisKey = "IdTypeAppellation", OtherKey = "Id", IsForeignKey = true)]
        public Serie_TypeAppellation Serie_TypeAppellation
        {
            get
            {
                return this._Serie_TypeAppellation.Entity;
            }
            set
            {
                Serie_TypeAppellation previousValue = this._Serie_TypeAppellation.Entity;
                if (((previousValue != value)
                            || (this._Serie_TypeAppellation.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Serie_TypeAppellation.Entity = null;
                        previousValue.Serie_Appellation.Remove(this);
                    }
                    this._Serie_TypeAppellation.Entity = value;
                    if ((value != null))
                    {
                        value.Serie_Appellation.Add(this);
                        // Copies the type's Id into the byte key; the cast-free assignment
                        // requires Serie_TypeAppellation.Id to fit a byte.
                        this._IdTypeAppellation = value.Id;
                    }
                    else
                    {
                        this._IdTypeAppellation = default(byte);
                    }
                    this.SendPropertyChanged("Serie_TypeAppellation");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before each field write, and does nothing without subscribers; it is virtual so
        /// derived classes can intercept notifications.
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
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
