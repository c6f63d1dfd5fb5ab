using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    /// <summary>
    /// Carries changes since a previous version; when IsInitial is true the receiver reloads
    /// everything instead of applying the deltas.
    /// </summary>
    [DataContract]
    public class DeltaList<T>
    {
        /// <summary>
        /// List starts empty so a freshly built delta can be appended to without a null check.
        /// </summary>
        public DeltaList()
        {
            List = new List<DeltaItem<T>>();
        }

        /// <summary>
        /// True si et seulement si on souhaite recharger toutes les données
        /// </summary>
        [DataMember]
        public bool IsInitial { get; set; }

        /// <summary>
        /// Le numéro de version de la reception précédente
        /// </summary>
        [DataMember]
        public long Version { get; set; }

        /// <summary>
        /// La liste des items ajoutés, supprimés ou modifiés
        /// </summary>
        [DataMember]
        public List<DeltaItem<T>> List { get; set; }
    }
}
