/*
 * Breakdown of import movement results into counts per supplier, state, file, brand, format and
 * PNB flag, alongside a total count.
 */
namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    using SynoVex.Welnolia.Refonte.DataContracts;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class MouvementVentilateur
    {

        /// <summary>
        /// Marque is not created here and stays null until assigned; the other lists start empty
        /// and TotalCount at 0.
        /// </summary>
        public MouvementVentilateur()
        {
            this.Fournisseur = new List<CountedId<Constants.Systeme.Fournisseur>>();
            this.Etat = new List<CountedId<byte>>();
            this.Fichier = new List<CountedId<int>>();
            this.Format = new List<CountedId<short>>();
            this.PNB = new List<CountedId<bool>>();
        }

        /// <summary>
        /// Sets only TotalCount and leaves every list null, since it does not chain to the
        /// parameterless constructor.
        /// </summary>
        public MouvementVentilateur(int totalCount)
        {
            this.TotalCount = totalCount;
        }

        [DataMember()]
        public int TotalCount { get; private set; }

        [DataMember()]
        public IList<CountedId<Constants.Systeme.Fournisseur>> Fournisseur { get; set; }

        [DataMember()]
        public IList<CountedId<byte>> Etat { get; set; }

        [DataMember()]
        public IList<CountedId<int>> Fichier { get; set; }

        [DataMember()]
        public IList<CountedId<string>> Marque { get; set; }

        [DataMember()]
        public IList<CountedId<short>> Format { get; set; }

        [DataMember()]
        public IList<CountedId<bool>> PNB { get; set; }
        
    }
}
