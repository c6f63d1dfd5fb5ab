/*
 * Builds display and export data for ONIX records by finding each record's last movement row and
 * parsing that row's XML through a supplier-specific ONIX helper. GetSuppressionSearchData loads
 * the needed last-movement columns in one query, then merges them with each suppression row.
 * GetSuppressionData gets one suppression and looks up the record that owns its paper EAN.
 * GetExtraExportData maps record ids to export data taken from Welnolia movements. Every method
 * queries through the data context passed in by the caller.
 */
using System;
using System.Linq;
using System.Data.Linq.SqlClient;
using System.Collections.Generic;
using System.Linq.Expressions;

using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper;


namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class ImportONIXDataService : ImportONIXTableData
    {
		internal ImportONIXDataService()
		{
		}

		#region Helper classes

		internal class ImportSearchData
		{
			public ImportListData listData;
		}

		internal class MouvementSearchData
		{
			public MouvementListData listData;
		}

		internal class RejetSearchData
		{
			public RejetListData listData;
		}

		internal class SuppressionSearchData
		{
			public SuppressionListData listData;
		}

		#endregion

		#region Get Suppression data

		internal Dictionary<int, SuppressionSearchData> GetSuppressionSearchData(List<ImportsFichiers_FichierONIXSuppression> foms, RefonteDataContext rdc)
		{
			// Each suppression must have IdDernierMouvement set, since the int cast throws on
			// null; Distinct means a shared last movement is queried once.
			List<int> idsOldMouvement = foms.Select(f => (int)f.IdDernierMouvement).Distinct().ToList();

			// On charge avec une projection au lieu de tout charger !
			// De plus, charger tout le XML alourdit énormément les requêtes
			var datas = from f in rdc.ImportsFichiers_FichierONIXMouvement
						where idsOldMouvement.Contains(f.Id)
						select new
						{
							f.Id,
							f.Marque,
							f.XML2,
							f.EANNumerique,
							f.EANPapier,
							f.IdFichier,
							f.IdFormatFichier,
							f.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur
						};
			// Running the query here keys the projected movements by Id, so the loop below can
			// match them without more database trips.
			var oldMouv2DataDict = datas.ToDictionary(k => k.Id, v => new { 
				v.Id, 
				v.Marque, 
				v.XML2, 
				v.EANNumerique, 
				v.EANPapier, 
				v.IdFichier, 
				v.IdFormatFichier, 
				v.IdFournisseur 
			});

			// Keyed by IdMouvement, so two suppressions with the same IdMouvement make
			// ToDictionary throw.
			return foms.ToDictionary(fom => fom.IdMouvement, fom =>
			{
				// Throws KeyNotFoundException if the last movement was not returned by the query
				// above.
				var oldMouv = oldMouv2DataDict[(int)fom.IdDernierMouvement];
				// A helper is made for each suppression because the movements may come from
				// different suppliers; it parses XML2 once for both title and authors.
				var titreAuteurs = ONIXHelper.ONIXHelper.CreateHelper((Fournisseur)oldMouv.IdFournisseur).LoadTitreAuteurs(oldMouv.XML2);
				return new SuppressionSearchData
				{
					listData = new SuppressionListData(fom.IdMouvement)
					{
						IdDernierMouvement = oldMouv.Id,
						IdEnregistrement = fom.IdEnregistrement,
						IdFournisseur = (Fournisseur)oldMouv.IdFournisseur,
						Titre = titreAuteurs.GetTitre(),
						Auteurs = titreAuteurs.GetAuteurs(),

						Marque = oldMouv.Marque,
						DateParution = fom.DateParution,
						QuandCreation = fom.QuandCreation,
						QuandSuppression = fom.QuandSuppression,
						EANNumerique = oldMouv.EANNumerique, 
						EANPapier = oldMouv.EANPapier, 
						IdFormatFichier = oldMouv.IdFormatFichier, 
						IdDisponibilite = fom.IdDisponibilite
					}
				};
			});
		}

		public SuppressionData GetSuppressionData(int idMouvement, RefonteDataContext rdc)
		{
			SuppressionData rdo = new SuppressionData(idMouvement);

			// Single throws unless exactly one suppression row has this IdMouvement.
			int? idOldMouvement = rdc.ImportsFichiers_FichierONIXSuppression.Single(m => m.IdMouvement == idMouvement).IdDernierMouvement;

			if (idOldMouvement.HasValue)
			{
				ImportsFichiers_FichierONIXMouvement mouv = rdc.ImportsFichiers_FichierONIXMouvement.Single(m => m.Id == idOldMouvement);
				// Only EAN rows of type "n" match, and the first one found is used.
				Enregistrement_EAN eanpapier = rdc.Enregistrement_EAN.FirstOrDefault(e => e.EAN == mouv.EANPapier && e.Type == "n");				// null si pas trouvé, ce qui est le cas la plupart du temps

				if (eanpapier != null)
				{
					rdo.IdEnregistrementPapier = eanpapier.IdEnregistrement;
				}
				
			}

			// When no last movement or paper EAN is found, the result carries only idMouvement.
			return rdo;
		}

		#endregion

		#region public static

		/// <summary>
		/// Records with no last movement, a non-Welnolia last movement, or null helper output are
		/// left out of the result, so an empty input gives an empty dictionary.
		/// </summary>
		public static Dictionary<int, ExtraExportData> GetExtraExportData(int [] idsEnregistrement, RefonteDataContext rdc)
		{
			var rdo = new Dictionary<int, ExtraExportData>();

			var idsEMChunk = (from ef in rdc.Enregistrement_Fiche
							  where idsEnregistrement.Contains(ef.IdEnregistrement) && ef.IdDernierMouvement.HasValue
							  select new { ef.IdEnregistrement, IdDernierMouvement = ef.IdDernierMouvement.Value }).ToList();


			List<int> idsMouvement = idsEMChunk.Select(em => em.IdDernierMouvement).ToList();

			// Skips the movement query entirely when no record has a last movement.
			if (idsMouvement.Count != 0)
			{
				// Only Welnolia movements are loaded. Movements from other suppliers are missing
				// from dxmls and are skipped below.
				IQueryable<ImportsFichiers_FichierONIXMouvement> foms = rdc.ImportsFichiers_FichierONIXMouvement
					.Where(om => idsMouvement.Contains(om.Id) && om.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur == (int)Fournisseur.Welnolia);
				
				var xmls = from om in foms select new { om.Id, XML = om.XML2 };

				var dxmls = xmls.ToDictionary(om => om.Id, om => om.XML);

                // A single Welnolia helper is enough, because the query above keeps only Welnolia
                // movements.
                ONIXHelper.ONIXHelper helper = ONIXHelper.ONIXHelper.CreateHelper(Fournisseur.Welnolia);

				foreach (var em in idsEMChunk)
				{
					if (dxmls.ContainsKey(em.IdDernierMouvement))
					{
						// A null result leaves this record out instead of adding a null entry.
						var ed = helper.GetExtraExportData(dxmls[em.IdDernierMouvement]);
						if (ed != null)
						{
							rdo.Add(em.IdEnregistrement, ed);
						}
					}
				}
			}

			return rdo;

		}

		#endregion
	}
}
