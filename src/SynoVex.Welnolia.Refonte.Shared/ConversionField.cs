/*
 * Describes how one named source value is written to an XPath in a destination document, with
 * primary and mandatory flags and an optional operation pairing an operationType with a string
 * argument.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Shared
{
	public class ConversionField
	{
		public bool primary { get; set; }
		public bool mandatory { get; set; }
		public string SourceName { get; set; }
		public string DestinationXpath { get; set; }
		public KeyValuePair<operationType, string>? Operation { get; set; }

		/// <summary>
		/// A null Operation means no operation; the other constructor always stores a value.
		/// </summary>
		public ConversionField()
		{
			Operation = null;
		}

		public ConversionField(bool pPrimary, bool pMandatory, string pSourceName, string pDestinationXpath,
		                       KeyValuePair<operationType, string> pOperation)
		{
			primary = pPrimary;
			mandatory = pMandatory;
			SourceName = pSourceName;
			DestinationXpath = pDestinationXpath;
			Operation = pOperation;
		}

		public enum operationType
		{
			SPLIT,
			OTHER
		}
	}
}
