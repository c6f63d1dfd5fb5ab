/*
 * Validates, in rank order, the series categories linked to one record of a given category. The
 * caller invokes AddCatégorieSérie once per series and then Done, which returns the accumulated
 * messages. The static constructor numbers the five linkable categories from 1 (Revue) to 5 (PPV).
 * Each instance keeps the last order seen, per-category counts and the current rank, which serve
 * the per-series category rules, the non-decreasing order rule and the cardinality checks at the
 * end.
 */
using System.Collections.Generic;
using CategorieSerie = SynoVex.Welnolia.Refonte.Constants.Serie.Categorie;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;
using CategorieEnregistrement = SynoVex.Welnolia.Refonte.Constants.Enregistrement.CategorieEnregistrement;

namespace SynoVex.Welnolia.Refonte.Shared
{
	public class EnregistrementLiaisonSerieChecker
	{
		/// <summary>
		/// Category id mapped to its position, 1 to 5, in the ordered list below.
		/// </summary>
		public static readonly Dictionary<byte, byte> IdCatégorieSérieToOrder = new Dictionary<byte, byte>();

		private static readonly IdLibelle<byte>[] s_OrderedCatégorieIdLibelleList =
		{
			IdLibelle.New<byte>(CategorieSerie.IdRevue, "Revue"),
			IdLibelle.New<byte>(CategorieSerie.IdPublicationRecurrente, "Publication récurrente"),
			IdLibelle.New<byte>(CategorieSerie.IdCollection, "Collection"),
			IdLibelle.New<byte>(CategorieSerie.IdSectionCatalogue, "Section de catalogue"),
			IdLibelle.New<byte>(CategorieSerie.IdPublicationPlusieursVolumes, "PPV")
		};

		private static readonly Dictionary<byte, string> s_IdCatégorieToLibelléDictionary = new Dictionary<byte, string>();

		private readonly CategorieEnregistrement m_CatégorieEnregistrement;
		private readonly Dictionary<byte, int> m_Counts;
		private readonly List<string> m_Errors;
		/// <summary>
		/// Category and order of the last series whose order changed; both are zero before the
		/// first such series.
		/// </summary>
		private byte m_PrevIdCatégorie;

		private byte m_PrevOrder;
		/// <summary>
		/// Rank of the next series, starting at 1, so a Revue series is accepted only in first
		/// position.
		/// </summary>
		private int m_Rang = 1;

		static EnregistrementLiaisonSerieChecker()
		{
			byte order = 1;
			foreach (IdLibelle<byte> choice in s_OrderedCatégorieIdLibelleList)
			{
				IdCatégorieSérieToOrder.Add(choice.Id, order++);
				s_IdCatégorieToLibelléDictionary.Add(choice.Id, choice.Libelle);
			}
		}

		public EnregistrementLiaisonSerieChecker(CategorieEnregistrement catégorieEnregistrement)
		{
			m_CatégorieEnregistrement = catégorieEnregistrement;
			m_Counts = new Dictionary<byte, int>();
			m_Errors = new List<string>();
		}

		/// <summary>
		/// Adds at most one message per call: the category rule comes first, and the order check
		/// runs only when that rule passed. Example for an Oeuvre record: Collection (order 3) then
		/// Publication récurrente (order 2) adds the "ne peut pas apparaître après" message.
		/// </summary>
		public void AddCatégorieSérie(byte? idCatégorie)
		{
			string error = null;

			switch (idCatégorie)
			{
				case CategorieSerie.IdCollection:
				case CategorieSerie.IdSectionCatalogue:
					break;

				case CategorieSerie.IdRevue:
					if (m_CatégorieEnregistrement != CategorieEnregistrement.Revue)
					{
						error = "Une série de catégorie « " + s_IdCatégorieToLibelléDictionary[idCatégorie.Value]
							+ " » ne peut pas être associée à une œuvre ou un produit";
					}
					else if (m_Rang != 1) // cardinalité
					{
						error = "La première série doit avoir une catégorie « "
							+ s_IdCatégorieToLibelléDictionary[idCatégorie.Value] + " »";
					}
					break;

				case CategorieSerie.IdPublicationRecurrente:
				case CategorieSerie.IdPublicationPlusieursVolumes:
					if (m_CatégorieEnregistrement != CategorieEnregistrement.Oeuvre
						&& m_CatégorieEnregistrement != CategorieEnregistrement.Produit)
					{
						error = "Une série de catégorie « " + s_IdCatégorieToLibelléDictionary[idCatégorie.Value]
							+ " » ne peut pas être associée à une revue";
					}
					break;

				case CategorieSerie.IdJournal:
					error = "Une série de catégorie « Journal » ne peut pas être liée";
					break;

				default:
					error = "Une série de catégorie « Inconnu » ne peut pas être liée";
					break;
			}

			byte order = CollectionUtils.ItemOrDefault(IdCatégorieSérieToOrder, idCatégorie);
			// An order of 0 leaves the previous order alone. The previous order moves even after
			// an error, so later series are compared with this one.
			if (order != 0 && order != m_PrevOrder)
			{
				if (error == null && order < m_PrevOrder)
				{
					error = "Une série de catégorie « " + s_IdCatégorieToLibelléDictionary[idCatégorie.Value]
						+ " » ne peut pas apparaître après une série de catégorie « " + s_IdCatégorieToLibelléDictionary[m_PrevIdCatégorie] + " »";
				}
				m_PrevOrder = order;
				m_PrevIdCatégorie = idCatégorie.Value;
			}

			if (error != null)
			{
				m_Errors.Add(error);
			}

			if (idCatégorie != null)
			{
				// Null ids are not counted.
				m_Counts[idCatégorie.Value] = CollectionUtils.ItemOrDefault(m_Counts, idCatégorie.Value) + 1;
			}

			m_Rang++;
		}

		/// <summary>
		/// Adds the cardinality errors and returns the list the instance keeps, so calling Done
		/// twice appends them again. A Revue record needs exactly one Revue series. Each other
		/// listed category allows at most three, whatever the record category, and Journal is not
		/// in the list, so it is never counted here.
		/// </summary>
		public List<string> Done()
		{
			foreach (IdLibelle<byte> choice in s_OrderedCatégorieIdLibelleList)
			{
				if (choice.Id == CategorieSerie.IdRevue)
				{
					// Cardinalité : 1 pour les revues
					if (m_CatégorieEnregistrement == CategorieEnregistrement.Revue
						&& CollectionUtils.ItemOrDefault(m_Counts, CategorieSerie.IdRevue) != 1)
					{
						m_Errors.Add("Une revue doit avoir exactement une série de catégorie « "
							+ s_IdCatégorieToLibelléDictionary[CategorieSerie.IdRevue] + " »");
					}
				}
				else if (CollectionUtils.ItemOrDefault(m_Counts, choice.Id) > 3)
				{
					m_Errors.Add("Maximum trois séries de catégorie « " + choice.Libelle + " »");
				}
			}

			return m_Errors;
		}
	}
}
