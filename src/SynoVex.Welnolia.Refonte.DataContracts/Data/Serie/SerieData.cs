/*
 * Full data contract for one series record, extending CommonData with an entity reference of type
 * IdSerie built in the constructor. Besides its flat descriptive fields, it carries links to other
 * series through the nested Liaison and Item types, and reference-list ids as IdCodeLibelle
 * entries. The constructor prepares only RapprochementHistorique and MentionsObvoLio, and every
 * other collection stays null until a caller assigns it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Serie
{
    [DataContract]
    public class SerieData : CommonData, IGestionEtatStatutSourceNiveauLiaisonObvoLioData
    {
        [DataMember]
        public Source Source { get; set; }

        [DataMember]
        public byte NiveauLiaisonObvoLio { get; set; }

        /// <summary>
        /// The private setter means callers add to the list the constructor creates rather than
        /// replacing it; the serializer can still assign it.
        /// </summary>
        [DataMember]
        public IList<KeyValuePair<bool, QuandQui>> RapprochementHistorique { get; private set; }
        [DataMember]
        public string TitreCleNorme { get; set; }
        [DataMember]
        public string TitreSignificatif { get; set; }

        [DataMember]
        public int IdSerie { get; set; }
        [DataMember]
        public byte? IdCategorieSerie { get; set; }
        [DataMember]
        public short? IdPeriodicite { get; set; }
        [DataMember]
        public byte? IdTypeNumerotation { get; set; }
        [DataMember]
        public string IdObvoLio { get; set; }
        [DataMember]
        public XElement IdLangue { get; set; }
        [DataMember]
        public string ISSN { get; set; }
        [DataMember]
        public string Presentation { get; set; }
        [DataMember]
        public string Consigne { get; set; }
        [DataMember]
        public string Ingres_co_cnonotice { get; set; } // Id Ingres a renseigner si l'enregistrement est lie a une creation
        [DataMember]
        public string Ingres_ds_cnodoc { get; set; } // Id Ingres a renseigner si l'enregistrement est lie a un desherbage

        [DataMember]
        public ICollection<string> Variantes { get; set; }
        [DataMember]
        public SerieMarqueLiaisonsData Marques { get; set; }
        [DataMember]
        public IList<SerieAuteurData> Auteurs { get; set; }
        [DataMember]
        public string DateDebut { get; set; }
        [DataMember]
        public string DateFin { get; set; }
        [DataMember]
        public bool Graphique { get; set; }
        [DataMember]
        public string TitreNorme { get; set; }
        [DataMember]
        public string MentionWelnolia { get; set; }
        [DataMember]
        public ICollection<string> MentionsObvoLio { get; set; }
        [DataMember]
        public ICollection<Liaison> Liaisons { get; set; }

        [DataMember]
        public LienContactData LienContactData { get; set; }

        [DataMember]
        public IList<IdCodeLibelle<int>> IdsTheme { get; set; }
        [DataMember]
        public IList<IdCodeLibelle<int>> IdsPublic { get; set; }
        
        [DataMember]
        public IList<IdCodeLibelle<int>> IdsGenre { get; set; }
        [DataMember]
        public IList<IdCodeLibelle<int>> IdsDewey { get; set; }
        
        /// <summary>
        /// There is no parameterless constructor. The id goes both into the EntiteReference given
        /// to CommonData and into IdSerie. Because an int is copied, changing IdSerie later does
        /// not alter the reference held by the base.
        /// </summary>
        public SerieData(int idSerie)
            : base(new EntiteReference(Constants.Global.TypeEntite.IdSerie, idSerie))
        {
            IdSerie = idSerie;
            // DataContractSerializer does not run constructors when deserializing, so after
            // deserialization these lists hold only what the serialized data gave them.
            RapprochementHistorique = new List<KeyValuePair<bool, QuandQui>>();
            MentionsObvoLio = new List<string>();
        }

        [DataContract]
        public class Liaison
        {
            /// <summary>
            /// It lacks DataMember, so it is not serialized and reads 0 on the receiving side.
            /// </summary>
            public short IdTypeLiaison { get; set; }
            [DataMember]
            public string Libelle { get; set; }
            [DataMember]
            public ICollection<Item> Items { get; private set; }

            public Liaison()
            {
                // Items has a private setter, so callers fill this empty list.
                Items = new List<Item>();
            }

            [DataContract]
            public class Item
            {
                [DataMember]
                public int IdSerie { get; set; }
                /// <summary>
                /// Not serialized. It is derived on each read from IdSerie through
                /// Constants.Serie.Serie.NoCalipse, so it always follows the current IdSerie.
                /// </summary>
                public string NoCalipse
                {
                    get { return Constants.Serie.Serie.NoCalipse(IdSerie); }
                }
                [DataMember]
                public string TitreSerie { get; set; }
                [DataMember]
                public string ISSN { get; set; }
                [DataMember]
                public string IdObvoLio { get; set; }
            }
        }
    }
}
