/*
 * Holds one author's export record: a list-data root built from the author id, the author's two
 * forms, and separate values such as nationality codes, literary prizes, creation and update audit
 * fields, notes and linked authors, which are themselves export records. The internal constructor
 * sets the id, the list data and an empty prize list. IsExportDataValid then checks only that the
 * list data and the forms are present.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class AuteurExportData
    {
        // La racine des données destinée à l'export
        public AuteurListData2 listData;

        //deux formes pour un auteur
        public ExportFormes exportFormes;

        // Mes valeurs à part
        public decimal? Ingres_au_cnonotice;
        public String nationaliteCode;
        public String nationaliteCode2;
        public int IdAuteur;
        public List<PrixLitteraire> prixLitteraires;
        public DateTime quandCreation;
        public int idUtilisateurCreation;
        public DateTime? quandMiseAJour;
        public int? idUtilisateurMiseAJour;
        public IList<AuteurExportData> AuteursLies;
        public int? idCongresCollectivite;
        public String noteBiographique;
        public String noteNationalite;
        public String noteProfession;
        public String commentaire;
        public String source;
        public String adresse;

        // Classe pour les prix litteraires
        public class PrixLitteraire
        {
            public short? IdPrixLitteraire;
            public String Prix;
            public String Millesime;
            public String MentionCode;
            public int IdPays;
        }

        /// <summary>
        /// Only code in the same assembly can create an instance. The prize list starts empty, so
        /// entries can be added without a null check, while exportFormes stays null until it is
        /// assigned.
        /// </summary>
        internal AuteurExportData(int idAuteur)
        {
            listData = new AuteurListData2(idAuteur);
            IdAuteur = idAuteur;
            prixLitteraires = new List<PrixLitteraire>();
        }

        /// <summary>
        /// True only when listData and exportFormes are both non-null. No other field is checked,
        /// so a freshly constructed instance is invalid until exportFormes is set.
        /// </summary>
        public bool IsExportDataValid
        {
            get
            {
                if(listData == null)
                    return false;
                if(exportFormes == null)
                    return false;
                
                return true;
            }
        }
    }
}
