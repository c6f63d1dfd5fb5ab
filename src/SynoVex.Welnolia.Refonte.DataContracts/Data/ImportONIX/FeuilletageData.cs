/*
 * Carries one online-book preview record over a data contract: an id fixed at construction,
 * optional creation and update times, a status byte, a URL, a supplier and a file-format id.
 */
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX
{
    [DataContract]
    public class FeuilletageData
    {
        /// <summary>
        /// Only the id is set here and the other members keep their defaults; the data contract
        /// serializer restores all members without calling this constructor.
        /// </summary>
        public FeuilletageData(Int32 idLivreEnLigne)
        {
            IdLivreEnLigne = idLivreEnLigne;
        }

        [DataMember]
        public Int32 IdLivreEnLigne { get; set; }
        [DataMember]
        public DateTime? QuandCreation { get; set; }
        [DataMember]
        public DateTime? QuandMiseAJour { get; set; }
        [DataMember]
        public Byte Statut { get; set; }
        [DataMember]
        public String Url { get; set; }
        [DataMember]
        public Fournisseur IdFournisseur { get; set; }
        [DataMember]
        public Int16 IdFormatFichier { get; set; }
    }
}
