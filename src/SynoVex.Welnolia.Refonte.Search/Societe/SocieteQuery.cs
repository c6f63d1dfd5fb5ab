/*
 * Holds the criteria for a company search: free-text fields, a start-date range kept as text, two
 * plain flags, three nullable flags, and sets of ids and facet references. The default constructor
 * gives every collection an empty HashSet, so callers can add to them straight away. The copy
 * constructor runs the base copy first, then rebuilds each collection as a new set and copies each
 * scalar value. Clone wraps that copy constructor, so code that only knows IQueryBase still gets
 * an independent SocieteQuery.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.Search.Societe
{
    /// <summary>
    /// Search criteria for companies, with facet values chosen for distributor and wholesaler
    /// breakdowns.
    /// </summary>
    [DataContract()]
    public class SocieteQuery : QueryBase
    {
        /// <summary>
        /// Every set starts empty, including the list of following users, which takes nullable ids.
        /// </summary>
        public SocieteQuery()
        {
            this.IdTypeEntite = new HashSet<Byte>();
            this.IdCategorieJuridique = new HashSet<Byte>();
            this.IdFormeJuridique = new HashSet<Int16>();
            this.IdNationalite = new HashSet<Int32>();
            this.IdActiviteDepartementCommercial = new HashSet<Int16>();
            this.IdActiviteCommerciale = new HashSet<Int16>();
            // A HashSet of int? keeps null as an element of its own, so a set holding null and 3
            // has two entries.
            this.IdUtilisateurSuiviPar = new HashSet<int?>();

            // These sets use EntiteReference's own equality to decide whether two references are
            // duplicates.
            this.VentilationIdDiffuseur = new HashSet<EntiteReference>();
            this.VentilationIdDistributeur = new HashSet<EntiteReference>();
        }

        /// <summary>
        /// The copy rebuilds each set so the clone is independent.
        /// </summary>
        public SocieteQuery(SocieteQuery original)
            : base(original)
        {
            // Building a new HashSet from the source drops any repeated values, so a source
            // collection holding 1, 1, 2 becomes the set 1, 2.
            this.IdTypeEntite = new HashSet<Byte>(original.IdTypeEntite);
            this.IdUtilisateurSuiviPar = new HashSet<int?>(original.IdUtilisateurSuiviPar);

            this.VentilationIdDiffuseur = new HashSet<EntiteReference>(original.VentilationIdDiffuseur);
            this.VentilationIdDistributeur = new HashSet<EntiteReference>(original.VentilationIdDistributeur);

            // Strings cannot be changed in place, so copying the reference is enough and does not
            // link the two queries.
            this.Rapide = original.Rapide;
            this.Libelle = original.Libelle;
            this.CnufEditeur = original.CnufEditeur;
            this.IdCategorieJuridique = new HashSet<Byte>(original.IdCategorieJuridique);
            this.IdFormeJuridique = new HashSet<Int16>(original.IdFormeJuridique);
            // The date bounds are copied as raw text, and nothing here parses or checks them.
            this.DateDebutDe = original.DateDebutDe;
            this.DateDebutA = original.DateDebutA;
            this.IdNationalite = new HashSet<Int32>(original.IdNationalite);
            this.CNUF = original.CNUF;
            this.IdentifiantNational = original.IdentifiantNational;
            this.NoCalipse = original.NoCalipse;
            // These two sets are copied like the others, so the clone keeps its own copy even
            // though the property can be reassigned.
            this.IdActiviteDepartementCommercial = new HashSet<Int16>(original.IdActiviteDepartementCommercial);
            this.IdActiviteCommerciale = new HashSet<Int16>(original.IdActiviteCommerciale);
            this.SegmentIsbn = original.SegmentIsbn;
            // The bool and bool? values are value types, so plain assignment gives the clone its
            // own copy.
            this.LimiterAppellationsActives = original.LimiterAppellationsActives;
            this.LimiterAppellationsPassees = original.LimiterAppellationsPassees;
            this.AnnonceurLH = original.AnnonceurLH;
            this.RecenseWelnolia = original.RecenseWelnolia;
            this.PerimetreWelnolia = original.PerimetreWelnolia;
            this.IdExterneVelralor = original.IdExterneVelralor;
        }

        [DataMember]
        public ICollection<Byte> IdTypeEntite { get; private set; }

        /// <summary>
        /// Nullable ids, so a null entry can be part of the filter alongside real user ids.
        /// </summary>
        [DataMember]
        public ICollection<int?> IdUtilisateurSuiviPar { get; private set; }

        [DataMember()]
        public ICollection<EntiteReference> VentilationIdDiffuseur { get; set; }
        
        [DataMember()]
        public ICollection<EntiteReference> VentilationIdDistributeur { get; set; }

        /// <summary>
        /// Free-text quick search, held apart from the field-by-field criteria.
        /// </summary>
        [DataMember]
        public String Rapide { get; set; }
        
        [DataMember]
        public String Libelle { get; set; }

        [DataMember]
        public String CnufEditeur { get; set; }

        [DataMember]
        public ICollection<Byte> IdCategorieJuridique { get; private set; }

        [DataMember]
        public ICollection<Int16> IdFormeJuridique { get; private set; }

        /// <summary>
        /// The range is held as strings, so its format is whatever the caller supplies.
        /// </summary>
        [DataMember]
        public String DateDebutDe { get; set; }

        [DataMember]
        public String DateDebutA { get; set; }

        [DataMember]
        public ICollection<Int32> IdNationalite { get; private set; }

        [DataMember]
        public String CNUF { get; set; }

        [DataMember]
        public String IdentifiantNational { get; set; }

        [DataMember]
        public String NoCalipse { get; set; }

        /// <summary>
        /// Unlike the other sets, these two have public setters, so they can be null after
        /// assignment and the copy constructor then throws.
        /// </summary>
        [DataMember]
        public ICollection<Int16> IdActiviteDepartementCommercial { get; set; }

        [DataMember]
        public ICollection<Int16> IdActiviteCommerciale { get; set; }

        [DataMember]
        public String SegmentIsbn { get; set; }

        /// <summary>
        /// These two flags are set independently and both start false.
        /// </summary>
        [DataMember]
        public bool LimiterAppellationsActives { get; set; }

        [DataMember]
        public bool LimiterAppellationsPassees { get; set; }

        /// <summary>
        /// These nullable flags start as null, which is a third state apart from true and false.
        /// </summary>
        [DataMember]
        public bool? AnnonceurLH { get; set; }

        [DataMember]
        public bool? RecenseWelnolia { get; set; }

        [DataMember]
        public bool? PerimetreWelnolia { get; set; }

        [DataMember]
        public string IdExterneVelralor { get; set; }



        /// <summary>
        /// Returns an independent copy through the copy constructor.
        /// </summary>
        public override IQueryBase Clone()
        {
            // The copy constructor takes care of the base criteria, every set and every scalar
            // value, so this method adds no steps of its own.
            return new SocieteQuery(this);
        }
    }
}
