using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Markup;

namespace SynoVex.Utility.ViewModels.FlowDoc
{
    /// <summary>Turns a flow document written as XAML (a stream read from its start, or text) into the document; other values pass through.</summary>
    public class XmlToFlowDocumentConverter : IValueConverter
    {
        public static readonly XmlToFlowDocumentConverter Instance = new XmlToFlowDocumentConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stream = value as Stream;
            if (stream != null)
            {
                stream.Seek(0, SeekOrigin.Begin);
                return XamlReader.Load(stream);
            }
            var text = value as string;
            if (text != null)
            {
                return text.Length == 0 ? null : XamlReader.Parse(text);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
