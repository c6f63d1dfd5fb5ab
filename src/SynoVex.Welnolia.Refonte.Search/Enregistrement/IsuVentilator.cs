/*
 * Carries the facet counts for an ISU search as a serializable data contract. Each facet is a list
 * of CountedId<T> entries, and several facets use IdLibelle<int> as their key type. Unlike
 * EnregistrementVentilator, it has no per-facet totals, only the overall TotalCount.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Enregistrement
{
    [DataContract]
    public class IsuVentilator
    {
        /// <summary>
        /// Every one of the fourteen facet lists starts empty here, so callers can add to any of
        /// them directly.
        /// </summary>
        public IsuVentilator()
        {
            IdTypeLot = new List<CountedId<byte>>();
            IdCategorieLot = new List<CountedId<byte>>();
            IdLot = new List<CountedId<int>>();
            UtilisateurCreationLot = new List<CountedId<IdLibelle<int>>>();
            UtilisateurRedacteur = new List<CountedId<IdLibelle<int>>>();
            UtilisateurScan = new List<CountedId<IdLibelle<int>>>();
            DateLivraisonPrevue = new List<CountedId<DateTime>>();
            IdIndicateurAvancement = new List<CountedId<byte>>();
            IdTypeRejet = new List<CountedId<byte>>();
            RaisonInaccessibilité = new List<CountedId<RaisonInaccessibilité>>();
            Distributeur = new List<CountedId<IdLibelle<int>>>();
            Plateforme = new List<CountedId<string>>();
            Marque = new List<CountedId<IdLibelle<int>>>();
            PNB = new List<CountedId<bool>>();
        }

        /// <summary>
        /// Sets only TotalCount, so every facet list is null on an instance built this way.
        /// </summary>
        public IsuVentilator(int totalCount)
        {
            TotalCount = totalCount;
        }

        /// <summary>
        /// Settable only through the int constructor or by the serializer. The parameterless
        /// constructor leaves it at 0.
        /// </summary>
        [DataMember]
        public int TotalCount { get; private set; }

        [DataMember]
        public IList<CountedId<byte>> IdTypeLot { get; set; }

        [DataMember]
        public IList<CountedId<byte>> IdCategorieLot { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdLot { get; set; }

        [DataMember]
        public IList<CountedId<IdLibelle<int>>> UtilisateurCreationLot { get; set; }

        [DataMember]
        public IList<CountedId<IdLibelle<int>>> UtilisateurRedacteur { get; set; }

        [DataMember]
        public IList<CountedId<IdLibelle<int>>> UtilisateurScan { get; set; }

        [DataMember]
        public IList<CountedId<DateTime>> DateLivraisonPrevue { get; set; }

        [DataMember]
        public IList<CountedId<byte>> IdIndicateurAvancement { get; set; }

        [DataMember]
        public IList<CountedId<byte>> IdTypeRejet { get; set; }

        [DataMember]
        public IList<CountedId<RaisonInaccessibilité>> RaisonInaccessibilité { get; set; }

        [DataMember]
        public IList<CountedId<IdLibelle<int>>> Distributeur { get; set; }
        
        [DataMember]
        public IList<CountedId<string>> Plateforme { get; set; }

        [DataMember]
        public IList<CountedId<IdLibelle<int>>> Marque { get; set; }

        [DataMember]
        public IList<CountedId<bool>> PNB { get; set; }
    }
}
