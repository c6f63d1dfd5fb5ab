using System;
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.Constants.SuiviProduction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.SuiviProduction;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Production follow-up: users, days off, holidays, planning, overtime and the daily Excel sheet.</summary>
    [ServiceContract]
    public interface ISuiviProductionService
    {
        [OperationContract]
        ICollection<UtilisateurBdd> GetUtilisateurs();

        [OperationContract]
        bool UpdateUtilisateurs(ICollection<UtilisateurItemData> utilisateurs);

        [OperationContract]
        ICollection<JourReposHebdoBdd> GetJoursReposHebdo();

        [OperationContract]
        bool UpdateJoursReposHebdo(ICollection<JourReposHebdoItemData> joursReposHebdo);

        [OperationContract]
        ICollection<JourFerieBdd> GetJoursFerie();

        [OperationContract]
        bool UpdateJoursFeries(ICollection<JourFerieItemData> joursFeries);

        /// <summary>The planning of a month, or of one day of it when day is given.</summary>
        [OperationContract]
        ICollection<PlanningJourBdd> GetPlanning(int annee, int mois, int? jour);

        [OperationContract]
        bool UpdatePlanning(ICollection<PlanningJourItemData> planningModifie, ICollection<PlanningJourItemData> planningInitial);

        [OperationContract]
        bool UpdateHeureSup(DateTime jour, ICollection<PlanningJourUtilisateurItemData> planningModifie, ICollection<PlanningJourUtilisateurItemData> planningInitial);

        /// <summary>Saves the day's figures; empty on success, else the error text.</summary>
        [OperationContract]
        string SaveTodayDatas(DateTime dateExecution);

        /// <summary>Saves the values of an execution sheet; empty on success, else the error text.</summary>
        [OperationContract]
        string SaveExecutionSheetValues(Dictionary<string, string> fusionFields, DateTime date, ICollection<TemplateFieldBdd> templateExecutionValues, int? idUtilisateurFilter, TemplateSheet templateSheet, string templateExecutionSheetLibelle);

        [OperationContract]
        SuiviProductionFichierData GetSuiviProductionFichierDuJour();

        [OperationContract]
        ICollection<SuiviProductionFichierData> GetAllSuiviProductionFichiers();

        /// <summary>The day's Excel file, built from the current template and the values saved for the day; empty when none was saved.</summary>
        [OperationContract]
        byte[] GetFileBytes(DateTime dateExecution);

        [OperationContract]
        bool EnregistrerFichier(DateTime dateExecution, string nomFichier, byte[] contenu, bool temporaire);
    }
}
