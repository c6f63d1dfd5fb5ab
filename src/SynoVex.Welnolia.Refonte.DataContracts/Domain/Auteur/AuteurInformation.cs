/*
 * Gathers an author's biographical note, photo bytes with their MIME type, distinctions and
 * literary prizes. In code, ServerCreate is the only way to build one, and its constructor fixes
 * IdAuteur.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur
{
    [DataContract]
    public class AuteurInformation : DomainBase
    {
        [DataMember]
        public int IdAuteur { get; private set; }

        [DataMember]
        public string NoteBiographique { get; set; }

        [DataMember]
        public Binary PhotoBinary { get; set; }

        [DataMember]
        public string PhotoMimeType { get; set; }

        [DataMember]
        public List<AuteurDistinction> DistinctionsObtenues { get; set; }

        [DataMember]
        public List<AuteurPrixLitteraire> PrixLitterairesObtenus { get; set; }


        //.............................................................................
        // Server
        public static AuteurInformation ServerCreate(int idAuteur)
        {
            return new AuteurInformation(idAuteur);
        }

        /// <summary>
        /// Both texts start empty and both lists start empty rather than null; PhotoBinary is not
        /// set and stays null.
        /// </summary>
        private AuteurInformation(int idAuteur)
        {
            IdAuteur = idAuteur;
            NoteBiographique = "";
            PhotoMimeType = "";
            DistinctionsObtenues = new List<AuteurDistinction>();
            PrixLitterairesObtenus = new List<AuteurPrixLitteraire>();
        }
    }
}
