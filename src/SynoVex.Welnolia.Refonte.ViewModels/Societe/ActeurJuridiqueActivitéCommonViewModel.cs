/*
 * Exposes the activity fields of an IActeurJuridiqueActivitéCommon to a bound view and validates
 * them through IDataErrorInfo. Each id reads and writes straight through to that object. Choices
 * cascade through ActeurJuridiqueTableData filters: nationality and legal category filter the
 * legal-form list, the category filters the main-activity list, and category plus main activity
 * filter the publishing-activity list. Each id setter stores the value and raises its change, then
 * rebuilds the dependent lists. If the current id no longer fits a rebuilt list, it moves to that
 * list's first entry. Flags passed at construction add cross-rules on the publishing activity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class ActeurJuridiqueActivitéCommonViewModel : ObservableObject, IDataErrorInfo
	{
		private IEnumerable<FormeJuridiqueData> m_FormeJuridiqueList;
		/// <summary>
		/// Entry put in front of the legal-form list whenever the nationality is not France or no
		/// form matches. Its id, -1, is the value the validation treats as "no form chosen for
		/// France".
		/// </summary>
		private static readonly FormeJuridiqueData s_UndefinedFormeJuridiqueData = new FormeJuridiqueData { Id = -1, Libelle = "-" };

		private IEnumerable<ActivitePrincipaleData> m_ActivitePrincipaleList;
		private IEnumerable<ActiviteEditionData> m_ActiviteEditionList;

		private readonly IActeurJuridiqueActivitéCommon m_ActeurJuridiqueActivitéCommon;
		private readonly ActeurJuridiqueTableData m_ActeurJuridiqueTableData;
		/// <summary>
		/// These flags are fixed at construction and only feed the cross-rules checked after a
		/// valid IdActiviteEdition.
		/// </summary>
		private readonly bool m_HasMarques;
		private readonly bool m_HasDépartementsEditoriaux;
		private readonly bool m_HasLiensDeCommercialisationDiffusion;
		private readonly bool m_HasLiensDeCommercialisationDistribution;
		private readonly bool m_HasExplicitDépartementCommercial;

		#region Champs composés - LocaliteNationalite

		public Int32 IdLocaliteNationalite
		{
			get { return m_ActeurJuridiqueActivitéCommon.IdLocaliteNationalite; }
			set
			{
				if (value == m_ActeurJuridiqueActivitéCommon.IdLocaliteNationalite)
				{
					return;
				}
				m_ActeurJuridiqueActivitéCommon.IdLocaliteNationalite = value;
				OnPropertyChanged("IdLocaliteNationalite");
				// Legal forms are also filtered by nationality, so that list is rebuilt and the
				// form id is realigned.
				UpdateFormeJuridiqueList(forceId: true);
			}
		}

		public IList<IdLibelle<Int32>> LocaliteNationaliteList { get; private set; }

		#endregion

		#region Champs composés - CategorieJuridique

		public IList<IdLibelle<Byte>> CategorieJuridiqueList { get; private set; }

		public Byte IdCategorieJuridique
		{
			get { return m_ActeurJuridiqueActivitéCommon.IdCategorieJuridique; }
			set
			{
				if (value == m_ActeurJuridiqueActivitéCommon.IdCategorieJuridique)
				{
					return;
				}
				m_ActeurJuridiqueActivitéCommon.IdCategorieJuridique = value;
				OnPropertyChanged("IdCategorieJuridique");
				// Main activity is updated before publishing activity because the publishing list
				// is filtered by IdActivitePrincipale, which the previous call may have moved.
				// Such a move already rebuilds the publishing list once through that property's
				// setter.
				UpdateFormeJuridiqueList(forceId: true);
				UpdateActivitePrincipaleList(forceId: true);
				UpdateActiviteEditionList(forceId: true);
			}
		}

		#endregion

		#region Champs composés - FormeJuridique

		public IEnumerable<FormeJuridiqueData> FormeJuridiqueList
		{
			get { return m_FormeJuridiqueList; }
			private set
			{
				// Comparison is by reference, and every rebuild yields a new sequence, so each
				// update raises the change.
				if (value == m_FormeJuridiqueList)
				{
					return;
				}
				m_FormeJuridiqueList = value;
				OnPropertyChanged("FormeJuridiqueList");
			}
		}

		public Int16 IdFormeJuridique
		{
			// The stored id is nullable; Undefined converts between it and the non-nullable value
			// bound here. The setter compares after converting back, so no change is raised when
			// both sides map to the same stored value.
			get { return Undefined.FromNullable(m_ActeurJuridiqueActivitéCommon.IdFormeJuridique); }
			set
			{
				var valueNull = Undefined.ToNullable(value);
				Int16? IdFormeJuridique = m_ActeurJuridiqueActivitéCommon.IdFormeJuridique;
				if (valueNull != IdFormeJuridique)
				{
					m_ActeurJuridiqueActivitéCommon.IdFormeJuridique = valueNull;
					OnPropertyChanged("IdFormeJuridique");
				}
			}
		}

		#endregion

		#region Champs composés - ActivitePrincipale

		public IEnumerable<ActivitePrincipaleData> ActivitePrincipaleList
		{
			get { return m_ActivitePrincipaleList; }
			private set
			{
				if (value == m_ActivitePrincipaleList)
				{
					return;
				}
				m_ActivitePrincipaleList = value;
				OnPropertyChanged("ActivitePrincipaleList");
			}
		}

		public Int16 IdActivitePrincipale
		{
			get { return m_ActeurJuridiqueActivitéCommon.IdActivitePrincipale; }
			set
			{
				if (value == m_ActeurJuridiqueActivitéCommon.IdActivitePrincipale)
				{
					return;
				}
				m_ActeurJuridiqueActivitéCommon.IdActivitePrincipale = value;
				OnPropertyChanged("IdActivitePrincipale");
				// Publishing activities depend on the main activity, so that list is rebuilt and
				// the id is realigned.
				UpdateActiviteEditionList(forceId: true);
			}
		}

		#endregion

		#region Champs composés - ActiviteEdition

		public IEnumerable<ActiviteEditionData> ActiviteEditionList
		{
			get { return m_ActiviteEditionList; }
			private set
			{
				if (value == m_ActiviteEditionList)
				{
					return;
				}
				m_ActiviteEditionList = value;
				OnPropertyChanged("ActiviteEditionList");
			}
		}

		public Int16 IdActiviteEdition
		{
			get { return m_ActeurJuridiqueActivitéCommon.IdActiviteEdition; }
			set
			{
				if (value == m_ActeurJuridiqueActivitéCommon.IdActiviteEdition)
				{
					return;
				}
				m_ActeurJuridiqueActivitéCommon.IdActiviteEdition = value;
				OnPropertyChanged("IdActiviteEdition");
			}
		}

		#endregion

		#region Validation

		public string Error
		{
			// Gathers the messages of the five validated columns through ConcatenatedColumnErrors.
			get { return this.ConcatenatedColumnErrors("IdLocaliteNationalite", "IdCategorieJuridique", "IdFormeJuridique", "IdActivitePrincipale", "IdActiviteEdition"); }
		}

		public string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case "IdLocaliteNationalite":
						// Zero or less means nothing is selected; for the Byte category that can
						// only be zero.
						return (IdLocaliteNationalite <= 0) ? "Nationalité obligatoire" : null;
					case "IdCategorieJuridique":
						return (IdCategorieJuridique <= 0) ? "Catégorite juridique obligatoire" : null;
					case "IdFormeJuridique":
						// Example: France with forms available gives a list without the -1 entry,
						// so an id of -1 reports the form as required. Any other missing id
						// reports a mismatch with the category.
						if (!FormeJuridiqueList.Any(fjd => fjd.Id == IdFormeJuridique))
						{
							return (IdFormeJuridique == -1) ? "La forme juridique est obligatoire pour la France" : "La forme juridique ne correspond pas à la catégorie juridique";
						}
						return null;

					case "IdActivitePrincipale":
						if (IdActivitePrincipale <= 0)
						{
							return "Activité principale obligatoire";
						}
						return !ActivitePrincipaleList.Any(apd => apd.Id == IdActivitePrincipale) ? "L'activité principale ne correspond pas à la catégorie juridique" : null;
					case "IdActiviteEdition":
						// Only a publishing activity found in its filtered list breaks out to the
						// cross-rules below; every other column returns from inside the switch.
						if (ActiviteEditionList.Any(aed => aed.Id == IdActiviteEdition))
						{
							break;
						}

						return "L'activité liée à l'édition ne correspond pas à l'activité principale";

					default:
						// Any column name other than the five above throws.
						throw new NotSupportedException();
				}

				// Linked brands or editorial departments require the publishing activity to be
				// Edition or AutoEdition.
				if (m_HasMarques || m_HasDépartementsEditoriaux)
				{
					if (IdActiviteEdition != ActiviteEdition.Edition.GetId()
							&& IdActiviteEdition != ActiviteEdition.AutoEdition.GetId())
					{
						return "Un acteur juridique avec des marques ou départements éditoriaux liés doit avoir édition ou auto-édition comme activité principale ou liée à l'édition";
					}
				}

				// An explicit commercial department lifts both commercialisation rules. Otherwise
				// diffusion links need Commercialisation, Diffusion or DiffusionDistribution, and
				// distribution links need Commercialisation, Distribution or
				// DiffusionDistribution.
				if (m_HasLiensDeCommercialisationDiffusion && !m_HasExplicitDépartementCommercial)
				{
					if (IdActiviteEdition != ActiviteEdition.Commercialisation.GetId()
							&& IdActiviteEdition != ActiviteEdition.Diffusion.GetId()
							&& IdActiviteEdition != ActiviteEdition.DiffusionDistribution.GetId())
					{

						return "Un acteur juridique avec des liens de commercialisation type diffusion doit avoir commercialisation, diffusion ou diffusion/distribution comme activité principale ou liée à l'édition";
					}
				}

				if (m_HasLiensDeCommercialisationDistribution && !m_HasExplicitDépartementCommercial)
				{
					if (IdActiviteEdition != ActiviteEdition.Commercialisation.GetId()
							&& IdActiviteEdition != ActiviteEdition.Distribution.GetId()
							&& IdActiviteEdition != ActiviteEdition.DiffusionDistribution.GetId())
					{
						return "Un acteur juridique avec des liens de commercialisation type distribution doit avoir commercialisation, distribution ou diffusion/distribution comme activité principale ou liée à l'édition";
					}
				}
				return null;
			}
		}

		#endregion

		public ActeurJuridiqueActivitéCommonViewModel(IActeurJuridiqueActivitéCommon acteurJuridiqueActivitéCommon, ActeurJuridiqueTableData acteurJuridiqueTableData, IList<IdLibelle<Int32>> localiteNationaliteList, Boolean hasMarques = false, Boolean hasDépartementsEditoriaux = false, Boolean hasLiensDeCommercialisationDiffusion = false, Boolean hasLiensDeCommercialisationDistribution = false, Boolean hasExplicitDépartementCommercial = false)
		{
			// The wrapped object and table data must be set before the list updates below, which
			// read both.
			m_ActeurJuridiqueActivitéCommon = acteurJuridiqueActivitéCommon;
			m_ActeurJuridiqueTableData = acteurJuridiqueTableData;
			m_HasMarques = hasMarques;
			m_HasDépartementsEditoriaux = hasDépartementsEditoriaux;
			m_HasLiensDeCommercialisationDiffusion = hasLiensDeCommercialisationDiffusion;
			m_HasLiensDeCommercialisationDistribution = hasLiensDeCommercialisationDistribution;
			m_HasExplicitDépartementCommercial = hasExplicitDépartementCommercial;
			LocaliteNationaliteList = localiteNationaliteList;
			CategorieJuridiqueList = m_ActeurJuridiqueTableData.CategorieJuridiqueList;
			// With forceId false the stored ids are kept even when absent from the lists; the
			// validation then reports the mismatch instead of silently changing loaded data.
			UpdateFormeJuridiqueList(forceId: false);
			UpdateActivitePrincipaleList(forceId: false);
			UpdateActiviteEditionList(forceId: false);
		}

		private void UpdateFormeJuridiqueList(Boolean forceId)
		{
			IEnumerable<FormeJuridiqueData> formeJuridiqueDataList = m_ActeurJuridiqueTableData.GetFilteredFormeJuridiqueDataList(IdCategorieJuridique, IdLocaliteNationalite);
			// Example: a foreign nationality, or France with no matching form, gets [-1 "-",
			// …filtered]. France with forms gets the filtered list alone, so this list is never
			// empty.
			if (IdLocaliteNationalite == Constants.Global.Localite.IdFrance && formeJuridiqueDataList.Any())
			{
				FormeJuridiqueList = formeJuridiqueDataList;
			}
			else
			{
				FormeJuridiqueList = new PrefixedReadOnlyList<FormeJuridiqueData>(s_UndefinedFormeJuridiqueData, formeJuridiqueDataList.ToList());
			}
			if (!forceId)
			{
				return;
			}
			// Only when forced: an id absent from the rebuilt list moves to the first entry.
			// Otherwise the unchanged id is re-announced so listeners re-read it against the
			// replaced list.
			if (!FormeJuridiqueList.Any(fjd => fjd.Id == IdFormeJuridique))
			{
				IdFormeJuridique = FormeJuridiqueList.First().Id;
			}
			else
			{
				OnPropertyChanged("IdFormeJuridique");
			}
		}

		private void UpdateActivitePrincipaleList(Boolean forceId)
		{
			ActivitePrincipaleList = m_ActeurJuridiqueTableData.GetFilteredActivitePrincipaleDataList(IdCategorieJuridique);
			if (!forceId)
			{
				return;
			}
			if (!ActivitePrincipaleList.Any(apd => apd.Id == IdActivitePrincipale))
			{
				// First throws if the filtered list is empty; the legal-form list cannot be empty,
				// but this one is taken as returned.
				IdActivitePrincipale = ActivitePrincipaleList.First().Id;
			}
			else
			{
				OnPropertyChanged("IdActivitePrincipale");
			}
		}

		private void UpdateActiviteEditionList(Boolean forceId)
		{
			ActiviteEditionList = m_ActeurJuridiqueTableData.GetFilteredActiviteEditionDataList(IdCategorieJuridique, IdActivitePrincipale);
			if (!forceId)
			{
				return;
			}
			if (!ActiviteEditionList.Any(aed => aed.Id == IdActiviteEdition))
			{
				// The same realignment applies here, against the list filtered by category and
				// main activity.
				IdActiviteEdition = ActiviteEditionList.First().Id;
			}
			else
			{
				OnPropertyChanged("IdActiviteEdition");
			}
		}
	}
}
