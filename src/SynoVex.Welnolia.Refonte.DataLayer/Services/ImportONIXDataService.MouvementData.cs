/*
 * Builds display data for ONIX movement records: the parent file rows are loaded in one query,
 * their metadata is resolved once per file, and each movement is then combined with its file's
 * name, supplier and import time plus title and authors parsed from its XML. The single-record
 * lookup reuses the batch path with a one-item list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ImportONIXDataService : ImportONIXTableData
    {


        /// <summary>
        /// Result is keyed by movement Id, so two entries with the same Id in foms make
        /// ToDictionary throw.
        /// </summary>
        internal Dictionary<int, MouvementSearchData> GetMouvementSearchData(List<ImportsFichiers_FichierONIXMouvement> foms,
            RefonteDataContext rdc)
        {

            // Préparation du chargement des métadonnées de leur fichier respectif
            List<int> idsFichier = foms.
                Select(f => f.IdFichier).
                Distinct().
                ToList();

            List<ImportsFichiers_FichierONIX> fichiers = rdc.ImportsFichiers_FichierONIX.
                Where(f => idsFichier.Contains(f.IdFichier)).
                Select(f => f).
                ToList();

            // Chargement des métadonnées des fichiers
            Dictionary<int, ImportSearchData> importsDictionary = GetImportSearchData(fichiers, rdc);

            return foms.ToDictionary(fom => fom.Id, fom =>
            {
                // The indexer throws KeyNotFoundException if importsDictionary has no entry for
                // this movement's file.
                Fournisseur idFournisseur = importsDictionary[fom.IdFichier].listData.IdFournisseur;

                // The helper is chosen per movement from the supplier, so the XML is parsed
                // according to that supplier.
                ONIXHelper.ONIXHelper helper = ONIXHelper.ONIXHelper.CreateHelper(idFournisseur);

                // Title and authors come from the XML2 payload, not from movement columns.
                TitreAuteurs titreAuteurs = helper.LoadTitreAuteurs(fom.XML2);

                return new MouvementSearchData
                {
                    listData = new MouvementListData(fom.Id)
                    {
                        IdFichier = fom.IdFichier,
                        NomFichier = importsDictionary[fom.IdFichier].listData.NomFichier,

                        IdFournisseur = idFournisseur,
                        NomFournisseur = importsDictionary[fom.IdFichier].listData.NomFournisseur,

                        QuandImport = importsDictionary[fom.IdFichier].listData.QuandImport,

                        Titre = titreAuteurs.GetTitre(),
                        Auteurs = titreAuteurs.GetAuteurs(),

                        Marque = fom.Marque,

                        EANNumerique = fom.EANNumerique,
                        EANPapier = fom.EANPapier,

                        IdEtat = fom.IdEtat,
                        IdFormatFichier = fom.IdFormatFichier,

                        HorsPerimetre = fom.HorsPerimetre,
                        PNB = fom.PNB
                    }
                };
            });
        }

        public MouvementListData GetMouvementListData(int idMouvement, RefonteDataContext rdc)
        {

            // SingleOrDefault returns null when nothing matches and throws if more than one row
            // has this Id.
            ImportsFichiers_FichierONIXMouvement fom = rdc.ImportsFichiers_FichierONIXMouvement.
                SingleOrDefault(m => m.Id == idMouvement);

            if (fom == null)
            {
                return null;
            }

            List<ImportsFichiers_FichierONIXMouvement> foms = new List<ImportsFichiers_FichierONIXMouvement>();
            foms.Add(fom);

            // Indexing by idMouvement is valid because the dictionary key is fom.Id, which equals
            // idMouvement here.
            return GetMouvementSearchData(foms, rdc)[idMouvement].listData;
        }
    }
}
