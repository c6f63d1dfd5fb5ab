/*
 * Descriptive data of one work: media, ISTC, publication dates kept as strings, original and
 * initial language ids, literary prizes, summary, flags and an identical-work summary. Only
 * ServerCreate builds it, through a private constructor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre
{
    [DataContract]
    public class OeuvreSignaletique : DomainBase
    {
        [DataMember]
        public int IdOeuvre { get; private set; }

        [DataMember]
        public short IdMedia { get; set; }

        [DataMember]
        public string ISTC { get; set; }

        /// <summary>
        /// Plain strings, so no date format is enforced here.
        /// </summary>
        [DataMember]
        public string Date1erePublication { get; set; }

        [DataMember]
        public string DateFinPublication { get; set; }

        [DataMember]
        public IList<short> IdsLangueOriginale { get; set; }

        [DataMember]
        public IList<short> IdsLangueInitiale { get; set; }

        [DataMember]
        public bool PremierRoman { get; set; }

        /// <summary>
        /// The constructor creates this list empty, and only deserialization can replace it, so
        /// callers add prizes to this list rather than assigning a new one.
        /// </summary>
        [DataMember]
        public IList<OeuvrePrixLitteraire> PrixLitteraireObtenuList { get; private set; }

        [DataMember]
        public string Resume { get; set; }

        [DataMember]
        public bool HorsSerie { get; set; }

        [DataMember]
        public bool UniformeTextuelle { get; set; }

        [DataMember]
        public OeuvreSummaryData OeuvreIdentique { get; set; }

        public static OeuvreSignaletique ServerCreate(int idOeuvre)
        {
            return new OeuvreSignaletique(idOeuvre);
        }

        private OeuvreSignaletique(int idOeuvre)
        {
            IdOeuvre = idOeuvre;
            PrixLitteraireObtenuList = new List<OeuvrePrixLitteraire>();
        }
    }
}
