/*
 * Extension methods that build a one-line, comma-separated summary of search criteria in a
 * StringBuilder. Each call adds one item and inserts ", " only when the builder already holds
 * text. Plain, quoted, named, date and date-range forms exist, and the If variants skip absent
 * input so every criterion can be passed without prior checks. AddGestionValues chains them for
 * the creation, update, user, Etat and Statut criteria of a GestionQuery.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public static class SearchExpressionUtils
    {
        #region string
        /// <summary>
        /// Separator rule shared by most helpers: an empty builder gets just the value, otherwise
        /// ", " comes first. Example: AddValue("a") followed by AddValue("b") yields "a, b".
        /// </summary>
        public static void AddValue(this StringBuilder span, string value)
        {
            if (span.Length > 0)
                span.Append(", ");
            span.Append(value);
        }

        public static void AddValueIf(this StringBuilder span, string value)
        {
            if (String.IsNullOrEmpty(value))
                return;
            AddValue(span, value);
        }
        #endregion string

        #region ObvolioDate
        public static void AddDate(this StringBuilder span, string obvolioDate)
        {
            // Whatever DateUtils returns is added, even when it is empty.
            AddValue(span, DateUtils.ToDisplayDateString(obvolioDate, false));
        }
        #endregion ObvolioDate

        #region DateTime
        public static void AddDate(this StringBuilder span, DateTime dateTime)
        {
            AddValue(span, DateUtils.ToDisplayDate(dateTime));
        }
        #endregion DateTime

        #region quotedValue
        /// <summary>
        /// Wraps the value in double quotes and follows the same separator rule. A null or empty
        /// value still produces a pair of quotes.
        /// </summary>
        public static void AddQuotedValue(this StringBuilder span, string value)
        {
            if (span.Length > 0)
                span.Append(", \"");
            else
                span.Append("\"");
            span.Append(value);
            span.Append("\"");
        }

        public static void AddQuotedValueIf(this StringBuilder span, string value)
        {
            if (String.IsNullOrEmpty(value))
                return;
            AddQuotedValue(span, value);
        }
        #endregion quotedValue

        #region nameValue
        /// <summary>
        /// Skips null or empty values entirely. Name and value are joined with nothing between
        /// them, so the name must carry its own separator. Example: name "Etat: " and value "X"
        /// append "Etat: X".
        /// </summary>
        public static void AddNameValue(this StringBuilder span, string name, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            if (span.Length > 0)
                span.Append(", ");
            span.Append(name);
            span.Append(value);
        }

        public static void AddNameValueIf(this StringBuilder span, string name, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            AddNameValue(span, name, value);
        }

        /// <summary>
        /// Adds the checked collection's Content text only when a view model is given and it
        /// reports HasValue.
        /// </summary>
        public static void AddNameValueIf<T>(this StringBuilder span, string name, CheckedIdCollectionViewModel<T> checkedIdCollectionViewModel)
        {
            if (checkedIdCollectionViewModel == null)
                return;
            if (!checkedIdCollectionViewModel.HasValue)
                return;
            AddNameValue(span, name, checkedIdCollectionViewModel.Content.ToString());
        }

        public static void AddNameValuesIf<U>(this StringBuilder span, string name, ICollection<U> ids, Func<U, string> idToLibelle)
        {
            // Null or empty collections add nothing. Otherwise the ids are joined through
            // idToLibelle with ", " into a single value.
            if (ids == null || ids.Count == 0)
                return;
            var value = ids.IdsToString(idToLibelle, ", ");
            AddNameValue(span, name, value);
        }
        #endregion nameValue

        #region nameDate
        public static void AddNameDate(this StringBuilder span, string name, string obvolioDate)
        {
            // Unlike AddNameDateIf, this does not test the date first, but AddNameValue still
            // drops an empty formatted result.
            AddNameValue(span, name, DateUtils.ToDisplayDateString(obvolioDate, false));
        }

        public static void AddNameDateIf(this StringBuilder span, string name, string obvolioDate)
        {
            if (string.IsNullOrEmpty(obvolioDate))
                return;
            AddNameDate(span, name, obvolioDate);
        }
        #endregion nameDate
        #region nameDateTime
        public static void AddNameDate(this StringBuilder span, string name, DateTime dateTime)
        {
            AddNameValue(span, name, DateUtils.ToDisplayDate(dateTime));
        }
        #endregion nameDateTime

        #region nameDateTimeRange
        public static void AddNameDateRangeIf(this StringBuilder span, string name, DateTime? from, DateTime? to)
        {
            // Nothing is added when both bounds are missing. Otherwise the name, a space and the
            // range follow: only an end gives "à END", only a start gives "de START", and both
            // give "de START à END".
            if (!from.HasValue && !to.HasValue)
                return;
            if (span.Length > 0)
                span.Append(", ");
            string range;
            if (!from.HasValue)
                range = "à " + DateUtils.ToDisplayDate(to.Value);
            else if (!to.HasValue)
                range = "de " + DateUtils.ToDisplayDate(from.Value);
            else
                range = "de " + DateUtils.ToDisplayDate(from.Value) + " à " + DateUtils.ToDisplayDate(to.Value);
            span.Append(name);
            span.Append(' ');
            span.Append(range);
        }
        #endregion nameDateTimeRange

        #region nameQuotedValue
        /// <summary>
        /// Unconditional: a null or empty value gives empty quotes, so the If overloads filter
        /// beforehand.
        /// </summary>
        public static void AddNameQuotedValue(this StringBuilder span, string name, string value)
        {
            if (span.Length > 0)
                span.Append(", ");
            span.Append(name);
            span.Append("\"");
            span.Append(value);
            span.Append("\"");
        }

        public static void AddNameQuotedValueIf(this StringBuilder span, string name, string value)
        {
            // Stricter than the other If helpers, since whitespace-only values are skipped too.
            if (StringUtils.IsNullOrWhiteSpace(value))
                return;
            AddNameQuotedValue(span, name, value);
        }

        public static void AddNameQuotedValueIf(this StringBuilder span, string name, PickerBoxViewModel pickerboxViewModel)
        {
            // Relies on the picker's HasValue rather than testing its Text.
            if (!pickerboxViewModel.HasValue)
                return;
            AddNameQuotedValue(span, name, pickerboxViewModel.Text);
        }

        public static void AddNameQuotedValueIf<U>(this StringBuilder span, string name, CheckedIdCollectionViewModel<U> checkedIdCollectionViewModel)
        {
            if (!checkedIdCollectionViewModel.HasValue)
                return;
            // A collection that reports a value but has a null Content still adds nothing.
            var value = checkedIdCollectionViewModel.Content;
            if(value == null)
                return;
            AddNameQuotedValue(span, name, value.ToString());
        }
        #endregion nameQuotedValue

        #region nameGestionValues
        /// <summary>
        /// Appends the creation and update date ranges, then the creating and updating users, then
        /// Etat and Statut, in that order. Each item is skipped when its criterion is empty. User
        /// ids are labelled by UtilisateurData.GetLibelle, and forEnregistrement is passed only to
        /// the Etat lookup.
        /// </summary>
        public static void AddGestionValues(this StringBuilder span, GestionQuery gestionQuery, bool forEnregistrement)
        {
            AddNameDateRangeIf(span, "Création: ", gestionQuery.CreationDe, gestionQuery.CreationA);
            AddNameDateRangeIf(span, "Mise à jour: ", gestionQuery.MiseAJourDe, gestionQuery.MiseAJourA);
            AddNameValuesIf(span, "Création par: ", gestionQuery.IdUtilisateurCreationCollection, InstanceData.Instance.Systeme.UtilisateurData.GetLibelle);
            AddNameValuesIf(span, "Mise à jour par: ", gestionQuery.IdUtilisateurMiseAJourCollection, InstanceData.Instance.Systeme.UtilisateurData.GetLibelle);
            AddNameValuesIf(span, "Etat: ", gestionQuery.EtatCollection, idEtat => InstanceData.Instance.Global.GetEtat(idEtat, forEnregistrement));
            AddNameValuesIf(span, "Statut: ", gestionQuery.StatutCollection, idStatut => InstanceData.Instance.Global.GetStatut(idStatut));
        }
        #endregion nameGestionValues
    }
}
