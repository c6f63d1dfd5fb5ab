/*
 * Carries a grouped change for the series listed in IdsSerie: three Change flags, each paired with
 * the state, status or category value it accompanies.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataContracts.Serie
{
    /// <summary>
    /// Modification groupée de séries
    /// </summary>
    [DataContract]
    public class ModificationGroupee
    {
        [DataMember]
        public bool ChangeEtat { get; set; }

        [DataMember]
        public bool ChangeStatut { get; set; }

        [DataMember]
        public bool ChangeCategorie { get; set; }

        [DataMember]
        public Etat IdEtat { get; set; }

        [DataMember]
        public Statut IdStatut { get; set; }

        /// <summary>
        /// Category is a raw byte, while state and status use the Etat and Statut types.
        /// </summary>
        [DataMember]
        public byte IdCategorie { get; set; }

        [DataMember]
        public ICollection<int> IdsSerie { get; set; }
    }
}
