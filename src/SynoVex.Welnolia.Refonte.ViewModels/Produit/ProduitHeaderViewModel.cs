/*
 * Exposes read-only header data for one Produit: its creation date, the creator's label looked up
 * by user id through InstanceData, the date of its first stored result, and a settings view model
 * built once from the product's Settings at construction.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Produit
{
    public class ProduitHeaderViewModel : ViewModelBase
    {
        private readonly global::SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit.Produit m_Produit;
        private readonly ProduitSettingsViewModel m_Settings;

        public ProduitHeaderViewModel(global::SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit.Produit produit)
        {
            m_Produit = produit;
            m_Settings = new ProduitSettingsViewModel(produit.Settings);
        }

        public DateTime CreationQuand
        {
            get { return m_Produit.Creation.Quand; }
        }

        public string CreationQui
        {
            get { return InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(m_Produit.Creation.IdUtilisateur); }
        }

        /// <summary>
        /// Null when Resultats is empty; otherwise the DateCreation of entry 0, so the order in
        /// which the results arrive decides which one counts.
        /// </summary>
        public DateTime? LastExecution
        {
            get
            {
                if (m_Produit.Resultats.Count == 0) 
                    return null;

                return m_Produit.Resultats[0].DateCreation;
            }
        }

        public ProduitSettingsViewModel Settings
        {
            get { return m_Settings; }
        }
    }
}
