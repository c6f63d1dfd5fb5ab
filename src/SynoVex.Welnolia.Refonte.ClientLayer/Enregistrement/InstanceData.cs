/*
 * Fills the inherited reference-table fields from a single service call. Load fetches the table
 * data once and copies its lists, wrapping some in CodeLibelleData or LibelleData and indexing
 * others into dictionaries for lookup by key.
 */
using System.Linq;
using System.Windows;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement
{
	public class InstanceData : EnregistrementTableData
	{
		internal InstanceData()
		{ }

		internal void Load(IListDataService dataService)
        {
            TableData tableData = dataService.GetEnregistrementTableData();

            m_DisponibiliteList = tableData.DisponibiliteList;
			// ToDictionary throws ArgumentException if two entries share an Id, so the service
			// list must have unique keys; the dictionary values are the list's own entries.
			m_DisponibiliteDictionary = m_DisponibiliteList.ToDictionary(x => x.Id, x => x);

			m_NiveauCompletude = new CodeLibelleData<byte>(tableData.NiveauCompletude);
			
			m_TypeNote = new CodeLibelleData<TypeNote>(tableData.TypeNote);

			m_TypeEvenementList = tableData.TypeEvenement;
            m_TypeEvenementDictionary = m_TypeEvenementList.ToDictionary(item => item.TypeEvenement, item => item);
            
			m_TypeElementData = LibelleData.New<TypeElement>(tableData.TypeElementList);

			m_TypePrixList = tableData.TypePrixList;
			// Unlike the other dictionaries, this one maps each Id to its Libelle text rather than
			// to the whole entry.
			m_TypePrixDictionary = m_TypePrixList.ToDictionary(x => x.Id, x => x.Libelle); 

			m_IndicateurTVA7Data = LibelleData.New<byte>(tableData.IndicateurTVA7List);
			m_IndicateurTVA5_5Data = LibelleData.New<byte>(tableData.IndicateurTVA5_5List);
		}
	}
}
