/*
 * Edits the signaletic data of one subject authority: the planned ObvoLio notice id, plus a
 * read-only ARK. The data is fetched by ReloadImplementation and sent back unchanged in shape by
 * SaveImplementation. The setter keeps the text as typed for display but writes a normalized form
 * into the model. Validation checks that normalized form.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    using System;

    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Utility.Extensions;
    using SynoVex.Utility.WCF;

    public class MatiereSignaletiqueViewModel : FichePartEditViewModelBase
    {
        #region Constructors

        public MatiereSignaletiqueViewModel(int idAutorite)
        {
            m_IdAutorite = idAutorite;

            // Loads data immediately, so building this view model costs a service call.
            this.Reload();
        }

        #endregion

        public string IdNoticeObvoLioPrevu
        {
            get
            {
                return m_IdNoticeObvoLioPrevu;
            }

            set
            {
                if (value != m_IdNoticeObvoLioPrevu)
                {
                    m_IdNoticeObvoLioPrevu = value;
                    // The model gets a normalized copy while the field keeps the typed text. For
                    // example, "FRBNF123456789" loses its five-character prefix to give
                    // "123456789". Being 9 characters long, it is then cut to "12345678", which is
                    // what gets saved.
                    m_Model.IdNoticeObvoLioPrevu = m_IdNoticeObvoLioPrevu;

                    if (m_Model.IdNoticeObvoLioPrevu.StartsWith("FRBNF"))
                    {
                        m_Model.IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu.Substring(5);
                    }

                    // Only an id of exactly 9 characters is trimmed to 8; other lengths pass
                    // through and are caught by the 8-character rule in the indexer.
                    if (m_Model.IdNoticeObvoLioPrevu.Length == 9)
                    {
                        m_Model.IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu.Substring(0, 8);
                    }

                    // Blank or whitespace-only input is stored as null, so clearing the field
                    // removes the id rather than saving spaces.
                    if (string.IsNullOrWhiteSpace(m_Model.IdNoticeObvoLioPrevu))
                    {
                        m_Model.IdNoticeObvoLioPrevu = null;
                    }

                    this.OnPropertyChanged("IdNoticeObvoLioPrevu");
                }
            }
        }

        public string ARK
        {
            get
            {
                return m_Model.ARK;
            }
        }

        public override string Error
        {
            get
            {
                // Error gathers the message for IdNoticeObvoLioPrevu, the only column with a rule.
                return this.ConcatenatedColumnErrors("IdNoticeObvoLioPrevu");
            }
        }

        public override string this[string columnName]
        {
            get
            {
                if (columnName == "IdNoticeObvoLioPrevu")
                {
                    // The check runs on the normalized model value, not the typed text: an empty
                    // id is allowed, and anything else must be exactly 8 characters after the
                    // prefix and 9-character trimming.
                    if (!string.IsNullOrEmpty(m_Model.IdNoticeObvoLioPrevu) && m_Model.IdNoticeObvoLioPrevu.Length != 8)
                    {
                        return "Id Notice ObvoLio non correct";
                    }
                }

                return null;
            }
        }

        #region Protected Methods

        protected override bool ReloadImplementation()
        {
            using (var matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
            {
                m_Model = matiereService.Proxy.GetMatiereSignaletique(m_IdAutorite);
            }

            // A null id from the service is shown as an empty string, so the bound text box never
            // receives null; the model keeps null.
            m_IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu ?? string.Empty;
            // Raised because the field is set directly here, bypassing the setter and its
            // notification.
            this.OnPropertyChanged("IdNoticeObvoLioPrevu");

            return true;
        }

        protected override EventArgs SaveImplementation()
        {
            using (var matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
            {
                matiereService.Proxy.UpdateMatiereSignaletique(m_Model);
            }

            // Returns no event arguments after saving.
            return null;
        }

        protected override void ClearImplementation()
        {
        }

        #endregion

        #region Private Fields

        private readonly int m_IdAutorite;

        private MatiereSignaletiqueData m_Model;

        /// <summary>
        /// The text as the user typed it; it can differ from the normalized value in m_Model.
        /// </summary>
        private string m_IdNoticeObvoLioPrevu;

        #endregion
    }
}
