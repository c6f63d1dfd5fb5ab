/*
 * One row of a campaign listing per publisher mark. Identity and label come from the
 * EntiteReferenceLibelle base. The class adds the folder id, the follower, segments and a contact
 * link. Nested LotEntry items describe the mark's lots, and PerMarqueData holds per-mark flags and
 * mailing dates. Collections are not initialized, so Segments and Lots are null unless set.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo
{
    /// <summary>
    /// Campaign entry for one publisher mark. The constructor fixes the entity type at TypeEntite.IdMarque (7) on the
    /// base class.
    /// </summary>
    [DataContract]
    public class CampagneEntry : EntiteReferenceLibelle
    {
        public CampagneEntry(int idMarque, string libelle) : base(Constants.Global.TypeEntite.IdMarque, idMarque, libelle)
        { }

        [DataMember]
        public int IdDossier { get; set; }

        /// <summary>
        /// Follower as an int id with a label, not a full entity reference.
        /// </summary>
        [DataMember]
        public IdLibelle<int> SuiviPar { get; set; }

        [DataMember]
        public IList<string> Segments { get; set; }

        /// <summary>
        /// The type is LienContact, nested in LienContactData from the Data.Contact namespace.
        /// </summary>
        [DataMember]
        public LienContactData.LienContact LienContact { get; set; }

        [DataMember]
        public IList<LotEntry> Lots { get; set; }

        [DataMember]
        public PerMarqueData MarqueData { get; set; }

        [DataContract]
        public class LotEntry
        {
            [DataMember]
            public int IdLot { get; set; }

            [DataMember]
            public int Count { get; set; }

            [DataMember]
            public DateTime? DateParution { get; set; }

            [DataMember]
            public bool BeforeDateButoir { get; set; }
        }

        [DataContract]
        public class PerMarqueData
        {
            [DataMember]
            public bool PasDeParution { get; set; }

            [DataMember]
            public bool PasDeReponse { get; set; }

            [DataMember]
            public bool PasDeIndexation { get; set; }

            [DataMember]
            public DateTime? DateMailing { get; set; }

            [DataMember]
            public DateTime? DateRelance { get; set; }
        }
    }
}
