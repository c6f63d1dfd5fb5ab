/*
 * Declares the WCF contract for four kinds of Livres Hebdo planning (AP, LDS, LDM and dossier),
 * the records attached to them, rubriques and campaign contacts. Plannings are read by year and
 * edited one line at a time. They are created or removed after the client asks for the candidates
 * a year can add or delete. Record membership is handled through counts and id sets: AP and LDS
 * plannings are identified by NumeroLH, dossiers by their planning id, and LDM lines by issue id,
 * year and month. The dossier export operations set an export date and read or update the
 * dossier's export data.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.LivresHebdo;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.LivresHebdo;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Livres Hebdo plannings (AP, LDS, LDM, dossiers), their records, rubriques and campaigns.</summary>
    [ServiceContract]
    public interface ILivresHebdoService
    {
        [OperationContract]
        Planning GetPlanningAP(int year);

        [OperationContract]
        Planning GetPlanningLDS(int year);

        [OperationContract]
        Planning GetPlanningLDM(int year);

        [OperationContract]
        Planning GetPlanningDossier(int year);

        /// <summary>
        /// Tuple&lt;int, bool&gt; crosses WCF as an unnamed pair, so callers read it by position as
        /// Item1 and Item2. The LDM update returns nothing.
        /// </summary>
        [OperationContract]
        Tuple<int, bool> UpdatePlanningAP(Planning.LineAP line);

        [OperationContract]
        Tuple<int, bool> UpdatePlanningLDS(Planning.LineLDS line);

        [OperationContract]
        void UpdatePlanningLDM(Planning.LineLDM line);

        [OperationContract]
        Tuple<int, bool> UpdatePlanningDossier(Planning.LineDossier line);

        [OperationContract]
        void DeletePlanningDossier(Planning.LineDossier line);

        /// <summary>
        /// Works with AddPlanning and DeletePlanning: the client picks an Issue from these per-year
        /// lists, then adds it as a whole object or deletes it by its NumeroLH alone.
        /// </summary>
        [OperationContract]
        IList<Issue> GetAddablePlanning(int year);

        [OperationContract]
        IList<Issue> GetDeletablePlanning(int year);

        [OperationContract]
        void AddPlanning(Issue issue);

        [OperationContract]
        void DeletePlanning(int numeroLH);

        /// <summary>
        /// Follows the same candidate-list pattern as the Issue plannings, but an LDM line is added
        /// as a whole line and deleted by NumeroLH.
        /// </summary>
        [OperationContract]
        IList<Planning.LineLDM> GetAddablePlanningLDM(int year);

        [OperationContract]
        IList<Planning.LineLDM> GetDeletablePlanningLDM(int year);

        [OperationContract]
        void AddPlanningLDM(Planning.LineLDM line);

        [OperationContract]
        void DeletePlanningLDM(int numeroLH);

        [OperationContract]
        IList<Issue> GetIssues(int year);

        /// <summary>Record count of each AP planning, by NumeroLH; the bool tells whether the count is fixed.</summary>
        [OperationContract]
        Tuple<int, bool>[] GetEnregistrementAPCount(int[] numerosLH);

        [OperationContract]
        Tuple<int, bool>[] GetEnregistrementLDSsCount(int[] numerosLH);

        /// <summary>Record count of each LDM line, keyed by (IdIssue, Mois).</summary>
        [OperationContract]
        Tuple<int, bool>[] GetEnregistrementLDMCount(int year, Tuple<int, short>[] idIssueMois);

        [OperationContract]
        Tuple<int, bool>[] GetEnregistrementDossiersCount(int[] idsPlanningDossier);

        /// <summary>
        /// Unlike the batch counts above, this returns a single plain count for one planning,
        /// narrowed by an EnregistrementQuery.
        /// </summary>
        [OperationContract]
        int GetEnregistrementLDSCount(int numeroLH, EnregistrementQuery query);

        [OperationContract]
        int GetEnregistrementDossierCount(int idPlanningDossier, EnregistrementQuery query);

        [OperationContract]
        ICollection<int> GetIdEnregistrementSetAP(int numeroLH, EnregistrementQuery query);

        [OperationContract]
        ICollection<int> GetIdEnregistrementSetLDS(int numeroLH, EnregistrementQuery query);

        /// <summary>
        /// The LDM id sets take no query. The line is named by issue id, year and month, the same
        /// key the LDM count batch uses.
        /// </summary>
        [OperationContract]
        ICollection<int> GetIdEnregistrementSetLDM(int idIssue, int year, short mois);

        [OperationContract]
        ICollection<int> GetIdEnregistrementSetDossier(int idPlanningDossier, EnregistrementQuery query);

        /// <summary>Fixes the AP planning forever; null when the password is refused, else the frozen record ids.</summary>
        [OperationContract]
        ICollection<int> FixPlanningAP(int numeroLH, string password);

        [OperationContract]
        ICollection<int> ValidateSearchPlanningLDS(int numeroLH, EnregistrementQuery query);

        [OperationContract]
        ICollection<int> ValidateSearchPlanningDossier(int idPlanningDossier, EnregistrementQuery query);

        [OperationContract]
        void AddEnregistrementsToPlanningLDS(int numeroLH, ICollection<int> idsEnregistrement);

        /// <summary>
        /// Only the LDS removal has the permanently flag; the dossier removal below offers no such
        /// choice.
        /// </summary>
        [OperationContract]
        void DeleteEnregistrementsFromPlanningLDS(int numeroLH, ICollection<int> idsEnregistrement, bool permanently);

        [OperationContract]
        void AddEnregistrementsToPlanningDossier(int idPlanningDossier, ICollection<int> idsEnregistrement);

        [OperationContract]
        void DeleteEnregistrementsFromPlanningDossier(int idPlanningDossier, ICollection<int> idsEnregistrement);

        /// <summary>
        /// Takes only the nested QueryParameters of an EnregistrementQuery, not the whole query
        /// object.
        /// </summary>
        [OperationContract]
        IList<int> GetExcludeIdEnregistrementList(EnregistrementQuery.QueryParameters query);

        [OperationContract]
        IList<byte> GetFournisseurs_APLH();

        [OperationContract]
        IList<byte> GetFournisseurs_LDSLH();

        [OperationContract]
        IList<int> GetTheme_LDS_More();

        [OperationContract]
        IList<string> GetNewMarquesLDS(int numeroLH);

        [OperationContract]
        IList<string> GetNewMarquesLDM(int idIssue, int year, short mois);

        /// <summary>
        /// The result is nullable, so callers must handle a null date.
        /// </summary>
        [OperationContract]
        DateTime? SetExportDatePlanningLDS(int numeroLH);

        [OperationContract]
        DateTime? SetExportDatePlanningDossier(int idPlanningDossier);

        [OperationContract]
        PlanningDossierExportData GetPlanningDossierExportData(int idPlanningDossier);

        [OperationContract]
        PlanningDossierExportData UpdatePlannningDossierRemovingInaccessible(int idPlanningDossier);

        /// <summary>
        /// Receives the ids of the records exported from a dossier planning, keyed by the same
        /// planning id the other dossier export operations use.
        /// </summary>
        [OperationContract]
        void UpdatePlanningDossierExported(int idPlanningDossier, ICollection<int> idsEnregistrementExported);

        [OperationContract]
        IList<EnregistrementISBDData> GetEnregistrementISBDData(int[] idsEnregistrement, bool getResume);

        [OperationContract]
        IList<Rubrique> GetRubriques();

        [OperationContract]
        void UpdateRubrique(Rubrique rubrique);

        [OperationContract]
        void DeleteRubrique(int idRubrique);

        [OperationContract]
        IList<CampagneEntry> GetCampagne(int idPlanningDossier);

        [OperationContract]
        IList<LienContactData.LienContact> GetContactsForCampagne(EntiteReference marque);

        /// <summary>
        /// A single call carries both the brand's contact link, of the type GetContactsForCampagne
        /// lists, and the CampagneEntry.PerMarqueData for that brand within a dossier planning.
        /// </summary>
        [OperationContract]
        void UpdateMarqueData(int idPlanningDossier, int idMarque, LienContactData.LienContact lienContact, CampagneEntry.PerMarqueData marqueData);
    }
}
