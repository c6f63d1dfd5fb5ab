/*
 * Lightweight summary of one enregistrement for lists. It carries the entity reference, NoCalipse,
 * title line, oeuvre, marques, series and EANs. The constructor builds the EntiteReference with
 * type IdEnregistrement from the given id, and the private setter keeps it fixed after that, apart
 * from restoration by the serializer. EANS and Series, the two small classes after it, carry no
 * DataContract attributes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class EnregistrementSummaryData
    {
        [DataMember]
        public EntiteReference EntiteReference { get; private set; }

        [DataMember]
        public string NoCalipse { get; set; }

        [DataMember]
        public string Titraille { get; set; }

        [DataMember]
        public string Ingres_nb_cnonotice { get; set; }

        /// <summary>
        /// Reuses the nested LocalOeuvreData type from EnregistrementData rather than defining its
        /// own.
        /// </summary>
        [DataMember]
        public EnregistrementData.LocalOeuvreData OeuvreData { get; set; }

        [DataMember]
        public IList<EntiteReferenceLibelle> Marques { get; set; }

        [DataMember]
        public IList<EnregistrementSerieData> Series { get; set; }

        [DataMember]
        public List<EANS> EANs { get; set; }

        public EnregistrementSummaryData(int idEnregistrement)
        {
            this.EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdEnregistrement, idEnregistrement);
        }
    }
    public class EANS
    {
       public string EAN { get; set; }

    }
    public class Series
    {
        public string Libelle { get; set; }
    }
}
