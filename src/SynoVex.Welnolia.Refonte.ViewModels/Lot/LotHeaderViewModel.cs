/*
 * Computes the header texts of a lot record: its label, its issuer, and a line of pôles, basket
 * and lot number. The LotData is captured once, and Reload, called from the constructor, derives
 * all three strings from it. Changes to that data only show after Reload is called again.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotHeaderViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// The reference stays fixed, but the object's contents may change elsewhere, which is why
        /// Reload reads it again each time.
        /// </summary>
        private readonly LotData m_Data;

        private String m_HeaderBottomLeft;
        private String m_HeaderBottomRight;
        private String m_Libelle;

        #endregion

        #region Properties

        public String Libelle
        {
            get { return m_Libelle; }
            set
            {
                // Unchanged values raise no notification here. The two HeaderBottom setters notify
                // on every assignment.
                if (value != m_Libelle)
                {
                    m_Libelle = value;
                    OnPropertyChanged("Libelle");
                }
            }
        }

        public String HeaderBottomLeft
        {
            get { return m_HeaderBottomLeft; }
            private set
            {
                m_HeaderBottomLeft = value;
                OnPropertyChanged("HeaderBottomLeft");
            }
        }

        public String HeaderBottomRight
        {
            get { return m_HeaderBottomRight; }
            private set
            {
                m_HeaderBottomRight = value;
                OnPropertyChanged("HeaderBottomRight");
            }
        }

        #endregion

        #region Constructor

        public LotHeaderViewModel(LotData data)
        {
            m_Data = data;

            Reload();
        }

        #endregion

        public void Reload()
        {
            Libelle = m_Data.Libelle(InstanceData.Instance.Systeme);
            HeaderBottomLeft = m_Data.Emetteur;
            // The placeholders are filled out of order: scan, entry and writer pôles, then the
            // optional basket text, then the lot number. For example, no scan pôle, entry pôle
            // "A", writer pôle "B" and basket 12 give "Pôles : ND-A-B  - Panier 12 - " followed by
            // the lot number. Without a basket, the result is "Pôles : ND-A-B - " and the number.
            HeaderBottomRight = String.Format("Pôles : {0}-{1}-{2} {4}- {3}",
                                              m_Data.PoleScan == null ? "ND" : m_Data.PoleScan.Libelle,
                                              m_Data.PoleSaisie == null ? "ND" : m_Data.PoleSaisie.Libelle,
                                              m_Data.PoleRedacteur == null ? "ND" : m_Data.PoleRedacteur.Libelle,
                                              Refonte.Constants.Lot.Lot.NoCalipse(m_Data.IdLot),
                                              m_Data.IdPanier.HasValue ? string.Format(" - Panier {0} ", m_Data.IdPanier.Value) : string.Empty);
        }

    }
}
