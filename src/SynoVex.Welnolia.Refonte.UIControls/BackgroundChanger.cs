using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Shows a control as modified by giving it the modified background, and puts its own background
    /// back on Undo. Initialize takes the brush from the desktop's "ModifiedBackground" resource.
    /// </summary>
    public class BackgroundChanger
    {
        private static Brush s_ModifiedBackground = Brushes.LightYellow;

        private readonly Dictionary<Control, object> m_Originals = new Dictionary<Control, object>();

        public static void Initialize(FrameworkElement desktop)
        {
            var brush = desktop.TryFindResource("ModifiedBackground") as Brush;
            if (brush != null)
                s_ModifiedBackground = brush;
        }

        public void Do(Control control)
        {
            if (!m_Originals.ContainsKey(control))
                m_Originals.Add(control, control.ReadLocalValue(Control.BackgroundProperty));
            control.Background = s_ModifiedBackground;
        }

        public void Undo()
        {
            foreach (var original in m_Originals)
            {
                if (original.Value == DependencyProperty.UnsetValue)
                    original.Key.ClearValue(Control.BackgroundProperty);
                else
                    original.Key.SetValue(Control.BackgroundProperty, original.Value);
            }
            m_Originals.Clear();
        }
    }
}
