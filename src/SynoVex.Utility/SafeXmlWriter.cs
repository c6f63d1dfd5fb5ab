/*
 * Writes strings to an XmlWriter after removing characters below the space character other than
 * tab, line feed and carriage return, which XML 1.0 does not allow in text.
 */
using System.Text;
using System.Xml;
using System;

namespace SynoVex.Utility
{
    public static class SafeXmlWriter
    {
        public static string SafeString( string s ) {
            StringBuilder sb = new StringBuilder( s.Length );

            foreach ( char c in s ) {
                if ( c >= ' ' || c == '\t' || c == '\n' || c == '\r' ) { // Do not output control chars (<32)
                    sb.Append( c );
                }
            }

            return sb.ToString();
        }

        public static void SafeWriteElementString( this XmlWriter writer, string name, string s ) {
            // Null or empty text writes nothing at all, so no empty element is emitted.
            if ( String.IsNullOrEmpty( s ) ) {
                return;
            }

            writer.WriteElementString( name, SafeString( s ) );
        }

        public static void SafeWriteString( this XmlWriter writer, string s ) {
            if ( string.IsNullOrEmpty( s ) ) {
                return;
            }

            writer.WriteString( SafeString( s ) );
        }
    }
}
