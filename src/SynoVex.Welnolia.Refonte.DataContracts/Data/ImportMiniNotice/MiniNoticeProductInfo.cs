using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportMiniNotice
{
    [DataContract]
    public class MiniNoticeProductInfo
    {
        /// <summary>
        /// EAN numérique
        /// </summary>
        [DataMember]
        public string EANNumerique { get; set; }

        /// <summary>
        /// EAN papier
        /// </summary>
        [DataMember]
        public string EANPapier { get; set; }

        /// <summary>
        /// Référence produit
        /// </summary>
        [DataMember]
        public string Reference { get; set; }

        /// <summary>
        /// Marque
        /// </summary>
        [DataMember]
        public string Marque { get; set; }

        /// <summary>
        /// Catégorie du livre
        /// </summary>
        [DataMember]
        public short? IdCategorie { get; set; }

        /// <summary>
        /// Format du fichier
        /// </summary>
        [DataMember]
        public short? IdFormatFichier { get; set; }

        /// <summary>
        /// NonVisible
        /// </summary>
        [DataMember]
        public bool NonVisible { get; set; }

        /// <summary>
        /// PNB
        /// </summary>
        [DataMember]
        public bool PNB { get; set; }

        /// <summary>
        /// NotificationType
        /// </summary>
        [DataMember]
        public byte NotificationType { get; set; }
        /// <summary>
        /// Field-by-field equality used by change detection; compare must not be null. Strings
        /// compare ordinally, so case or null versus empty counts as a difference.
        /// </summary>
        public bool IsEqual(MiniNoticeProductInfo compare)
        {
            // The short? ids compare with null semantics: two nulls match, null versus a value
            // does not.
            if (EANNumerique == compare.EANNumerique && EANPapier == compare.EANPapier && Reference == compare.Reference && Marque == compare.Marque
                && IdCategorie == compare.IdCategorie && IdFormatFichier == compare.IdFormatFichier
                && NonVisible == compare.NonVisible && PNB == compare.PNB && NotificationType == compare.NotificationType)
                return true;
            return false;
        }
    }
}
