/*
 * Carries the figures for one file identified by IdFichier: its supplier, a set of EAN and brand
 * counters, three nullable DateTime members and two integer id lists, all marked [DataMember] so a
 * data contract serializer reads and writes each property. The constructor sets only IdFichier;
 * every counter starts at zero, and the timestamps and both lists start at null until a caller
 * fills them.
 */
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto
{
    [DataContract]
    public class FluxAutoData
    {
        [DataMember]
        public int IdFichier { get; set; }
        [DataMember]
        public string NomFichier { get; set; }

        /// <summary>
        /// Typed as Fournisseur rather than a plain int despite its Id prefix, the same type the
        /// other file-level contracts in this folder use.
        /// </summary>
        [DataMember]
        public Fournisseur IdFournisseur { get; set; }
        [DataMember]
        public string NomFournisseur { get; set; }
        [DataMember]
        public int NbEAN { get; set; }
        [DataMember]
        public int NbEANHorsFiltre { get; set; }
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
        public int NbMarquesInconnue { get; set; }
        [DataMember]
        public int NbMarquesNonActives { get; set; }
        [DataMember]
        public int NbEANWelnolia { get; set; }

        /// <summary>
        /// Nullable, so an unset time stays null rather than DateTime.MinValue.
        /// </summary>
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

        [DataMember]
        public List<int> IdsEnregistrements { get; set; }

        public FluxAutoData(int idFichier)
        {
            IdFichier = idFichier;
        }
    }
}
