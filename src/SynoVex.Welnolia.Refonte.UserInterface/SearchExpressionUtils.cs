/*
 * Builds a readable one-line summary of search criteria inside a WPF Span. Each Add method appends
 * inlines to the span, and when the span already holds any inline it first appends a comma
 * separator, so successive criteria read as a comma-separated list. Named criteria put the label
 * in a nested bold Span followed by the plain value. The If variants and most name-value helpers
 * skip null or empty input, so absent criteria leave no trace. AddGestionValues applies this to
 * the audit fields of a GestionQuery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.UserInterface
{
	public static class SearchExpressionUtils
	{
		#region Public methods

		public static void AddValue(Span span, string value)
		{
			// The separator depends only on whether the span is empty, so helpers can be mixed in
			// any order; e.g. AddValue with A and then with B gives A, B.
			if (span.Inlines.Count > 0)
				span.Inlines.Add(", ");

			span.Inlines.Add(value);
		}

		public static void AddValueIf(Span span, string value)
		{
			if (String.IsNullOrEmpty(value)) return;

			AddValue(span, value);
		}

		public static void AddDate(Span span, string obvolioDate)
		{
			AddValue(span, DateUtils.ToDisplayDateString(obvolioDate));
		}

		public static void AddDate(Span span, DateTime dateTime)
		{
			AddValue(span, DateUtils.ToDisplayDate(dateTime));
		}

		public static void AddQuotedValue(Span span, string value)
		{
			// The opening quote is merged into the separator inline; on an empty span, a value x
			// gives three inlines: a quote, x, a quote.
			if (span.Inlines.Count > 0)
				span.Inlines.Add(", \"");
			else
				span.Inlines.Add("\"");

			span.Inlines.Add(value);
			span.Inlines.Add("\"");
		}

		public static void AddQuotedValueIf(Span span, string value)
		{
			if (String.IsNullOrEmpty(value)) return;

			AddQuotedValue(span, value);
		}

		public static void AddNameValue(Span span, string name, string value)
		{
			// Empty values are dropped here as well, so AddNameDate also writes nothing when the
			// converted date string is empty.
			if (String.IsNullOrEmpty(value)) return;

			if (span.Inlines.Count > 0)
				span.Inlines.Add(", ");

			Span nameSpan = new Span() { FontWeight = FontWeights.Bold };
			nameSpan.Inlines.Add(name);
			span.Inlines.Add(nameSpan);
			span.Inlines.Add(value);
		}

		public static void AddNameValueIf(Span span, string name, string value)
		{
			if (String.IsNullOrEmpty(value)) return;

			AddNameValue(span, name, value);
		}

		public static void AddNameValuesIf<T>(Span span, string name, ICollection<T> ids, Func<T, string> idToLibelle)
		{
			// A null or empty collection adds nothing; otherwise ids and idToLibelle are passed to
			// StringUtils.IdsToString, and the result is added as a named value.
			if (ids == null || ids.Count == 0) return;

			string value = StringUtils.IdsToString(ids, idToLibelle);

			AddNameValue(span, name, value);
		}

		public static void AddNameDate(Span span, string name, string obvolioDate)
		{
			AddNameValue(span, name, DateUtils.ToDisplayDateString(obvolioDate));
		}

		public static void AddNameDateIf(Span span, string name, string obvolioDate)
		{
			if (String.IsNullOrEmpty(obvolioDate)) return;

			AddNameDate(span, name, obvolioDate);
		}

		public static void AddNameDate(Span span, string name, DateTime dateTime)
		{
			AddNameValue(span, name, DateUtils.ToDisplayDate(dateTime));
		}

		public static void AddNameDateRangeIf(Span span, string name, DateTime? from, DateTime? to)
		{
			if (!from.HasValue && !to.HasValue) return;

			if (span.Inlines.Count > 0)
				span.Inlines.Add(", ");

			string value;
			// There are three cases: only to gives "à <to>", only from gives "de <from>", and both
			// give "de <from> à <to>"; e.g. Création: with only a from date reads Création: de
			// followed by that date.
			if (!from.HasValue)
				value = "à " + DateUtils.ToDisplayDate(to.Value);
			else if (!to.HasValue)
				value = "de " + DateUtils.ToDisplayDate(from.Value);
			else
				value = "de " + DateUtils.ToDisplayDate(from.Value) + " à " + DateUtils.ToDisplayDate(to.Value);

			Span nameSpan = new Span() { FontWeight = FontWeights.Bold };
			nameSpan.Inlines.Add(name);
			span.Inlines.Add(nameSpan);
			span.Inlines.Add(value);
		}

		public static void AddNameQuotedValue(Span span, string name, string value)
		{
			// Unlike AddNameValue, this does not skip an empty value and writes a bold name with
			// empty quotes; AddNameQuotedValueIf adds that check.
			if (span.Inlines.Count > 0)
				span.Inlines.Add(", ");

			Span nameSpan = new Span() { FontWeight = FontWeights.Bold };
			nameSpan.Inlines.Add(name);
			span.Inlines.Add(nameSpan);
			span.Inlines.Add("\"");
			span.Inlines.Add(value);
			span.Inlines.Add("\"");
		}

		public static void AddNameQuotedValueIf(Span span, string name, string value)
		{
			if (String.IsNullOrEmpty(value)) return;

			AddNameQuotedValue(span, name, value);
		}

		public static void AddGestionValues(Span span, GestionQuery gestionQuery)
		{
			// gestionQuery must not be null, and InstanceData.Instance must already hold the user,
			// state and status lookups. The two lambdas only adapt the enum lookups to Func<T,
			// string>.
			AddNameDateRangeIf(span, "Création: ", gestionQuery.CreationDe, gestionQuery.CreationA);
			AddNameDateRangeIf(span, "Mise à jour: ", gestionQuery.MiseAJourDe, gestionQuery.MiseAJourA);
			AddNameValuesIf(span, "Création par: ", gestionQuery.IdUtilisateurCreationCollection, InstanceData.Instance.Systeme.UtilisateurData.GetLibelle);
			AddNameValuesIf(span, "Mise à jour par: ", gestionQuery.IdUtilisateurMiseAJourCollection, InstanceData.Instance.Systeme.UtilisateurData.GetLibelle);

			AddNameValuesIf(span, "Etat: ", gestionQuery.EtatCollection, (Constants.Global.Etat etat) => InstanceData.Instance.Global.GetEtat(etat));
			AddNameValuesIf(span, "Statut: ", gestionQuery.StatutCollection, (Constants.Global.Statut statut) => InstanceData.Instance.Global.GetStatut(statut));
		}

		#endregion
	}
}
