/*
 * Loads the control's XAML, but first calls DialogWindow.Register once per type, from the static
 * constructor, before any instance is built.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class ResumeNotesView : UserControl
    {
        static ResumeNotesView()
        {
            DialogWindow.Register();
        }

        public ResumeNotesView()
        {
            InitializeComponent();
        }
    }
}
