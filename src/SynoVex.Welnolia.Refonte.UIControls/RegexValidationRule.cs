#region

using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

#endregion

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    ///     Gestion de validation de la saisie utilisateur sur la zone de saisie des signatures.
    /// </summary>
    public class RegexValidationRule : ValidationRule
    {
        #region Fields

        /// <summary>
        /// Checks input against a regular expression; an empty or null RegexText lets every value
        /// pass.
        /// </summary>
        private string m_ErrorMessage;
        private RegexOptions m_RegexOptions;
        private string m_RegexText;

        #endregion

        #region Contructors

        /// <summary>
        ///     constructeur
        /// </summary>
        public RegexValidationRule()
        {
        }

        /// <summary>
        ///     constructeur avec chaine de caractère de la regle associée
        /// </summary>
        /// <param name="regexText"></param>
        public RegexValidationRule(string regexText)
        {
            RegexText = regexText;
        }

        /// <summary>
        ///     constructeur avec chaine de caractère de la regle associée et le message de l'erreur
        /// </summary>
        /// <param name="regexText"></param>
        /// <param name="errorMessage"></param>
        public RegexValidationRule(string regexText, string errorMessage)
            : this(regexText)
        {
            ErrorMessage = errorMessage;
        }

        /// <summary>
        ///     constructeur avec chaine de caractère de la regle associée, le message d'erreur et le option de la regle
        /// </summary>
        /// <param name="regexText"></param>
        /// <param name="errorMessage"></param>
        /// <param name="regexOptions"></param>
        public RegexValidationRule(string regexText, string errorMessage, RegexOptions regexOptions)
            : this(regexText, errorMessage)
        {
            RegexOptions = regexOptions;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     message d'erreur de validation de la saise
        /// </summary>
        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }

        /// <summary>
        ///     Options de la regle de validation
        /// </summary>
        public RegexOptions RegexOptions
        {
            get { return m_RegexOptions; }
            set { m_RegexOptions = value; }
        }

        /// <summary>
        ///     Chaine de caractère de la regle de validation
        /// </summary>
        public string RegexText
        {
            get { return m_RegexText; }
            set { m_RegexText = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Methode de validation de la saisie utilisateur
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var result = ValidationResult.ValidResult;

            // With no pattern there is nothing to check, so the value counts as valid.
            if (!string.IsNullOrEmpty(RegexText))
            {
                // Avoid NullReferenceException when value equal null.
                string target = value as string ?? string.Empty;
                // Regex.IsMatch finds a match anywhere in the text unless the pattern uses
                // anchors, so "^\d+$" is needed to demand digits only; "\d+" accepts "a1".
                if (!Regex.IsMatch(target, RegexText, RegexOptions))
                {
                    // ErrorMessage may be null, so the result can be invalid without any message.
                    result = new ValidationResult(false, ErrorMessage);
                }
            }

            return result;
        }
        #endregion
    }
}
