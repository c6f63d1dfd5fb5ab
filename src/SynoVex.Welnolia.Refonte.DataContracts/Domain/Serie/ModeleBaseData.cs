/*
 * Describes one modèle of a series: an optional id, a category and a physical-description profile
 * whose concrete PDD type depends on the family. CreateModeleData picks that profile type from
 * idFamille, and for family 12 also from idCategorie. ModelesData keeps a list of these.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using System;
    using System.Runtime.Serialization;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;

    [DataContract]
    public class ModeleBaseData {
        [DataMember]
        public int? Id { get; set; }
        [DataMember]
        public short IdCategorie { get; set; }
        /// <summary>
        /// Only the constructor assigns Profil in code, while Id and IdCategorie stay writable.
        /// </summary>
        [DataMember]
        public DescriptionPhysiqueData.PDD Profil { get; private set; }

        public ModeleBaseData(int? id, short idCategorie, DescriptionPhysiqueData.PDD profil) {
            Id = id;
            IdCategorie = idCategorie;
            Profil = profil;
        }

        /// <summary>
        /// Families 1 to 12, except 4, each map to a profile type. Any other value, such as 0, 4 or
        /// 13, returns null, so callers must check the result. The id comes last here but first in
        /// the constructor.
        /// </summary>
        public static ModeleBaseData CreateModeleData(byte idFamille, short idCategorie, int? id) {
            switch (idFamille) {
                case 1: // Année
                case 2: // Monographique 
                case 3: // Mosaïque
                    // Only families 1 to 3 call InitializeDefaults, which receives idCategorie.
                    // Every other profile is created with its own constructor defaults.
                    var physLivre = new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_PhysiqueLivres();
                    physLivre.InitializeDefaults(idCategorie);
                    return new ModeleBaseData(id, idCategorie, physLivre);
                case 5: // Ens géographiques ou Images et objets à deux dimensions sur support papier
                case 7: // Estampe
                    return new ModeleBaseData(id, idCategorie, new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_PlanchesPapeterie());
                case 6: // Jeux
                    return new ModeleBaseData(id, idCategorie, new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_JeuxNonElectroniques());
                case 8: // Vidéos
                case 9: // Audio
                    return new ModeleBaseData(id, idCategorie, new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_SurSupportPhysique());
                case 10: // Logiciel
                    return new ModeleBaseData(id, idCategorie, new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_Logiciel());
                case 11: // Cartographie pur
                    return new ModeleBaseData(id, idCategorie, new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_CartographiePur());
                case 12:  // Ouvrage Num
                    // Family 12 also branches on category: 57, 60 and 55 get PDD_OuvrageNumerique,
                    // and 59 gets PDD_OuvrageNumeriqueEnLigne. For example, idFamille 12 with
                    // idCategorie 59 returns a PDD_OuvrageNumeriqueEnLigne profile, while
                    // idCategorie 58 falls through to PDD_FichierNumerique below.
                    if (idCategorie == 57) // Ouvrage Num
                    {
                        return new ModeleBaseData(id, idCategorie, new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_OuvrageNumerique());
                    } else if (idCategorie == 59) // Ouvrage Num En Ligne
                    {
                        return new ModeleBaseData(id, idCategorie, new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_OuvrageNumeriqueEnLigne());
                    } else if (idCategorie == 60) // Liseuse
                    {
                        return new ModeleBaseData(id, idCategorie, new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_OuvrageNumerique());
                    } else if (idCategorie == 55) // Version imprimée
                    {
                        return new ModeleBaseData(id, idCategorie, new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_OuvrageNumerique());
                    }
                    // Any family 12 category not matched above ends here, so family 12 never
                    // returns null.
                    return new ModeleBaseData(id, idCategorie, new DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_FichierNumerique());
                default:
                    return null;
            }
        }
    }
}
