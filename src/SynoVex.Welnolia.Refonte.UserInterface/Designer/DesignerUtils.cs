using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Markup;

namespace SynoVex.Welnolia.Refonte.UserInterface.Designer
{
	/// <summary>
	/// Ajoute dynamiquement <see cref="T:Welnolia.Refonte.UserInterface.Resources.ApplicationDictionary"/> dans <see cref="P:System.Windows.FrameworkElement.Resources"/> (seulement en design-time).
	/// </summary>
	public static class DesignerUtils
	{
		#region Public methods

		/// <summary>
		/// Ajoute dynamiquement <see cref="T:Welnolia.Refonte.UserInterface.Resources.ApplicationDictionary"/> dans <see cref="P:System.Windows.FrameworkElement.Resources"/> (seulement en design-time).
		/// <remarks>
		/// A utiliser dans le constructeur d'une fenêtre dont le fichier de design a du mal à trouver les styles dans ApplicationDictionary.xaml : <br/>
		/// <code>
		/// <![CDATA[
		/// public MonAwesomeWindow()
		/// {
		/// 	DesignerUtils.MergeApplicationResourceDictionaryForDesigner(this);
		/// }
		/// ]]>
		/// </code>
		/// </remarks>
		/// </summary>
		/// <param name="frameworkElement">L'élément XAML cible</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Disposer les objets avant la perte de l'étendue", Justification = "Requis par WPF (cf. documentation de la méthode)")]
		public static void MergeApplicationResourceDictionaryForDesigner(FrameworkElement frameworkElement)
		{
			// Outside the designer the application already supplies these styles, so nothing is
			// merged at run time.
			if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(frameworkElement))
				return;
			// The dictionary is owned by the element's merged dictionaries for its lifetime and is
			// not disposed here.
			ResourceDictionary resouceDictionary = new ResourceDictionary();
			// The pack-style relative URI names this assembly, so it resolves even when the
			// designer hosts the element outside the application.
			Uri uri = new Uri(@"/SynoVex.Welnolia.Refonte.UserInterface;component/Resources/ApplicationDictionary.xaml", UriKind.Relative);
			resouceDictionary.Source = uri;
			// Each call adds another copy; call it once per element, from its constructor.
			frameworkElement.Resources.MergedDictionaries.Add(resouceDictionary);
		}

		#endregion Public methods
	}
}
