/*
 * Splits a record's titraille into TitleMain and TitleInfo. New converts the details to zone 1,
 * can drop one mention, then calls Generate. Generate takes the mentions out of the zone 1
 * details, renders what is left as TitleMain and the mentions as TitleInfo. Both methods test the
 * same branches in a fixed order, and StripOneMention does nothing when either content list is
 * present.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	/// <summary>
	/// Factory for LV titraille (achieved by splitting up the "monolithic" titraille)
	/// </summary>
	public class LivresHebdoTitrailleFactory
	{
		/// <summary>
		/// Changed in place by StripOneMention and Generate, then set to null by Generate, so only
		/// the two result properties stay usable.
		/// </summary>
		private TitrailleDetailsZone1 m_TitrailleDetailsZone1;

		#region Results

		public string TitleMain { get; private set; }
		public string TitleInfo { get; private set; }

		#endregion

		public static LivresHebdoTitrailleFactory New(TitrailleDetails titrailleDetails, bool stripOneMention)
		{
			LivresHebdoTitrailleFactory factory = new LivresHebdoTitrailleFactory(TitrailleFactory.GenerateTitrailleDetailsZone1(titrailleDetails));

			// This must run before Generate, because Generate clears the field.
			if (stripOneMention)
				factory.StripOneMention();

			factory.Generate();

			return factory;
		}

		private LivresHebdoTitrailleFactory(TitrailleDetailsZone1 titrailleDetailsZone1)
		{
			m_TitrailleDetailsZone1 = titrailleDetailsZone1;
		}

		/// <summary>
		/// Periodicals lose a mention only when there is exactly one title group. Title ensembles
		/// lose it from the first ensemble, while Generate reads the last one.
		/// </summary>
		private void StripOneMention()
		{
			if (m_TitrailleDetailsZone1.TitreContenuList != null ||
				m_TitrailleDetailsZone1.ElementContenuList != null)
				return;

			if (m_TitrailleDetailsZone1.MentionList != null)
			{
				// PLU: 0=nat, 1+ : semble moins transparent
				m_TitrailleDetailsZone1.MentionList = m_TitrailleDetailsZone1.MentionList.Skip(1).ToList();
			}
			else if (m_TitrailleDetailsZone1.TitreRevueDetails != null)
			{
				// PER : on ne garde que la 1ère mention d'auteur => juste le 1er groupe de titres
				if (m_TitrailleDetailsZone1.TitreRevueDetails.GroupeDeTitresList.Count == 1)
				{
					TitreRevueDetails.GroupeDeTitres groupeDeTitres = m_TitrailleDetailsZone1.TitreRevueDetails.GroupeDeTitresList[0];
					if (groupeDeTitres.Mentions != null)
					{
						groupeDeTitres.Mentions = groupeDeTitres.Mentions.Skip(1).ToList();
					}
				}
			}
			else if (m_TitrailleDetailsZone1.UseTitreEnsembleAsTitre)
			{
				var titreEnsemble = m_TitrailleDetailsZone1.TitreEnsembleList.FirstOrDefault();
				if (titreEnsemble != null && titreEnsemble.MentionList != null)
				{
					titreEnsemble.MentionList = titreEnsemble.MentionList.Skip(1).ToList();
				}
			}
		}

		private void GenerateForElementsContenus()
		{
			// Can't strip beginning of titraille : it must be split at second mention ("/")
			string titraille = StringTitrailleFactory.GenerateTitraille(m_TitrailleDetailsZone1);
			// The titraille is cut two characters after the first '/' that follows the last double
			// quote. For "X" / Y this gives TitleMain "X" / and TitleInfo Y.
			int indexOfClosingQuote = titraille.LastIndexOf('"');
			if (indexOfClosingQuote > 0)
			{
				int indexOfSecondSlash = titraille.IndexOf('/', indexOfClosingQuote + 1);
				// This test keeps TitleInfo non-empty. A quote at index 0 or a trailing slash
				// leaves the titraille whole.
				if (indexOfSecondSlash > 0 && indexOfSecondSlash < titraille.Length - 2)
				{
					TitleMain = titraille.Substring(0, indexOfSecondSlash + 2);
					TitleInfo = titraille.Substring(indexOfSecondSlash + 2);
					return;
				}
			}

			// If we didn't find a second slash : don't split.
			TitleMain = titraille;
			TitleInfo = "";
		}

		private void Generate()
		{
			IList<string> mentions = null;
			if (m_TitrailleDetailsZone1.TitreContenuList != null)
			{
				// Uses the last content title that has mentions, and leaves it an empty list so
				// that those mentions are not rendered in TitleMain.
				TitrailleDetails.TitreContenu titreContenu = m_TitrailleDetailsZone1.TitreContenuList.LastOrDefault(tc => tc.MentionList != null);
				if (titreContenu != null)
				{
					mentions = titreContenu.MentionList;
					titreContenu.MentionList = CollectionUtils.EmptyReadOnlyList<string>();
				}
			}
			else if (m_TitrailleDetailsZone1.ElementContenuList != null)
			{
				GenerateForElementsContenus();
				m_TitrailleDetailsZone1 = null;
				return;
			}
			else if (m_TitrailleDetailsZone1.MentionList != null)
			{
				mentions = m_TitrailleDetailsZone1.MentionList;
				m_TitrailleDetailsZone1.MentionList = null;
			}
			else if (m_TitrailleDetailsZone1.TitreRevueDetails != null)
			{
				TitreRevueDetails.GroupeDeTitres groupeDeTitres =
					m_TitrailleDetailsZone1.TitreRevueDetails.GroupeDeTitresList.LastOrDefault();
				if (groupeDeTitres != null)
				{
					mentions = groupeDeTitres.Mentions;
					groupeDeTitres.Mentions = CollectionUtils.EmptyReadOnlyList<string>();
				}
			}
			else if (m_TitrailleDetailsZone1.UseTitreEnsembleAsTitre)
			{
				var titreEnsemble = m_TitrailleDetailsZone1.TitreEnsembleList.LastOrDefault();
				if (titreEnsemble != null)
				{
					// When the mention is global, it is removed from the details and is also left
					// out of TitleInfo.
					mentions = titreEnsemble.MentionGlobale ? null : titreEnsemble.MentionList;
					titreEnsemble.MentionList = null;
				}
			}

			TitleMain = StringTitrailleFactory.GenerateTitraille(m_TitrailleDetailsZone1);
			TitleInfo = MentionsCalculeesFactory.MentionsToString(mentions) ?? "";

			// The separator goes on TitleMain only when there are mentions, so TitleMain plus
			// TitleInfo reads as the full titraille.
			if (TitleInfo.Length != 0)
				TitleMain += " / ";
			
			m_TitrailleDetailsZone1 = null;
		}
	}
}
