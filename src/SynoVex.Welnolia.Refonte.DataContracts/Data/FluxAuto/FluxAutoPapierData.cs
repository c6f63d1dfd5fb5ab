/*
 * Has the same members, types and single-argument constructor as FluxAutoData but is a separate
 * class, so by default it serializes under its own data contract name even though it holds the
 * same figures. The constructor sets only IdFichier, leaving the counters at zero and the
 * timestamps and both id lists at null until assigned.
 */
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto
{
    [DataContract]
    public class FluxAutoPapierData
    {
        [DataMember]
        public int IdFichier { get; set; }
        [DataMember]
        public string NomFichier { get; set; }

        /// <summary>
        /// Typed as Fournisseur rather than int, matching FluxAutoData.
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
        /// IdsEnregistrements is a List&lt;int&gt; while IdsLot is an IList&lt;int&gt;, so only
        /// IdsLot can be given any IList implementation, such as an array.
        /// </summary>
        [DataMember]
        public List<int> IdsEnregistrements { get; set; }

        public FluxAutoPapierData(int idFichier)
        {
            IdFichier = idFichier;
        }
    }
}
