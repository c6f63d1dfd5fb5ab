/*
 * Describes one work for export: its type, titles, genres, authors, dates, languages, status and
 * audit fields, together with its links to other works. The related works use this same type, so
 * one object can root a graph of master, identical, contained and grouping works. The constructor
 * sets the id and creates the six lists empty, and leaves the author dictionary, the single links
 * and the strings null.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class OeuvreExportData
    {
        public int m_IdOeuvre;
        public byte m_IdType;
        public byte m_IdCategorie;
        public string m_ListTitre;
        public List<short> m_IdGenreList;
        public List<EnregistrementData.LocalAuteurData> m_ContributionAuteurList;
        /// <summary>
        /// Not created by the constructor, so it stays null until a caller supplies the author data
        /// by id.
        /// </summary>
        public Dictionary<int, AuteurListData2> m_AuteurData;
        /// <summary>
        /// Links to other works use this same type; a caller walking these links and the two lists
        /// below recursively should allow for works that point back to one another.
        /// </summary>
        public OeuvreExportData m_OeuvreMaitre;
        public OeuvreExportData m_OeuvreIdentique;
        /// <summary>
        /// These two lists are created empty, so a work with no contained or grouping works gives
        /// empty lists rather than null.
        /// </summary>
        public List<OeuvreExportData> m_OeuvresContenuList;
        public List<OeuvreExportData> m_OeuvresRegroupeParList;
        public string m_Date1erePublication;
        public string m_DateFinPublication;
        public bool m_PremierRoman;
        public string m_Resume;
        public byte m_IdStatut;
        public byte m_IdEtat;
        public short m_IdMedia;
        public bool m_MentionGlobaleOPP;
        public List<short> m_IdLangueOriginaleList;
        public List<short> m_IdLangueInitialeList;
        public string m_ISTC;
        public bool m_HorsSerie;
        public bool m_UniformeTextuelle;
        public DateTime m_QuandCreation;
        public int m_IdUtilisateurCreation;
        /// <summary>
        /// Both update fields are nullable, and this class does not require them to be set
        /// together.
        /// </summary>
        public DateTime? m_QuandMiseAJour;
        public int? m_IdUtilisateurMiseAJour;
        public string m_TitrailleCalculee;

        internal OeuvreExportData(int idOeuvre)
        {
            m_IdOeuvre = idOeuvre;
            m_OeuvresContenuList = new List<OeuvreExportData>();
            m_OeuvresRegroupeParList = new List<OeuvreExportData>();
            m_IdGenreList= new List<short>();
            m_ContributionAuteurList= new List<EnregistrementData.LocalAuteurData>();
            m_IdLangueInitialeList = new List<short>();
            m_IdLangueOriginaleList= new List<short>();
        }

        public bool IsExportDataValid
        {
            get
            {
                return true;
            }
        }
    }
}
