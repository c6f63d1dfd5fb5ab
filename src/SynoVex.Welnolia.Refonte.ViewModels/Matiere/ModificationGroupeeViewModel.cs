/*
 * Collects the subjects selected for a grouped state change and sends them to the domain service
 * in one call. The caller must run BeginModify first, which creates the lists, then Modify once
 * per selected line, then EndModify, which packs the lists with IdEtat into a ModificationGroupee
 * and calls the service. Each line's own id goes into IdsMatiere, and its content reference id
 * also goes into the list for its category.
 */
using System.ServiceModel;
using WelnoliaUtility;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Combined;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ViewModels.Matiere;
using System.Collections.Generic;


namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class ModificationGroupeeViewModel : ModificationEtatGroupeeViewModel<MatiereListData>
	{
		/// <summary>
		/// Receives every processed line, whatever its category.
		/// </summary>
		List<int> m_IdsMatiere;

		List<int> m_IdsNomCommun;
		List<int> m_IdsGenreForme;
		List<int> m_IdsGeographique;
		List<int> m_IdsChronologique;
		List<int> m_IdsOeuvre;
		List<int> m_IdsSerie;
		List<int> m_IdsCollectivite;
		List<int> m_IdsPersonne;

		public override void BeginModify(int count)
		{
			// Fresh lists for each batch, so ids from a previous run never carry over; calling
			// Modify before this throws on the null lists.
			m_IdsMatiere = new List<int>();

			m_IdsNomCommun = new List<int>();
			m_IdsGenreForme = new List<int>();
			m_IdsGeographique = new List<int>();
			m_IdsChronologique = new List<int>();
			m_IdsOeuvre = new List<int>();
			m_IdsSerie = new List<int>();
			m_IdsCollectivite = new List<int>();
			m_IdsPersonne = new List<int>();
		}

		public override void Modify(CommonLineViewModel<MatiereListData> item)
		{
			m_IdsMatiere.Add(item.EntiteReference.Id);
			// A category outside the eight cases is recorded in IdsMatiere only. Example: a
			// chronological line with line id 12 and content id 40 adds 12 to IdsMatiere and 40 to
			// IdsChronologique.
			switch (item.Content.IdCategorie)
			{
				case Constants.Matiere.Categorie.IdNomCommun:
					m_IdsNomCommun.Add(item.Content.EntiteReference.Id);
					break;

				case Constants.Matiere.Categorie.IdGenreForme:
					m_IdsGenreForme.Add(item.Content.EntiteReference.Id);
					break;

				case Constants.Matiere.Categorie.IdNomGeographique:
					m_IdsGeographique.Add(item.Content.EntiteReference.Id);
					break;

				case Constants.Matiere.Categorie.IdChronologique:
					m_IdsChronologique.Add(item.Content.EntiteReference.Id);
					break;

				case Constants.Matiere.Categorie.IdOeuvre:
					m_IdsOeuvre.Add(item.Content.EntiteReference.Id);
					break;

				case Constants.Matiere.Categorie.IdSerie:
					m_IdsSerie.Add(item.Content.EntiteReference.Id);
					break;

				case Constants.Matiere.Categorie.IdCollectivite:
					m_IdsCollectivite.Add(item.Content.EntiteReference.Id);
					break;

				case Constants.Matiere.Categorie.IdNomPersonne:
					m_IdsPersonne.Add(item.Content.EntiteReference.Id);
					break;
			}
		}

		public override void EndModify()
		{
			// Releases unused capacity before the lists are handed to the request object.
			m_IdsMatiere.TrimExcess();
			m_IdsNomCommun.TrimExcess();
			m_IdsGenreForme.TrimExcess();
			m_IdsGeographique.TrimExcess();
			m_IdsChronologique.TrimExcess();
			m_IdsOeuvre.TrimExcess();
			m_IdsSerie.TrimExcess();
			m_IdsCollectivite.TrimExcess();
			m_IdsPersonne.TrimExcess();

			var data = new ModificationGroupee
			{
				IdsMatiere = m_IdsMatiere,

				IdsNomCommun = m_IdsNomCommun,
				IdsGenreForme = m_IdsGenreForme,
				IdsGeographique = m_IdsGeographique,
				IdsChronologique = m_IdsChronologique,
				IdsOeuvre = m_IdsOeuvre,
				IdsSerie = m_IdsSerie,

				IdEtat = this.IdEtat,
				IdsCollectivite = m_IdsCollectivite,
				IdsPersonne = m_IdsPersonne,
			};

			// The service is disposed once the call returns; an exception from the call is not
			// caught here and reaches the caller.
			using (var service = ServiceFactory.CreateService<IMatiereDomainService>())
			{
				service.Proxy.ModificationGroupee(data);
			}

		}

		public override bool PostProcess(bool cancelled)
		{
			// Reports success whether or not the batch was cancelled.
			return true;
		}
	}
}
