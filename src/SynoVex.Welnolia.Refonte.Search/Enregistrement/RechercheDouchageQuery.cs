/*
 * Describes the filter for a "douchage" search on top of QueryBase. Each Ventilation* property
 * holds at most one selected value for a facet, with null meaning no filter on it. The fourteen
 * properties match, by name, the fourteen facet lists of RechercheDouchageVentilator. Clone
 * rebuilds the query through the copy constructor.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Enregistrement
{
    [DataContract]
    public class RechercheDouchageQuery : QueryBase
    {
        public RechercheDouchageQuery() { }

        /// <summary>
        /// base(original) runs first to copy the inherited state, then this class's own filters are
        /// copied. Every copied property is a value type, a nullable value or a string, so the copy
        /// shares nothing mutable with the source. Any new Ventilation* property must also be added
        /// here, or Clone will drop it.
        /// </summary>
        public RechercheDouchageQuery(RechercheDouchageQuery original) : base(original)
        {
            VentilationIdFlux = original.VentilationIdFlux;
            VentilationMarque = original.VentilationMarque;
            VentilationDistributeur = original.VentilationDistributeur;
            VentilationSource = original.VentilationSource;
            VentilationDateParution = original.VentilationDateParution;
            VentilationIdDisponibilité = original.VentilationIdDisponibilité;
            VentilationCollection = original.VentilationCollection;
            VentilationIdNiveauComplétude = original.VentilationIdNiveauComplétude;
            VentilationLivreEnMain = original.VentilationLivreEnMain;
            VentilationCouverture = original.VentilationCouverture;
            VentilationQuatrièmeCouverture = original.VentilationQuatrièmeCouverture;
            VentilationTDM = original.VentilationTDM;
            VentilationIdUtilisateurCRE = original.VentilationIdUtilisateurCRE;
            VentilationLotOuvert = original.VentilationLotOuvert;
        }

        [DataMember]
        public byte? VentilationIdFlux { get; set; }

        [DataMember]
        public string VentilationMarque { get; set; }

        [DataMember]
        public string VentilationDistributeur { get; set; }

        [DataMember]
        public string VentilationSource { get; set; }

        [DataMember]
        public DateTime? VentilationDateParution { get; set; }

        [DataMember]
        public byte? VentilationIdDisponibilité { get; set; }

        [DataMember]
        public string VentilationCollection { get; set; }

        [DataMember]
        public byte? VentilationIdNiveauComplétude { get; set; }

        [DataMember]
        public string VentilationLotOuvert { get; set; }

        [DataMember]
        public bool? VentilationLivreEnMain { get; set; }

        [DataMember]
        public bool? VentilationCouverture { get; set; }

        [DataMember]
        public bool? VentilationQuatrièmeCouverture { get; set; }

        [DataMember]
        public bool? VentilationTDM { get; set; }

        [DataMember]
        public int? VentilationIdUtilisateurCRE { get; set; }

        /// <summary>
        /// Overrides the base Clone so the result keeps its concrete type and these facet filters.
        /// </summary>
        public override IQueryBase Clone()
        {
            return new RechercheDouchageQuery(this);
        }
    }
}
