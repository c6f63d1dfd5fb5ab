/*
 * Supplies control/action reference data, maps the fiche-dialogue control/action types to the
 * management block they belong to, and copies fiche-dialogue records into row-detail objects.
 * Seeding goes from Initialize to CreateTypeControleAction, which calls CreateHabilitation and
 * AddHabilitationToProfil, all on the same RefonteDataContext. CreateHabilitation only queues its
 * inserts, so they are committed by the next SubmitChanges in CreateTypeControleAction.
 * GetEnregistrementFDControleActionRowDetailsData builds the fiche-dialogue part first and then
 * calls Init to fill the fields shared with the control/action.
 */
using System;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using Const = SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_BlockGestion.Const;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ControleActionDataService : ControleActionTableData
    {
        /// <summary>
        /// Only TypeControleAction is set, taken from TypeControleAction.List, so every other
        /// TableData member keeps its default value.
        /// </summary>
        public TableData GetTableData()
        {
            return new TableData {TypeControleAction = TypeControleAction.List};
        }

        /// <summary>
        /// Several fiche-dialogue types share one block, for example FdCDewey and FdCMatiere both
        /// return Const.IdIndexation. An id not listed here, including any control/action that is
        /// not a fiche-dialogue type, falls to the default case and throws.
        /// </summary>
        public static Const GetBlockGestionForIdTypeControleActionFicheDialogue(short idTypeControleAction)
        {
            switch (idTypeControleAction)
            {
                case Constants.Systeme.TypeControleAction.FdCProblemeAuteur:
                case Constants.Systeme.TypeControleAction.FdCProblemeOeuvre:
                case Constants.Systeme.TypeControleAction.FdCProblemeTitre:
                case Constants.Systeme.TypeControleAction.FdCRevueProblemeSerie:
                case Constants.Systeme.TypeControleAction.FdCRevueProblemeTitre:
                case Constants.Systeme.TypeControleAction.FdCRevueProblemeAuteur:
                case Constants.Systeme.TypeControleAction.FdCProblemeTitreForme:
                case Constants.Systeme.TypeControleAction.FdCProblemeLienOeuvre:
                case Constants.Systeme.TypeControleAction.FdCProblemeMentions:
                case Constants.Systeme.TypeControleAction.FdCProblemeTitreEnsembleList:
                    return Const.IdRedaction;
                case Constants.Systeme.TypeControleAction.FdCDewey:
                case Constants.Systeme.TypeControleAction.FdCTheme:
                case Constants.Systeme.TypeControleAction.FdCGenre:
                case Constants.Systeme.TypeControleAction.FdCLexique:
                case Constants.Systeme.TypeControleAction.FdCMatiere:
                    return Const.IdIndexation;
                case Constants.Systeme.TypeControleAction.FdCMarqueEditorialeInconnue:
                case Constants.Systeme.TypeControleAction.FdCEanDifferents:
                case Constants.Systeme.TypeControleAction.FdCMentionEdition:
                case Constants.Systeme.TypeControleAction.FdCSerie:
                    return Const.IdInformationsCommerciales;
                case Constants.Systeme.TypeControleAction.FdCSupport:
                    return Const.IdDescriptionPhysique;
                case Constants.Systeme.TypeControleAction.FdCResume:
                    return Const.IdResumeNotes;
                default:
                    // The ArgumentException message embeds the rejected id, and the exception
                    // names the parameter.
                    throw new ArgumentException(idTypeControleAction + " n'est pas une Controle/Action de type Fiche Dialogue", nameof(idTypeControleAction));
            }
        }

        private const string CommonCAPrefix = "";
        private const string ImportDILICOMPrefix = "Import DILICOM";
        private const string ImportMAJCOMPrefix = "Import MAJCOM";

        /// <summary>
        /// Seeds a fixed set of control/action types, all with priority 1 and forcage false; the
        /// fifth argument sets which ones are blocking. It can run again without harm because
        /// CreateTypeControleAction skips ids that already exist.
        /// </summary>
        [Obsolete]
        private void Initialize(RefonteDataContext rdc)
        {
            CreateTypeControleAction(rdc, 4, "", "Transition vers \"A Paraitre\"", false, 1, false);

            CreateTypeControleAction(rdc, 10, ImportDILICOMPrefix, "Ean+Gencod Distributeur ambigus", true, 1, false);
            CreateTypeControleAction(rdc, 11, ImportDILICOMPrefix, "Suspicion d'abandon de projet", false, 1, false);
            CreateTypeControleAction(rdc, 12, ImportDILICOMPrefix, "Suppression", false, 1, false);
            CreateTypeControleAction(rdc, 13, ImportDILICOMPrefix, "EAN13 nouvelle édition absent", false, 1, false);
            CreateTypeControleAction(rdc, 15, ImportDILICOMPrefix, "Changement de titre", false, 1, false);
            CreateTypeControleAction(rdc, 17, ImportDILICOMPrefix, "Distributeur absent", true, 1, false);
            CreateTypeControleAction(rdc, 18, ImportDILICOMPrefix, "Distributeur ambigu", true, 1, false);
            CreateTypeControleAction(rdc, 20, ImportDILICOMPrefix, "Ne sera plus distribué", false, 1, false);
            CreateTypeControleAction(rdc, 21, ImportDILICOMPrefix, "Changement de distributeur", false, 1, false);
            CreateTypeControleAction(rdc, 22, ImportDILICOMPrefix, "Prix de cession libraires", false, 1, false);
            CreateTypeControleAction(rdc, 23, ImportDILICOMPrefix, "Changment de distribution exclusive", false, 1, false);
            CreateTypeControleAction(rdc, 24, ImportDILICOMPrefix, "Transition de \"A Paraitre\"", false, 1, false);
            CreateTypeControleAction(rdc, 25, ImportDILICOMPrefix, "Transition de \"A Paraitre\" vers \"Ne sera plus distribué\"", false, 1, false);
            CreateTypeControleAction(rdc, 27, ImportDILICOMPrefix, "Pas d'information prix sur disponible", true, 1, false);
        }

        /// <summary>
        /// Returns the existing habilitation for the id without changing its label. A missing one
        /// is only queued for insertion, so it reaches the database when the caller next calls
        /// SubmitChanges.
        /// </summary>
        [Obsolete]
        private static Systeme_Habilitation CreateHabilitation(RefonteDataContext rdc, string id, string libelle)
        {
            var habilitation = rdc.Systeme_Habilitation.FirstOrDefault(h => h.Id == id);
            if (habilitation == null)
            {
                habilitation = new Systeme_Habilitation {Id = id, Libelle = libelle};
                rdc.Systeme_Habilitation.InsertOnSubmit(habilitation);
            }
            return habilitation;
        }

        /// <summary>
        /// Adds the profil/habilitation link only when no row for that pair is found. It submits at
        /// once, so the next existence check for the same pair sees the new row.
        /// </summary>
        [Obsolete]
        private static void AddHabilitationToProfil(RefonteDataContext rdc, string idProfil, string idHabilitation)
        {
            if (!rdc.Systeme_ProfilHabilitation.Any(ph => ph.IdProfil == idProfil && ph.IdHabilitation == idHabilitation))
            {
                rdc.Systeme_ProfilHabilitation.InsertOnSubmit(new Systeme_ProfilHabilitation {IdProfil = idProfil, IdHabilitation = idHabilitation});
                rdc.SubmitChanges("AddHabilitationToProfil");
            }
        }

        /// <summary>
        /// Builds the habilitation ids and labels from id, prefix and libelle. For example, id 12
        /// with ImportDILICOMPrefix and "Suppression" gives "CA.12.Lecture" and "CA.12.Action",
        /// labelled "C/A Import DILICOM: Suppression (lecture)" and "(action)".
        /// </summary>
        [Obsolete]
        private static void CreateTypeControleAction(RefonteDataContext rdc, short id, string prefix, string libelle, bool bloquant, byte priorite, bool forcage)
        {
            // The space is added only to a non-empty prefix, so the label reads "C/A Import
            // DILICOM:" and never has a stray space before the colon.
            if (!string.IsNullOrEmpty(prefix) )
            {
                prefix = " " + prefix;
            }
            var habilitationLecture = $"CA.{id}.Lecture";
            var habilitationAction = $"CA.{id}.Action";

            // A type that already exists is left as it is, and its habilitations are not created
            // here; only the profil links below are still attempted.
            if (!rdc.Systeme_TypeControleAction.Any(action => action.Id == id))
            {
                var habilitationLectureToAdd = CreateHabilitation(rdc, habilitationLecture, $"C/A{prefix}: {libelle} (lecture)");
                var habilitationActionToAdd = CreateHabilitation(rdc, habilitationAction, $"C/A{prefix}: {libelle} (action)");
                rdc.Systeme_TypeControleAction.InsertOnSubmit(new Systeme_TypeControleAction
                {
                    Id = id, Libelle = libelle, Bloquant = bloquant, Priorite = priorite, Forcage = forcage, HabilitationLecture = habilitationLectureToAdd.Id, HabilitationAction = habilitationActionToAdd.Id, CodeInterne = "", NoSpec = ""
                });
                // This single submit commits the two queued habilitations together with the new
                // type.
                rdc.SubmitChanges("CreateTypeControleAction");
            }
            // Toujours essayer d'ajouter les habilitations dans chaque profil
            AddHabilitationToProfil(rdc, "SYNOVEX", habilitationLecture);
            // Each of these calls checks and submits on its own, so a link that already exists is
            // skipped without affecting the others.
            AddHabilitationToProfil(rdc, "SYNOVEX", habilitationAction);
            AddHabilitationToProfil(rdc, "TEC", habilitationLecture);
            AddHabilitationToProfil(rdc, "TEC", habilitationAction);
        }

        /// <summary>
        /// Copies the six fields common to every control/action row into the row details; the
        /// caller must have built the object already.
        /// </summary>
        public static void Init(ControleActionRowDetailsData rowDetailsData, Systeme_ControleAction ca)
        {
            rowDetailsData.Id = ca.Id;
            rowDetailsData.IdType = ca.IdType;
            rowDetailsData.IdEmetteur = ca.IdEmetteur;
            rowDetailsData.IdUtilisateurResponsable = ca.IdUtilisateurResponsable;
            rowDetailsData.DateCreation = ca.DateCreation;
            rowDetailsData.DateResolution = ca.DateResolution;
        }

        /// <summary>
        /// Copies the record field by field into a fresh EnregistrementFD; note that IdBlockGestion
        /// is stored in IdBlocGestion.
        /// </summary>
        public static EnregistrementFD GetEnregistrementFD(Enregistrement_FicheDialogue enregistrement_FicheDialogue)
        {
            return new EnregistrementFD
            {
                Id = enregistrement_FicheDialogue.Id,
                IdControleAction = enregistrement_FicheDialogue.IdControleAction,
                IdEmetteur = enregistrement_FicheDialogue.IdEmetteur,
                DateResolution= enregistrement_FicheDialogue.DateResolution,
                IdBlocGestion = enregistrement_FicheDialogue.IdBlockGestion,
                IdEnregistrement = enregistrement_FicheDialogue.IdEnregistrement,
                RangTitre = enregistrement_FicheDialogue.RangTitre,
                IdType = enregistrement_FicheDialogue.IdType,
                Question = enregistrement_FicheDialogue.Question,
                Reponse = enregistrement_FicheDialogue.Reponse
            };
        }

        /// <summary>
        /// Takes the control/action through the record's Systeme_ControleAction navigation
        /// property. The fiche-dialogue copy is attached first, then Init fills the shared fields
        /// on the same object.
        /// </summary>
        public static EnregistrementFDControleActionRowDetailsData GetEnregistrementFDControleActionRowDetailsData(Enregistrement_FicheDialogue enregistrement_FicheDialogue)
        {
            var controleAction = enregistrement_FicheDialogue.Systeme_ControleAction;
            var enregistrementFDControleActionRowDetailsData = new EnregistrementFDControleActionRowDetailsData
            {
                EnregistrementFD = GetEnregistrementFD(enregistrement_FicheDialogue),
            };
            Init(enregistrementFDControleActionRowDetailsData, controleAction);
            return enregistrementFDControleActionRowDetailsData;
        }

        /// <summary>
        /// Returns only the ids, ordered by label. OrderBy is stable, so types with the same label
        /// keep their order from the list.
        /// </summary>
        public short[] GetSortedIdType()
        {
            return TypeControleAction.List
                .OrderBy(item => item.Libelle)
                .Select(item => item.Id)
                .ToArray();
        }
    }
}
