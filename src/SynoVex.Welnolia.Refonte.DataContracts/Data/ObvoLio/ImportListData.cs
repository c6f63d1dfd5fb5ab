/*
 * Summarizes one imported ObvoLio file as a list row. It holds notice counts per category and per
 * outcome, the delivery and import times, and an optional end time. The file id reaches both the
 * base EntiteReferenceLibelle, under TypeEntite.IdFichierObvoLio, and IdFichier.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio
{
    [DataContract]
    public class ImportListData : EntiteReferenceLibelle
    {
        public ImportListData(int id)
            : base(Constants.Global.TypeEntite.IdFichierObvoLio, id)
        {
            // Copies the id so IdFichier matches the base reference at creation. IdFichier has a
            // public setter, so the two can differ if a caller changes it later.
            this.IdFichier = id;
        }

        [DataMember]
        public int IdFichier { get; set; }

        [DataMember]
        public string NomFichier { get; set; }

        [DataMember]
        public int NbNotice { get; set; }

        [DataMember]
        public int NbNoticeAutoritePersonne { get; set; }

        [DataMember]
        public int NbNoticeAutoriteCollectivite { get; set; }

        [DataMember]
        public int NbNoticeAutoriteCongres { get; set; }

        [DataMember]
        public int NbNoticeAutoriteGeographique { get; set; }

        [DataMember]
        public int NbNoticeAutoriteChronologique { get; set; }

        [DataMember]
        public int NbNoticeAutoriteNomCommun { get; set; }

        [DataMember]
        public int NbNoticeAutoriteGenreForme { get; set; }

        [DataMember]
        public int NbNoticeAutoriteSerie { get; set; }

        [DataMember]
        public int NbNoticeAutoriteOeuvre { get; set; }

        [DataMember]
        public int NbNoticeBiblio { get; set; }

        [DataMember]
        public int NbNoticePubliEnSerie { get; set; }

        [DataMember]
        public int NbNoticeNouveau { get; set; }

        [DataMember]
        public int NbNoticeExistant { get; set; }

        [DataMember]
        public int NbNoticeEnAttente { get; set; }

        [DataMember]
        public int NbNoticeSupprime { get; set; }

        [DataMember]
        public DateTime QuandLivraison { get; set; }

        [DataMember]
        public DateTime QuandImport { get; set; }

        /// <summary>
        /// Nullable, unlike QuandLivraison and QuandImport, so a row with no end time shows null.
        /// The other two default to DateTime.MinValue when unset.
        /// </summary>
        [DataMember]
        public DateTime? QuandFinImport { get; set; }
    }
}
