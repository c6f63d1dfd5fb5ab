/*
 * Extension methods on StringBuilder that append only when there is something to append: joined
 * values with separators, name=value pairs and bracketed lists, and formatted text followed by or
 * preceded by a line break. Nothing is shared between calls; each method only changes the builder
 * it is given. The AppendWithSeparatorIf, AppendIf and AppendLine overloads return the builder for
 * chaining, while the Append and AppendNextLineIf overloads return void and so end a chain.
 * Separator and newline placement depends on the builder's current length, not on earlier calls.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace SynoVex.Utility
{
    public static class StringBuilderUtils
    {
        #region AppendWithSeparatorIf methods

        /// <summary>
        /// Skips null or whitespace values; the separator goes in only when the builder already has
        /// text, so the first item gets none.
        /// </summary>
        public static StringBuilder AppendWithSeparatorIf( this StringBuilder sb , string separator , string value ) {
            if ( string.IsNullOrWhiteSpace( value ) )
                return sb;
            // The check covers any text already in the builder: with "x" in it, separator ";" and
            // value "y", the result is "x;y" even on the first call.
            if ( sb.Length != 0 )
                sb.Append( separator );
            sb.Append( value );
            return sb;
        }

        /// <summary>
        /// A null value is skipped just like blank text in the string overload.
        /// </summary>
        public static StringBuilder AppendWithSeparatorIf<T>( this StringBuilder sb , string separator , T? value ) where T : struct {
            if ( value == null )
                return sb;
            if ( sb.Length != 0 )
                sb.Append( separator );
            // T is a generic struct, so this resolves to Append(object) and writes the value's
            // ToString: after "a", separator ", " and value 3, the result is "a, 3".
            sb.Append( value.Value );
            return sb;
        }
        #endregion
        #region AppendIf methods

        /// <summary>
        /// Whitespace-only text is dropped like null, but non-blank text keeps its surrounding
        /// spaces.
        /// </summary>
        public static StringBuilder AppendIf( this StringBuilder sb , string arg ) {
            if ( string.IsNullOrWhiteSpace( arg ) )
                return sb;
            sb.Append( arg );
            return sb;
        }

        public static StringBuilder AppendTrimmedIf( this StringBuilder sb , string arg ) {
            if ( string.IsNullOrWhiteSpace( arg ) )
                return sb;
            // Only outer whitespace goes: "  a b " is appended as "a b".
            sb.Append( arg.Trim() );
            return sb;
        }

        public static StringBuilder AppendLineIf( this StringBuilder sb , string arg ) {
            if ( string.IsNullOrWhiteSpace( arg ) )
                return sb;
            // The line break comes after the text, so consecutive calls give one line each.
            sb.AppendLine( arg );
            return sb;
        }

        #endregion
        #region Append

        /// <summary>
        /// Quotes the value and doubles inner quotes: a"b becomes name="a""b". Blank values write
        /// nothing.
        /// </summary>
        public static void Append( this StringBuilder sb, string name, string value ) {
            if ( string.IsNullOrWhiteSpace( value ) )
                return;
            sb.Append( name ).Append( "=\"" ).Append( value.Replace( "\"", "\"\"" ) ).Append( "\"" );
        }

        public static void Append( this StringBuilder sb, string name, object value ) {
            if ( value == null )
                return;
            // No quoting or escaping here: ToString output goes in raw, so quotes or commas inside
            // it are written unchanged.
            sb.Append( name ).Append( '=' ).Append( value.ToString() );
        }

        /// <summary>
        /// Each element is quoted with doubled quotes; a null element throws on Replace.
        /// </summary>
        public static void Append( this StringBuilder sb, string name, ICollection<string> collection ) {
            if ( collection == null || collection.Count == 0 )
                return;
            sb.Append( name ).Append( "=[" );
            bool first = true;
            foreach ( var s in collection ) {
                if ( first )
                    first = false;
                else
                    sb.Append( "," );
                // Two elements, a and b"c, give name=["a","b""c"].
                sb.Append( '"' ).Append( s.Replace( "\"", "\"\"" ) ).Append( '"' );
            }
            sb.Append( ']' );
        }

        public static void Append<T>( this StringBuilder sb, string name, ICollection<T> collection ) {
            // An empty collection writes nothing at all, not name=[].
            if ( collection == null || collection.Count == 0 )
                return;
            sb.Append( name ).Append( "=[" );
            bool first = true;
            foreach ( var s in collection ) {
                if ( first )
                    first = false;
                else
                    sb.Append( ',' );
                // This resolves to Append(object), so a null element adds nothing but keeps its
                // comma: 1, null, 2 gives name=[1,,2].
                sb.Append( s );
            }
            sb.Append( ']' );
        }
        #endregion
        #region AppendLine

        /// <summary>
        /// Formats, then adds a line break after the text.
        /// </summary>
        public static StringBuilder AppendLine( this StringBuilder sb , string format , object arg0 ) {
            return sb.AppendFormat( format , arg0 ).AppendLine();
        }

        public static StringBuilder AppendLine( this StringBuilder sb , string format , object arg0 , object arg1 ) {
            // The fixed-arity overloads forward to the matching AppendFormat overload; a
            // placeholder index beyond the arguments throws FormatException there.
            return sb.AppendFormat( format , arg0 , arg1 ).AppendLine();
        }

        public static StringBuilder AppendLine( this StringBuilder sb , string format , object arg0 , object arg1 , object arg2 ) {
            return sb.AppendFormat( format , arg0 , arg1 , arg2 ).AppendLine();
        }

        public static StringBuilder AppendLine( this StringBuilder sb , string format , params object[] args ) {
            return sb.AppendFormat( format , args ).AppendLine();
        }

        /// <summary>
        /// Skips both a blank format and a blank formatted result; the newline goes before the text
        /// only when the builder is non-empty, so there is never a trailing newline.
        /// </summary>
        public static void AppendNextLineIf( this StringBuilder sb, string s, params object[] args ) {
            if ( string.IsNullOrWhiteSpace( s ) )
                return;
            // Formatting runs before the second blank check, so "{0}" filled with an empty or
            // whitespace value still appends nothing.
            var ss = string.Format( s, args );
            if ( string.IsNullOrWhiteSpace( ss ) )
                return;
            // With "a" already in the builder, format "b{0}" and argument 1 append a newline and
            // then "b1".
            if ( sb.Length > 0 )
                sb.AppendLine();
            sb.Append( ss );
        }

        /// <summary>
        /// Same steps as the params overload with one argument; the newline is only placed before
        /// the text, never after it.
        /// </summary>
        public static void AppendNextLineIf( this StringBuilder sb, string s, object arg0 ) {
            if ( string.IsNullOrWhiteSpace( s ) )
                return;
            var ss = string.Format( s, arg0 );
            if ( string.IsNullOrWhiteSpace( ss ) )
                return;
            if ( sb.Length > 0 )
                sb.AppendLine();
            sb.Append( ss );
        }

        /// <summary>
        /// Same steps with two arguments.
        /// </summary>
        public static void AppendNextLineIf( this StringBuilder sb, string s, object arg0, object arg1 ) {
            if ( string.IsNullOrWhiteSpace( s ) )
                return;
            var ss = string.Format( s, arg0, arg1 );
            if ( string.IsNullOrWhiteSpace( ss ) )
                return;
            if ( sb.Length > 0 )
                sb.AppendLine();
            sb.Append( ss );
        }

        /// <summary>
        /// Same steps with three arguments; the builder is left unchanged when either check fails.
        /// </summary>
        public static void AppendNextLineIf( this StringBuilder sb, string s, object arg0, object arg1, object arg2 ) {
            if ( string.IsNullOrWhiteSpace( s ) )
                return;
            var ss = string.Format( s, arg0, arg1, arg2 );
            if ( string.IsNullOrWhiteSpace( ss ) )
                return;
            if ( sb.Length > 0 )
                sb.AppendLine();
            sb.Append( ss );
        }
        #endregion
    }
}
