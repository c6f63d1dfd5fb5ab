/*
 * Edits a brand record in place: every setter writes straight into the VelralorMarqueData passed
 * to the constructor. The product-type choice is a CheckedIdCollectionViewModelShort built on that
 * data's IdProduitSet and on the company's ProduitList from InstanceData. Changes to its selected
 * ids are relayed as an IdProduitSet change, so the view rechecks the IDataErrorInfo indexer. That
 * indexer requires an Appellation or a Sigle, at least one product type, and a publication place.
 */
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Velralor
{
    /// <summary>
    /// Brand form, writing edits straight into the given VelralorMarqueData.
    /// </summary>
    public class FormulaireMarqueViewModel : ViewModelBase, IDataErrorInfo
    {
        private CheckedIdCollectionViewModelShort m_IdProduitSet;

        private VelralorMarqueData m_VelralorMarqueData;

        public FormulaireMarqueViewModel(VelralorMarqueData velralorMarqueData)
        {
            m_VelralorMarqueData = velralorMarqueData;

            // Assigned through the property rather than the field, so the setter hooks
            // IdProduitSet_PropertyChanged.
            IdProduitSet = new CheckedIdCollectionViewModelShort(m_VelralorMarqueData.IdProduitSet, InstanceData.Instance.Societe.ProduitList)
            {
                MaxContentLibelles = int.MaxValue
            };
        }

        public string Appellation
        {
            get { return m_VelralorMarqueData.Appellation; }
            set
            {
                if (value != m_VelralorMarqueData.Appellation)
                {
                    m_VelralorMarqueData.Appellation = value;
                    OnPropertyChanged("Appellation");
                    // Sigle is raised too because both fields share one rule: clearing Appellation
                    // can make Sigle invalid, and filling Appellation clears Sigle's error.
                    OnPropertyChanged("Sigle");
                }
            }
        }

        public string Sigle
        {
            get { return m_VelralorMarqueData.Sigle; }
            set
            {
                if (value != m_VelralorMarqueData.Sigle)
                {
                    m_VelralorMarqueData.Sigle = value;
                    OnPropertyChanged("Sigle");
                    // Appellation is raised for the same shared rule, so both fields refresh their
                    // error together.
                    OnPropertyChanged("Appellation");
                }
            }
        }

        public string LieuDePublication
        {
            get { return m_VelralorMarqueData.LieuDePublication; }
            set
            {
                if (value != m_VelralorMarqueData.LieuDePublication)
                {
                    m_VelralorMarqueData.LieuDePublication = value;
                    OnPropertyChanged("LieuDePublication");
                }
            }
        }


        public CheckedIdCollectionViewModelShort IdProduitSet
        {
            get { return m_IdProduitSet; }
            private set
            {
                // The old instance is unhooked before the swap, so it no longer raises change
                // events on this form.
                if (m_IdProduitSet != null) m_IdProduitSet.PropertyChanged -= IdProduitSet_PropertyChanged;
                m_IdProduitSet = value;
                if (m_IdProduitSet != null) m_IdProduitSet.PropertyChanged += IdProduitSet_PropertyChanged;
                OnPropertyChanged("IdProduitSet");
            }
        }

        private void IdProduitSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IdCollection changes are relayed; other property names from the id set do not
            // trigger revalidation.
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
                // Sigle is not listed because its rule is the same as Appellation's and would only
                // repeat the message.
                return this.ConcatenatedColumnErrors("Appellation", "IdProduitSet", "LieuDePublication");
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Appellation":
                    case "Sigle":
                        // Example: Appellation "" with Sigle null gives this error on both
                        // columns, while setting Sigle to "AB" clears it for both.
                        if (string.IsNullOrEmpty(Appellation) && string.IsNullOrEmpty(Sigle)) return "Appellation ou Sigle obligatoire";
                        break;

                    case "IdProduitSet":
                        // HasValue on the id set decides the result; if it is false, the message
                        // is returned.
                        if (IdProduitSet.HasValue) break;
                        return "Type de produit obligatoire";

                    case "LieuDePublication":
                        if (!string.IsNullOrEmpty(LieuDePublication)) break; return "Lieu de publication obligatoire";

                    default:
                        // Any column without a case throws instead of returning null.
                        throw new System.NotImplementedException();
                }
                return null;
            }
        }

        #endregion
    }
}
