/*
 * Fills the system tables from the service contract, wrapping each list into a lookup: label
 * lookups, a user table keyed by int and a supplier lookup.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Systeme
{
	/// <summary>
	/// Client-side copy of the system tables: users, poles, profiles, saved query types, suppliers.
	/// </summary>
	public class InstanceData : SystemeTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(TableData tableData)
		{
			m_TypeRequeteSauvee = LibelleData.New(tableData.TypeRequeteSauvee);
			// Built through an explicit constructor keyed by int and typed on UtilisateurData,
			// unlike the label tables built with New.
			m_UtilisateurData = new CodeLibelleData<int, UtilisateurData>(tableData.UtilisateurList);
			m_Pole = LibelleData.New(tableData.PoleList);
			m_Profil = LibelleData.New(tableData.ProfilList);
			// Suppliers get a dedicated wrapper type instead of a generic label lookup.
			m_Fournisseur = new FournisseurData(tableData.FournisseurList);
		}
	}
}
