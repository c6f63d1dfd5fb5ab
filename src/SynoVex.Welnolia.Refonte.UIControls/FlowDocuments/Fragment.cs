/*
 * Holds a FrameworkContentElement as its Content. The ContentProperty attribute lets XAML place
 * that element directly as the child of a Fragment tag. ItemsHost is a plain property that can be
 * set only within this assembly.
 */
using System.Windows;
using System.Windows.Markup;

namespace SynoVex.Welnolia.Refonte.UIControls.FlowDocuments
{
    /// <summary>
    /// Un composant permettant d'intégrer un contenu FrameworkContentElement dans un document
    /// </summary>
    
    [ContentProperty("Content")]
    public class Fragment : FrameworkElement
    {
        #region Content Property

        private static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(FrameworkContentElement),
                typeof(Fragment));

        public FrameworkContentElement Content
        {
            get { return (FrameworkContentElement)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        #endregion

        internal FrameworkContentElement ItemsHost { get; set; }

    }
}
