/*
 * Edits a private person in place: each setter writes straight to the ParticulierData given to the
 * constructor and raises a change only when the value differs. The civility choices come from the
 * global CiviliteList. The product-type choice is a CheckedIdCollectionViewModelShort over the
 * data's IdProduitSet and the company's ProduitList. Both lists are read from InstanceData at
 * construction. Validation through IDataErrorInfo requires a civility, a surname, a first name and
 * a publication place; the brand label and the product types have no rule.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Velralor
{
    public class FormulaireParticulierViewModel : ViewModelBase, IDataErrorInfo
    {
        private CheckedIdCollectionViewModelShort m_IdProduitSet;

        private ParticulierData m_ParticulierData;

        public FormulaireParticulierViewModel(ParticulierData particulierData)
        {
            m_ParticulierData = particulierData;

            // The property has a private setter and is assigned only here, so it keeps the list
            // InstanceData returned at construction.
            CiviliteList=ClientLayer.InstanceData.Instance.Global.CiviliteList;

            // Assigned through the property so its setter subscribes to the id set's changes.
            IdProduitSet = new CheckedIdCollectionViewModelShort(m_ParticulierData.IdProduitSet, ClientLayer.InstanceData.Instance.Societe.ProduitList)
            {
                MaxContentLibelles = int.MaxValue,
            };
        }

        public IList<IdLibelle<byte>> CiviliteList { get; private set; }
        /// <summary>
        /// Zero stands for no civility chosen, and the indexer rejects it.
        /// </summary>
        public byte IdCivilite
        {
            get { return m_ParticulierData.IdCivilite; }
            set
            {
                if (value != m_ParticulierData.IdCivilite)
                {
                    m_ParticulierData.IdCivilite = value;
                    OnPropertyChanged("IdCivilite");
                }
            }
        }

        public string Nom
        {
            get { return m_ParticulierData.Nom; }
            set
            {
                if (value != m_ParticulierData.Nom)
                {
                    m_ParticulierData.Nom = value;
                    OnPropertyChanged("Nom");
                }
            }
        }

        public string Prenom
        {
            get { return m_ParticulierData.Prenom; }
            set
            {
                if (value != m_ParticulierData.Prenom)
                {
                    m_ParticulierData.Prenom = value;
                    OnPropertyChanged("Prenom");
                }
            }
        }

        // Pas de contrôles sur la marque car le champ apparaît en fonction de la valeur chekbox
        // (traérisque en mode édition) alors que ces contôles vont s'éxecuter même dans ce cas... 
        // (inutile ici pour l'UE 5.9 en plus en création de particulier il y aura des contrôles à venir) 
        // Pour rappel : "Nom ou marque"
        public string LibelleMarque
        {
            get { return m_ParticulierData.LibelleMarque; }
            set
            {
                if (value != m_ParticulierData.LibelleMarque)
                {
                    m_ParticulierData.LibelleMarque = value;

                    OnPropertyChanged("LibelleMarque");
                }
            }
        }

        public string LieuDePublication
        {
            get { return m_ParticulierData.LieuDePublication; }
            set
            {
                if (value != m_ParticulierData.LieuDePublication)
                {
                    m_ParticulierData.LieuDePublication = value;
                    OnPropertyChanged("LieuDePublication");
                }
            }
        }


        public CheckedIdCollectionViewModelShort IdProduitSet
        {
            get { return m_IdProduitSet; }
            private set
            {
                // Unhooking first stops a replaced id set from still raising IdProduitSet on this
                // form.
                if (m_IdProduitSet != null) m_IdProduitSet.PropertyChanged -= IdProduitSet_PropertyChanged;
                m_IdProduitSet = value;
                if (m_IdProduitSet != null) m_IdProduitSet.PropertyChanged += IdProduitSet_PropertyChanged;
                OnPropertyChanged("IdProduitSet");
            }
        }

        private void IdProduitSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Relaying IdCollection as IdProduitSet lets a binding on IdProduitSet refresh when
            // products are checked or unchecked.
            if (e.PropertyName == "IdCollection")
            {
                OnPropertyChanged("IdProduitSet");
            }
        }

        #region IDataErrorInfo

        public string Error
        {
            get
            {
                // IdProduitSet and LibelleMarque are not listed, matching the indexer, which has
                // no rule for them.
                return this.ConcatenatedColumnErrors("IdCivilite","Nom","Prenom","LieuDePublication");
            }
        }

        public string this[string columnName]
        {
            get
            {
                // There is no default case, so an unknown column name returns null rather than
                // throwing.
                switch (columnName)
                {
                    case "IdCivilite":
                        // IdCivilite is a byte, so 0 is the only value treated as missing.
                        if (IdCivilite == 0) return "Champ civilité obligatoire";
                        break;

                    case "Nom":
                        // Whitespace-only names count as missing: for example, " " fails while "A"
                        // passes.
                        if (StringUtils.IsNullOrWhiteSpace(Nom)) return "Champ nom obligatoire";
                        break;

                    case "Prenom":
                        if (StringUtils.IsNullOrWhiteSpace(Prenom)) return "Champ prénom obligatoire";
                        break;

                    case "LieuDePublication":
                        if (StringUtils.IsNullOrWhiteSpace(LieuDePublication)) return "Lieu de publication obligatoire";
                        break;
                }

                return null;
            }
        }

        #endregion
    }
}
