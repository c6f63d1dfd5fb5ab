/*
 * Holds string keys for font size and flow document zoom resources; because they are const fields,
 * their values are compiled into calling assemblies.
 */
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ClientLayer
{
	public static class ResourceKeys
	{
		public const string FontSize = "Calipse.FontSize";
		public const string FontSizeL = "Calipse.FontSizeL";
		public const string FontSizeXL = "Calipse.FontSizeXL";
		public const string FlowDocumentZoom = "Calipse.FlowDocumentZoom";
		public const string FlowDocumentScrollBarZoom = "Calipse.FlowDocumentScrollBarZoom";
	}

}
