/*
 * Carries the physical collation of a record for export: its dimensions, page count, illustration
 * counts, accessibility flags, accompanying material, duration and file format. The constructor
 * creates the three lists empty and leaves every other field at its default, so the nullable
 * counts stay null until the caller sets them. Two nested classes describe counted units:
 * NombreUnite pairs a number with a unit code, and NombreUnitePack extends it with the details of
 * one item in a pack, such as EAN, URL, file format, size and reader. Pack items reuse the
 * requirement type from the physical description export, which ties these two export shapes
 * together.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class CollationExportData
    {
        public int m_Hauteur;
        public int m_Largeur;
        public string m_NbPages;
        public byte? m_IdIllustrations;
        public int? m_NbIllustrations;
        public int? m_NbCartes;
        public int? m_NbDessins;
        public int? m_NbGraphiques;
        public int? m_NbPlanches;
        public int? m_NbDepliants;
        /// <summary>
        /// Both unit lists are created empty by the constructor, so code that fills them or loops
        /// over them never meets null.
        /// </summary>
        public List<NombreUnite> m_NbUniteList;
        public List<NombreUnitePack> m_NbUnitePackList;
        public int? m_NbPhotographies;
        public bool m_GrandsCaracteres;
        public bool m_SensDeLectureJaponais;
        public bool m_CaractèresBraille;
        public bool m_AdaptéDyslexiques;
        public bool m_FALC;
        public bool m_LivreTactile;
        public bool m_Pictogramme;
        public List<string> m_MaterielAccompagnementList;
        public string m_Duree;
        public short? m_IdFormatFichier;

        /// <summary>
        /// Only the three lists are set up here; the boolean flags start false, the size fields
        /// start at zero and the strings start null.
        /// </summary>
        internal CollationExportData(int idEnregistrement)
        {
            m_MaterielAccompagnementList = new List<string>();
            m_NbUniteList = new List<NombreUnite>();
            m_NbUnitePackList = new List<NombreUnitePack>();
        }

        public bool IsExportDataValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// A count paired with a one-byte unit code, fixed at construction and built only from
        /// within this assembly.
        /// </summary>
        public class NombreUnite
        {
            public int Nombre;
            public byte Unite;
            internal NombreUnite(int nombre, byte unite)
            {
                Nombre = nombre;
                Unite = unite;
            }
        }

        /// <summary>
        /// Extends the counted unit with the sale and file details of one pack item; since it
        /// derives from NombreUnite, it can be handled wherever a plain unit is expected.
        /// </summary>
        public class NombreUnitePack : NombreUnite
        {
            public string EAN;
            public string AdresseUrl;
            public short IdFormatFichier;
            public decimal PoidsMoDecimal;
            public int LimiteJour;
            public short IdLiseuse;
            public byte? IdProtection;
            public string Description;
            public bool NonVenduSeul;
            /// <summary>
            /// Neither this list nor LimiteJour is set by the constructor, so both keep their
            /// default value, null for the list and zero for the day limit, until a caller assigns
            /// them.
            /// </summary>
            public List<DescriptionPhysiqueExportData.ConditionRequise> ConditionsRequises;

            /// <summary>
            /// The count and unit go to the base constructor, and the remaining arguments are
            /// copied one by one into fields of the same meaning.
            /// </summary>
            internal NombreUnitePack(int nombre, byte unite, string ean, string adresseUrl, short idFormatFichier, decimal poidsMoDecimal, short idLiseuse, byte? idProtection, string description, bool nonVenduSeul) : base(nombre, unite)
            {
                EAN = ean;
                AdresseUrl = adresseUrl;
                IdFormatFichier = idFormatFichier;
                PoidsMoDecimal = poidsMoDecimal;
                IdLiseuse = idLiseuse;
                IdProtection = idProtection;
                Description = description;
                NonVenduSeul = nonVenduSeul;
            }
        }
    }
}
