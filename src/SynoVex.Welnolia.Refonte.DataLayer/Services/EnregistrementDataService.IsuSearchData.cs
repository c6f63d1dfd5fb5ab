/*
 * Builds search rows for a set of Enregistrement_Enregistrement records and returns them in a
 * dictionary keyed by each row's Id. It does this in stages against the data context. Each stage
 * collects distinct ids, runs one query filtered with Contains, turns the result into a dictionary
 * or hash set, then writes into the shared IsuSearchData entries. The stages add lot, carton and
 * pole labels, then redaction data with marque and user names, then titles, then status flags and
 * the avancement indicator, and finally cover images. The order matters: lot type and EanNatif are
 * set first because the avancement and cover steps read them.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class EnregistrementDataService : EnregistrementTableData
	{


		#region Recherche ISU

		/// <summary>
		/// Recherche ISU (ne contient pas les enregistrements de toutes les fiches) en fonction des EnregistrementEnregistrement passé
		/// </summary>
		/// <param name="ees"></param>
		/// <param name="rdc"></param>
		/// <returns></returns>
		private Dictionary<int, IsuSearchData> GetIsuSearchData(IEnumerable<Enregistrement_Enregistrement> ees, RefonteDataContext rdc)
		{
			// Duplicate Ids in ees make ToDictionary throw. IdEnregistrement takes the linked
			// record when there is one, otherwise the row's own Id. For example, Id 10 with
			// IdEnregistrementLie 7 gives 7, and Id 10 with no link gives 10.
			Dictionary<int, IsuSearchData> isrs = ees
				.ToDictionary(ee => ee.Id,
				              ee => new IsuSearchData
					              {
						              listData = new IsuListData(ee.Id)
							              {
								              IdEnregistrement = ee.IdEnregistrementLie ?? ee.Id,
								              IdLot = ee.IdLot
							              }
					              });
		   //Remplir toutes les propriétés sauf : l'avancement, le témarquemax (mais on a le marqueClassement), le titre (mais on a le titreSort), 
			// la couverture qui nécessitent une requete par rapport aux Enregistrements et la requete de titraille
			var idsLot = ees.Where(e => e.IdLot.HasValue).Select(ee => ee.IdLot.Value).Distinct().ToList();
			// Projects only the lot fields used below, including type rank and pole, and keys them
			// by lot id for the lookups in the loop.
			var lots = rdc.Lot_Lot
				.Where(lot => idsLot.Contains(lot.Id))
				.Select(lot => new { lot.Id, lot.Emetteur, lot.IdCarton, IdType = lot.Lot_Type.Id, IdCategorie = lot.Lot_Categorie.IdCategorie, RangType = lot.Lot_Type.Rang, IdPole = lot.IdPoleScan })
				.ToDictionary(x => x.Id, x => x);
			// Only lots that have a carton contribute ids, so the carton query and lookup cover
			// exactly the lots that reach the carton branch.
			var idsCarton = lots.Values.Where(l => l.IdCarton != null).Select(l => l.IdCarton.Value).Distinct().ToList();
			var cartons = rdc.Lot_Carton
				.Where(lc => idsCarton.Contains(lc.Id))
				.ToDictionary(lc => lc.Id, lc => lc.LibelleFr);
			// Poles are gathered the same way, from lots whose IdPoleScan is set.
			var idsPole = lots.Values.Where(l => l.IdPole != null).Select(l => l.IdPole.Value).Distinct().ToList();
			var poles = rdc.Systeme_Pole
				.Where(sp => idsPole.Contains(sp.Id))
				.ToDictionary(sp => sp.Id, sp => sp.Libelle);
			foreach (var isr in isrs.Values)
			{
				var ld = isr.listData;
				if (ld.IdLot != null)
				{
					// The indexer expects every IdLot held by a row to come back from the lot
					// query.
					var lot = lots[ld.IdLot.Value];
					ld.IdTypeLot = lot.IdType;
					ld.IdCategorieLot = lot.IdCategorie;
					isr.rangTypeLot = lot.RangType;
					if (lot.IdCarton != null)
					{
						var idCarton = lot.IdCarton.Value;
						var libelleCarton = cartons[idCarton];
						// An empty carton label is replaced by a numbered one. For example, carton
						// 42 becomes "Carton N°42".
						if (libelleCarton == "")
						{
							libelleCarton = "Carton N°" + idCarton;
						}
						ld.Carton = IdLibelle.New(idCarton, libelleCarton);
					}
					ld.Emetteur = lot.Emetteur;
					if (lot.IdPole != null)
					{
						var idPole = lot.IdPole.Value;
						var libellePole = poles[idPole];
						ld.Pole = IdLibelle.New(idPole, libellePole);
					}
				} 
			}
			// These are the row ids, not the linked ids. The redaction and title lookups below are
			// keyed by them.
			List<int> idsIsu = ees.Select(ee => ee.Id).ToList();
			//Les remarques
			var remarques = rdc.Enregistrement_Redaction
				.Where(redaction => idsIsu.Contains(redaction.IdEnregistrement))
				.Select(redaction => new
				{
					redaction.IdEnregistrement,
					redaction.IdMarque,
					redaction.EanNatif,
					redaction.QuandLivraisonPrevu,
					redaction.QuandLivraison,
                    IdUtilisateurCreationLot = (redaction.Enregistrement_Enregistrement.Lot_Lot != null
                        ? (int?)redaction.Enregistrement_Enregistrement.Lot_Lot.IdUtilisateurCreation
                        : null),
					redaction.IdUtilisateurRedacteur,
					redaction.IdUtilisateurScan
				})
				.ToList();
			// Marque ids are deduplicated so that GetLibelleReferenceActive receives each id once.
			var idsMarque = remarques.ToList().Where(r => r.IdMarque != null).Select(r => r.IdMarque.Value).Distinct();
		    var idsLots = remarques.Where(r => r.IdUtilisateurCreationLot != null).Select(r => r.IdUtilisateurCreationLot.Value);
            var idsRedacteur = remarques.Where(r => r.IdUtilisateurRedacteur != null).Select(r => r.IdUtilisateurRedacteur.Value);
            var idsScan = remarques.Where(r => r.IdUtilisateurScan != null).Select(r => r.IdUtilisateurScan.Value);
            // Union removes duplicates across creator, redactor and scan users, so a single user
            // query resolves all three roles.
            var unions = idsLots
				.Union(idsRedacteur)
				.Union(idsScan)
				.ToList();
			var idsUtilisateur = rdc.Systeme_Utilisateur
				.Where(su => unions.Contains(su.Id))
				.Select(su => new {su.Id, su.UserName})
				.ToDictionary(su => su.Id, su => su.UserName);
            // Each entry is read as an array: index 0 is the display label and index 1 is stored
            // as marqueClassement.
            IDictionary<int, string[]> marques = MarqueDataService.GetLibelleReferenceActive(idsMarque.ToList(), rdc);
			foreach (var r in remarques)
			{
				var idEnregistrement = r.IdEnregistrement;
				// A redaction's IdEnregistrement was filtered on idsIsu, so it is a key of isrs.
				var listData = isrs[idEnregistrement].listData;
				listData.EanNatif = r.EanNatif;
				listData.QuandLivraisonPrevu = r.QuandLivraisonPrevu;
				listData.QuandLivraison = r.QuandLivraison;
				if (r.IdMarque != null)
				{
					var idMarque = r.IdMarque.Value;
					var titreClassementMarque = marques[idMarque];
					listData.Marque = IdLibelle.New(idMarque, titreClassementMarque[0]);
                    // The second element of the marque array feeds sorting, while the first
                    // becomes the visible Marque label.
                    isrs[idEnregistrement].marqueClassement = titreClassementMarque[1];
				}

				//Les utilisateurs
				if (r.IdUtilisateurCreationLot != null)
				{
					var idUtilisateur = r.IdUtilisateurCreationLot.Value;
					var libelleUtilisateur = idsUtilisateur[idUtilisateur];
					listData.UtilisateurCreationLot = IdLibelle.New(idUtilisateur, libelleUtilisateur);
				}
				if (r.IdUtilisateurRedacteur != null)
				{
					var idUtilisateur = r.IdUtilisateurRedacteur.Value;
					var libelleUtilisateur = idsUtilisateur[idUtilisateur];
					listData.UtilisateurRedacteur = IdLibelle.New(idUtilisateur, libelleUtilisateur);
				}
				if (r.IdUtilisateurScan != null)
				{
					var idUtilisateur = r.IdUtilisateurScan.Value;
					var libelleUtilisateur = idsUtilisateur[idUtilisateur];
					listData.UtilisateurScan = IdLibelle.New(idUtilisateur, libelleUtilisateur);
				}
			}

			//Titre
			var titrailleReq = new EnregistrementTitrailleFactory(idsIsu, true, mentionsCalculeesFactory: m_MentionsCalculeesFactory, rdc: rdc){NeedTitrailleNative = true};
			// Generate must run before TitrailleNative is read. Item1 serves as both the sort
			// title and the list label.
			titrailleReq.Generate();
			foreach (var kp in isrs)
			{
				var idIsu = kp.Key;
				var isr = kp.Value;
				var titre = titrailleReq.TitrailleNative[idIsu].Item1;
				isr.titreSort = titre;
				isr.listData.Libelle = titre;
			}

			//HasEvenement, HasFicheDialogue, HasControleActionBloquant 
			var idsEnregistrement = isrs.Values
				.Select(isd => isd.listData.IdEnregistrement)
				.Distinct()
				.ToList();
			// From here the lookups use the linked ids gathered in idsEnregistrement, not the row
			// ids. This set holds records whose redaction has at least one title.
			var idsIsuPresent = new HashSet<int>(rdc.Enregistrement_Redaction
			.Where(
				er => idsEnregistrement.Contains(er.IdEnregistrement) &&
				er.Enregistrement_RedactionTitre.Any())
			.Select(er => er.IdEnregistrement));
			// Holds records whose fiche has a completeness level of at least 1. It is used in the
			// avancement branch for rows without a group.
			var idsIsuCompletude = new HashSet<int>(rdc.Enregistrement_Fiche
			.Where(
				ef =>
				idsEnregistrement.Contains(ef.IdEnregistrement) &&
				ef.IdNiveauCompletude >= 1
			)
			.Select(ef => ef.IdEnregistrement));
			// Only dialogues tied to a control action with no resolution date count.
			var idEnregistrementDialogue = new HashSet<int>(
				rdc.Enregistrement_FicheDialogue.Where(
					efd =>
						idsEnregistrement.Contains(efd.IdEnregistrement) &&
						efd.Systeme_ControleAction != null &&
						!efd.Systeme_ControleAction.DateResolution.HasValue
				)
				.Select(efd => efd.IdEnregistrement));
			// Any event row for the record sets HasEvenement.
			var idEnregistrementEvenement = new HashSet<int>(rdc.Enregistrement_Evenement
				.Where(
					ele => idsEnregistrement.Contains(ele.IdEnregistrement)
				)
				.Select(ele => ele.IdEnregistrement).Distinct());

			// Needs an unresolved control action whose type is flagged Bloquant.
			var isuContrôleActionBloquant = new HashSet<int>(rdc.Enregistrement_ControleAction
			.Where(
				eca =>
					idsEnregistrement.Contains(eca.IdEnregistrement) &&
					eca.Systeme_ControleAction != null &&
					!eca.Systeme_ControleAction.DateResolution.HasValue &&
					eca.Systeme_ControleAction.Systeme_TypeControleAction.Bloquant
			)
			.Select(eca => eca.IdEnregistrement));
			// Couverture (et IdEtat)
			var idsIsuDispo = rdc.Enregistrement_Fiche
			.Where(
				ef =>
					idsEnregistrement.Contains(ef.IdEnregistrement)
				)
			.Select(ef => new
			{
				ef.IdEnregistrement,
				ef.IdEtat,
				RaisonInaccessibilité = ef.GetRaisonInaccessibilité(),
				ImageCouvertureList =
				ef.Enregistrement_EAN
				.OrderBy(eean => eean.Rang)
				.SelectMany(eean => eean.Enregistrement_Image, (eean, ei) => new { eean, ei })
				.Where(x => x.ei.Blob_Image.IdTypeBlob == BlobExtensions.GetId(TypeBlob.Couverture))
				.Select(
					x =>
					new CouvertureData
					{
						Id = x.ei.Blob_Image.Id,
						Fournisseur = (Fournisseur)x.ei.Blob_Image.IdFournisseur,
						QuandEnvoi = x.ei.Blob_Image.QuandEnvoi
					}
				)
				.ToList()
			})
			.ToDictionary(x => x.IdEnregistrement, x => x);
			//Distinct temporaire en attendant la correction du problème de duplication de fiche MM

			//A temporariser lors du passage en multi enregistrements par isu
			idsIsu = idsIsu.Distinct().ToList();
			// The dictionaries below are keyed by these ids.
			idsEnregistrement = idsEnregistrement.Distinct().ToList();
			// Keeps only rows with a QuandValidationRED date and keys them by row Id. The
			// avancement loop tests idGroupe against these keys, so a group counts as validated
			// only if its id is among the searched rows.
			var idsIsuBlocage =
			rdc.Enregistrement_Enregistrement.Where(ee => idsIsu.Contains(ee.Id)).Select(
				ee => new
				{
					ee.Id,
					ee.QuandValidationRED
				}
			)
			.Where(x => x.QuandValidationRED != null)
			.ToDictionary(x => x.Id, x=> x.QuandValidationRED);
			var idsEnregistrementLivreEnMain =
			rdc.Enregistrement_Fiche.Where(ef => idsEnregistrement.Contains(ef.IdEnregistrement))
				.Select(x => new
				{
					x.IdEnregistrement,
					x.LivreEnMain
				})
			.ToDictionary(x => x.IdEnregistrement, x => x.LivreEnMain);

			//Ajout des listData à chaque isr
			foreach (var kv in isrs.Values)
			{
				// Rows whose reference id differs from their record id take the representative
				// branch below.
				var idGroupe = kv.listData.EntiteReference.Id;
				var idEnregistrement = kv.listData.IdEnregistrement;
				//Avancement : la facture prime sur la validation
				byte idIndicateurAvancement;
				// The checks run in order of precedence. A titled redaction gives 2 whatever the
				// rest is. For example, a representative row in a type-1 lot whose group has no
				// validation date gets 4.
				if (idsIsuPresent.Contains(idEnregistrement))
				{
					idIndicateurAvancement = 2; //Envoyé en Erato
				}
				else if (idGroupe != idEnregistrement)
				{
					//Représentant
					idIndicateurAvancement = 1;
					var groupeValide = idsIsuBlocage.ContainsKey(idGroupe);
					var livreEnMain = false;
					// TryGetValue leaves livreEnMain false when the record has no fiche entry.
					idsEnregistrementLivreEnMain.TryGetValue(idEnregistrement, out livreEnMain);
					if (kv.listData.IdTypeLot == 1)
					{//Distribution : constat de blocage
						if (!groupeValide)
						{
							idIndicateurAvancement = 4; //Prêt pour distribution
						}
						else
						{
							idIndicateurAvancement = 3; //Validé
						}
					}
					else
					{//Fournisseur
						if (!groupeValide)
						{
							idIndicateurAvancement = 5; //Non Validé (distribution)
						}
						else if (livreEnMain)
						{
							idIndicateurAvancement = 6; //Livré en main
						}
						else
						{
							idIndicateurAvancement = 3; //Validé (distribution)
						}
					}
				}
				else if (idsIsuCompletude.Contains(idEnregistrement))
				{
					//Sans facture
					var livreEnMain = false;
					idsEnregistrementLivreEnMain.TryGetValue(idEnregistrement, out livreEnMain);
					// A record without a group that is complete gets 6 when delivered in hand,
					// otherwise 3.
					idIndicateurAvancement = livreEnMain ? (byte)6 : (byte)3; //Livré en main ou Validé
				}
				else
				{
					idIndicateurAvancement = 0; /* aucun (incomplet) */
				}

				kv.listData.IdIndicateurAvancement = idIndicateurAvancement;
				//FicheDialogue et Evenement
				kv.listData.HasFicheDialogue = idEnregistrementDialogue.Contains(idEnregistrement);
				kv.listData.HasEvenement = idEnregistrementEvenement.Contains(idEnregistrement);
				//HasControleActionBloquant
				kv.listData.HasControleActionBloquant = isuContrôleActionBloquant.Contains(idEnregistrement);
				//Couverture
				var idsIsuDisponibilite = idsIsuDispo.ItemOrDefault(idEnregistrement);
				// Records with no fiche data keep no IdEtat and are marked NonValidé.
				if (idsIsuDisponibilite != null)
				{
					kv.listData.IdEtat = idsIsuDisponibilite.IdEtat;
					kv.listData.RaisonInaccessibilité = idsIsuDisponibilite.RaisonInaccessibilité;
					// Only these two lot types take a cover from the fiche's own EANs, using the
					// first one by EAN rank.
					if (kv.listData.IdTypeLot == Constants.Lot.Type.IdRatFicheVide ||
					    kv.listData.IdTypeLot == Constants.Lot.Type.IdCatalogueImport)
					{
						kv.listData.Couverture = idsIsuDisponibilite.ImageCouvertureList.FirstOrDefault();
					}
				}
				else
				{
					kv.listData.RaisonInaccessibilité = RaisonInaccessibilité.NonValidé;
				}
			}

			var categories = new[] {BlobExtensions.GetId(CategorieBlob.Photo), BlobExtensions.GetId(CategorieBlob.VisuelDeVente)};
			// Only RatFicheVide rows with a native EAN are looked up in the blob images.
			var eanList = isrs.Values.Where(r => !string.IsNullOrEmpty(r.listData.EanNatif) && r.listData.IdTypeLot == Constants.Lot.Type.IdRatFicheVide).Select(d => d.listData.EanNatif).Distinct().ToList();
			// The newest-first order matters because the loop below keeps the first image met for
			// each EAN, which is the latest sent.
			var couverturesReq = rdc.Blob_Image
				// car ratfichevide possède des blobs
				.Where(img => eanList.Contains(img.Ean) && img.IdTypeBlob == BlobExtensions.GetId(TypeBlob.Couverture) && categories.Contains(img.IdCategorie))
				.OrderByDescending(img => img.QuandEnvoi)
				.Select(img => new{
					img.Ean,
					Couverture = new CouvertureData
						             {
							             Id = img.Id,
							             Fournisseur = (Fournisseur)img.IdFournisseur,
							             QuandEnvoi = img.QuandEnvoi
						             }
				});
			Dictionary<string, CouvertureData> couvertures = new Dictionary<string, CouvertureData>();
			foreach (var cr in couverturesReq)
			{
				// Later, older images for an EAN already seen are skipped.
				if (!couvertures.ContainsKey(cr.Ean))
				{
					couvertures.Add(cr.Ean, cr.Couverture);
				}
			}
			foreach (var row in isrs.Values.Where(r => !string.IsNullOrEmpty(r.listData.EanNatif)))
			{
				CouvertureData c;
				// Any row with a matching EAN can receive the image, but only when no fiche cover
				// was set above, so the fiche-linked cover keeps precedence.
				if (couvertures.TryGetValue(row.listData.EanNatif, out c))
				{
					if (row.listData.Couverture == null)
					{

						row.listData.Couverture = c;
					}
				}
			}

			// Every input Id has an entry, even if some properties stayed unset for lack of
			// matching rows.
			return isrs;
		}
		#endregion
	}
}
