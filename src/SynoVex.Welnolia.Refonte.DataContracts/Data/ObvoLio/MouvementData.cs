/*
 * Extends MouvementListData with the Unimarc text of one movement. The id is passed to the base,
 * which already sets IdMouvement.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio
{
    [DataContract]
    public class MouvementData : MouvementListData
    {
        public MouvementData(int idMouvement) : base(idMouvement)
        {
            this.IdMouvement = idMouvement;
        }

        [DataMember]
        public string Unimarc { get; set; }
    }
}
