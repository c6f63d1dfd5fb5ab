/*
 * Reports that a batch edit was refused for one record, giving the record id and a CauseRejet
 * value, both set by the constructor and both serialized.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Enregistrement
{
    [DataContract]
    public class ModificationGroupeeRejet
    {
        /// <summary>
        /// Members have no explicit values, so they are numbered from 0 in declaration order.
        /// Inserting one shifts the numbers of every member after it.
        /// </summary>
        public enum CauseRejet
        {
            MultiMarchéFrançais,
            MultiEANSansMarché,
            MultiDistributeur,
            MultiPrix,
            MultiTVA,
            UniquePrixNonVente,
            PasDePrix,
            APSurLivreEnMain,
            APSurLDS,
            EmbargoResumeImpossible,
            FluxAuto
        }

        public ModificationGroupeeRejet(int idEnregistrement, CauseRejet cause)
        {
            IdEnregistrement = idEnregistrement;
            Cause = cause;
        }

        [DataMember]
        public int IdEnregistrement { get; set; }

        [DataMember]
        public CauseRejet Cause { get; set; }
    }
}
