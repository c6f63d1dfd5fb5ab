/*
 * Carries serializable data for one IdDepartementEditorial: appellations, a start date kept as a
 * string, CnufEditeur and two comments. The private constructor means instances come only from
 * ServerCreate.
 */
using SynoVex.Welnolia.Refonte.Constants.Societe;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique
{
    [DataContract]
    public class DepartementEditorialSignaletique : DomainBase
    {
        [DataMember]
        public int IdDepartementEditorial { get; private set; }
        [DataMember]
        public IList<Societe.Appellation> AppellationList { get; set; }

        [DataMember]
        public string DateDebut { get; set; }

        [DataMember]
        public string CnufEditeur { get; set; }

        [DataMember]
        public string Commentaire { get; set; }

        [DataMember]
        public string CommentaireEditorial { get; set; }

        /// <summary>
        /// Sets only the id; AppellationList and every string start null, and no date format is
        /// checked.
        /// </summary>
        public static DepartementEditorialSignaletique ServerCreate(int idDepartementEditorial)
        {
            return new DepartementEditorialSignaletique(idDepartementEditorial);
        }
        private DepartementEditorialSignaletique(int idDepartementEditorial)
        {
            this.IdDepartementEditorial = idDepartementEditorial;
        }
    }
}
