/*
 * Keyboard and focus handling for a date box with a popup editor: typing in the box checks the
 * editor toggle, focus moves to the day field when the popup opens and back to the box when it
 * closes, and Return or Escape inside the popup closes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Logique d'interaction pour ObvoLioDateView.xaml
    /// </summary>
    public partial class ObvoLioDateView : UserControl
    {
        #region Constructeurs

        public ObvoLioDateView()
        {
            InitializeComponent();
        }

        #endregion
        #region Evénements

        /// <summary>
        /// Ouverture du popup quand on saisit.
        /// </summary>
        private void PART_DateBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return and Escape are left alone so they do not reopen the editor.
            if (e.Key != Key.Return && e.Key != Key.Escape)
            {
                PART_EditorButton.IsChecked = true;
            }
        }

        private void PART_DateEditor_Opened(object sender, EventArgs e)
        {
            PART_Day.Focus();
        }

        private void PART_DateEditor_Closed(object sender, EventArgs e)
        {
            PART_DateBox.Focus();
        }

        private void PART_DateEditor_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.Return:
                case System.Windows.Input.Key.Escape:
                    PART_DateEditor.IsOpen = false;
                    // Marked handled so the closing key goes no further up the tree.
                    e.Handled = true;
                    break;
            }
        }
        #endregion
    }
}
