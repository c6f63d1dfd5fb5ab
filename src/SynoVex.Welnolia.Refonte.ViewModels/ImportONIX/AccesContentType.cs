namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	/// <summary>Tabs of the ONIX import report screen: the result list, then the selected import.</summary>
	public static class ImportAccesContentType
	{
		public const int LIST = 0;
		public const int IMPORTEDIT = 1;
	}

	/// <summary>Tabs of the pending movements screen: the result list, then the selected movement's actions.</summary>
	public static class MouvementAccesContentType
	{
		public const int LIST = 0;
		public const int MOUVEMENTACTION = 1;
	}
}
