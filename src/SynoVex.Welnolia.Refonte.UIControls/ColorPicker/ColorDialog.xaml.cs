/*
 * Shows a color picker in a window and exposes its current color. The OK button confirms the
 * choice, while Enter only closes the window.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace SynoVex.Welnolia.Refonte.UIControls.ColorPicker
{
	/// <summary>
	/// Interaction logic for ColorDialog.xaml
	/// </summary>
	public partial class ColorDialog : Window
	{
		public ColorDialog()
		{
			this.InitializeComponent();
		}
		
		public Color SelectedColor
		{
			get
			{
				return this.Picker.SelectedColor;
			}
		}

		/// <summary>
		/// Enter closes without setting DialogResult, unlike the OK button.
		/// </summary>
		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
				this.Close();
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
		}
	}
}
