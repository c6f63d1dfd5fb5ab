/*
 * Holds criteria for a search over titles, authors, an EAN string, boolean switches, and sets of
 * ids, sources and suppliers. The class does not derive from QueryBase and has no Clone method.
 * Copies are made by calling the copy constructor directly, which rebuilds each list and set as a
 * new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.Search.RechercheControle
{
    [DataContract()]
    public class RechercheControleQuery
    {

        #region proprietes de recherche
        
        [DataMember]
        public IList<String> Titres { get; set; }

        [DataMember]
        public IList<String> Auteurs { get; set; }

        [DataMember]
        public String Ean { get; set; }

        [DataMember]
        public Boolean OnlyOpp { get; set; }

        /// <summary>
        /// Plain bools default to false, so a new query has all three include switches off until
        /// they are set.
        /// </summary>
        [DataMember]
        public bool IncludeOeuvres { get; set; }

        [DataMember]
        public bool IncludeRevues { get; set; }

        [DataMember]
        public bool IncludeProduits { get; set; }

        [DataMember]
        public bool OnlyNonNumerique { get; set; }


        
        [DataMember]
        public ICollection<Int32> VentilationIdMarque { get; private set; }

        [DataMember]
        public ICollection<Int32> VentilationIdSerie { get; private set; }

        [DataMember]
        public ICollection<Source> SourceCollection { get; set; }

        [DataMember]
        public ICollection<Fournisseur> FournisseurCollection { get; set; }

        #endregion proprietes de recherche
        

        /// <summary>
        /// Titres, Auteurs and Ean are not assigned here, so they stay null.
        /// </summary>
        public RechercheControleQuery()
        {
            VentilationIdMarque = new HashSet<Int32>();
            VentilationIdSerie = new HashSet<Int32>();

            SourceCollection = new HashSet<Source>();
            FournisseurCollection = new HashSet<Fournisseur>();
        }

        public RechercheControleQuery(RechercheControleQuery original)
        {
            // ToList throws on null, and the parameterless constructor leaves both lists null. The
            // original must have both lists assigned before it is copied. Each copy is a new List
            // that holds the same strings.
            this.Titres = original.Titres.ToList();
            this.Auteurs = original.Auteurs.ToList();
            this.Ean = original.Ean;
            this.OnlyOpp = original.OnlyOpp;
            this.IncludeOeuvres = original.IncludeOeuvres;
            this.IncludeRevues = original.IncludeRevues;
            this.IncludeProduits = original.IncludeProduits;
            this.OnlyNonNumerique = original.OnlyNonNumerique;
            // Both constructors create these sets and the setters are private, so they are copied
            // here without a null check.
            this.VentilationIdMarque = new HashSet<Int32>(original.VentilationIdMarque);
            this.VentilationIdSerie = new HashSet<Int32>(original.VentilationIdSerie);

            // A null collection on the original leaves the copy's property null as well.
            if (original.SourceCollection != null)
            {
                SourceCollection = new HashSet<Source>(original.SourceCollection);
            }

            if (original.FournisseurCollection != null)
            {
                FournisseurCollection = new HashSet<Fournisseur>(original.FournisseurCollection);
            }
        }
    }
}
