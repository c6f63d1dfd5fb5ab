/*
 * Builds the per-record title and author results of the titraille factory. PrepareCachesAndResults
 * allocates only the int-keyed result dictionaries whose Need flags are set. TryGenerateForOeuvres
 * splits the record ids into two groups: records whose editorial root points to a work are handed
 * to GenerateForOeuvres, and the rest are returned. GenerateAuteursForOeuvres fills AccesAuteurs
 * for work-linked records and resolves each author's privilege per record.
 * AddDescriptionPhysiqueSearchTitres appends physical-description titles to SearchTitres, so
 * PrepareCachesAndResults must run before it.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using static SynoVex.Welnolia.Refonte.Shared.Privilege;
using LocalAuteurData = SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EnregistrementData.LocalAuteurData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
	public partial class EnregistrementTitrailleFactory
	{
		#region Cache
		/// <summary>
		/// Works only when search titles were requested. The query keeps just the records whose
		/// physical description has a serialized profile or a cover title. Each such record id must
		/// already have an entry in SearchTitres, because the indexer throws on a missing key, and
		/// the titles are appended to that record's list.
		/// </summary>
		private void AddDescriptionPhysiqueSearchTitres( List<int> allIdsEnregistrement)
		{
			if (SearchTitres == null)
			{
				return;
			}

			var enregsDescriptionPhysique
				= m_RefonteDataContext.Enregistrement_Fiche
									  .Where(ef => allIdsEnregistrement.Contains(ef.IdEnregistrement))
									  .Select(ef => new { ef, dp=ef.Enregistrement_DescriptionPhysique })
									  .Where(@t => (t.dp.Profil != null) || (t.dp.TitreCouverture != null))
									  .Select(@t => new { t.ef.IdEnregistrement, t.dp.Profil, t.dp.TitreCouverture });

			foreach (var enregistrement in enregsDescriptionPhysique)
			{
				var currentSearchTitres = SearchTitres[enregistrement.IdEnregistrement];

				// A stored profile takes precedence: when Profil is set, the TitreCouverture
				// column is never read, even if the profile matches none of the types below.
				if (enregistrement.Profil != null)
				{
					var profil = SerializationHelper.ConvertFromBinary<PDD>(enregistrement.Profil);

					// Profile types are tried in order and the first match wins through continue.
					// A book profile contributes four titles (cover, spine, jacket and packaging),
					// and each other handled profile contributes only its packaging title. A
					// profile of any other type adds nothing.
					var profilLivres = profil as PDD_PhysiqueLivres;
					if (profilLivres != null)
					{
						AddSearchTitres(currentSearchTitres, profilLivres.TitreCouverture);
						AddSearchTitres(currentSearchTitres, profilLivres.TitreDos);
						AddSearchTitres(currentSearchTitres, profilLivres.TitreJaquette);
						AddSearchTitres(currentSearchTitres, profilLivres.Packaging);
						continue;
					}

					var profilSupport = profil as PDD_SurSupportPhysique;
					if (profilSupport != null)
					{
						AddSearchTitres(currentSearchTitres, profilSupport.Packaging);
						continue;
					}

					var profilLogiciel = profil as PDD_Logiciel;
					if (profilLogiciel != null)
					{
						AddSearchTitres(currentSearchTitres, profilLogiciel.Packaging);
						continue;
					}
					var profilPapeterie = profil as PDD_PlanchesPapeterie;
					if (profilPapeterie != null)
					{
						AddSearchTitres(currentSearchTitres, profilPapeterie.Packaging);
						continue;
					}
					var profilLibraire = profil as PDD_PackLibraire;
					if (profilLibraire != null)
					{
						AddSearchTitres(currentSearchTitres, profilLibraire.Packaging);
					}
				}
				else if (enregistrement.TitreCouverture != null)
				{
					// Used only for records without a profile: the cover title is stored as XML
					// and is parsed into TitreDetails before it is added.
					var titreCouverture = OeuvreHelpers.TitreCalipseUtils.TitreDetailsFromXml(enregistrement.TitreCouverture, false);
					AddSearchTitres(currentSearchTitres, titreCouverture);
				}
			}
		}

		/// <summary>
		/// A null packaging adds nothing; otherwise its packaging title goes through the
		/// TitreDetails overload and its blank checks.
		/// </summary>
		public void AddSearchTitres(IList<string> searchTitres, Packaging packaging)
		{
			if (packaging != null)
			{
				AddSearchTitres(searchTitres, packaging.TitreDePackaging);
			}
		}

		/// <summary>
		/// Appends up to two strings: the normalized title, then its variant with the hidden term.
		/// The variant is considered only once the normalized title is non-blank, so a blank
		/// normalized title adds nothing at all. The two strings are not deduplicated, so the same
		/// string can be added twice.
		/// </summary>
		public void AddSearchTitres(IList<string> searchTitres, TitreDetails titreDetails)
		{
			if (titreDetails == null)
			{
				return;
			}

			string titreNorme = titreDetails.TitreNorme();
			if (string.IsNullOrWhiteSpace(titreNorme))
			{
				return;
			}

			searchTitres.Add(titreNorme);

			string titreNorméWithTermeCaché = titreDetails.TitreNorméWithTermeCaché();
			if (string.IsNullOrWhiteSpace(titreNorméWithTermeCaché))
			{
				return;
			}

			searchTitres.Add(titreNorméWithTermeCaché);
		}

		#endregion

		#region IdsResultats
		public Dictionary<int, int> IdIsuToIdEnregistrement { get; private set; }
		#endregion

		#region Resultats
		/// <summary>
		/// PrepareCachesAndResults assigns only the dictionaries whose Need flag is set, so a
		/// result that was not requested can be null.
		/// </summary>
		public Dictionary<int, string> ListTitre { get; private set; }
		public Dictionary<int, IList<string>> SortTitres { get; private set; }
		public Dictionary<int, IList<string>> SearchTitres { get; private set; }
		public Dictionary<int, List<LocalAuteurData>> AccesAuteurs { get; private set; }
		public Dictionary<int, List<int>> SearchIdAuteurs { get; private set; }
		public Dictionary<int, string> TitrailleCalculee { get; private set; }
		public Dictionary<int, Tuple<string, int>> TitrailleNative { get; private set; }
		public Dictionary<int, TitrailleDetails> TitrailleDetails { get; private set; }
		public Dictionary<int, string> ISBDZone6 { get; private set; }
		public Dictionary<int, IList<EnregistrementSerieData>> SerieDetails { get; private set; }
		public Dictionary<int, string> ISBDZone7_4 { get; private set; }
		public Dictionary<int, string> ISBDZone7_10 { get; private set; }
		public Dictionary<int, List<BlocTitreDetailData>> BlocTitreDetails { get; private set; }

		/// <summary>
		/// Recreated by every call to PrepareCachesAndResults, whatever flags are set.
		/// </summary>
		public HashSet<int> IdsRevue { get; private set; }
		public HashSet<int> IdsProduit { get; private set; }

		public Dictionary<int, bool> HasOppDependantAsTitre { get; private set; }
		#endregion

		/// <summary>
		/// Allocates the result dictionaries for one run, presized to count to avoid rehashing as
		/// records are added. A false flag leaves its property untouched, so on a new instance it
		/// stays null, and AddDescriptionPhysiqueSearchTitres uses that null as its signal to skip.
		/// </summary>
		private void PrepareCachesAndResults(int count)
		{
			#region Initialize results
			if (NeedListTitre)
			{
				ListTitre = new Dictionary<int, string>(count);
			}
			if (NeedSortTitres)
			{
				SortTitres = new Dictionary<int, IList<string>>(count);
			}
			if (NeedSearchTitres)
			{
				SearchTitres = new Dictionary<int, IList<string>>(count);
			}
			if (NeedAccesAuteurs)
			{
				AccesAuteurs = new Dictionary<int, List<LocalAuteurData>>(count);
			}
			if (NeedSearchIdAuteurs)
			{
				SearchIdAuteurs = new Dictionary<int, List<int>>(count);
			}
			if (NeedTitrailleCalculee)
			{
				TitrailleCalculee = new Dictionary<int, string>(count);
			}
			if (NeedTitrailleNative)
			{
				TitrailleNative = new Dictionary<int, Tuple<string, int>>(count);
			}
			if (NeedTitrailleDetails)
			{
				TitrailleDetails = new Dictionary<int, TitrailleDetails>(count);
			}
			if (NeedISBDZone6)
			{
				ISBDZone6 = new Dictionary<int, string>(count);
			}
			if (NeedISBDZone7_4)
			{
				ISBDZone7_4 = new Dictionary<int, string>(count);
			}
			if (NeedISBDZone7_10)
			{
				ISBDZone7_10 = new Dictionary<int, string>(count);
			}
			// Series details feed ISBD zones 6 and 7.10 as well as their own result, so any of the
			// three flags creates them; this dictionary is not presized.
			if (NeedISBDZone6 || NeedISBDZone7_10 || NeedsSerieDetails)
			{
				SerieDetails = new Dictionary<int, IList<EnregistrementSerieData>>();
			}
			if (NeedBlocTitreDetails)
			{
				BlocTitreDetails = new Dictionary<int, List<BlocTitreDetailData>>(count);
			}
			#endregion

			// These sets and the dependency map are replaced on every call, dropping any earlier
			// contents.
			IdsRevue = new HashSet<int>();
			IdsProduit = new HashSet<int>();

			HasOppDependantAsTitre = new Dictionary<int, bool>();
		}

		/// <summary>
		/// Handles the records that come from a work and returns the ids still to be processed.
		/// Example: for ids [1, 2, 3] where only record 2 has an editorial root with IdOeuvre 10,
		/// it calls GenerateForOeuvres([2], {2: 10}) and returns [1, 3].
		/// </summary>
		private List<int> TryGenerateForOeuvres(List<int> idsEnregistrement)
		{
			// With nothing to do, the same list instance is returned, not a copy.
			if (idsEnregistrement.Count == 0)
			{
				return idsEnregistrement;
			}

			// ToDictionary throws if the query yields the same record id twice. The
			// IdOeuvre.HasValue filter means the .Value below never meets a null.
			var idEnregistrementToIdOeuvreDictionary =
				m_RefonteDataContext.Enregistrement_Fiche
									.Where(ef => idsEnregistrement.Contains(ef.IdEnregistrement)
											  && ef.Enregistrement_RacineEditoriale != null
											  && ef.Enregistrement_RacineEditoriale.IdOeuvre.HasValue)
									.Select(ef => new {ef.IdEnregistrement, ef.Enregistrement_RacineEditoriale.IdOeuvre})
									.Select(x => new { IdEnregistrement = x.IdEnregistrement , IdOeuvre = x.IdOeuvre.Value})
									.ToDictionary(x => x.IdEnregistrement, x => x.IdOeuvre);

			// When no record is linked to a work, the input list is returned as is and
			// GenerateForOeuvres is not called.
			if (idEnregistrementToIdOeuvreDictionary.Count == 0)
			{
				return idsEnregistrement;
			}

			var idsEnregistrementOeuvre = idEnregistrementToIdOeuvreDictionary.Keys.ToList();
			GenerateForOeuvres(idsEnregistrementOeuvre, idEnregistrementToIdOeuvreDictionary);

			// Except also drops duplicate ids from the remaining list and keeps first-seen order.
			return idsEnregistrement.Except(idsEnregistrementOeuvre).ToList();
		}

		/// <summary>
		/// Every id in idsEnregistrement must be a key of idEnregistrementToIdOeuvreDictionary, and
		/// AccesAuteurs must already exist. Each record may appear only once, because Add throws on
		/// a repeated key.
		/// </summary>
		private void GenerateAuteursForOeuvres(
			List<int> idsEnregistrement, 
			Dictionary<int, int> idEnregistrementToIdOeuvreDictionary, 
			IEnumerable<OeuvreDataInfo> olaList)
		{
			// Privilege starts false here and is set per record in the loop below.
			var auteurInfoLookup = olaList.ToLookup(
								x => x.ola.IdOeuvre,
								x => new OeuvreTitrailleFactory.AuteurDataInfo
								{
									IdAuteur = x.ola.IdAuteur,
									IdCodeContribution = x.ola.IdCodeContribution,
									IdLangueTraductionList = x.ola.IdLanguesTraductionList,
									Privilege = false,
								}
					);
			// Keyed by record, so that each record of the same work gets its own author list,
			// from one read of the authority forms.
			var idEnregistrementToAuteurList = OeuvreTitrailleFactory.BuildListAuteurs(
					idsEnregistrement.SelectMany(
								idEnregistrement => auteurInfoLookup[idEnregistrementToIdOeuvreDictionary[idEnregistrement]],
								(idEnregistrement, auteurInfo) => new { idEnregistrement, auteurInfo }
							).ToLookup(x => x.idEnregistrement, x => x.auteurInfo),
					m_RefonteDataContext,
					m_SkipCache
				);

			// Groups the same author rows a second time, this time keeping the per-record
			// privilege overrides. ToDictionary throws if one author row lists the same record
			// twice.
			var idOeuvreToAuteurListData = olaList.ToLookup(
															x => x.ola.IdOeuvre,
															x => new
															{
																IdAuteur = x.ola.IdAuteur,
																IdCodeContribution = x.ola.IdCodeContribution,
																Privileges = x.Privileges.ToDictionary(
																				item => item.IdEnregistrement,
																				item => item.Privilege
																			)
															}
						);

			foreach (var idEnregistrement in idsEnregistrement)
			{
				// pour chaque enregistrement regarder s'il vient d'une oeuvre

				int idOeuvre = idEnregistrementToIdOeuvreDictionary[idEnregistrement];
				List<LocalAuteurData> listAuteur;
				if (idEnregistrementToAuteurList.TryGetValue(idEnregistrement, out listAuteur))
				{
					// Matches each built author to the first work author with the same author id
					// and contribution code. A privilege recorded for this record wins; otherwise
					// the contribution code's default applies. Authors with no match keep the
					// Privilege value they arrived with.
					var privileges = idOeuvreToAuteurListData[idOeuvre];

					foreach (var localAuteurData in listAuteur)
					{
						foreach (var privilege in privileges)
						{
							if (privilege.IdAuteur == localAuteurData.IdAuteur && privilege.IdCodeContribution == localAuteurData.IdCodeContribution)
							{
								bool priv;
								if (privilege.Privileges.TryGetValue(idEnregistrement, out priv))
								{
									localAuteurData.Privilege = priv;
									break;
								}

								localAuteurData.Privilege = Shared.Privilege.IsCodeContributionPrivileged(privilege.IdCodeContribution);
								break;
							}
						}
					}
				}
				else
				{
					// Records whose work has no authors still get an empty list, so every
					// processed id gets an entry in AccesAuteurs.
					listAuteur = new List<LocalAuteurData>();
				}
				AccesAuteurs.Add(idEnregistrement, listAuteur);
			}
		}


	}
}
