using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX
{
    /// <summary>
    /// Data contract describing the preview files to fetch for one movement; members without
    /// DataMember are not serialized.
    /// </summary>
    [DataContract]
    public class FeuilletageDownloadData
    {
        [DataMember]
        public string InputDir { get; set; }

        [DataMember]
        public int IdMouvement { get; set; }

        [DataMember]
        public List<FileInfo> FileInfoList { get; set; }

        [DataMember]
        public FileInfo FeuilletageFile { get; set; }

        /// <summary>
        /// Holds the raw hash bytes as a byte array, not a hex string; compare it with a byte-wise
        /// comparison, not by reference.
        /// </summary>
        [DataMember]
        public byte[] Sha256 { get; set; }

        [DataContract]
        public class FileInfo
        {
            /// <summary>
            /// Le type de fichier
            /// </summary>
            [DataMember]
            public FileType FileType { get; set; }

            /// <summary>
            /// Le nom du fichier
            /// </summary>
            [DataMember]
            public string FileName { get; set; }

            /// <summary>
            /// L'url qui permet de télécharger le fichier
            /// </summary>
            [DataMember]
            public string Url { get; set; }

            /// <summary>
            /// initialise les informations d'un fichier à récupérer
            /// </summary>
            public FileInfo(string url, FileType fileType)
            {
                // FileName stays null after construction, so a file built here has no name until
                // it is set separately.
                Url = url;
                FileName = null;
                FileType = fileType;
            }
        }

        /// <summary>
        /// Type de fichier à télécharger
        /// </summary>
        public enum FileType
        {
            /// <summary>
            /// Pas de fichier à recevoir
            /// </summary>
            noFile = 0,

            /// <summary>
            /// Type inconnu
            /// </summary>
            unknown = 1,

            /// <summary>
            /// Fichier au format pdf
            /// </summary>
            pdf = 2,

            /// <summary>
            /// Fichier au format Epub
            /// </summary>
            epub = 3,
        }

    }
}
