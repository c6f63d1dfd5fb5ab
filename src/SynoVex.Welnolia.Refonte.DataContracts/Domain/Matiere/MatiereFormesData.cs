/*
 * Container for the forms of one subject authority, with its id, a category id and a territorial
 * flag.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere
{
    /// <summary>
    /// Subject authority forms, kept as separate WelnoliaMetier-side and ObvoLio-side sets: one
    /// accepted form, plus lists of rejected and parallel forms for each side.
    /// </summary>
    [DataContract]
    public class MatiereFormesData : DomainBase
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public byte IdCategorie { get; set; }

        [DataMember]
        public FormeBaseData FormeAutoriteWelnolia { get; set; }

        [DataMember]
        public FormeBaseData FormeAutoriteObvoLio { get; set; }

        [DataMember]
        public IList<FormeBaseData> FormesRejeteesWelnolia { get; set; }

        [DataMember]
        public IList<FormeBaseData> FormesRejeteesObvoLio { get; set; }

        [DataMember]
        public IList<FormeBaseData> FormesParallelesWelnolia { get; set; }

        [DataMember]
        public IList<FormeBaseData> FormesParallelesObvoLio { get; set; }

        [DataMember]
        public bool IsTerritoriale { get; set; }

        /// <summary>
        /// Starts all four lists empty so forms can be added at once, but leaves both accepted
        /// forms null. DataContractSerializer does not run this constructor, so a deserialized
        /// instance holds only what the payload carried, and a missing list stays null.
        /// </summary>
        public MatiereFormesData()
            : base()
        {
            FormesRejeteesWelnolia = new List<FormeBaseData>();
            FormesRejeteesObvoLio = new List<FormeBaseData>();
            FormesParallelesWelnolia = new List<FormeBaseData>();
            FormesParallelesObvoLio = new List<FormeBaseData>();
        }
    }
}
