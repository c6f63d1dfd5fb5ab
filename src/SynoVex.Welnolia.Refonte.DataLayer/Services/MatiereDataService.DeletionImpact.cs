/*
 * Loads one subject authority record through the caller's data context and reports what depends on
 * it. Recording links are summed over six association collections and work links over another six,
 * and each non-zero total adds a counted line to a text message. The record's first non-null
 * specialized subtype is then checked in a fixed order: it can add one national-library notice
 * line, and for person or collectivity subtypes it can set the author-use flag. The message is
 * built in a StringBuilder and copied into the result only at the end.
 */
using System;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Transactions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {

        /// <summary>
        /// Builds a summary of what deleting a subject authority record would affect. It returns
        /// the recording and work link counts, lines for national-library notices when testObvoLio is
        /// true, and whether the subject is also used as an author. Nothing is modified here.
        /// </summary>
        public static MatiereDeleteData GetMatiereDeletionImpact(int idMatiere, bool testObvoLio, RefonteDataContext rdc)
        {
            var result = new MatiereDeleteData();
            var sb = new StringBuilder();

            int linkedItems;

            // SingleOrDefault gives null when no row has this id and throws if more than one row
            // matches.
            Matiere_Autorite matiereLinq = rdc.Matiere_Autorite.SingleOrDefault(x => x.Id == idMatiere);
            if (matiereLinq == null)
            {
                // A missing record is reported as an exception instead of an empty impact, so
                // callers must handle EntityNotFoundException.
                throw new EntityNotFoundException(typeof(MatiereData), idMatiere);
            }

            // Matiere-Enregistrement
            linkedItems = matiereLinq.Enregistrement_LiaisonMatiere.Count();
            // Each collection is counted separately and summed, so a recording that uses this
            // subject in two different link slots is counted once per slot.
            linkedItems = linkedItems + matiereLinq.LiaisonMatiere_Matiere2.Count();
            linkedItems = linkedItems + matiereLinq.LiaisonMatiere_Matiere3.Count();
            linkedItems = linkedItems + matiereLinq.LiaisonMatiere_Matiere4.Count();
            linkedItems = linkedItems + matiereLinq.LiaisonMatiere_Matiere5.Count();
            linkedItems = linkedItems + matiereLinq.LiaisonMatiere_Matiere6.Count();
            // Example: counts 2, 0, 1, 0, 0, 0 give 3 and the line "Fiche Matière liée à des
            // enregistrements (3)"; a total of zero adds no line.
            if (linkedItems != 0)
            {
                sb.AppendFormat("Fiche Matière liée à des enregistrements ({0})", linkedItems).AppendLine();
            }

            // Matière-Oeuvre
            linkedItems = matiereLinq.Oeuvre_LiaisonMatiere.Count();
            // The same variable is reused, but the assignment just above replaces the recording
            // total, so the work total starts fresh.
            linkedItems = linkedItems + matiereLinq.LiaisonMatiere_Matiere21.Count();
            linkedItems = linkedItems + matiereLinq.LiaisonMatiere_Matiere31.Count();
            linkedItems = linkedItems + matiereLinq.LiaisonMatiere_Matiere41.Count();
            linkedItems = linkedItems + matiereLinq.LiaisonMatiere_Matiere51.Count();
            linkedItems = linkedItems + matiereLinq.LiaisonMatiere_Matiere61.Count();
            if (linkedItems != 0)
            {
                // AppendLine after AppendFormat ends each message line with a newline, so later
                // lines start on their own row.
                sb.AppendFormat("Fiche Matière liée à des oeuvres ({0})", linkedItems).AppendLine();
            }

            #region Matiere_Autorite specialized

            // Because this is an else-if chain, only the first non-null subtype in the order
            // person, collectivity, common name, genre-form, geographic, chronological, work,
            // series is checked; if none is set, no line is added and the author flag is left as
            // created.
            if (matiereLinq.Matiere_AutoritePersonne != null)
            {
                // Fiche Matière-Personne
                var persPers = matiereLinq.Matiere_AutoritePersonne.Personne_Personne;
                // When testObvoLio is false, the national-library notice lines are left out of the
                // message, but the author-use flag below is still set.
                if (testObvoLio && persPers.Personne_NoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche Matière-Personne ObvoLio");
                }

                if (persPers.Auteur_AuteurPersonne != null)
                {
                    result.UtilisationAuteur = true;
                }
            }
            else if (matiereLinq.Matiere_AutoriteCollectivite != null)
            {
                // Fiche Matière-Collectivite
                var matColCol = matiereLinq.Matiere_AutoriteCollectivite.Collectivite_Collectivite;
                if (testObvoLio && matColCol.Collectivite_NoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche Matière-Collectivite ObvoLio");
                }

                // The author-use flag is checked only in the person and collectivity branches; the
                // other subtypes never set it.
                if (matColCol.Auteur_AuteurCollectivite != null)
                {
                    result.UtilisationAuteur = true;
                }
            }
            else if (matiereLinq.Matiere_AutoriteNomCommun != null)
            {
                // Fiche Matière-Nom commun
                var matNomCommun = matiereLinq.Matiere_AutoriteNomCommun.Matiere_NomCommun;
                // From this branch on, each subtype can only add its notice line, and only when
                // testObvoLio is true.
                if (testObvoLio && matNomCommun.Matiere_NomCommunNoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche Matière-Nom Commun ObvoLio");
                }
            }
            else if (matiereLinq.Matiere_AutoriteGenreForme != null)
            {
                // Fiche Matière-Genre forme
                var matGenreForm = matiereLinq.Matiere_AutoriteGenreForme.Matiere_GenreForme;
                if (testObvoLio && matGenreForm.Matiere_GenreFormeNoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche Matière-Genre Forme ObvoLio");
                }
            }
            else if (matiereLinq.Matiere_AutoriteGeographique != null)
            {
                // Fiche Matière-Géographique
                var matGeographique = matiereLinq.Matiere_AutoriteGeographique.Matiere_Geographique;
                if (testObvoLio && matGeographique.Matiere_GeographiqueNoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche Matière-Géographique ObvoLio");
                }
            }
            else if (matiereLinq.Matiere_AutoriteChronologique != null)
            {
                // Fiche Matière-Chronologique
                var matChronologique = matiereLinq.Matiere_AutoriteChronologique.Matiere_Chronologique;
                if (testObvoLio && matChronologique.Matiere_ChronologiqueNoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche Matière-Chronologique ObvoLio");
                }
            }
            else if (matiereLinq.Matiere_AutoriteOeuvre != null)
            {
                // Fiche Matière-Oeuvre
                var matOeuvre = matiereLinq.Matiere_AutoriteOeuvre.Matiere_Oeuvre;
                if (testObvoLio && matOeuvre.Matiere_OeuvreNoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche Matière-Oeuvre ObvoLio");
                }
            }
            else if (matiereLinq.Matiere_AutoriteSerie != null)
            {
                // Fiche Matière-Série
                var matSerie = matiereLinq.Matiere_AutoriteSerie.Matiere_Serie;
                if (testObvoLio && matSerie.Matiere_SerieNoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche Matière-Série ObvoLio");
                }
            }
            #endregion Matiere_Autorite specialized

            // When nothing was appended, Message is an empty string rather than null.
            result.Message = sb.ToString();
            // No changes are submitted on the data context, so calling this method before a delete
            // leaves the stored data unchanged.
            return result;
        }

    }
}
