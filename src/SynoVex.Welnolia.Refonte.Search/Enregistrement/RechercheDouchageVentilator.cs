/*
 * Carries the facet counts for a "douchage" search, with one CountedId<T> list per facet and an
 * overall TotalCount. The facet names match the Ventilation* filters of RechercheDouchageQuery.
 * The parameterless constructor gives empty lists, while the int constructor leaves them null.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Enregistrement
{
    [DataContract]
    public class RechercheDouchageVentilator
    {
        /// <summary>
        /// All fourteen facet lists start empty, so callers can add to any of them without a null
        /// check.
        /// </summary>
        public RechercheDouchageVentilator()
        {
            IdFlux = new List<CountedId<byte>>();
            Marque = new List<CountedId<string>>();
            Distributeur = new List<CountedId<string>>();
            Source = new List<CountedId<string>>();
            // Nullable element types here and on IdDisponibilité and IdUtilisateurCRE allow an
            // entry whose value is null, kept apart from entries that have a value.
            DateParution = new List<CountedId<DateTime?>>();
            IdDisponibilité = new List<CountedId<byte?>>();
            Collection = new List<CountedId<string>>();
            IdNiveauComplétude = new List<CountedId<byte>>();
            LotOuvert = new List<CountedId<string>>();
            LivreEnMain = new List<CountedId<bool>>();
            Couverture = new List<CountedId<bool>>();
            QuatrièmeCouverture = new List<CountedId<bool>>();
            TDM = new List<CountedId<bool>>();
            IdUtilisateurCRE = new List<CountedId<int?>>();
        }

        /// <summary>
        /// Sets only TotalCount. Every facet list stays null, so each list must be assigned before
        /// anything is added to it.
        /// </summary>
        public RechercheDouchageVentilator(int totalCount)
        {
            TotalCount = totalCount;
        }

        [DataMember]
        public int TotalCount { get; private set; }

        [DataMember]
        public IList<CountedId<byte>> IdFlux { get; set; }

        [DataMember]
        public IList<CountedId<string>> Marque { get; set; }

        [DataMember]
        public IList<CountedId<string>> Distributeur { get; set; }

        [DataMember]
        public IList<CountedId<string>> Source { get; set; }

        [DataMember]
        public IList<CountedId<DateTime?>> DateParution { get; set; }

        [DataMember]
        public IList<CountedId<byte?>> IdDisponibilité { get; set; }

        [DataMember]
        public IList<CountedId<string>> Collection { get; set; }

        [DataMember]
        public IList<CountedId<byte>> IdNiveauComplétude { get; set; }

        [DataMember]
        public IList<CountedId<string>> LotOuvert { get; set; }

        [DataMember]
        public IList<CountedId<bool>> LivreEnMain { get; set; }

        [DataMember]
        public IList<CountedId<bool>> Couverture { get; set; }

        [DataMember]
        public IList<CountedId<bool>> QuatrièmeCouverture { get; set; }

        [DataMember]
        public IList<CountedId<bool>> TDM { get; set; }

        [DataMember]
        public IList<CountedId<int?>> IdUtilisateurCRE { get; set; }
    }
}
