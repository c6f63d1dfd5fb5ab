/*
 * Carries the facet breakdown of a record search over an automatic feed: each list pairs a value
 * of one category (batch, availability, brand, user, planned delivery date and so on) with a
 * count, and TotalCount gives the overall number. The two constructors are alternatives, not
 * steps: the parameterless one creates empty lists and leaves TotalCount at 0, while the other
 * sets TotalCount and creates no list at all. Instances received through data contract
 * deserialization run neither constructor and hold only what was sent.
 */
namespace SynoVex.Welnolia.Refonte.Search.FluxAuto
{
    using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class FluxAutoEnregistrementVentilator
    {
        /// <summary>
        /// Distributeur and RaisonInaccessibilité are not created here, so they stay null until
        /// assigned; every other list starts empty.
        /// </summary>
        public FluxAutoEnregistrementVentilator()
        {
            this.IdLot = new List<CountedId<int>>();
            this.IdDisponibilite = new List<CountedId<byte>>();
            this.DateParution = new List<CountedId<string>>();
            this.HasTDM = new List<CountedId<bool>>();
            this.HasCouverture = new List<CountedId<bool>>();
            this.HasCommunication = new List<CountedId<bool>>();
            this.IdMarque = new List<CountedId<IdLibelle<int>>>();
            this.IdTypeLot = new List<CountedId<byte>>();
            this.UtilisateurCreationLot = new List<CountedId<IdLibelle<int>>>();
            this.UtilisateurRedacteur = new List<CountedId<IdLibelle<int>>>();
            this.UtilisateurScan = new List<CountedId<IdLibelle<int>>>();
            this.DateLivraisonPrevue = new List<CountedId<DateTime>>();
            this.IdIndicateurAvancement = new List<CountedId<byte>>();
            this.IdTypeRejet = new List<CountedId<byte>>();
            this.Plateforme = new List<CountedId<string>>();
            this.Marque = new List<CountedId<IdLibelle<int>>>();
            this.PNB = new List<CountedId<bool>>();
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so every list property is null
        /// afterwards and must be assigned before items are added.
        /// </summary>
        public FluxAutoEnregistrementVentilator(int totalCount)
        {
            this.TotalCount = totalCount;
        }

        /// <summary>
        /// Settable only by the count constructor or by deserialization; after the parameterless
        /// constructor it is 0.
        /// </summary>
        [DataMember()]
        public int TotalCount { get; private set; }

        [DataMember()]
        public IList<CountedId<int>> IdLot { get; set; }

        [DataMember()]
        public IList<CountedId<byte>> IdDisponibilite { get; set; }

        [DataMember()]
        public IList<CountedId<string>> DateParution { get; set; }

        [DataMember()]
        public IList<CountedId<bool>> HasTDM { get; set; }

        [DataMember()]
        public IList<CountedId<bool>> HasCouverture { get; set; }

        [DataMember()]
        public IList<CountedId<bool>> HasCommunication { get; set; }

        [DataMember()]
        public IList<CountedId<IdLibelle<int>>> IdMarque { get; set; }

        [DataMember()]
        public IList<CountedId<string>> Distributeur { get; set; }

        [DataMember()]
        public IList<CountedId<RaisonInaccessibilité>> RaisonInaccessibilité { get; set; }

        [DataMember()]
        public IList<CountedId<byte>> IdTypeLot { get; set; }

        [DataMember()]
        public IList<CountedId<IdLibelle<int>>> UtilisateurCreationLot { get; set; }

        [DataMember()]
        public IList<CountedId<IdLibelle<int>>> UtilisateurRedacteur { get; set; }

        [DataMember()]
        public IList<CountedId<IdLibelle<int>>> UtilisateurScan { get; set; }

        [DataMember()]
        public IList<CountedId<DateTime>> DateLivraisonPrevue { get; set; }

        [DataMember()]
        public IList<CountedId<byte>> IdIndicateurAvancement { get; set; }

        [DataMember()]
        public IList<CountedId<byte>> IdTypeRejet { get; set; }

        [DataMember()]
        public IList<CountedId<string>> Plateforme { get; set; }

        [DataMember()]
        public IList<CountedId<IdLibelle<int>>> Marque { get; set; }

        [DataMember()]
        public IList<CountedId<bool>> PNB { get; set; }
    }
}
