/*
 * Parses one markup-extension string such as "{Binding Path=Name, StringFormat='{0:N2}'}" into the
 * object it describes. The text after '{' names a type found through the TypeLoader, and
 * positional arguments are gathered as strings. The object is constructed at the first Name= pair
 * or at the closing '}'; after that, each named value is parsed, converted to the property's type
 * and assigned. m_Pos is a cursor that only moves forward, so an instance parses its text once,
 * and nested extensions in named values are handled by a fresh parser. A StaticResource result is
 * replaced by the resource it names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows;

namespace SynoVex.Utility.ViewModels.FlowDoc
{
    internal class MarkupExtensionParser
    {
        private readonly TypeLoader m_TypeLoader;
        private readonly string m_AttributeText;
        /// <summary>
        /// Index of the next unread character; it is also reported in every error message.
        /// </summary>
        private int m_Pos;

        public MarkupExtensionParser(TypeLoader typeLoader, string attributeText)
        {
            m_TypeLoader = typeLoader;
            m_AttributeText = attributeText;
        }

        /// <summary>
        /// Only the first character is checked, so the "{}" escape also counts; Parse then returns
        /// the text that follows it.
        /// </summary>
        public static bool IsMarkupExtension(string attributeText)
        {
            return !string.IsNullOrEmpty(attributeText) && attributeText[0] == '{';
        }

        private void ThrowException(string format, params object[] args)
        {
            throw new Exception(string.Format("pos {0}: {1}", m_Pos, string.Format(format, args)));
        }

        private object InvokeConstructor(Type type, ICollection<object> parameters)
        {
            var result = TypeUtils.InvokeConstructor(type, parameters);
            if (result == null)
            {
                ThrowException("Cannot find a {0}-ary constructor for {1}", parameters.Count, type.Name);
            }
            return result;
        }
        /// <summary>
        /// Throws instead of returning a sentinel, so an unterminated quote or extension fails with
        /// "Premature EOF".
        /// </summary>
        private char CurrentCh
        {
            get
            {
                if (m_Pos >= m_AttributeText.Length)
                    ThrowException("Premature EOF");
                return m_AttributeText[m_Pos];
            }
        }

        private void Consume()
        {
            m_Pos++;
        }

        private void ConsumeWhitespace()
        {
            while (m_Pos < m_AttributeText.Length && char.IsWhiteSpace(m_AttributeText[m_Pos]))
            {
                m_Pos++;
            }
        }

        /// <summary>
        /// Turns a named value into an object of the given type. When checkForExtension is set,
        /// text starting with '{' is parsed as a nested extension; other text stays a string.
        /// Either result then goes through TypeUtils.ConvertObject.
        /// </summary>
        private object Parse(string attributeText, Type type, bool checkForExtension)
        {
            object value;
            if (!string.IsNullOrEmpty(attributeText) && checkForExtension && attributeText[0] == '{')
            {
                var attrParser = new MarkupExtensionParser(m_TypeLoader, attributeText);
                value = attrParser.Parse();
            }
            else
            {
                value = attributeText;
            }
            return TypeUtils.ConvertObject(value, type, m_TypeLoader);
        }

        public object Parse()
        {
            var ch = CurrentCh;
            if (ch != '{')
            {
                ThrowException("Expected '{'");
            }
            Consume();
            ConsumeWhitespace();
            var sb = new StringBuilder();
            while (m_Pos < m_AttributeText.Length)
            {
                ch = CurrentCh;
                if (char.IsWhiteSpace(ch) || ch == '}' || ch == ',')
                    break;
                sb.Append(ch);
                Consume();
            }
            var typeName = sb.ToString();
            // An empty type name is the "{}" escape. m_Pos sits on the '}', so the rest of the
            // text is returned; for example, "{}{0:N2}" returns "{0:N2}".
            if (typeName.Length == 0)
            {
                return m_AttributeText.Substring(m_Pos + 1);
            }
            var type = m_TypeLoader.FindType(typeName, string.Empty, true);
            if (type == null)
            {
                ThrowException("Can't find type {0}", typeName);
            }
            var parameters = new List<object>();
            object result = null;
            var hasResult = false;
            PropertyInfo member = null;
            ConsumeWhitespace();
            while (m_Pos < m_AttributeText.Length)
            {
                ch = CurrentCh;
                if (ch == '}')
                {
                    Consume();
                    if (hasResult) break;
                    // No named values were given, so every positional argument goes to the
                    // constructor here.
                    result = InvokeConstructor(type, parameters);
                    break;
                }
                // Reached after a property name, which leaves the cursor on '='; the value
                // follows.
                if (ch == '=')
                {
                    Consume();
                    ConsumeWhitespace();
                    continue;
                }
                if (ch == ',')
                {
                    Consume();
                    ConsumeWhitespace();
                    continue;
                }
                sb.Length = 0;
                string textValue;
                // Quoted values keep their inner text as written, except that a backslash takes
                // the next character literally, so 'a\'b' yields a'b.
                if (ch == '\'' || ch == '"')
                {
                    var quote = ch;
                    Consume();
                    while (true)
                    {
                        ch = CurrentCh;
                        if (ch == quote)
                        {
                            Consume();
                            break;
                        }
                        if (ch == '\\')
                        {
                            Consume();
                            ch = CurrentCh;
                        }
                        sb.Append(ch);
                        Consume();
                    }
                    textValue = sb.ToString();
                    ConsumeWhitespace();
                }
                else
                {
                    // Depth of nested braces. Commas, equals signs and '}' inside a nested
                    // extension such as {StaticResource Key} belong to this value rather than
                    // ending it.
                    var embeddedExtension = 0;
                    while (true)
                    {
                        if (ch == '\\')
                        {
                            Consume();
                            ch = CurrentCh;
                        }
                        else if (ch == '{')
                        {
                            embeddedExtension++;
                        }
                        else if (ch == '}')
                        {
                            if (embeddedExtension == 0)
                            {
                                break;
                            }
                            embeddedExtension--;
                        }
                        else if ((ch == ',' || ch == '=') && embeddedExtension == 0)
                        {
                            break;
                        }
                        sb.Append(ch);
                        Consume();
                        ch = CurrentCh;
                    }
                    textValue = sb.ToString().Trim();
                    ConsumeWhitespace();
                }
                // The token is a property name when '=' follows it. The constructor runs at the
                // first name with only the positional arguments read so far, so all positional
                // arguments must come first.
                if (m_AttributeText[m_Pos] == '=')
                {
                    var propName = textValue.Trim();
                    if (!hasResult)
                    {
                        result = InvokeConstructor(type, parameters);
                        hasResult = true;
                    }
                    member = type.GetProperty(propName);
                    if (member == null)
                    {
                        ThrowException("Can't find member name {0} on object of type {1}", propName, type.Name);
                    }
                    continue;
                }
                // After construction, a value is accepted only as the target of a preceding name;
                // "{Binding Path=A, B}" fails here.
                if (hasResult)
                {
                    if (member == null)
                    {
                        ThrowException("Can't have positional parameters after member name");
                    }
                    // member is reset so that each name takes exactly one value.
                    member.SetValue(result, Parse(textValue, member.PropertyType, true), null);
                    member = null;
                }
                else
                {
                    parameters.Add(textValue);
                }
            }
            // A StaticResource extension is resolved at once, so callers receive the resource
            // rather than the extension.
            if (result != null && result.GetType() == typeof(StaticResourceExtension))
            {
                result = m_TypeLoader.FindResource(((StaticResourceExtension)result).ResourceKey);
            }
            return result;
        }
    }
}
