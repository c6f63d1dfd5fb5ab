/*
 * Keeps the list of name forms to export for one entity, each with its type, normalised texts and
 * XML forms, and gives a lookup of the authority form within that list.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class ExportFormes
    {
        public IList<Forme> exportFormes;
        
        public ExportFormes()
        {
            exportFormes = new List<Forme>();
        }

        /// <summary>
        /// Scans the list in order and returns the first form whose type equals the authority type
        /// constant. If the list is empty or no form has that type, it returns null, so callers
        /// must test the result before use.
        /// </summary>
        public Forme GetAutorite()
        {
            foreach(var forme in exportFormes)
            {
                if(forme.idTypeForme == Constants.Global.TypeForme.IdAutorite)
                {
                    return forme;
                }
            }
            return null;
        }

        public class Forme
        {
            public int idForme;
            public byte idTypeForme;
            public string formeNormee;
            public string formeNormeeLight;
            public string formeNormeeTete;
            /// <summary>
            /// The form and its subdivision are kept as XML elements, beside the flat normalised
            /// strings.
            /// </summary>
            public XElement forme;
            public XElement subdivision;
            public byte? obvolioCode;
        }
    }
}
