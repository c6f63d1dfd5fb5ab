namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
	/// <summary>Saved-bounds names of the picker views opened as dialogs.</summary>
	public static class ViewNames
	{
		public const string ThemePicker = "ThemePicker";
		public const string GenrePicker = "GenrePicker";
		public const string DeweyPicker = "DeweyPicker";
		public const string PublicPicker = "PublicPicker";
	}

	/// <summary>Keys of the dialog windows that host a picker.</summary>
	public static class DialogChildWindowNames
	{
		public const string DialogWindow = "DialogWindow";
		public const string ExtendibleDialogWindow = "ExtendibleDialogWindow";
	}
}
