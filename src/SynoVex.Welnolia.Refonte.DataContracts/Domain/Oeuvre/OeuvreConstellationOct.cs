/*
 * Links an OCT work to the works it contains, and carries a server-filled lookup of their list
 * data plus a _HasEnregistrements flag.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre
{
    [DataContract]
    public class OeuvreConstellationOct : DomainBase
    {
        [DataMember]
        public int IdOeuvreOct { get; private set; }

        [DataMember]
        public IList<int> IdOeuvreContenueList { get; set; }

        [DataMember]
        public bool CreateNewOct { get; set; }

        /// <summary>
        /// Drops the lookup dictionary so that an update carries only the id list and CreateNewOct
        /// with data; _HasEnregistrements is left as is.
        /// </summary>
        public override void PrepareForUpdate()
        {
            _OeuvreListDataDict = null;
        }

        public static OeuvreConstellationOct ServerCreate(int idOeuvre)
        {
            return new OeuvreConstellationOct(idOeuvre);
        }

        private OeuvreConstellationOct(int idOeuvreOct)
        {
            IdOeuvreOct = idOeuvreOct;
        }

        [DataMember]
        public IDictionary<int, OeuvreListData> _OeuvreListDataDict { get; set; }

        [DataMember]
        public bool _HasEnregistrements { get; set; }
    }
}
