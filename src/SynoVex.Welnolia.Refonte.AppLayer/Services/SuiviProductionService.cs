/*
 * Exposes production follow-up operations, each run against a data context through Run and mostly
 * handed to DataServices.SuiviProductionDataService. The update methods demand a role first and
 * pass the caller's id along with the changes. SaveTodayDatas evaluates the current template's
 * fields for one day and saves the results per sheet, with one save per active user on the
 * editors' sheet. GetFileBytes reads those saved sheets back, and Classeur turns them into an
 * xlsx, with Cellule choosing between numeric and text cells. SaveTodayDatas must therefore run
 * for a date before GetFileBytes can return anything but an empty array.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Tuple = System.Tuple;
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
                // Keyed by user id, so ToDictionary throws if two settings rows share one
                // IdUtilisateur.
                var parametres = rdc.SuiviProduction_Parametre_Utilisateur.ToDictionary(p => p.IdUtilisateur);
                // A lookup returns an empty sequence for a missing key, so users with no saved
                // mode get an empty collection rather than an exception.
                var modes = rdc.SuiviProduction_Parametre_Utilisateur_Mode.ToLookup(m => m.IdUtilisateur, m => m.IdMode);
                // The type filter runs in the query; AsEnumerable switches to memory so the
                // projection can use the dictionary and lookup built above.
                return (ICollection<UtilisateurBdd>)rdc.Systeme_Utilisateur.Where(u => u.IdTypeUtilisateur == TypeUtilisateur.PersonnePhysique)
                    .AsEnumerable()
                    .Select(u =>
                    {
                        // Leaves p null for users without a settings row, which the initializer
                        // below maps to inactive and 0.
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
            // The role check comes before anything else; the caller's id is read once and given to
            // the data layer with the changes.
            CustomPrincipal.DemandRole("SuiviProduction.Parametre");
            int id = CustomPrincipal.Current.Id;
            return Run(rdc => DataServices.SuiviProductionDataService.UpdateUtilisateurs(rdc, utilisateurs, id));
        }

        /// <summary>
        /// Read methods like this one demand no role.
        /// </summary>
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
            // Planning and overtime edits demand the broader SuiviProduction role, not
            // SuiviProduction.Parametre.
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
        /// Evaluates every field of the current template for the day through the data layer (type 2: its SQL with the
        /// date and fusion placeholders replaced, "error??SQL" when it fails; else its text) and saves each sheet: one
        /// for the totals and the day, one an active user for the editors' sheet. Empty on success, else the first error text.
        /// </summary>
        public string SaveTodayDatas(DateTime dateExecution)
        {
            CustomPrincipal.DemandRole("SuiviProduction");
            // Truncated to midnight so every evaluation and save uses the same day; a call at
            // 14:35 uses 00:00 of that day.
            var date = dateExecution.Date;
            return Run(rdc =>
            {
                // Only sheets whose template is flagged Current are evaluated.
                var sheets = rdc.SuiviProduction_TemplateSheet.Where(s => s.SuiviProduction_Template.Current).ToList();
                // Active users are loaded once, with their user names, before any sheet is
                // processed.
                var actifs = rdc.SuiviProduction_Parametre_Utilisateur.Where(p => p.Actif).Select(p => new { p.IdUtilisateur, p.Systeme_Utilisateur.UserName }).ToList();
                foreach (var sheet in sheets)
                {
                    // The field requests are built once per sheet and reused for every target of
                    // that sheet.
                    var requests = sheet.SuiviProduction_TemplateField.Select(f => new TemplateFieldValueBddRequest
                    {
                        TsLibelle = sheet.Libelle, TfLibelle = f.Libelle, TfColonne = f.Colonne, TfId = f.Id, TfIdTypeValeur = (byte)f.IdTypeValeur, TfCelluleValeur = f.CelluleValeur
                    }).ToList();
                    // The sheet's kind is chosen by its database id cast to the enum.
                    var kind = (TemplateSheet)sheet.Id;
                    // With three active users the editors' sheet is evaluated and saved three
                    // times; any other sheet once, with a null user id and its own label as the
                    // name.
                    var targets = kind == TemplateSheet.RedacteurTemplate
                        ? actifs.Select(a => Tuple.Create((int?)a.IdUtilisateur, a.UserName))
                        : new[] { Tuple.Create((int?)null, sheet.Libelle) };
                    foreach (var target in targets)
                    {
                        // The "utilisateur" fusion value is the user name, or the sheet label for
                        // non-editor sheets.
                        var fusion = new Dictionary<string, string> { { "utilisateur", target.Item2 } };
                        // The same day is passed for all three date arguments.
                        var fields = DataServices.SuiviProductionDataService.GetTemplateFieldsValues(rdc, fusion, date, date, date, requests);
                        string error = DataServices.SuiviProductionDataService.SaveExecutionSheetValues(rdc, fusion, date, fields, target.Item1, kind, target.Item2);
                        // Stops at the first non-empty error; later targets and sheets are not
                        // processed.
                        if (error.Length > 0)
                            return error;
                    }
                }
                return string.Empty;
            });
        }

        /// <summary>
        /// Unlike SaveTodayDatas, no role is demanded here and the values come from the caller
        /// rather than being evaluated.
        /// </summary>
        public string SaveExecutionSheetValues(Dictionary<string, string> fusionFields, DateTime date, ICollection<TemplateFieldBdd> templateExecutionValues, int? idUtilisateurFilter, TemplateSheet templateSheet, string templateExecutionSheetLibelle)
        {
            return Run(rdc => DataServices.SuiviProductionDataService.SaveExecutionSheetValues(rdc, fusionFields, date, templateExecutionValues, idUtilisateurFilter, templateSheet, templateExecutionSheetLibelle));
        }

        public SuiviProductionFichierData GetSuiviProductionFichierDuJour() => Run(rdc => DataServices.SuiviProductionDataService.GetSuiviProductionFichierDuJour(rdc));

        public ICollection<SuiviProductionFichierData> GetAllSuiviProductionFichiers() => Run(rdc => DataServices.SuiviProductionDataService.GetAllSuiviProductionFichiers(rdc));

        /// <summary>
        /// The day's workbook, built from the current template and the sheets SaveTodayDatas saved for the day;
        /// an empty array when none was saved.
        /// </summary>
        public byte[] GetFileBytes(DateTime dateExecution)
        {
            // Truncated so the equality test against DateExecution matches the midnight dates
            // SaveTodayDatas saves.
            var date = dateExecution.Date;
            return Run(rdc =>
            {
                // First throws when no template is flagged Current.
                var template = rdc.SuiviProduction_Template.First(t => t.Current);
                // Tabs are ordered by template sheet id, then by execution sheet id, so one
                // template sheet's per-user sheets stay together.
                var feuilles = rdc.SuiviProduction_TemplateExecutionSheet
                    .Where(es => es.SuiviProduction_TemplateExecution.DateExecution == date && es.SuiviProduction_TemplateSheet.IdTemplate == template.Id)
                    .OrderBy(es => es.IdTemplateSheet).ThenBy(es => es.Id).ToList();
                return feuilles.Count == 0 ? new byte[0] : Classeur(template.Libellefichier, feuilles);
            });
        }

        /// <summary>
        /// An xlsx titled after the template's file name, a worksheet an execution sheet (named after it): its template
        /// sheet's field names on row 1 and their saved values on row 2, each in the field's column; numbers as numbers.
        /// </summary>
        public static byte[] Classeur(string libelleFichier, IEnumerable<SuiviProduction_TemplateExecutionSheet> feuilles)
        {
            using (var stream = new MemoryStream())
            {
                // The document is disposed before stream.ToArray below, so the package is fully
                // written to the stream first.
                using (var document = SpreadsheetDocument.Create(stream, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
                {
                    document.PackageProperties.Title = libelleFichier;
                    var workbookPart = document.AddWorkbookPart();
                    var sheets = new Sheets();
                    workbookPart.Workbook = new Workbook(sheets);
                    // Sheet ids start at 1 and increase by one per worksheet.
                    uint sheetId = 1;
                    foreach (var feuille in feuilles)
                    {
                        // Throws if two saved values share a template field id.
                        var valeurs = feuille.SuiviProduction_TemplateExecutionField.ToDictionary(v => v.IdTemplateField, v => v.Valeur);
                        var noms = new Row { RowIndex = 1 };
                        var ligne = new Row { RowIndex = 2 };
                        // Sorting by length and then by text gives column order: "Z" comes before
                        // "AA", and "B" before "AA".
                        foreach (var champ in feuille.SuiviProduction_TemplateSheet.SuiviProduction_TemplateField.OrderBy(f => f.Colonne.Length).ThenBy(f => f.Colonne))
                        {
                            // The reference is the column letters plus the row, so column "C"
                            // gives "C1" here and "C2" below.
                            noms.Append(Cellule(champ.Colonne + 1, champ.Libelle));
                            // A field with no saved value leaves its row-2 cell absent.
                            if (valeurs.TryGetValue(champ.Id, out var valeur))
                                ligne.Append(Cellule(champ.Colonne + 2, valeur));
                        }
                        var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                        worksheetPart.Worksheet = new Worksheet(new SheetData(noms, ligne));
                        sheets.Append(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = sheetId++, Name = feuille.Libelle });
                    }
                }
                return stream.ToArray();
            }
        }

        private static Cell Cellule(string reference, string valeur)
        {
            // Only a sign and a decimal point are allowed, in invariant culture: "-12.5" becomes a
            // number, while "1,5", "1e3", " 12" and "" become text.
            if (decimal.TryParse(valeur, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _))
                return new Cell { CellReference = reference, CellValue = new CellValue(valeur) };
            // Text is written inline, so the workbook needs no shared string table.
            return new Cell { CellReference = reference, DataType = CellValues.InlineString, InlineString = new InlineString(new Text(valeur)) };
        }

        /// <summary>
        /// The date is passed as given, not truncated to midnight as the other date methods do.
        /// </summary>
        public bool EnregistrerFichier(DateTime dateExecution, string nomFichier, byte[] contenu, bool temporaire)
        {
            return Run(rdc => DataServices.SuiviProductionDataService.EnregistrerFichier(rdc, dateExecution, nomFichier, contenu, temporaire));
        }
    }
}
