/*
 * One batch state change for subject headings: a single Etat target and separate id collections
 * for each kind of heading. Any collection may be null or empty.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataContracts.Matiere
{
    [DataContract]
    public class ModificationGroupee
    {
        /// <summary>
        /// Typed as the Etat enum despite the Id prefix; one value covers every id in the request.
        /// </summary>
        [DataMember]
        public Etat IdEtat { get; set; }
        [DataMember]
        public ICollection<int> IdsMatiere { get; set; }
        [DataMember]
        public ICollection<int> IdsNomCommun { get; set; }
        [DataMember]
        public ICollection<int> IdsGenreForme { get; set; }
        [DataMember]
        public ICollection<int> IdsGeographique { get; set; }
        [DataMember]
        public ICollection<int> IdsChronologique { get; set; }
        [DataMember]
        public ICollection<int> IdsOeuvre { get; set; }
        [DataMember]
        public ICollection<int> IdsSerie { get; set; }
        [DataMember]
        public ICollection<int> IdsCollectivite { get; set; }
        [DataMember]
        public ICollection<int> IdsPersonne { get; set; }
    }
}
