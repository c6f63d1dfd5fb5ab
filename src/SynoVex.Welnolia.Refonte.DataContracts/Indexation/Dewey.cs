/*
 * Dewey reference entry extending IdCodeLibelle<int> with NotationGeographique, OeuvreOuCritique
 * and Indexable flags plus a Note string, all set only through the constructor.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class Dewey : IdCodeLibelle<int>
    {        
        /// <summary>
        /// Note is stored exactly as passed, so it may be null.
        /// </summary>
        public Dewey(int id, string code, string libelle, bool notationGeographique, bool oeuvreOuCritique, bool indexable, string note) 
            : base(id, code, libelle)
        {
            NotationGeographique = notationGeographique;
            OeuvreOuCritique = oeuvreOuCritique;
            Indexable = indexable;
            Note = note;
        }
        [DataMember]
        public bool NotationGeographique { get; private set; }
        [DataMember]
        public bool OeuvreOuCritique { get; private set; }
        [DataMember]
        public bool Indexable { get; private set; }
        [DataMember]
        public string Note { get; private set; }
    }
}
