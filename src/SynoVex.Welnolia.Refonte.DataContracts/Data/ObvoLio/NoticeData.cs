/*
 * Groups the movements of one notice id. IdNotice and IdDernierMouvement are public fields rather
 * than properties, and the data contract serializes them all the same. Mouvements starts empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio
{
    [DataContract]
    public class NoticeData
    {
        public NoticeData(string idNotice)
        {
            this.IdNotice = idNotice;
            this.Mouvements = new List<MouvementData>();
        }

        [DataMember]
        public string IdNotice;

        [DataMember]
        public List<MouvementData> Mouvements { get; set; }

        [DataMember]
        public int? IdDernierMouvement;
    }
}
