/*
 * Fills an EnregistrementData with its title fields by running an EnregistrementTitrailleFactory
 * for the record's single id and copying each per-id result. Title detail blocks are sorted into
 * three summary lists: ensemble, contenu and courant. IsGroupesDeTitresValides then derives a
 * validity flag from the contenu blocks' grouping and priority flags. The factory's Need flags and
 * bracket option are set before Generate, and its result dictionaries are read only after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class EnregistrementDataService : EnregistrementTableData
	{
		#region Titres

		private void FillEnregistrementDataFromTitres(EnregistrementData enregistrementData, bool preferRedaction, bool isbdZone6BracketSeparator, RefonteDataContext rdc)
		{
			int id_enregistrement = enregistrementData.IdEnregistrement;

			// The factory takes an array of ids, but only this record's id is passed, so every
			// dictionary below is indexed by id_enregistrement.
			EnregistrementTitrailleFactory enregistrementTitrailleFactory = new EnregistrementTitrailleFactory(new int[] { id_enregistrement }, preferRedaction, m_MentionsCalculeesFactory, rdc, false);
			enregistrementTitrailleFactory.NeedTitrailleCalculee = true;
			enregistrementTitrailleFactory.NeedTitrailleNative = true;
			enregistrementTitrailleFactory.NeedISBDZone6 = true;
			enregistrementTitrailleFactory.NeedISBDZone7_4 = true;
			enregistrementTitrailleFactory.NeedISBDZone7_10 = true;
			enregistrementTitrailleFactory.NeedBlocTitreDetails = true;
			enregistrementTitrailleFactory.NeedAccesAuteurs = true;
			enregistrementTitrailleFactory.IsbdZone6BracketSeparator = isbdZone6BracketSeparator;

			enregistrementTitrailleFactory.Generate();

			enregistrementData.IsRevue = enregistrementTitrailleFactory.IdsRevue.Contains(id_enregistrement);
			enregistrementData.AccesAuteurs = enregistrementTitrailleFactory.AccesAuteurs[id_enregistrement];
			enregistrementData.IsProduit = enregistrementTitrailleFactory.IdsProduit.Contains(id_enregistrement);

			// The native title comes paired with its prefix length in Item2, which is stored in a
			// separate field.
			Tuple<string, int> tupleTitrailleNative = enregistrementTitrailleFactory.TitrailleNative[id_enregistrement];
			enregistrementData.TitrailleNative = tupleTitrailleNative.Item1;
			enregistrementData.TitrailleNativePrefixLength = tupleTitrailleNative.Item2;

			enregistrementData.TitrailleCalculee = enregistrementTitrailleFactory.TitrailleCalculee[id_enregistrement];

            // With the bracket option on, a non-empty zone 6 is wrapped in parentheses, so "X"
            // becomes "(X)"; an empty zone 6 stays empty rather than becoming "()".
            if (isbdZone6BracketSeparator && enregistrementTitrailleFactory.ISBDZone6[id_enregistrement].Length > 0)
            {
                enregistrementData.ISBDZone6 = string.Format("({0})", enregistrementTitrailleFactory.ISBDZone6[id_enregistrement]);
            }
            else
            {
                enregistrementData.ISBDZone6 = enregistrementTitrailleFactory.ISBDZone6[id_enregistrement];
            }

			enregistrementData.ISBDZone7_4 = enregistrementTitrailleFactory.ISBDZone7_4[id_enregistrement];
			enregistrementData.ISBDZone7_10 = enregistrementTitrailleFactory.ISBDZone7_10[id_enregistrement];

			// The three lists are recreated on each call, so any earlier content on the record is
			// discarded.
			enregistrementData.BlocTitreEnsembleList = new List<BlocTitreSummaryData>();
			enregistrementData.BlocTitreCourantList = new List<BlocTitreSummaryData>();
			enregistrementData.BlocTitreContenuList = new List<BlocTitreSummaryData>();

            BlocTitreSummaryData btsd = null;

			foreach (BlocTitreDetailData blocTitreDetailData in enregistrementTitrailleFactory.BlocTitreDetails[id_enregistrement])
			{
				IList<BlocTitreSummaryData> enregistrementSummaryDatas;
				// Ensemble and serial blocks are tested first, so a block also flagged contenu
				// still goes to the ensemble list; other contenu blocks go to contenu, and
				// everything else goes to courant.
				if (blocTitreDetailData.IsTitreEnsemble || blocTitreDetailData.IsSerieRevue)
				{
					enregistrementSummaryDatas = enregistrementData.BlocTitreEnsembleList;
				}
				else if (blocTitreDetailData.IsTitreContenu)
				{
					enregistrementSummaryDatas = enregistrementData.BlocTitreContenuList;
				}
				else
				{
					enregistrementSummaryDatas = enregistrementData.BlocTitreCourantList;
				}

                btsd = new BlocTitreSummaryData
                {
                    Id = blocTitreDetailData.IdBlocTitre,
                    TitreLocal = blocTitreDetailData.TitreLocal,
                    IsNouveauGroupe = blocTitreDetailData.IsTitreContenu && blocTitreDetailData.IsNouveauGroupe,
                    MentionsLocales = blocTitreDetailData.MentionsLocales,
                    IdNiveauCompletudeTitre = blocTitreDetailData.IdNiveauCompletudeTitre,
                    Prioritaire = blocTitreDetailData.Prioritaire
                };
				enregistrementSummaryDatas.Add(btsd);
			}

			// The full detail list is passed, but the helper looks only at contenu blocks.
			enregistrementData.GroupesDeTitresValides = IsGroupesDeTitresValides(enregistrementTitrailleFactory.BlocTitreDetails[id_enregistrement]);
		}

		/// <summary>
		/// Scans contenu blocks in order and returns IsNouveauGroupe of the first prioritaire one
		/// if any; otherwise IsNouveauGroupe of the first contenu block. For example, [contenu, not
		/// new, not prioritaire] then [contenu, new, prioritaire] gives true.
		/// </summary>
		private bool IsGroupesDeTitresValides(IList<BlocTitreDetailData> blocTitreDetailDataList)
		{
			bool? isGroupesDeTitresValides = null;
			bool? alternatifPrioritaire = null;

			foreach (BlocTitreDetailData blocTitreDetailData in blocTitreDetailDataList)
			{
				if (blocTitreDetailData.IsTitreContenu)
				{
					if (!isGroupesDeTitresValides.HasValue)
					{
						isGroupesDeTitresValides = blocTitreDetailData.IsNouveauGroupe;
					}
					if (!alternatifPrioritaire.HasValue && blocTitreDetailData.Prioritaire)
					{
						alternatifPrioritaire = blocTitreDetailData.IsNouveauGroupe;
					}
				}
			}

			// With no contenu blocks, both values stay null and the result is false.
			return alternatifPrioritaire ?? isGroupesDeTitresValides ?? false;
		}

		#endregion
	}
}
