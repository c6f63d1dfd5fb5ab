/*
 * Builds, for a set of record ids, the export list of conventional-title forms linked to each
 * record. One query reads the links with their title form in rank order and groups them by record.
 * From those rows it collects the distinct host-collectivity and person ids, and fetches their
 * authority forms and person XML forms in batch. Each link is then turned into a TitreFormeInfo
 * whose normalized text comes from TitreFormeUtils, according to its category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class EnregistrementDataService : EnregistrementTableData
	{
		/// <summary>
		/// Returns a dictionary keyed by record id. Records with no link rows are absent from it. A
		/// record whose links all fall outside the three handled categories maps to an empty list.
		/// </summary>
		private static IDictionary<int, IList<TitresMentionsExportData.TitreFormeInfo>> GetLiaisonTitreFormeListExport(
			IEnumerable<int> idsEnregistrement, RefonteDataContext rdc)
		{
			// Ordering by RangTitreForme here is what keeps each record's list in rank order,
			// since the lookup keeps the order of the query within each group.
			var qitfExport = from eltf in rdc.Enregistrement_LiaisonTitreForme
							 where idsEnregistrement.Contains(eltf.IdEnregistrement)
							 orderby eltf.RangTitreForme
							 select new
										{
											eltf.IdEnregistrement,
											eltf.DateDebut,
											eltf.DateFin,
											eltf.IdTitreForme,
											Categorie = (Constants.TitreForme.Categorie)eltf.TitreForme_TitreForme.IdCategorie,
											eltf.TitreForme_TitreForme.IdCollectiviteAccueil,
											eltf.TitreForme_TitreForme.Ville,
											eltf.TitreForme_TitreForme.Date,
											eltf.TitreForme_TitreForme.IdPersonne,
											eltf.CatalogueExposition
										};

			// The query runs once here. All later steps work on these in-memory groups.
			var titreFormeLookup = qitfExport.ToLookup(e => e.IdEnregistrement);

			//Construit un dictionnaire de collectivité et de personne liées aux enrichissement des liaisons.
			var idEnrichissementExpositions =
				titreFormeLookup
					.SelectMany(groupe => groupe
						.Where(it => it.IdCollectiviteAccueil.HasValue)
						.Select(it => it.IdCollectiviteAccueil.Value))
					.Distinct();

			// Fetches the forms of all host collectivities in one call instead of once per link.
			// The result is read by id for Exposition links.
			var formeAuteursCollectivites = CollectiviteDataService.GetFormesAutorite(
			idEnrichissementExpositions,
			true, rdc, false, true);

			// This sequence is lazy and is enumerated separately by each of the two calls below.
			// Both read the same in-memory lookup, so they see the same ids.
			var idEnrichissementPersonnes = titreFormeLookup
				.SelectMany(groupe => groupe
					.Where(it => it.IdPersonne.HasValue)
					.Select(it => it.IdPersonne.Value))
				.Distinct();

			var formeAuteurPersonnes = PersonneDataService.GetFormesAutorite(idEnrichissementPersonnes, rdc, true, false, true);

			// The XML forms are used only for Melanges links, alongside the authority forms used
			// for the normalized text.
			var formeAuteulPersonneXmlList = PersonneDataService.GetFormesXml(idEnrichissementPersonnes, rdc, false);

			var titreFormeInfoByEnregistrementId = new Dictionary<int, IList<TitresMentionsExportData.TitreFormeInfo>>();
			foreach (var enregistrement in titreFormeLookup)
			{
				var titreFormeInfoList = new List<TitresMentionsExportData.TitreFormeInfo>();
				foreach (var enregistrementInfos in enregistrement)
				{
					var builder = new StringBuilder();
					var titreFormeInfo = new TitresMentionsExportData.TitreFormeInfo();
					switch (enregistrementInfos.Categorie)
					{
						case Constants.TitreForme.Categorie.Exposition:
							TitreFormeUtils.ConstructExpositionFormeNormée(
								builder,
								enregistrementInfos.Ville,
								formeAuteursCollectivites.ItemOrDefault(enregistrementInfos.IdCollectiviteAccueil),
								enregistrementInfos.DateDebut,
								enregistrementInfos.DateFin);

							titreFormeInfo.m_CategorieId = enregistrementInfos.Categorie;
							titreFormeInfo.m_Ville = enregistrementInfos.Ville;
							titreFormeInfo.m_CollectiviteAccueil = formeAuteursCollectivites.ItemOrDefault(enregistrementInfos.IdCollectiviteAccueil);
							titreFormeInfo.m_DateDebut = enregistrementInfos.DateDebut;
							titreFormeInfo.m_DateFin = enregistrementInfos.DateFin;
							titreFormeInfo.m_CatalogueExposition = enregistrementInfos.CatalogueExposition;
							break;
						case Constants.TitreForme.Categorie.Traite:
							TitreFormeUtils.ConstructTraitéFormeNormée(
								builder,
								enregistrementInfos.Date,
								enregistrementInfos.Ville);

							titreFormeInfo.m_CategorieId = enregistrementInfos.Categorie;
							titreFormeInfo.m_Ville = enregistrementInfos.Ville;
							// The date string is read by position: characters 1–4 give the year,
							// 5–6 the month and 7–8 the day. A space at position 5 or 7 means that
							// part is absent. For example, a month with a blank day gives MoisJour
							// "MM" alone, and a blank month leaves MoisJour empty.
							if (!string.IsNullOrEmpty(enregistrementInfos.Date))
							{
								titreFormeInfo.m_Annee = enregistrementInfos.Date.Substring(1, 4);
								var date = new StringBuilder();
								if (enregistrementInfos.Date[5] != ' ')
								{
									date.Append(enregistrementInfos.Date.Substring(5, 2));
									if (enregistrementInfos.Date[7] != ' ')
									{
										date.Append('-').Append(enregistrementInfos.Date.Substring(7, 2));
									}
								}
								titreFormeInfo.m_MoisJour = date.ToString();
							}
							break;
						case Constants.TitreForme.Categorie.Melanges: // C'est une mélange, le va et vient vers la personne se faisant dans l'historique.
							TitreFormeUtils.ConstructMélangesFormeNormée(builder, formeAuteurPersonnes.ItemOrDefault(enregistrementInfos.IdPersonne));

							titreFormeInfo.m_CategorieId = enregistrementInfos.Categorie;
							titreFormeInfo.m_PersonneFormeXml = formeAuteulPersonneXmlList.ItemOrDefault(enregistrementInfos.IdPersonne);
							break;
						// Other categories skip this link entirely, so neither the shared fields
						// below nor the list entry are set for it.
						default:
							continue;
					}
					// These fields are set for every handled category. The normalized text is
					// whatever the category's TitreFormeUtils call appended to builder.
					titreFormeInfo.m_TitreConventionnelId = enregistrementInfos.IdTitreForme;
					titreFormeInfo.m_TitreConventionnelNorme = builder.ToString();
					titreFormeInfoList.Add(titreFormeInfo);
				}
				// Lookup keys are unique, so each record id is added once.
				titreFormeInfoByEnregistrementId.Add(enregistrement.Key, titreFormeInfoList);
			}
			return titreFormeInfoByEnregistrementId;
		}
	}
}
