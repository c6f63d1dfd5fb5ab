using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.SuiviProduction;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public class SuiviProductionDataService
    {
        /// <summary>
        /// Constructeur interne
        /// </summary>
        internal SuiviProductionDataService()
        {;}
        #region UTILISATEUR

        /// <summary>
        /// Mise à jour en bdd depuis l'écran "utilisateurs"
        /// On ne regarde que la partie bdd de l'objet UtilisateurItemData
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="col_Utilisateurs"></param>
        /// <param name="pIdUtilisateur"></param>
        /// <returns></returns>
        public bool UpdateUtilisateurs(Linq.RefonteDataContext rdc, ICollection<UtilisateurItemData> col_Utilisateurs, int? pIdUtilisateur = null)
        {
            var d_now = DateTime.Now;
            foreach (var utilisateur in col_Utilisateurs)
            {
                // Recherche de l'utilisateur
                var u = rdc.SuiviProduction_Parametre_Utilisateur.FirstOrDefault(p => p.IdUtilisateur == utilisateur.Id);
                if (u == null)
                {
                    u = new Linq.SuiviProduction_Parametre_Utilisateur()
                        {
                            IdUtilisateur = utilisateur.Id,
                            DateCreation = d_now
                        };
                    rdc.SuiviProduction_Parametre_Utilisateur.InsertOnSubmit(u);
                }
                // Update BDD
                u.Actif = utilisateur.Actif;
                u.UniteOeuvre = utilisateur.UniteOeuvre;
                u.DateModification = d_now;
                u.IdUtilisateurModification = pIdUtilisateur;

                // Modes : les modes gardés restent, les nouveaux sont créés, les anciens supprimés
                // (LINQ to SQL insère avant de supprimer : une même clé ne peut être supprimée et recréée)
                rdc.UpdateDbSet(rdc.SuiviProduction_Parametre_Utilisateur_Mode.Where(m => m.IdUtilisateur == utilisateur.Id).ToList(), utilisateur.Mode.Distinct(), m => m.IdMode,
                    mode => new Linq.SuiviProduction_Parametre_Utilisateur_Mode
                    {
                        IdUtilisateur = utilisateur.Id,
                        IdMode = mode,
                        DateModification = d_now,
                        IdUtilisateurModification = pIdUtilisateur
                    });
            }

            try
            {
                rdc.SubmitChanges("SuiviProduction.UpdateUtilisateurs");
                return true;
            }
            catch(Exception e)
            {
                Console.WriteLine("Erreur lors de la mise à jour des utilisateurs : " + e.Message);
                return false;
            }
        }
        #endregion

        #region JoursReposHebdo
        /// <summary>
        /// Récupération des jours de repos hebdo
        /// </summary>
        /// <param name="rdc"></param>
        /// <returns></returns>
        public ICollection<JourReposHebdoBdd> GetJoursReposHebdo(Linq.RefonteDataContext rdc)
        {
            return rdc.SuiviProduction_Parametre_Jour_Repos_Hebdo.Select(jrh => new JourReposHebdoBdd
            {
                Id = jrh.Id,
                JourSemaine = jrh.JourSemaine,
                Libelle = jrh.Libelle,
                Coche = jrh.Coche
            }).ToList();
        }

        /// <summary>
        /// Mise à jour des JourReposHebdo en bdd depuis l'écran "Grille Metier Agent"
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="col_JoursReposHebdo"></param>
        /// <param name="pIdUtilisateur"></param>
        /// <returns></returns>
        public bool UpdateJoursReposHebdo(Linq.RefonteDataContext rdc, ICollection<JourReposHebdoItemData> col_JoursReposHebdo, int? pIdUtilisateur = null)
        {
            var d_now = DateTime.Now;
            foreach (var JourReposHebdo in col_JoursReposHebdo)
            {
                // Recherche du jour de repos hebdo
                var jRH = rdc.SuiviProduction_Parametre_Jour_Repos_Hebdo.FirstOrDefault(p => p.Id == JourReposHebdo.Id);

                // Update BDD
                jRH.Coche = JourReposHebdo.Coche;
                jRH.DateModification = d_now;
                jRH.IdUtilisateurModification = pIdUtilisateur;
            }

            try
            {
                rdc.SubmitChanges("SuiviProduction.UpdateJoursReposHebdo");
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Erreur lors de la mise à jour des JoursReposHebdo : " + e.Message);
                return false;
            }
        }
        #endregion

        #region JoursFeries
        /// <summary>
        /// Récupération des jours feries
        /// </summary>
        /// <param name="rdc"></param>
        /// <returns></returns>
        public ICollection<JourFerieBdd> GetJoursFerie(Linq.RefonteDataContext rdc)
        {
            return rdc.SuiviProduction_Parametre_Jour_Ferie.Select(jf => new JourFerieBdd
            {
                Id = jf.Id,
                mois = jf.Mois,
                jour = jf.Jour,
                Libelle = jf.Libelle,
                Coche = jf.Coche,
                Paques = jf.Paques
            }).ToList();
        }

        /// <summary>
        /// Mise à jour des JoursFeries en bdd depuis l'écran "Grille Metier Agent"
        /// On ne regarde que la partie bdd de l'objet JourFerieItemData
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="col_JoursFeries"></param>
        /// <param name="pIdUtilisateur"></param>
        /// <returns></returns>
        public bool UpdateJoursFeries(Linq.RefonteDataContext rdc, ICollection<JourFerieItemData> col_JoursFeries, int? pIdUtilisateur = null)
        {
            var d_now = DateTime.Now;
            foreach (var JourFerie in col_JoursFeries)
            {
                // Recherche du jour férié
                var jF = rdc.SuiviProduction_Parametre_Jour_Ferie.FirstOrDefault(p => p.Id == JourFerie.Id);

                // Update BDD
                jF.Coche = JourFerie.Coche;
                jF.DateModification = d_now;
                jF.IdUtilisateurModification = pIdUtilisateur;
            }

            try
            {
                rdc.SubmitChanges("SuiviProduction.UpdateJoursFeries");
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Erreur lors de la mise à jour des JoursFeries : " + e.Message);
                return false;
            }
        }
        #endregion

        #region PLANNING

        /// <summary>
        /// Récupération du planning en bdd pour un mois entier ou un Jour (si pDay renseigné)
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="pAnnee"></param>
        /// <param name="pMois"></param>
        /// <param name="pDay"></param>
        /// <returns></returns>
        public ICollection<PlanningJourBdd> GetPlanning(Linq.RefonteDataContext rdc, int pAnnee, int pMois, int? pDay = null)
        {
            IEnumerable<Linq.SuiviProduction_Planning_Jour> planningJourBdds;

            if (pDay != null)
                planningJourBdds = rdc.SuiviProduction_Planning_Jour.Where(pj => pj.DateJour.Month == pMois && pj.DateJour.Year == pAnnee && pj.DateJour.Day == pDay).AsEnumerable();
            else
                planningJourBdds = rdc.SuiviProduction_Planning_Jour.Where(pj => pj.DateJour.Month == pMois && pj.DateJour.Year == pAnnee).AsEnumerable();

            return planningJourBdds.Select(pj => new PlanningJourBdd
            {
                Id = pj.Id,
                DateJour = pj.DateJour,
                IdJourFerie = pj.IdJourFerie,
                JourFerie = pj.IdJourFerie != null ? pj.SuiviProduction_Parametre_Jour_Ferie.Libelle : "",
                IdReposHebdo = pj.IdReposHebdo,
                ReposHebdo = pj.IdReposHebdo != null ? pj.SuiviProduction_Parametre_Jour_Repos_Hebdo.Libelle : "",
                PlanningUtilisateurs = pj.SuiviProduction_Planning_Utilisateur.OrderBy(u => u.Systeme_Utilisateur.Nom).Select(pu => new PlanningJourUtilisateurBdd
                {
                    IdUtilisateur = pu.IdUtilisateur,
                    Utilisateur = pu.Systeme_Utilisateur.UserName,
                    Actif = pu.Actif,
                    AbsentMatin = pu.AbsentMatin,
                    AbsentApresMidi = pu.AbsentApresMidi,
                    UniteOeuvre_Capacite = pu.UniteOeuvre_Capacite,
                    UniteOeuvre_Capacite_Calculee = pu.UniteOeuvre_Capacite_Calculee <= 0 ? CalculerUOCalculee(pu.UniteOeuvre_Capacite, pu.HeureHorsProduction_Decision) : pu.UniteOeuvre_Capacite_Calculee,
                    HeureHorsProduction_Decision = pu.HeureHorsProduction_Decision,
                    HeureSup_Capacite = pu.HeureSup_Capacite ?? 0,
                    HeureSup_DecisionAP = pu.HeureSup_DecisionAP ?? 0,
                    HeureSup_ReelAP = pu.HeureSup_ReelAP ?? 0,
                    HeureSup_DecisionLEM = pu.HeureSup_DecisionLEM ?? 0,
                    HeureSup_ReelLEM = pu.HeureSup_ReelLEM ?? 0
                }).ToList()
            }).ToList();
        }

        private int CalculerUOCalculee(decimal capacite, decimal heuresHorsProd)
        {
            return (int) Math.Round(capacite - (capacite / 420 * heuresHorsProd), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Mise à jour de la planification en bdd depuis l'écran "Planifier"
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="pDateJour"></param>
        /// <param name="col_Planning_modif"></param>
        /// <param name="col_Planning_all"></param>
        /// <param name="pIdUtilisateur"></param>
        /// <returns></returns>
        public bool UpdateHeureSup(Linq.RefonteDataContext rdc, DateTime pDateJour, ICollection<PlanningJourUtilisateurItemData> col_Planning_modif, ICollection<PlanningJourUtilisateurItemData> col_Planning_all, int? pIdUtilisateur = null)
        {
            try
            {
                var d_now = DateTime.Now;

                var Planning_Jour = rdc.SuiviProduction_Planning_Jour.FirstOrDefault(p => p.DateJour == pDateJour);

                if (Planning_Jour == null)
                {
                    Console.WriteLine("Erreur lors de la mise à jour des heures sup. : Le planning n'a pas encore été créé");
                    return false;
                }

                // Mise à jour du planning
                foreach (var Planning_Utilisateur in col_Planning_modif)
                {
                    updatePlanningUtilisateurs(pIdUtilisateur, d_now, rdc, Planning_Jour, Planning_Utilisateur);
                }

                try
                {
                    rdc.SubmitChanges("SuiviProduction.UpdateHeureSup");
                    return true;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Erreur lors de la mise à jour des heures sup. : " + e.Message);
                    return false;
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// Mise à jour en bdd depuis l'écran "Planifier"
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="col_Planning_modif"></param>
        /// <param name="col_Planning_all"></param>
        /// <param name="pIdUtilisateur"></param>
        /// <returns></returns>
        public bool UpdatePlanning(Linq.RefonteDataContext rdc, ICollection<PlanningJourItemData> col_Planning_modif, ICollection<PlanningJourItemData> col_Planning_all, int? pIdUtilisateur = null)
        {
            var d_now = DateTime.Now;
            foreach (var PlanningItem in col_Planning_all)
            {
                PlanningJourItemData Planning_Item = null;
                Linq.SuiviProduction_Planning_Jour Planning_Jour = null;
                if (PlanningItem.Id > 0)
                {
                    // Recherche du planning
                    Planning_Jour = rdc.SuiviProduction_Planning_Jour.FirstOrDefault(p => p.Id == PlanningItem.Id);
                }

                if (Planning_Jour == null)
                {
                    // Création d'un planning
                    Planning_Jour = new Linq.SuiviProduction_Planning_Jour
                    {
                        DateCreation = d_now
                    };
                    rdc.SuiviProduction_Planning_Jour.InsertOnSubmit(Planning_Jour);

                    // créer le nouveau planning avec la nouvelle date et les anciennes valeurs des autres champs
                    Planning_Item = PlanningItem;

                    Planning_Jour.DateJour = Planning_Item.DateJour;
                    if (Planning_Item.IdJourFerie > 0)
                    {
                        Planning_Jour.IdJourFerie = Planning_Item.IdJourFerie;
                    }
                    if (Planning_Item.IdReposHebdo > 0)
                    {
                        Planning_Jour.IdReposHebdo = Planning_Item.IdReposHebdo;
                    }
                }
                else
                {
                    // modif du planning
                    Planning_Item = col_Planning_modif.Where(p => p.Id == PlanningItem.Id).FirstOrDefault();

                    if (Planning_Item == null)
                    {
                        continue;
                    }
                }

                // Mise à jour du planning
                foreach (var Planning_Utilisateur in Planning_Item.PlanningUtilisateurs)
                {
                    updatePlanningUtilisateurs(pIdUtilisateur, d_now, rdc, Planning_Jour, Planning_Utilisateur);
                }

                // Update BDD
                Planning_Jour.DateModification = d_now;
                Planning_Jour.IdUtilisateurModification = pIdUtilisateur;
            }

            try
            {
                rdc.SubmitChanges("SuiviProduction.UpdatePlanning");
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Erreur lors de la mise à jour du planning : " + e.Message);
                return false;
            }
        }

        private void updatePlanningUtilisateurs(int? pIdUtilisateur, DateTime pNow, Linq.RefonteDataContext rdc, Linq.SuiviProduction_Planning_Jour pPlanning_Jour, PlanningJourUtilisateurItemData pPlanning_Utilisateur)
        {
            Linq.SuiviProduction_Planning_Utilisateur Planning_Utilisateur = null;
            if (pPlanning_Utilisateur.IdUtilisateur > 0)
            {
                Planning_Utilisateur =
                    pPlanning_Jour.SuiviProduction_Planning_Utilisateur.FirstOrDefault(
                        u => u.IdUtilisateur == pPlanning_Utilisateur.IdUtilisateur);
            }

            if (Planning_Utilisateur == null)
            {
                Planning_Utilisateur = new Linq.SuiviProduction_Planning_Utilisateur
                {
                    DateCreation = pNow,
                    IdUtilisateur = pPlanning_Utilisateur.IdUtilisateur
                };
                pPlanning_Jour.SuiviProduction_Planning_Utilisateur.Add(Planning_Utilisateur);
                rdc.SuiviProduction_Planning_Utilisateur.InsertOnSubmit(Planning_Utilisateur);
            }

            Planning_Utilisateur.Actif = pPlanning_Utilisateur.Actif;
            Planning_Utilisateur.AbsentMatin = pPlanning_Utilisateur.AbsentMatin;
            Planning_Utilisateur.AbsentApresMidi = pPlanning_Utilisateur.AbsentApresMidi;
            Planning_Utilisateur.UniteOeuvre_Capacite = pPlanning_Utilisateur.UniteOeuvre_Capacite;
            
            Planning_Utilisateur.UniteOeuvre_Capacite_Calculee =
                CalculerUOCalculee(pPlanning_Utilisateur.UniteOeuvre_Capacite, pPlanning_Utilisateur.HeureHorsProduction_Decision);

            Planning_Utilisateur.HeureHorsProduction_Decision = pPlanning_Utilisateur.HeureHorsProduction_Decision;

            Planning_Utilisateur.HeureSup_Capacite = pPlanning_Utilisateur.HeureSup_Capacite;
            Planning_Utilisateur.HeureSup_DecisionAP = pPlanning_Utilisateur.HeureSup_DecisionAP;
            Planning_Utilisateur.HeureSup_ReelAP = pPlanning_Utilisateur.HeureSup_ReelAP;
            Planning_Utilisateur.HeureSup_DecisionLEM = pPlanning_Utilisateur.HeureSup_DecisionLEM;
            Planning_Utilisateur.HeureSup_ReelLEM = pPlanning_Utilisateur.HeureSup_ReelLEM;
            Planning_Utilisateur.DateModification = pNow;
            Planning_Utilisateur.IdUtilisateurModification = pIdUtilisateur;
        }
        #endregion

        #region TemplateExecution
        /// <summary>
        /// Récupération des templatefieldValues
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="pFusionFields"></param>
        /// <param name="ls_BddValues"></param>
        /// <returns></returns>
        /// <remarks>
        /// Attention on n'exécute pas ici les requetes SQL
        /// </remarks>
        private ICollection<TemplateFieldBdd> GetTemplateExecutionFieldsValues(Linq.RefonteDataContext rdc, Dictionary<string, string> pFusionFields, List<TemplateExecutionFieldValueBddRequest> ls_BddValues)
        {
            ICollection<TemplateFieldBdd> ls_template_field_bdd = new System.Collections.ObjectModel.Collection<TemplateFieldBdd>();
            foreach (var bddvalue in ls_BddValues)
            {
                var ls_TemplateFieldBddValue = new List<TemplateFieldBddValue>();
                // là pas d'execution de requetesSql car on est en consultation/selection
                ls_TemplateFieldBddValue.Add(new TemplateFieldBddValue { datejour = bddvalue.TeDateExecution, valeur = bddvalue.TfCelluleValeur});
                ls_template_field_bdd.Add(new TemplateFieldBdd
                {
                    SheetName = bddvalue.TsLibelle,
                    FieldName = bddvalue.TfLibelle,
                    Colonne = bddvalue.TfColonne,
                    Id = bddvalue.TfId,
                    colBddVal = ls_TemplateFieldBddValue,
                    IdTypeValeur = bddvalue.TfIdTypeValeur
                });
            }
            return ls_template_field_bdd.ToList();
        }

        /// <summary>
        /// Récupération des templatefieldValues
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="pFusionFields"></param>
        /// <param name="pDateExecution"></param>
        /// <param name="pDateDebut"></param>
        /// <param name="pDateFin"></param>
        /// <param name="ls_BddValues"></param>
        /// <returns></returns>
        public ICollection<TemplateFieldBdd> GetTemplateFieldsValues(Linq.RefonteDataContext rdc, Dictionary<string, string> pFusionFields, DateTime pDateExecution, DateTime pDateDebut, DateTime pDateFin, List<TemplateFieldValueBddRequest> ls_BddValues)
        {
            ICollection<TemplateFieldBdd> ls_template_field_bdd = new System.Collections.ObjectModel.Collection<TemplateFieldBdd>();
            foreach (var bddvalue in ls_BddValues)
            {
                var colValeur = bddvalue.TfCelluleValeur;
                // on remplace la date d'execution
                colValeur = colValeur.Replace("{dateexecution}", pDateExecution.ToString("yyyy-MM-dd"));
                colValeur = colValeur.Replace("{datedebutjour}", pDateDebut.ToString("yyyy-MM-dd"));
                colValeur = colValeur.Replace("{datefinjour}", pDateFin.ToString("yyyy-MM-dd"));

                // on prépare nos réponses dans une liste colBddVal
                List<TemplateFieldBddValue> colBddVal = new List<TemplateFieldBddValue>();

                // deux cas de figure où val_template_valeur est un requête SQL pure avec des champs en plus sélectionnés
                if (bddvalue.TfIdTypeValeur == (byte)Constants.SuiviProduction.TemplateFieldTypeValeur.SQL)
                {
                    try
                    {
                        // on remplace les fusionfield présents dans le nom de la requête SQL par une valeur texte
                        // cela permet de réutiliser la requête SQL avec différents fusionfield en paramètre
                        foreach (KeyValuePair<string, string> fusionfield in pFusionFields)
                        {
                            // les apostrophes sont doublées pour ne pas sortir des littéraux SQL
                            var valeurEchappee = fusionfield.Value == null ? null : fusionfield.Value.Replace("'", "''");
                            colValeur = colValeur.Replace("{" + fusionfield.Key + "}", valeurEchappee);
                        }

                        // On exécute la requête SQL pour créer la cellule
                        foreach (var val in rdc.ExecuteQuery<TemplateFieldBddValue>(colValeur).ToList())
                        {
                            // on rajoute la cellule à la propriété ColBddValeur
                            colBddVal.Add(new TemplateFieldBddValue
                            {
                                datejour = val.datejour,
                                idutilisateur = val.idutilisateur,
                                valeur = val.valeur
                            });
                        }
                    }
                    catch
                    {
                        colBddVal.Add(new TemplateFieldBddValue
                        {
                            valeur = "error??SQL"
                        });
                    }

                }
                else
                {
                    colBddVal.Add(new TemplateFieldBddValue
                    {
                        valeur = colValeur
                    });
                }

                ls_template_field_bdd.Add(new TemplateFieldBdd
                {
                    SheetName = bddvalue.TsLibelle,
                    FieldName = bddvalue.TfLibelle,
                    Colonne = bddvalue.TfColonne,
                    colBddVal = colBddVal,
                    Id = bddvalue.TfId,
                    IdTypeValeur = bddvalue.TfIdTypeValeur
                });
            }
            return ls_template_field_bdd.ToList();
        }

        /// <summary>
        /// Enregistrement des cellules de la feuille de production en BDD
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="pFusionFields"></param>
        /// <param name="pCurrentDate"></param>
        /// <param name="pTemplateExecutionValues"></param>
        /// <param name="pIdUtilisateurFilter"></param>
        /// <param name="pTemplateSheet"></param>
        /// <param name="pTemplateExecutionSheetLibelle"></param>
        public string SaveExecutionSheetValues(Linq.RefonteDataContext rdc, Dictionary<string, string> pFusionFields, DateTime pCurrentDate,
            ICollection<TemplateFieldBdd> pTemplateExecutionValues, int? pIdUtilisateurFilter, SynoVex.Welnolia.Refonte.Constants.SuiviProduction.TemplateSheet pTemplateSheet, string pTemplateExecutionSheetLibelle)
        {
            try
            {
                pFusionFields["datejour"] = pCurrentDate.ToString("dd MMMM yyyy");

                // Recherche du template d'exécution pour la date en cours
                var Template_Execution = rdc.SuiviProduction_TemplateExecution.FirstOrDefault(spte => spte.DateExecution == pCurrentDate);

                // Si on n'a pas trouvé, on le crée
                if (Template_Execution == null)
                {
                    Template_Execution = new Linq.SuiviProduction_TemplateExecution() { IdTemplate = 1, DateExecution = pCurrentDate };
                }

                // On cherche le sheet par rapport à l'idtemplatesheet en cours et par rapport au template sheet execution 
                // recherche de la feuille
                var Template_Execution_Sheet = Template_Execution.SuiviProduction_TemplateExecutionSheet.FirstOrDefault(
                        sptes => 
                            sptes.IdTemplateSheet == (int)pTemplateSheet
                            && sptes.Libelle == pTemplateExecutionSheetLibelle);

                // si on n'a pas trouvé, on la créé
                if (Template_Execution_Sheet == null)
                {
                    Template_Execution_Sheet =
                        new Linq.SuiviProduction_TemplateExecutionSheet()
                        {
                            IdTemplateSheet = (int)pTemplateSheet,
                            Libelle = pTemplateExecutionSheetLibelle,
                            DateCreation = pCurrentDate
                        };
                }

                // valeurs des cellules, par champ
                var valeurs = new List<KeyValuePair<int, string>>();
                foreach (TemplateFieldBdd template_field_execution_value in pTemplateExecutionValues)
                {
                    string valeur = "";
                    if (template_field_execution_value.IdTypeValeur == (byte)Constants.SuiviProduction.TemplateFieldTypeValeur.SQL)
                    {
                        // le cast du requetes SQL est déjà géré à l'execution de la requête grâce à ExecuteQuery<TemplateBDDValue> de LINQ to SQL
                        valeur = template_field_execution_value.colBddVal.Where(bddval => bddval.datejour == pCurrentDate.Date && bddval.idutilisateur == pIdUtilisateurFilter).Select(bddval => bddval.valeur).FirstOrDefault();

                        // si la cellule est null, alors on la force à string.Empty
                        valeur = valeur ?? string.Empty;
                    }
                    else
                    {
                        valeur = (template_field_execution_value.colBddVal.Count == 1 ?
                                 template_field_execution_value.colBddVal[0].valeur : "??");
                    }

                    // on remplace les fusion fields
                    foreach (KeyValuePair<string, string> fusionfield in pFusionFields)
                    {
                        valeur = valeur.Replace("{" + fusionfield.Key + "}", fusionfield.Value);
                    }

                    // on ne sauvegarde pas les cellules vides
                    if (valeur.Trim() != string.Empty)
                    {
                        valeurs.Add(new KeyValuePair<int, string>(template_field_execution_value.Id, valeur));
                    }
                }

                // si la feuille existe, ses cellules gardent leur clé : mises à jour, les nouvelles créées, les vides supprimées
                // (LINQ to SQL insère avant de supprimer : une même clé ne peut être supprimée et recréée)
                rdc.UpdateDbSet(Template_Execution_Sheet.SuiviProduction_TemplateExecutionField.ToList(), valeurs, f => f.IdTemplateField, v => v.Key,
                    idTemplateField => new Linq.SuiviProduction_TemplateExecutionField()
                        {
                            IdTemplateField = idTemplateField,
                            DateCreation = pCurrentDate,
                            SuiviProduction_TemplateExecutionSheet = Template_Execution_Sheet
                        },
                    (f, v, rang) =>
                        {
                            bool change = f.Valeur != v.Value;
                            f.Valeur = v.Value;
                            return change;
                        });

                if (!Template_Execution.SuiviProduction_TemplateExecutionSheet.Contains(Template_Execution_Sheet))
                {
                    Template_Execution.SuiviProduction_TemplateExecutionSheet.Add(Template_Execution_Sheet);
                }

                // si la template execution n'est pas en bdd, on l'y rajoute
                if (Template_Execution.Id == 0)
                {
                    rdc.SuiviProduction_TemplateExecution.InsertOnSubmit(Template_Execution);
                }

                rdc.SubmitChanges("SuiviProduction.SaveExecutionSheetValues");
                return string.Empty;
            }
            catch(Exception e)
            {
                return e.Message;
            }
        }

        #endregion

        /// <summary>
        /// met à jour ou enregistre le fichier dans la table suivi_production_fichiers de la bdd 
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="pDateExecution"></param>
        /// <param name="nomFichier"></param>
        /// <param name="contenu"></param>
        /// <param name="temporaire"></param>
        /// <returns></returns>
        public bool EnregistrerFichier(Linq.RefonteDataContext rdc, DateTime pDateExecution, string nomFichier, byte[] contenu, bool temporaire)
        {
            try
            {
                Linq.SuiviProduction_Fichiers result = null;
                result = rdc.SuiviProduction_Fichiers.Where(x => x.Nom == nomFichier).FirstOrDefault();
                if (result !=null)
                {
                    if(result.Temporaire)
                    {
                        result.Data = contenu;
                        result.DateMiseAJour = DateTime.Now;
                        result.Temporaire = temporaire;
                    }
                }
                else 
                {
                    result = new Linq.SuiviProduction_Fichiers
                    {
                        Nom = nomFichier,
                        DateCreation = pDateExecution,
                        DateMiseAJour = DateTime.Now,
                        Data = contenu,
                        Temporaire = temporaire
                    };
                    rdc.SuiviProduction_Fichiers.InsertOnSubmit(result);
                }

                rdc.SubmitChanges("SuiviProduction.Updatefile");
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Erreur lors de la mise à jour du fichier : " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// récupère le fichier dont la date de création est égale à celle du jour et qui est temporaire
        /// </summary>
        /// <param name="rdc"></param>
        /// <returns></returns>
        public SuiviProductionFichierData GetSuiviProductionFichierDuJour(Linq.RefonteDataContext rdc)
        {
            return rdc.SuiviProduction_Fichiers.Where(sf => sf.DateCreation.Date == DateTime.Now.Date && sf.Temporaire == true).Select(sf => new SuiviProductionFichierData()
            {
                nom = sf.Nom,
                data = sf.Data.ToArray(),
                dateCreation = sf.DateCreation,
                dateMiseAjour = sf.DateMiseAJour
            }).FirstOrDefault();
        }

        /// <summary>
        /// récupère les fichiers non temporaires parmi les 10 derniers de la table suivi_production_fichier de la bdd
        /// </summary>
        /// <param name="rdc"></param>
        /// <returns></returns>
        public ICollection<SuiviProductionFichierData> GetAllSuiviProductionFichiers(Linq.RefonteDataContext rdc)
        {
            return rdc.SuiviProduction_Fichiers.OrderByDescending(spf=>spf.Id).Take(10).Where(sf => sf.Temporaire == false).Select(sf => new SuiviProductionFichierData()
            {
                nom = sf.Nom,
                data = sf.Data.ToArray(),
                dateCreation = sf.DateCreation,
                dateMiseAjour = sf.DateMiseAJour
            }).ToList();
        }
    }
}
