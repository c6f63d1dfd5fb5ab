/*
 * Holds the same per-file members as FluxAutoData (supplier, EAN and brand counters, three
 * nullable timestamps, IdsLot and IdsEnregistrements) but as an EntiteReferenceLibelle subclass.
 * The constructor passes Constants.Global.TypeEntite.IdFichier with the id to the base and copies
 * the same id into IdFichier. Counters start at zero and the lists at null. Under
 * DataContractSerializer, members without an explicit Order are written alphabetically, so the
 * declaration order here, which differs from FluxAutoData, does not change the serialized member
 * order.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto
{
    [DataContract]
    public class FluxAutoListData : EntiteReferenceLibelle
    {
        [DataMember]
        public int IdFichier { get; set; }

        [DataMember]
        public string NomFichier { get; set; }
        /// <summary>
        /// Typed as Fournisseur, not int, like the matching member of FluxAutoData.
        /// </summary>
        [DataMember]
        public Fournisseur IdFournisseur { get; set; }
        [DataMember]
        public string NomFournisseur { get; set; }
        [DataMember]
        public int NbEAN { get; set; }
        [DataMember]
        public int NbEANNouveau { get; set; }
        [DataMember]
        public int NbEANMaj { get; set; }
        [DataMember]
        public int NbEANRejet { get; set; }
        [DataMember]
        public int NbEANSupprimesTrouve { get; set; }
        [DataMember]
        public int NbEANSupprimesNonTrouve { get; set; }
        [DataMember]
        public int NbEANHorsFiltre { get; set; }
        [DataMember]
        public int NbMarquesInconnue { get; set; }
        [DataMember]
        public int NbMarquesNonActives { get; set; }
        [DataMember]
        public int NbEANWelnolia { get; set; }

        [DataMember]
        public DateTime? QuandLivraison { get; set; }

        [DataMember]
        public DateTime? QuandImport { get; set; }

        [DataMember]
        public DateTime? QuandFinImport { get; set; }

        /// <summary>
        /// Liste des enregistrements liés à un tiers sans EAN
        /// </summary>
        [DataMember]
        public IList<int> IdsLot { get; set; }

        /// <summary>
        /// Left null by the constructor, as is IdsLot; readers should expect null when no list was
        /// assigned.
        /// </summary>
        [DataMember]
        public List<int> IdsEnregistrements { get; set; }

        public FluxAutoListData(int id) : base(Constants.Global.TypeEntite.IdFichier, id)
        {
            IdFichier = id;
        }
    }
}
