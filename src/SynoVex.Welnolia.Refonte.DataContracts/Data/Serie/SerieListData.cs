/*
 * Serializable row describing a series in lists, derived from EntiteReferenceLibelle with entity
 * type IdSerie and the given id. It carries summary descriptive fields plus state values: the
 * Rapproche flag, a byte IdEtat, a Statut-typed IdStatut and a byte IdSource.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Serie
{
    [DataContract]
	public class SerieListData : EntiteReferenceLibelle
    {
        /// <summary>
        /// This is the only constructor, so every instance is tied to an IdSerie entity reference.
        /// Unlike SerieData, the id is not also stored in a separate property.
        /// </summary>
        public SerieListData(int idSerie)
			: base(Constants.Global.TypeEntite.IdSerie, idSerie)
		{
		}
        
        [DataMember]
        public string TitreNorme { get; set; }
        [DataMember]
        public string TitreCleNorme { get; set; }
        [DataMember]
        public byte? IdCategorieSerie { get; set; }
        [DataMember]
        public short? IdPeriodicite { get; set; }
        [DataMember]
        public byte? IdTypeNumerotation { get; set; }
        [DataMember]
        public string IdObvoLio { get; set; }
        /// <summary>
        /// Typed as XElement, so the language value is serialized as an XML fragment rather than a
        /// scalar.
        /// </summary>
        [DataMember]
        public XElement IdLangue { get; set; }

        [DataMember]
        public string NoSerie { get; set; }
        [DataMember]
        public string ISSN { get; set; }
        [DataMember]
        public string Presentation { get; set; }
        [DataMember]
        public string Consigne { get; set; }
        [DataMember]
        public SerieMarqueLiaisonsData Marques { get; set; }
        [DataMember]
        public string DateDebut { get; set; }
        [DataMember]
        public string DateFin { get; set; }
        [DataMember]
        public ICollection<string> Variantes { get; set; }

        [DataMember]
        public bool Rapproche { get; set; }

        [DataMember]
        public byte IdEtat { get; set; }

        [DataMember]
        public Statut IdStatut { get; set; }

        [DataMember]
        public byte IdSource { get; set; }

        /// <summary>
        /// A string here, whereas LocalSerieData.TitreSignificatif is a bool.
        /// </summary>
        [DataMember]
        public string TitreSignificatif { get; set; }
    }
}
