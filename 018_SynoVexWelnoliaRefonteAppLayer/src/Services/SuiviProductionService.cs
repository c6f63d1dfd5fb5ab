using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.SuiviProduction;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.SuiviProduction;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Production follow-up: users, days off, planning, overtime, the day's sheet values and files.</summary>
    public class SuiviProductionService : ServiceBase, ISuiviProductionService
    {
        /// <summary>The physical-person users with their follow-up settings (inactive, 0 and no mode when none saved).</summary>
        public ICollection<UtilisateurBdd> GetUtilisateurs()
        {
            return Run(rdc =>
            {
                var parametres = rdc.SuiviProduction_Parametre_Utilisateur.ToDictionary(p => p.IdUtilisateur);
                var modes = rdc.SuiviProduction_Parametre_Utilisateur_Mode.ToLookup(m => m.IdUtilisateur, m => m.IdMode);
                return (ICollection<UtilisateurBdd>)rdc.Systeme_Utilisateur.Where(u => u.IdTypeUtilisateur == TypeUtilisateur.PersonnePhysique)
                    .AsEnumerable()
                    .Select(u =>
                    {
                        parametres.TryGetValue(u.Id, out var p);
                        return new UtilisateurBdd
                        {
                            Id = u.Id, UserName = u.UserName, Nom = u.Nom, Prenom = u.Prenom,
                            Actif = p != null && p.Actif, UniteOeuvre = p?.UniteOeuvre ?? 0,
                            Mode = new ObservableCollection<int>(modes[u.Id])
                        };
                    }).ToList();
            });
        }

        public bool UpdateUtilisateurs(ICollection<UtilisateurItemData> utilisateurs)
        {
            CustomPrincipal.DemandRole("SuiviProduction.Parametre");
            int id = CustomPrincipal.Current.Id;
            return Run(rdc => DataServices.SuiviProductionDataService.UpdateUtilisateurs(rdc, utilisateurs, id));
        }

        public ICollection<JourReposHebdoBdd> GetJoursReposHebdo() => Run(rdc => DataServices.SuiviProductionDataService.GetJoursReposHebdo(rdc));

        public bool UpdateJoursReposHebdo(ICollection<JourReposHebdoItemData> joursReposHebdo)
        {
            CustomPrincipal.DemandRole("SuiviProduction.Parametre");
            int id = CustomPrincipal.Current.Id;
            return Run(rdc => DataServices.SuiviProductionDataService.UpdateJoursReposHebdo(rdc, joursReposHebdo, id));
        }

        public ICollection<JourFerieBdd> GetJoursFerie() => Run(rdc => DataServices.SuiviProductionDataService.GetJoursFerie(rdc));

        public bool UpdateJoursFeries(ICollection<JourFerieItemData> joursFeries)
        {
            CustomPrincipal.DemandRole("SuiviProduction.Parametre");
            int id = CustomPrincipal.Current.Id;
            return Run(rdc => DataServices.SuiviProductionDataService.UpdateJoursFeries(rdc, joursFeries, id));
        }

        public ICollection<PlanningJourBdd> GetPlanning(int annee, int mois, int? jour) => Run(rdc => DataServices.SuiviProductionDataService.GetPlanning(rdc, annee, mois, jour));

        public bool UpdatePlanning(ICollection<PlanningJourItemData> planningModifie, ICollection<PlanningJourItemData> planningInitial)
        {
            CustomPrincipal.DemandRole("SuiviProduction");
            int id = CustomPrincipal.Current.Id;
            return Run(rdc => DataServices.SuiviProductionDataService.UpdatePlanning(rdc, planningModifie, planningInitial, id));
        }

        public bool UpdateHeureSup(DateTime jour, ICollection<PlanningJourUtilisateurItemData> planningModifie, ICollection<PlanningJourUtilisateurItemData> planningInitial)
        {
            CustomPrincipal.DemandRole("SuiviProduction");
            int id = CustomPrincipal.Current.Id;
            return Run(rdc => DataServices.SuiviProductionDataService.UpdateHeureSup(rdc, jour, planningModifie, planningInitial, id));
        }

        /// <summary>
        /// Evaluates every field of the current template for the day (type 2: its SQL with the date placeholders
        /// replaced; else its text) and saves each sheet: one for the totals and the day, one an active user for
        /// the editors' sheet. Empty on success, else the first error text.
        /// </summary>
        public string SaveTodayDatas(DateTime dateExecution)
        {
            CustomPrincipal.DemandRole("SuiviProduction");
            var date = dateExecution.Date;
            return Run(rdc =>
            {
                var sheets = rdc.SuiviProduction_TemplateSheet.Where(s => s.SuiviProduction_Template.Current).ToList();
                var actifs = rdc.SuiviProduction_Parametre_Utilisateur.Where(p => p.Actif).Select(p => new { p.IdUtilisateur, p.Systeme_Utilisateur.UserName }).ToList();
                foreach (var sheet in sheets)
                {
                    var fields = sheet.SuiviProduction_TemplateField.Select(f => new TemplateFieldBdd
                    {
                        SheetName = sheet.Libelle, FieldName = f.Libelle, Colonne = f.Colonne, Id = f.Id, IdTypeValeur = (byte)f.IdTypeValeur,
                        colBddVal = FieldValues(rdc, f.IdTypeValeur, f.CelluleValeur, date)
                    }).ToList();
                    var kind = (TemplateSheet)sheet.Id;
                    var targets = kind == TemplateSheet.RedacteurTemplate
                        ? actifs.Select(a => Tuple.Create((int?)a.IdUtilisateur, a.UserName))
                        : new[] { Tuple.Create((int?)null, sheet.Libelle) };
                    foreach (var target in targets)
                    {
                        var fusion = new Dictionary<string, string> { { "utilisateur", target.Item2 } };
                        string error = DataServices.SuiviProductionDataService.SaveExecutionSheetValues(rdc, fusion, date, fields, target.Item1, kind, target.Item2);
                        if (error.Length > 0)
                            return error;
                    }
                }
                return string.Empty;
            });
        }

        private static List<TemplateFieldBddValue> FieldValues(RefonteDataContext rdc, int idTypeValeur, string celluleValeur, DateTime date)
        {
            string valeur = ReplaceDates(celluleValeur, date);
            if (idTypeValeur != 2)
                return new List<TemplateFieldBddValue> { new TemplateFieldBddValue { valeur = valeur } };
            return rdc.ExecuteQuery<TemplateFieldBddValue>(valeur).ToList();
        }

        /// <summary>Replaces the date placeholders of a template cell by the day (yyyy-MM-dd), a one-day range.</summary>
        public static string ReplaceDates(string celluleValeur, DateTime date)
        {
            string day = date.ToString("yyyy-MM-dd");
            return celluleValeur.Replace("{dateexecution}", day).Replace("{datedebutjour}", day).Replace("{datefinjour}", day);
        }

        public string SaveExecutionSheetValues(Dictionary<string, string> fusionFields, DateTime date, ICollection<TemplateFieldBdd> templateExecutionValues, int? idUtilisateurFilter, TemplateSheet templateSheet, string templateExecutionSheetLibelle)
        {
            return Run(rdc => DataServices.SuiviProductionDataService.SaveExecutionSheetValues(rdc, fusionFields, date, templateExecutionValues, idUtilisateurFilter, templateSheet, templateExecutionSheetLibelle));
        }

        public SuiviProductionFichierData GetSuiviProductionFichierDuJour() => Run(rdc => DataServices.SuiviProductionDataService.GetSuiviProductionFichierDuJour(rdc));

        public ICollection<SuiviProductionFichierData> GetAllSuiviProductionFichiers() => Run(rdc => DataServices.SuiviProductionDataService.GetAllSuiviProductionFichiers(rdc));

        /// <summary>The last file saved for the day, or an empty array when there is none.</summary>
        public byte[] GetFileBytes(DateTime dateExecution)
        {
            var date = dateExecution.Date;
            return Run(rdc => rdc.SuiviProduction_Fichiers.Where(f => f.DateCreation.Date == date).OrderByDescending(f => f.Id)
                .Select(f => f.Data).FirstOrDefault()?.ToArray() ?? new byte[0]);
        }

        public bool EnregistrerFichier(DateTime dateExecution, string nomFichier, byte[] contenu, bool temporaire)
        {
            return Run(rdc => DataServices.SuiviProductionDataService.EnregistrerFichier(rdc, dateExecution, nomFichier, contenu, temporaire));
        }
    }
}
