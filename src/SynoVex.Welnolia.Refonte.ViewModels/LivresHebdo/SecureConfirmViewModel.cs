/*
 * Backs a confirmation dialog that shows a message in Text and requires a non-blank password,
 * reported through IDataErrorInfo.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    using System.ComponentModel;

    using SynoVex.Utility.ViewModels;

    public class SecureConfirmViewModel : ViewModelBase, IHavePassword, IDataErrorInfo
    {
        private string m_Password;
        private string m_Text;

        #region Méthodes publiques

        public string Text
        {
            get
            {
                return this.m_Text;
            }
            set
            {
                if (value != this.m_Text)
                {
                    this.m_Text = value;
                    this.OnPropertyChanged("Text");
                }
            }
        }

        /// <summary>
        /// The password can be set from anywhere but read only inside this assembly, and setting it
        /// raises no change notification.
        /// </summary>
        public string Password
        {
            internal get
            {
                return this.m_Password;
            }
            set
            {
                this.m_Password = value;
            }
        }

        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// The whole-object error is the password check, so the object stays in error until a
        /// non-blank password is set.
        /// </summary>
        public string Error
        {
            get
            {
                return this["Password"];
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only Password is validated: null, empty or whitespace gives the message, and any
                // other column returns null.
                if (columnName == "Password" && string.IsNullOrWhiteSpace(this.Password))
                {
                    return "Le mot de passe est obligatoire";
                }

                return null;
            }
        }

        #endregion
    }
}
