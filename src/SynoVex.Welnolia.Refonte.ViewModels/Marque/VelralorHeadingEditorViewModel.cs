/*
 * Holds the heading for a Velralor message: the company name, the contacts to choose from, and
 * name and address lines filled from the chosen contact. When mail is enabled it also holds a
 * subject and a ';'-separated list of addresses, both checked through IDataErrorInfo. Choosing a
 * contact index overwrites all name and address fields. All fields stay editable afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.Contact.LienContactData;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.SerializableMailMessage;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public class VelralorHeadingEditorViewModel : ViewModelBase, IDataErrorInfo
    {
        #region Members

        private readonly ObservableCollection<LienContact> m_Contacts;
        private readonly bool m_EnableEmail;

        private string m_RaisonSociale, m_Pays, m_CodePostalVille, m_ComplementAdresse, m_Voie, m_ComplementLocalisation, m_Nom;
        private int m_SelectedContact;
        private string m_Subject;
        private string m_Emails;

        #endregion

        #region Constructors

        /// <summary>
        /// With mailEnabled false, Subject and Emails stay null and are never validated. ISBNUnique
        /// picks the singular or the list subject. When there are contacts, the first one is
        /// selected.
        /// </summary>
        public VelralorHeadingEditorViewModel(IEnumerable<LienContact> contacts, string raisonSociale, bool mailEnabled, bool ISBNUnique)
        {
            m_EnableEmail = mailEnabled;
            if (mailEnabled)
            {
                m_Emails = "velralor@publisher.example";
                m_Subject = ISBNUnique ? "Votre ISBN" : "Votre liste ISBN";
            }

            m_RaisonSociale = raisonSociale;
            // -1 means no contact. Setting 0 afterwards differs from it, so the setter runs and
            // fills the fields. With no contacts, every field except RaisonSociale stays null.
            m_SelectedContact = -1;
            m_Contacts = new ObservableCollection<LienContact>(contacts);

            if (m_Contacts.Count > 0)
            {
                SelectedContact = 0;
            }
        }

        #endregion

        #region Properties

        public ObservableCollection<LienContact> Contacts { get { return m_Contacts; } }

        public int SelectedContact
        {
            get { return m_SelectedContact; }
            set
            {
                // Selecting the same index again does nothing, so fields edited by hand are kept.
                if (value != m_SelectedContact)
                {
                    m_SelectedContact = value;

                    OnPropertyChanged("SelectedContact");

                    var contact = m_Contacts[value];
                    var adresse = contact.Adresse;

                    // Civilité, then the contact label, e.g. "M." and "Dupont" give "M. Dupont".
                    Nom = string.Format("{0} {1}", InstanceData.Instance.Global.GetCivilite(contact.IdCivilite), contact.Contact.Libelle);
                    ComplementLocalisation = adresse.ComplementsLocalisation;
                    // The street type is added only when IdTypeVoie is not 0. For example, "12",
                    // type "rue" and "Hugo" give "12 rue Hugo", and with type 0 the result is "12
                    // Hugo".
                    Voie = string.Format("{0}{1} {2}", adresse.NumeroVoie, adresse.IdTypeVoie == 0 ? string.Empty : string.Format(" {0}", InstanceData.Instance.MoyenDeLiaison.GetTypeVoie(adresse.IdTypeVoie)), adresse.NomVoie);
                    ComplementAdresse = adresse.ComplementsAdresse;
                    // The parts are joined with spaces, so an empty part leaves an extra space.
                    CodePostalVille = string.Format("{0} {1} {2}", adresse.CodePostal, adresse.Ville, adresse.DepartementEtatProvince);
                    Pays = InstanceData.Instance.Global.GetLocalite(adresse.IdLocalitePays);
                }
            }
        }

        /// <summary>
        /// Each setter compares the raw value first and then stores null or whitespace as an empty
        /// string. So setting "  " when the field holds "" still raises PropertyChanged.
        /// </summary>
        public string Nom { get { return m_Nom; } set { if (value != m_Nom) { m_Nom = string.IsNullOrWhiteSpace(value) ? string.Empty : value; OnPropertyChanged("Nom"); } } }
        public string ComplementLocalisation { get { return m_ComplementLocalisation; } set { if (value != m_ComplementLocalisation) { m_ComplementLocalisation = string.IsNullOrWhiteSpace(value) ? string.Empty : value; OnPropertyChanged("ComplementLocalisation"); } } }
        public string Voie { get { return m_Voie; } set { if (value != m_Voie) { m_Voie = string.IsNullOrWhiteSpace(value) ? string.Empty : value; OnPropertyChanged("Voie"); } } }
        public string ComplementAdresse { get { return m_ComplementAdresse; } set { if (value != m_ComplementAdresse) { m_ComplementAdresse = string.IsNullOrWhiteSpace(value) ? string.Empty : value; OnPropertyChanged("ComplementAdresse"); } } }
        public string CodePostalVille { get { return m_CodePostalVille; } set { if (value != m_CodePostalVille) { m_CodePostalVille = string.IsNullOrWhiteSpace(value) ? string.Empty : value; OnPropertyChanged("CodePostalVille"); } } }
        public string Pays { get { return m_Pays; } set { if (value != m_Pays) { m_Pays = string.IsNullOrWhiteSpace(value) ? string.Empty : value; OnPropertyChanged("Pays"); } } }
        public string RaisonSociale { get { return m_RaisonSociale; } set { if (value != m_RaisonSociale) { m_RaisonSociale = string.IsNullOrWhiteSpace(value) ? string.Empty : value; OnPropertyChanged("RaisonSociale"); } } }

        /// <summary>
        /// Subject and Emails are stored as given, with no trimming, so that validation sees blank
        /// values.
        /// </summary>
        public string Subject
        {
            get { return m_Subject; }
            set
            {
                if (value != m_Subject)
                {
                    m_Subject = value;
                    OnPropertyChanged("Subject");
                }
            }
        }

        public string Emails
        {
            get { return m_Emails; }
            set
            {
                if (value != m_Emails)
                {
                    m_Emails = value;
                    OnPropertyChanged("Emails");
                }
            }
        }

        internal string[] GetEmailAddresses()
        {
            return Emails.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        internal void SetEmailAddresses(IEnumerable<String> emails)
        {
            if (emails != null)
            {
                // Joins with "; " so that GetEmailAddresses splits the list back. A null list
                // leaves Emails unchanged.
                Emails = String.Join("; ", emails);
            }
        }

        public bool EnableEmail { get { return m_EnableEmail; } }

        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Combines the messages for Subject and Emails.
        /// </summary>
        public string Error { get { return this.ConcatenatedColumnErrors("Subject", "Emails"); } }

        public string this[string columnName]
        {
            get
            {
                // With mail disabled, every column is valid.
                if (EnableEmail)
                {
                    if (columnName == "Subject")
                    {
                        if (string.IsNullOrWhiteSpace(Subject))
                        {
                            return "Renseigner un sujet est obligatoire";
                        }
                    }
                    else if (columnName == "Emails")
                    {
                        if (string.IsNullOrWhiteSpace(Emails))
                        {
                            return "Au moins une adresse e-mail est obligatoire";
                        }

                        var arrayOfEmails = GetEmailAddresses();
                        // A value such as ";;" is not blank, yet it splits into no addresses.
                        if (arrayOfEmails.Length == 0)
                        {
                            return "Au moins une adresse e-mail est obligatoire";
                        }

                        // The first invalid address is written after the message and the others
                        // follow after "; ". When every address is valid, an empty string is
                        // returned, not null.
                        var sb = new StringBuilder();

                        foreach (var email in arrayOfEmails)
                        {
                            if (!SerializableMailAddress.IsValidEmail(email))
                            {
                                if (sb.Length == 0)
                                {
                                    sb.AppendFormat("Adresse e-mail non valide: {0}", email);
                                }
                                else
                                {
                                    sb.AppendFormat("; {0}", email);
                                }
                            }
                        }

                        return sb.ToString();
                    }
                }

                return null;
            }
        }
        #endregion
    }
}
