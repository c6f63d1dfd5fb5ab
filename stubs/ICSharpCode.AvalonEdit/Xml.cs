// Stand-in for ICSharpCode.AvalonEdit.Xml: the parser reports the first well-formedness error that .NET's XmlReader finds.
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Xml
{
    public class SyntaxError
    {
        internal SyntaxError(int startOffset, int length, string message)
        {
            StartOffset = startOffset;
            Length = length;
            Message = message;
        }

        public int StartOffset { get; private set; }
        public int Length { get; private set; }
        public string Message { get; private set; }
    }

    public class AXmlDocument
    {
        internal AXmlDocument(IEnumerable<SyntaxError> syntaxErrors)
        {
            SyntaxErrors = syntaxErrors;
        }

        public IEnumerable<SyntaxError> SyntaxErrors { get; private set; }
    }

    public class AXmlParser
    {
        private readonly ReaderWriterLockSlim m_Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public ReaderWriterLockSlim Lock
        {
            get { return m_Lock; }
        }

        /// <summary>Parses the whole input; changes are not needed by this parser.</summary>
        public AXmlDocument Parse(string input, IEnumerable<DocumentChangeEventArgs> changes)
        {
            // At most one error comes out, because reading stops at the first XmlReader exception
            // and the changes argument is ignored; AvalonEdit's parser tolerates errors, can
            // report several and reuses earlier results through the changes.
            var errors = new List<SyntaxError>();
            try
            {
                using (var reader = XmlReader.Create(new StringReader(input), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                    while (reader.Read())
                    {
                    }
            }
            catch (XmlException ex)
            {
                var offset = new TextDocument(input).GetOffset(ex.LineNumber, ex.LinePosition);
                errors.Add(new SyntaxError(offset, offset < input.Length ? 1 : 0, ex.Message));
            }
            return new AXmlDocument(errors);
        }
    }
}
