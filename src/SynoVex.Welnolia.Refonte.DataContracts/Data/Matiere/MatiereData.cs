/*
 * Data contract for one Matiere record, carrying its identifiers, forms, notes and flags. The
 * constructor gets the base entity reference from EntiteReference.NewForMatiereAutorite, stores
 * the same id in IdMatiere and creates an empty RapprochementHistorique. Every other member keeps
 * its default, so the other IList members and the nullable ids are null until a caller fills them.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Matiere;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere
{
    [DataContract]
    public class MatiereData : CommonData, IGestionEtatStatutSourceNiveauLiaisonObvoLioData
    {
        [DataMember]
        public Source Source { get; set; }

        [DataMember]
        public byte NiveauLiaisonObvoLio { get; set; }

        [DataMember]
        public IList<KeyValuePair<bool, QuandQui>> RapprochementHistorique { get; private set; }

        [DataMember]
        public int IdMatiere { get; private set; }

        [DataMember]
        public byte IdCategorie { get; set; }

        [DataMember]
        public byte IdTypeAutorite { get; set; }

        /// <summary>
        /// The constructor leaves all of these nullable ids null; a caller sets the ones that
        /// apply.
        /// </summary>
        [DataMember]
        public int? IdPersonne { get; set; }

        [DataMember]
        public int? IdCollectivite { get; set; }

        [DataMember]
        public int? IdChronologique { get; set; }

        [DataMember]
        public int? IdGeographique { get; set; }

        [DataMember]
        public int? IdNomCommun { get; set; }

        [DataMember]
        public int? IdGenreForme { get; set; }

        [DataMember]
        public int? IdOeuvre { get; set; }

        [DataMember]
        public int? IdSerie { get; set; }

        [DataMember]
        public int? IdAuteur { get; set; }

        [DataMember]
        public bool ExisteSubdivisionSurAutorite { get; set; }

        [DataMember]
        public string IdNoticeObvoLio { get; set; }

        [DataMember]
        public string IdNoticeObvoLioPrevu { get; set; }

        [DataMember]
        public string ARK { get; set; }

        [DataMember]
        public string ISNI { get; set; }

        [DataMember]
        public bool NPU { get; set; }

        [DataMember]
        public string IdIngres { get; set; }

        /// <summary>
        /// The constructor does not create these lists, so they are null until assigned; check for
        /// null before adding to them.
        /// </summary>
        [DataMember]
        public IList<string> FormesAutorites { get; set; }

        [DataMember]
        public IList<string> FormesRejetees { get; set; }

        [DataMember]
        public IList<string> FormesParalleles { get; set; }

        [DataMember]
        public bool? RenvoiOrientation { get; set; }

        [DataMember]
        public bool? RenvoiEquivalence { get; set; }

        [DataMember]
        public byte? IdTypeEmploi { get; set; }

        [DataMember]
        public byte? IdTypeSubGeo { get; set; }

        [DataMember]
        public byte? HasGenreForme { get; set; }
        
        [DataMember]
        public IList<string> EnregistrementsLies { get; set; }

        [DataMember]
        public string Commentaire { get; set; }

        [DataMember]
        public string NoteApplicationObvoLio { get; set; }

        [DataMember]
        public string NoteApplication { get; set; }

        [DataMember]
        public string OeuvreLie { get; set; }

        [DataMember]
        public bool? UniformeTextuelle { get; set; }


        [DataMember]
        public string SerieLie { get; set; }

        public MatiereData(int idMatiere, string libelle)
            : base(EntiteReference.NewForMatiereAutorite(idMatiere), libelle)
        {
            IdMatiere = idMatiere;
            RapprochementHistorique = new List<KeyValuePair<bool, QuandQui>>();
        }
    }
}
