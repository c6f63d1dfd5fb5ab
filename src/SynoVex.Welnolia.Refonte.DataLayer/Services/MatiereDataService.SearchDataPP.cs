/*
 * Fills Matiere search records that are backed by a physical person (PP). The given Matiere ids
 * are mapped to person ids through the Matiere-to-person link table. Each person's row, its
 * ObvoLio notice data and either its search forms or its authority form are then copied onto the
 * record already held for that Matiere. All passes share one dictionary keyed by person id. The
 * method only updates records it is handed and creates none.
 */
using SynoVex.Welnolia.Refonte.Constants.Personne;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {
        /// <summary>
        /// Copies the creation and update audit fields onto the search record, and the state,
        /// status, source and ObvoLio link level onto its listData.
        /// </summary>
        private static void FillMatiereGestionData(
            MatiereSearchData matiereSearchData,
            IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio entityReservoir)
        {
            matiereSearchData.quandCreation = entityReservoir.QuandCreation;
            matiereSearchData.idUtilisateurCreation = entityReservoir.IdUtilisateurCreation;
            matiereSearchData.quandMiseAJour = entityReservoir.QuandMiseAJour;
            matiereSearchData.idUtilisateurMiseAJour = entityReservoir.IdUtilisateurMiseAJour;
            matiereSearchData.listData.IdEtat = entityReservoir.IdEtat;
            matiereSearchData.listData.IdStatut = entityReservoir.IdStatut;
            matiereSearchData.listData.IdSource = entityReservoir.IdSource;
            matiereSearchData.listData.NiveauLiaisonObvoLio = entityReservoir.NiveauLiaisonObvoLio;
        }

        /// <summary>
        /// Looks up every record through idToMatiereSearchData, so every id in idsMatierePP that
        /// has a link row must already be a key there, or the indexer throws KeyNotFoundException.
        /// </summary>
        private static void FillMatiereSearchDataPP(
            Dictionary<int, MatiereSearchData> idToMatiereSearchData,
            int[] idsMatierePP,
            bool forSearchEngine,
            RefonteDataContext rdc)
        {
            // With no ids there is nothing to query, so no database round trips are made.
            if (idsMatierePP.Length == 0)
            {
                return;
            }

            // Keyed by person id, so each person must be linked to only one of these Matiere ids;
            // ToDictionary throws ArgumentException on a duplicate person.
            var idMatierePPToPP = rdc.Matiere_AutoritePersonne
                .Where(map => idsMatierePP.Contains(map.IdAutorite))
                .ToDictionary(
                    map => map.IdPersonne,
                    map => idToMatiereSearchData[map.IdAutorite]);

            var idsPersonne = idMatierePPToPP.Keys.ToArray();
            var dbPPpersonnes = rdc.Personne_Personne.Where(pp => idsPersonne.Contains(pp.Id));

            // IsAuteur is true when the person also has an author row, so a person with no author
            // row is flagged as a Matiere only.
            foreach (var pp in dbPPpersonnes
                .Select(pp => new
                {
                    pp,
                    IsAuteur = pp.Auteur_AuteurPersonne != null
                }))
            {
                var idPP = pp.pp.Id;
                var matiereSearchData = idMatierePPToPP[idPP];
                var matiereData = matiereSearchData.listData;

                // The person row supplies the audit and state fields through the reservoir
                // interface it implements.
                FillMatiereGestionData(matiereSearchData, pp.pp);

                // The record's noCalipseId takes the raw person id. NoCalipse on listData is set
                // later from the same id through NoCalipseMatiere.
                matiereSearchData.noCalipseId = idPP;
                matiereSearchData.isRapproché = pp.pp.QuandRapprochement.HasValue;

                matiereData.IdNoticeObvoLioPrevu = pp.pp.IdNoticeObvoLioPrevu;
                matiereData.IsUniquementMatière = !pp.IsAuteur;
                matiereData.IdFournisseur = pp.pp.IdFournisseur.Value;
            }

            // Materialised once with ToList because both dictionaries below are built from the
            // same rows.
            var dbPPnoticesObvoLio = rdc.Personne_NoticeObvoLio.Where(gbnf => idsPersonne.Contains(gbnf.IdPersonne));
            var noticesObvoLio = dbPPnoticesObvoLio.Select(gbnf => new
            {
                gbnf.IdPersonne,
                gbnf.IdNotice,
                gbnf.ObvoLio_Personne.TypeEmploiRameau,
                gbnf.ObvoLio_Personne.SubGeo,
                gbnf.ObvoLio_Personne.RenvoiEquivalence,
                gbnf.ObvoLio_Personne.RenvoiOrientation,
                gbnf.ObvoLio_Personne.ISNI,
                gbnf.ObvoLio_Personne.ARK
            })
                .ToList();
            // Each person may have at most one ObvoLio notice, and each notice may appear only
            // once, or these ToDictionary calls throw.
            var idPPToGbnf = noticesObvoLio
                .ToDictionary(
                    item => item.IdPersonne,
                    item => item.IdNotice);
            var idNoticeObvoLioToType = noticesObvoLio
                .ToDictionary(
                    item => item.IdNotice,
                    item => new
                    {
                        TypeEmploi = TypeEmploi.Parse(item.TypeEmploiRameau),
                        SubGeo = TypeSubGeo.Parse(item.SubGeo),
                        item.RenvoiEquivalence,
                        item.RenvoiOrientation,
                        item.ISNI,
                        item.ARK
                    });

            foreach (var kvp in idMatierePPToPP)
            {
                var matierePP = kvp.Key;
                var matierePPcalipse = Constants.Personne.Personne.NoCalipseMatiere(matierePP);
                var matiereDataPP = kvp.Value.listData;

                matiereDataPP.NoCalipse = matierePPcalipse;
                matiereDataPP.EntiteReferenceOrigin = new EntiteReference(Constants.Global.TypeEntite.IdPersonnePhysique, matierePP);
                // A person with no notice gets an empty notice id, and its notice-derived fields
                // are left untouched.
                if (idPPToGbnf.TryGetValue(matierePP, out string idNoticeObvoLio))
                {
                    matiereDataPP.IdNoticeObvoLio = idNoticeObvoLio;

                    var typeEmploi = idNoticeObvoLioToType[idNoticeObvoLio];

                    // Type of use, geographic subdivision and both renvoi flags are filled only
                    // where listData has no value yet, so values set before this call win. ISNI
                    // and ARK are always overwritten.
                    if (!matiereDataPP.IdTypeEmploi.HasValue)
                        matiereDataPP.IdTypeEmploi = typeEmploi.TypeEmploi;

                    if (!matiereDataPP.IdTypeSubGeo.HasValue)
                        matiereDataPP.IdTypeSubGeo = typeEmploi.SubGeo;

                    if (!matiereDataPP.RenvoiEquivalence.HasValue)
                        matiereDataPP.RenvoiEquivalence = typeEmploi.RenvoiEquivalence;

                    if (!matiereDataPP.RenvoiOrientation.HasValue)
                        matiereDataPP.RenvoiOrientation = typeEmploi.RenvoiOrientation;

                    matiereDataPP.ISNI = typeEmploi.ISNI;
                    matiereDataPP.ARK = typeEmploi.ARK;
                }
                else
                {
                    matiereDataPP.IdNoticeObvoLio = "";
                }
            }

            // Search-engine indexing gets the person's search forms. Otherwise the record's
            // Libelle gets the person's authority form. Only persons returned by these calls are
            // updated.
            if (forSearchEngine)
            {
                var idToPPsearchFormes = PersonneDataService.GetSearchFormes(idsPersonne, true, rdc);
                foreach (var kvp in idToPPsearchFormes)
                {
                    var idPPMatiere = kvp.Key;
                    var searchFormes = kvp.Value;
                    var matiereSearchData = idMatierePPToPP[idPPMatiere];

                    matiereSearchData.searchFormes = searchFormes;
                }
            }
            else
            {
                var idPPormeMatiere = PersonneDataService.GetFormesAutorite(idMatierePPToPP.Keys, rdc, true, false, false);

                foreach (var kvp in idPPormeMatiere)
                {
                    var idPPMatiere = kvp.Key;
                    var formeMatiere = kvp.Value;

                    idMatierePPToPP[idPPMatiere].listData.Libelle = formeMatiere;
                }
            }
        }
    }
}
