/*
 * Loads parts of one catalogue record from a RefonteDataContext into contract objects: indexation
 * links, summary and notes, dialogue sheets, supplier summary and physical description. Read
 * methods take the record id and the caller's data context and build their result from LINQ
 * queries on it. Indexation filling also derives Dewey LH, CLIL and Thema values through the
 * indexation data service from the links it has just read, and resolves subject headings through
 * the matiere service. Other helpers pick a default VAT rate from a category's family, read the
 * file format from a serialized physical-description profile, one record or many at once, and
 * forward validation to the physical-description utilities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataContracts;
using System.Data.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataLayer.Domain;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.Constants.Indexation;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        #region Fiches de dialogue
        /// <summary>
        /// Returns the record's dialogue sheets whose type is in the list, sorted by Id. The
        /// rangTitre check runs before any query, so an invalid combination throws
        /// InvalidClientDataException without touching the database. Object.Equals treats two nulls
        /// as equal, so the default null rangTitre matches rows with no RangTitre and not every
        /// row.
        /// </summary>
        public static IList<EnregistrementFD> GetFichesDialogue(int idEnregistrement, short[] idTypeControleActionList, RefonteDataContext rdc, short? rangTitre = null)
        {
            if (!FicheDialogue.IsRangTitreValid(idTypeControleActionList, rangTitre))
                throw new InvalidClientDataException("Certains type de FD n'acceptent pas un rangTitre == " + rangTitre);

            return rdc.Enregistrement_FicheDialogue
                .Where(efd => efd.IdEnregistrement == idEnregistrement && idTypeControleActionList.Contains(efd.IdType) && Object.Equals(efd.RangTitre, rangTitre))
                .OrderBy((efd) => efd.Id)
                .Select(efd => ControleActionDataService.GetEnregistrementFD(efd))
                .ToList();
        }
        #endregion

        #region Indexation
        /// <summary>
        /// Fills indexationData in place with the record's links, then with values computed from
        /// those links, then with its subject headings and open indexation dialogue sheets.
        /// </summary>
        public void FillIndexationData(IndexationData indexationData, int idEnregistrement, RefonteDataContext rdc)
        {
            // SingleOrDefault yields the default when the record has no theme link and throws if
            // it has more than one; the same holds for IdCLIL_FEL below.
            indexationData.Theme = (rdc.Enregistrement_LiaisonTheme
                .Where(p => p.IdEnregistrement == idEnregistrement)
                .Select(p => p.IdTheme)).SingleOrDefault();

            // Genre and Dewey links are read in Rang order and keywords in id order; the public
            // links get no explicit order.
            indexationData.Genre = rdc.Enregistrement_LiaisonGenre
                .Where(p => p.IdEnregistrement == idEnregistrement)
                .OrderBy((p) => p.Rang)
                .Select(p => p.IdGenre).ToList();

            indexationData.Public = rdc.Enregistrement_LiaisonPublic
                .Where(p => p.IdEnregistrement == idEnregistrement)
                .Select(p => p.IdPublic).ToList();

            indexationData.Dewey = rdc.Enregistrement_LiaisonDewey
                .Where(p => p.IdEnregistrement == idEnregistrement)
                .OrderBy((p) => p.Rang)
                .Select(p => new LienDewey
                {
                    IdDewey = p.IdDewey,
                    CodePaysLitterature = p.CodePaysLitterature,
                    IdNotationGeographique = p.IdNotationGeographique,
                    OeuvreOuCritique = LienDeweyHelpers.LienDeweyUtils.OCFromDb(p.OeuvreOuCritique),
                })
                .ToList();

            indexationData.Lexiques = rdc.Enregistrement_LiaisonLexique
                .Where(p => p.IdEnregistrement == idEnregistrement)
                .OrderBy((p) => p.IdLexiqueMotCle)
                .Select(p => p.IdLexiqueMotCle)
                .ToList();

            indexationData.IdCLIL_FEL = (rdc.Enregistrement_LiaisonCLIL
                .Where(p => p.IdEnregistrement == idEnregistrement)
                .Select(p => p.IdCLIL)).SingleOrDefault();

            // The calculators take a theme list, so the single optional theme becomes a list of
            // zero or one id.
            var idThemeList = new List<int>();
            if (indexationData.Theme != null)
                idThemeList.Add((int)indexationData.Theme);

            // The Dewey LH is computed first because CalculateCLIL takes it as input; computing
            // CLIL before it would pass a stale or empty value.
            indexationData.IdDeweyLH = indexationDataService.CalculateDeweyLH(idThemeList, indexationData.Genre, indexationData.Public);

            indexationData.IdCLIL = indexationDataService.CalculateCLIL(idThemeList, indexationData.Genre, indexationData.IdDeweyLH,
                                indexationData.Dewey, indexationData.Public, idsRegle: default);

            indexationData.Thema = indexationDataService.CalculateThema(idThemeList, idsGenre: indexationData.Genre,
                idsDewey: indexationData.Dewey, idsPublic: indexationData.Public, idsRegleThema: default, idsRegleQualificatif: default);

            // Vedettes
            var lms = rdc.Enregistrement_LiaisonMatiere
                .Where(p => p.IdEnregistrement == idEnregistrement)
                .OrderBy((p) => p.Rang);
            // Each subject-heading link row in Rang order becomes one VedetteData.
            indexationData.Vedettes = new List<VedetteData>();
            foreach (var lm in lms)
            {
                var ids = CollectionUtils.IdsToList(lm.IdMatiere1, lm.IdMatiere2, lm.IdMatiere3, lm.IdMatiere4, lm.IdMatiere5, lm.IdMatiere6);
                // Headings are fetched once per row with duplicate ids removed, then read back by
                // id in the original order, so a heading repeated in a row appears that many times
                // in Matieres. For example ids 7, 9, 7 fetch headings 7 and 9 and yield the list
                // 7, 9, 7.
                var matieres = matiereDataService.GetMatiereListData(ids.Distinct(), rdc);
                var v = new VedetteData();
                indexationData.Vedettes.Add(v);
                v.Id = lm.Id;
                v.Matieres = new List<MatiereListData>();
                foreach (var id in ids)
                {
                    var matiere = matieres[id];
                    v.Matieres.Add(matiere);
                }
                v.Sujet = lm.Sujet;
            }

            // The open dialogue sheets are those of the indexation types, with no rangTitre.
            indexationData.FichesDialogueOuvertes = GetIndexationFichesDialogue(idEnregistrement, rdc);
        }

        /// <summary>
        /// Builds the fixed list of dialogue-sheet types used by indexation and queries them with
        /// the default null rangTitre.
        /// </summary>
        public static IList<EnregistrementFD> GetIndexationFichesDialogue(int idEnregistrement, RefonteDataContext rdc)
        {
            return GetFichesDialogue(idEnregistrement,
                new short[]
                {
                    TypeControleAction.FdCDewey,   // Ajout à la littérature
                    TypeControleAction.FdCTheme,    // Thématique
                    TypeControleAction.FdCDewey, // Absence de la littérature
                    TypeControleAction.FdCLexique,       // Mots-clés
                    1176,                                       // Indexation angles
                }, rdc);
        }
        #endregion

        #region Resume Notes
        /// <summary>
        /// Notes is set to an empty list before anything else, so it is never null, even when the
        /// record has no fiche.
        /// </summary>
        public void FillResumeNotesData(ResumeNotesData resumeNotesData, int idEnregistrement, RefonteDataContext rdc)
        {
            var fiche = rdc.Enregistrement_Fiche.Where(f => f.IdEnregistrement == idEnregistrement).SingleOrDefault();
            resumeNotesData.Notes = new List<ResumeNotesData.NoteData>();
            if (fiche != null)
            {
                resumeNotesData.Resume = fiche.Resume;
                resumeNotesData.EmbargoResume = fiche.EmbargoResume;
                // Picks the earliest non-null release date among the record's EAN market entries
                // for the IdPaysMarche country; FirstOrDefault gives null when none exists, and
                // that null is passed on as is.
                var dateParutionEAN = rdc.Enregistrement_Marche
                    .Where(m => m.Enregistrement_EAN.IdEnregistrement == idEnregistrement && m.IdPays == IdPaysMarche && m.DateParution != null)
                    .OrderBy(m => m.DateParution)
                    .Select(m => m.DateParution)
                    .FirstOrDefault();
                resumeNotesData.EmbargoResumePossible = Enregistrement_Fiche.EmbargoResumePossible(dateParutionEAN);
                // Each stored note is copied with its type id cast to the TypeNote enum.
                foreach (Enregistrement_Note note in fiche.Enregistrement_Note)
                {
                    resumeNotesData.Notes.Add(new ResumeNotesData.NoteData { TypeNote = (TypeNote)note.IdTypeNote, Note = note.Note });
                }
            }

            // Dialogue sheets are read even when there is no fiche, so they can be filled while
            // the other data stays empty.
            resumeNotesData.FichesDialogueOuvertes = GetFichesDialogue(idEnregistrement, new short[] { TypeControleAction.FdCResume /* Résumé manquant */ }, rdc);

            // Writing languages come from the fiche's IdLanguesEcriture value and are left unset
            // without a fiche.
            if (fiche != null)
                resumeNotesData.IdLangueEcriture = GlobalDataService.IdLanguesXmlToList(fiche.IdLanguesEcriture, true);
        }
        #endregion

        /// <summary>
        /// Starts from 5.5 and switches to 20 depending on the category's family and a few category
        /// exceptions; a null category or a family not named below keeps 5.5.
        /// </summary>
        public decimal GetDefaultTva(short? idCategorie)
        {
            decimal tva = 5.5M;
            if (idCategorie != null)
            {
                // For example a category in the software family other than the CD-ROM category
                // gives 20, while the CD-ROM category itself keeps 5.5.
                switch (descriptionPhysiqueDataService.CategorieToFamilleDictionary[(short)idCategorie])
                {
                    case Constants.DescriptionPhysique.Famille.IdLogiciels:
                        if ((idCategorie != Constants.DescriptionPhysique.Categorie.IdCDRom))
                        {
                            tva = 20;
                        }

                        break;
                    case Constants.DescriptionPhysique.Famille.IdDocumentsVideo:
                        if ((idCategorie != Constants.DescriptionPhysique.Categorie.IdDVDRom))
                        {
                            tva = 20;
                        }

                        break;
                    case Constants.DescriptionPhysique.Famille.IdDocumentsAudio:
                        if ((idCategorie != Constants.DescriptionPhysique.Categorie.IdMp3))
                        {
                            tva = 20;
                        }

                        break;
                    // These two families give 20 for every category in them.
                    case Constants.DescriptionPhysique.Famille.IdCDRomDVDRom:
                    case Constants.DescriptionPhysique.Famille.IdAutres:
                        tva = 20;
                        break;
                    // In the book family only the three listed categories keep 5.5; every other
                    // book category gives 20.
                    case Constants.DescriptionPhysique.Famille.IdLivres:
                        if ((idCategorie != Constants.DescriptionPhysique.Categorie.IdLivreLu) && (idCategorie != Constants.DescriptionPhysique.Categorie.IdLivreAVendreTroisSupports) && (idCategorie != Constants.DescriptionPhysique.Categorie.IdLivreEnriExpAVendre))
                        {
                            tva = 20;
                        }

                        break;
                }
            }

            return tva;
        }

        /// <summary>
        /// Returns null when the record has no fiche; otherwise the fiche is converted by the
        /// private overload.
        /// </summary>
        public DescriptionPhysiqueData GetDescriptionPhysiqueData(int idEnregistrement, RefonteDataContext rdc)
        {
            var fiche = rdc.Enregistrement_Fiche.Where(f => f.IdEnregistrement == idEnregistrement).SingleOrDefault();
            return GetDescriptionPhysiqueData(fiche, rdc);
        }

        /// <summary>
        /// Returns null when the record has no supplier summary, and SingleOrDefault throws if it
        /// has more than one. The stored supplier id is cast to the Fournisseur enum.
        /// </summary>
        public ResumeFournisseurData GetResumeFournisseur(int idEnregistrement, RefonteDataContext rdc)
        {
            Enregistrement_Resume coordEditoriales = rdc.Enregistrement_Resume.Where(r => r.IdEnregistrement == idEnregistrement).SingleOrDefault();
            if (coordEditoriales == null)
                return null;
            return new ResumeFournisseurData { Resume = coordEditoriales.Resume, IdFournisseur = (Fournisseur)coordEditoriales.IdFournisseur };
        }

        /// <summary>
        /// Builds the contract from the fiche's category and its linked physical-description row.
        /// </summary>
        DescriptionPhysiqueData GetDescriptionPhysiqueData(Enregistrement_Fiche fiche, RefonteDataContext rdc)
        {
            if (fiche == null)
                return null;

            return DescriptionPhysiqueUtils.FromLinq(descriptionPhysiqueDataService, fiche.IdCategorie, fiche.Enregistrement_DescriptionPhysique);
        }

        /// <summary>
        /// fiche must not be null. Returns the file format only for a numeric category that has a
        /// physical description whose binary Profil deserializes to a PDD_OuvrageNumerique; any
        /// other case gives null. Single throws if the referenced description row does not exist.
        /// </summary>
        public short? GetIdFormatFichier(Enregistrement_Fiche fiche, RefonteDataContext rdc)
        {
            if (Categorie.IsNumerique(fiche.IdCategorie))
            {
                if (fiche.IdDescriptionPhysique != null)
                {
                    var pdd = SerializationHelper.ConvertFromBinary<DescriptionPhysiqueData.PDD>(rdc.Enregistrement_DescriptionPhysique.Single(dp => dp.Id == fiche.IdDescriptionPhysique.Value).Profil) as DescriptionPhysiqueData.PDD_OuvrageNumerique;
                    if (pdd != null)
                        return pdd.IdFormatFichier;
                }
            }
            return null;
        }

        /// <summary>
        /// Batch form of the method above, with two queries in all. The result maps a record id to
        /// its file format and leaves out records without a fiche, non-numeric ones, ones with no
        /// description and ones whose profile is not a numeric-work profile.
        /// </summary>
        public Dictionary<int, short> GetIdFormatFichier(IEnumerable<int> idsEnregistrement, RefonteDataContext rdc)
        {
            var idsEnregistrementToIdFormatFichier = new Dictionary<int, short>();

            // Holds every requested record that has a fiche, numeric or not, with only the three
            // columns needed.
            var dictNotNumeriqueList = rdc.Enregistrement_Fiche.Where(ef => idsEnregistrement.Contains(ef.IdEnregistrement))
                .Select(ef => new { ef.IdEnregistrement, ef.IdCategorie, ef.IdDescriptionPhysique }).ToList();

            var idDescriptionPhysiqueNumerique2IdEnregistrementDict = new Dictionary<int, int>();
            foreach (var ef in dictNotNumeriqueList)
            {
                if (Categorie.IsNumerique(ef.IdCategorie))
                {
                    if (ef.IdDescriptionPhysique != null)
                    {
                        // Maps a description id back to its record; Add throws if two records
                        // share one description id.
                        idDescriptionPhysiqueNumerique2IdEnregistrementDict.Add(ef.IdDescriptionPhysique.Value, ef.IdEnregistrement);
                    }
                }
            }

            // The second query runs only when at least one numeric record has a description.
            if (idDescriptionPhysiqueNumerique2IdEnregistrementDict.Count > 0)
            {
                // Record : System.Data.Linq.Binary is not supported for OrderBy , get all.
                var listNotNumerique = rdc.Enregistrement_DescriptionPhysique.Where(dp => idDescriptionPhysiqueNumerique2IdEnregistrementDict.Keys.Contains(dp.Id))
                .Select(dp => new { dp.Id, dp.Profil }).ToList();

                foreach (var dp in listNotNumerique)
                {
                    int idEnregistrement = idDescriptionPhysiqueNumerique2IdEnregistrementDict[dp.Id];

                    var pdd = SerializationHelper.ConvertFromBinary<DescriptionPhysiqueData.PDD>(dp.Profil) as DescriptionPhysiqueData.PDD_OuvrageNumerique;
                    // The indexer assignment keeps the last value if a record is reached twice.
                    if (pdd != null)
                        idsEnregistrementToIdFormatFichier[idEnregistrement] = pdd.IdFormatFichier;
                }
            }

            return idsEnregistrementToIdFormatFichier;
        }

        /// <summary>
        /// Throws through DescriptionPhysiqueUtils.CheckValid when the data is invalid, using this
        /// service's physical-description service.
        /// </summary>
        public void CheckValid(DescriptionPhysiqueData descriptionPhysiqueData)
        {
            DescriptionPhysiqueUtils.CheckValid(descriptionPhysiqueDataService, descriptionPhysiqueData);
        }
    }
}
