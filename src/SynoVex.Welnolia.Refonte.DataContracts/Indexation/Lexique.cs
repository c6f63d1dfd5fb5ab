/*
 * Defines two id and label contracts. ChampSemantique exposes IdMotCle as a public field that its
 * constructor leaves null. MotCle takes only id and label in its constructor, so its other members
 * keep default values until a caller sets them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class ChampSemantique : IdLibelle<short>
    {
        [DataMember]
        public IList<int> IdMotCle;
        public ChampSemantique(short id, string libelle)
            : base(id, libelle)
        {

        }
    }

    [DataContract]
    public class MotCle : IdLibelle<int>
    {
        public MotCle(int id, string libelle)
            : base(id, libelle)
        {

        }
        [DataMember]
        public short IdChampSemantique { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public IList<string> TermeRejete { get; set; }
        [DataMember]
        public IList<int> IdMotCleLie { get; set; }
        [DataMember]
        public byte IdEtat { get; set; }
    }
}
