/*
 * Per-file summary keyed by IdFichier that counts fiches instead of EANs: a NbFiches total plus
 * five NbFiches counters, together with the supplier, an IdsExterne string and three nullable
 * timestamps. It derives from EntiteReferenceLibelle and tags the base with
 * Constants.Global.TypeEntite.IdFichier. Unlike the other file contracts, it has no id lists.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto
{
    [DataContract]
    public class FluxAutoSocieteListData : EntiteReferenceLibelle
    {
        [DataMember]
        public int IdFichier { get; set; }

        [DataMember]
        public string NomFichier { get; set; }
        [DataMember]
        public Fournisseur IdFournisseur { get; set; }
        [DataMember]
        public string NomFournisseur { get; set; }
        /// <summary>
        /// A single string, not a list; its format is set by whoever fills it.
        /// </summary>
        [DataMember]
        public string IdsExterne { get; set; }
        [DataMember]
        public int NbFiches { get; set; }
        [DataMember]
        public int NbFichesCreations { get; set; }
        [DataMember]
        public int NbFichesMaj { get; set; }
        [DataMember]
        public int NbFichesRejet { get; set; }
        [DataMember]
        public int NbFichesSuppressionsTrouvees { get; set; }
        [DataMember]
        public int NbFichesSuppressionsNonTrouvees { get; set; }

        [DataMember]
        public DateTime? QuandLivraison { get; set; }

        [DataMember]
        public DateTime? QuandImport { get; set; }

        [DataMember]
        public DateTime? QuandFinImport { get; set; }

        public FluxAutoSocieteListData(int id) : base(Constants.Global.TypeEntite.IdFichier, id)
        {
            IdFichier = id;
        }
    }
}
