/*
 * Builds rejection search rows for a batch of ONIX movement records, keyed by movement id.
 * Distinct file and record ids are gathered once, the matching import files and record rows are
 * loaded from the data context, and they are turned into lookup dictionaries so each movement is
 * resolved without further queries. For each movement, a helper built from its file's supplier id
 * reads title and authors from the XML2 payload, and the remaining fields are copied from the
 * movement and its import.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class ImportONIXDataService : ImportONIXTableData
	{
		internal Dictionary<int, RejetSearchData> GetRejetSearchData(List<ImportsFichiers_FichierONIXMouvement> foms,
            RefonteDataContext rdc)
		{
			List<int> idsFichier = foms.Select(f => f.IdFichier).Distinct().ToList();
            // Every movement must carry a record id, since Value throws when it is null.
            List<int> idsEnregistrement = foms.Select(f => f.IdEnregistrement.Value).Distinct().ToList();
            List<ImportsFichiers_FichierONIX> imports = rdc.ImportsFichiers_FichierONIX
                .Where(f => idsFichier.Contains(f.IdFichier)).Select(f => f).ToList();
            Dictionary<int, ImportSearchData> importsDictionary = GetImportSearchData(imports, rdc);
            // Every loaded record must have a lot id, or Value throws here.
            Dictionary<int, int> lotsDictionary = rdc.Enregistrement_Enregistrement.Where(e => idsEnregistrement.Contains(e.Id))
                .ToDictionary(e => e.Id, e => e.IdLot.Value);
            // The record-sheet id is the linked record id when set, else the record's own id:
            // record 12 linked to 7 maps to 7, while an unlinked record 12 maps to 12.
            Dictionary<int, int> fichesDictionary = rdc.Enregistrement_Enregistrement.Where(e => idsEnregistrement.Contains(e.Id))
                .ToDictionary(e => e.Id, e => e.IdEnregistrementLie ?? e.Id);
            // Duplicate movement ids make ToDictionary throw, and a movement whose file or record
            // was not loaded fails on the dictionary lookups below.
            return foms.ToDictionary(fom => fom.Id, fom =>
                {
                    var idFournisseur = importsDictionary[fom.IdFichier].listData.IdFournisseur;
                    // A new helper is created for each movement from that movement's supplier id.
                    TitreAuteurs titreAuteurs = ONIXHelper.ONIXHelper.CreateHelper(idFournisseur).LoadTitreAuteurs(fom.XML2);
                    RejetListData rejet = new RejetListData(fichesDictionary[fom.IdEnregistrement.Value])
                    {
                        IdMouvement = fom.Id,
                        IdFichier = fom.IdFichier,
                        NomFichier = importsDictionary[fom.IdFichier].listData.NomFichier,
                        IdLot = lotsDictionary[fom.IdEnregistrement.Value],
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
                        PNB = fom.PNB,
                        IdTypeRejet = fom.IdTypeRejet.Value
                    };

                    return new RejetSearchData()
                    {
                        listData = rejet
                    };
                });
        }
	}
}
