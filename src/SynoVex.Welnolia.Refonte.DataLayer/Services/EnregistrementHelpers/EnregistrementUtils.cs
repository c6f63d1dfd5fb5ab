/*
 * Converts lists of mentions to and from XML, as an "ms" element with one "m" child per non-blank
 * trimmed line, and packs a TypeBlocTitre and an int id into one long. Writing checks and trims
 * each line. Reading checks element names and returns the values as stored. Encoding puts the type
 * in the upper 32 bits and the id below it, and decoding splits them back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    public static class EnregistrementUtils
    {
        private const long typeBlocTitreMask = 0xFF00000000L;

        /// <summary>
        /// Returns null rather than an empty "ms" element for a null list, so MentionsFromXml gives
        /// null back for it.
        /// </summary>
        public static XElement MentionsToXml(IList<string> mentions)
        {
            if (mentions == null)
            {
                return null;
            }

            var result = new XElement("ms");

            MentionsToXml(result, mentions);

            return result;
        }

        public static void MentionsToXml(XElement parentNode, IList<string> mentions)
        {
            if (mentions == null)
            {
                return;
            }

            foreach (var mention in mentions)
            {
                // A line containing ';' aborts the whole call, but elements already added for
                // earlier lines stay in parentNode.
                if (mention.IndexOf(';') != -1)
                {
                    throw new InvalidClientDataException(
                        "';' n'est pas permis à l'intérieur d'une ligne d'une mention");
                }

                var trimmedMention = mention.Trim();

                // Blank or whitespace-only lines are dropped, so reading back can give fewer
                // entries than were written.
                if (trimmedMention.Length != 0)
                {
                    parentNode.Add(new XElement("m", trimmedMention));
                }
            }
        }

        public static List<string> MentionsFromXml(XElement mentions)
        {
            if (mentions == null)
            {
                return null;
            }

            if (mentions.Name.LocalName != "ms")
            {
                throw new InvalidOperationException("Invalid mentions");
            }

            // Only children named "m" are passed on, so other children are skipped on this path
            // instead of rejected as in the overload below.
            return MentionsFromXml(mentions.Elements("m"));
        }

        public static List<string> MentionsFromXml(IEnumerable<XElement> elements)
        {
            if (elements == null)
            {
                return null;
            }

            var list = new List<string>();

            foreach (var mentionXml in elements)
            {
                if (mentionXml.Name.LocalName != "m")
                {
                    throw new InvalidServerDataException("mentions xml invalide");
                }

                list.Add(mentionXml.Value);
            }

            return list;
        }

        public static long EncodeIdBlocTitre(TypeBlocTitre typeBlocTitre, int id)
        {
            // Example: type value 3 and id 7 give 3 × 2^32 + 7, that is 0x300000007.
            return ((long)typeBlocTitre << 32) + id;
        }

        public static TypeBlocTitre DecodeIdBlocTitre(long idBlocTitre, out int id)
        {
            // The cast keeps the low 32 bits and the shift keeps the high ones, so 0x300000007
            // gives id 7 and type 3.
            id = (int)idBlocTitre;

            return (TypeBlocTitre)(idBlocTitre >> 32);
        }
    }
}
