/*
 * Backs a production-tracking screen. It loads weekly rest days, public holidays, users and
 * generated files from ISuiviProductionService, builds a day-by-day planning for a chosen month
 * and per-user rows for two separately chosen days, and sends edits back through the same service.
 * Each editable list keeps a cloned snapshot taken at load time and a Modified collection, which
 * its CollectionChanged handler fills when an item is replaced by one that differs from the
 * snapshot item at the same index. The rest-day, holiday and user lists must be filled before any
 * planning is built, because days with no stored row are derived from them. Save commands call the
 * service and then reload the affected view, which recreates its snapshot and Modified list; the
 * Excel commands generate today's file on the server, refresh the file list, and write a chosen
 * file's bytes into a folder picked by the user.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.SuiviProduction;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.SuiviProduction;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.UIControls.ResultList;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.UIControls;
using System.IO.Packaging;
using System.IO;
using SynoVex.Welnolia.Refonte.Shared.Security;
using System.Windows.Media;
using System.Windows.Forms;

namespace SynoVex.Welnolia.Refonte.ViewModels.SuiviProduction
{
    /// <summary>
    /// Uses Title, OnPropertyChanged and UIVisualizerService from AccessPanelViewModel; every
    /// collection below is replaced as a whole on reload rather than edited in place.
    /// </summary>
    public class SuiviProductionAccessViewModel : AccessPanelViewModel
    {
        #region Datas

        /// <summary>
        /// Bound lists, each rebuilt by its Init or Generer method; the matching property setters
        /// raise the change notification.
        /// </summary>
        ObservableCollectionAndProperties<JourReposHebdoItemData> m_lsSuiviProductionJoursRepos;
        ObservableCollectionAndProperties<JourFerieItemData> m_lsSuiviProductionJoursFeries;
        ObservableCollectionAndProperties<UtilisateurItemData> m_lsSuiviProductionUtilisateur;

        ObservableCollectionAndProperties<PlanningJourItemData> m_lsSuiviProductionPlanningJour;
        ObservableCollectionAndProperties<PlanningJourUtilisateurItemData> m_lsSuiviProductionHSJour;
        ObservableCollectionAndProperties<PlanningJourUtilisateurItemData> m_lsSuiviProductionHHPJour;

        /// <summary>
        /// Each editable list pairs a public Modified collection, filled by its CollectionChanged
        /// handler, with a private Initial snapshot of cloned items taken right after loading. Both
        /// are recreated on every reload, and the save commands send them to the service.
        /// </summary>
        public Collection<JourReposHebdoItemData> m_lsSuiviProductionJoursRepos_Modified { get; set; }
        Collection<JourReposHebdoItemData> m_lsSuiviProductionJoursRepos_Initial;
        public Collection<JourFerieItemData> m_lsSuiviProductionJoursFeries_Modified { get; set; }
        Collection<JourFerieItemData> m_lsSuiviProductionJoursFeries_Initial;
        public Collection<UtilisateurItemData> m_lsSuiviProductionUtilisateur_Modified { get; set; }
        Collection<UtilisateurItemData> m_lsSuiviProductionUtilisateur_Initial;

        public Collection<PlanningJourItemData> m_lsSuiviProductionPlanningJour_Modified { get; set; }
        Collection<PlanningJourItemData> m_lsSuiviProductionPlanningJour_Initial;

        public Collection<PlanningJourUtilisateurItemData> m_lsSuiviProductionHSJour_Modified { get; set; }
        Collection<PlanningJourUtilisateurItemData> m_lsSuiviProductionHSJour_Initial;

        public Collection<PlanningJourUtilisateurItemData> m_lsSuiviProductionHHPJour_Modified { get; set; }
        Collection<PlanningJourUtilisateurItemData> m_lsSuiviProductionHHPJour_Initial;

        /// <summary>
        /// Today's generated file as last returned by the service; assign it through
        /// SuiviProductionFichierDuJour so the download command re-evaluates whether it can run.
        /// </summary>
        SuiviProductionFichierData m_SuiviProductionFichierDuJour;
        /// <summary>
        /// Days before today are read-only. DateTime.Today has no time part, so a selected value on
        /// the current day with any time of day still counts as editable.
        /// </summary>
        public bool IsEditableHS { get { return SelectedDayHS >= DateTime.Today; } }
        public bool IsEditableHHP { get { return SelectedDayHHP >= DateTime.Today; } }

        /// <summary>
        /// Every generated file known to the server, held as clones of the service's items and
        /// bound to the download list.
        /// </summary>
        ObservableCollectionAndProperties<SuiviProductionFichierData> m_lsSuiviProductionFichierData;

        /// <summary>
        /// Written only by GenererPlanning, which also raises the notifications; assigning it
        /// elsewhere would not refresh TextePlanningCommand or BorderPlanningBackground, which are
        /// computed from it.
        /// </summary>
        public bool HasPlanningExisting { get; set; }

        /// <summary>
        /// True only when the client held the SuiviProduction.Parametre role at construction.
        /// </summary>
        public bool HasParametrageRole { get; set; }

        /// <summary>
        /// Starts at 4 and moves to 0 for clients holding the role; Init raises the notifications
        /// itself because this auto-property does not.
        /// </summary>
        public int SelectedTabIndex { get; set; }

        /// <summary>
        /// Button label: one text when the month has no stored planning yet, another when there are
        /// stored days to update.
        /// </summary>
        public string TextePlanningCommand
        {
            get
            {
                if (!HasPlanningExisting)
                    return "Figer le planning";
                else
                    return "Mettre à jour le planning";
            }
        }

        /// <summary>
        /// Border colour follows the same flag as the label, so both change together when
        /// GenererPlanning notifies them.
        /// </summary>
        public Brush BorderPlanningBackground
        {
            get
            {
                if (!HasPlanningExisting)
                    return Brushes.OrangeRed;
                else
                    return Brushes.SteelBlue;
            }
        }

        #endregion

        #region Init

        public SuiviProductionAccessViewModel()
        {
            // Must exist before Init runs, because GenererPlanning inside Init hands its work to
            // it.
            m_BackgroundProcess = new BackgroundProcessViewModel();

            Init();
        }

        /// <summary>
        /// Writes the backing fields directly so that the setters, each of which would trigger a
        /// reload, are skipped during start-up. It then loads the lists in the order the planning
        /// code depends on and builds the month grid and the two day views.
        /// </summary>
        void Init()
        {
            Title = "Suivi de production";
            _SelectedMonthYear = DateTime.Today;
            _SelectedDayHS = DateTime.Today;
            _SelectedDayHHP = DateTime.Today;
            HasParametrageRole = false;
            SelectedTabIndex = 4;

            // The role is checked once; a role change after construction does not update the flag
            // or the tab.
            if (CustomPrincipal.ClientIsInRole("SuiviProduction.Parametre"))
            {
                HasParametrageRole = true;
                SelectedTabIndex = 0;
            }

            OnPropertyChanged("HasParametrageRole");
            OnPropertyChanged("SelectedTabIndex");

            // Rest days, holidays and users must be loaded before GenererPlanning and the day
            // views, because getJourItem and GetUtilisateurNom read these three lists.
            InitJoursReposHebdo();
            InitJoursFerie(_SelectedMonthYear.Year);
            InitUtilisateurs();
            InitFichiers();
            GenererPlanning(_SelectedMonthYear);
            GenererPlanningDayHS(_SelectedDayHS);
            GenererPlanningDayHHP(_SelectedDayHHP);
        }

        /// <summary>
        /// Tracks edits to rest days. On a Replace at index i, the new item is compared with the
        /// snapshot item at i: if they differ, it is added to Modified unless already present; if
        /// they are equal and it is listed, it is removed. Adds, removes and moves are ignored, so
        /// the index comparison relies on the list keeping its loaded length and order.
        /// </summary>
        private void SuiviProductionJoursRepos_CollectionOrPropertyChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                if (lsSuiviProductionJoursRepos[e.NewStartingIndex] != m_lsSuiviProductionJoursRepos_Initial[e.NewStartingIndex])
                {
                    if (!m_lsSuiviProductionJoursRepos_Modified.Contains(lsSuiviProductionJoursRepos[e.NewStartingIndex]))
                        m_lsSuiviProductionJoursRepos_Modified.Add(lsSuiviProductionJoursRepos[e.NewStartingIndex]);
                }
                else
                if (m_lsSuiviProductionJoursRepos_Modified.Contains(lsSuiviProductionJoursRepos[e.NewStartingIndex]))
                    m_lsSuiviProductionJoursRepos_Modified.Remove(lsSuiviProductionJoursRepos[e.NewStartingIndex]);
            }
        }

        /// <summary>
        /// Same Replace-only tracking as the rest-day handler, applied to the holiday list and its
        /// snapshot.
        /// </summary>
        private void SuiviProductionJoursFeries_CollectionOrPropertyChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                if (lsSuiviProductionJoursFeries[e.NewStartingIndex] != m_lsSuiviProductionJoursFeries_Initial[e.NewStartingIndex])
                {
                    if (!m_lsSuiviProductionJoursFeries_Modified.Contains(lsSuiviProductionJoursFeries[e.NewStartingIndex]))
                        m_lsSuiviProductionJoursFeries_Modified.Add(lsSuiviProductionJoursFeries[e.NewStartingIndex]);
                }
                else
                if (m_lsSuiviProductionJoursFeries_Modified.Contains(lsSuiviProductionJoursFeries[e.NewStartingIndex]))
                    m_lsSuiviProductionJoursFeries_Modified.Remove(lsSuiviProductionJoursFeries[e.NewStartingIndex]);
            }
        }

        /// <summary>
        /// Same Replace-only tracking, applied to the user list. Its index alignment relies on the
        /// Nom ordering fixed in InitUtilisateurs.
        /// </summary>
        private void SuiviProductionUtilisateur_CollectionOrPropertyChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                if (lsSuiviProductionUtilisateur[e.NewStartingIndex] != m_lsSuiviProductionUtilisateur_Initial[e.NewStartingIndex])
                {
                    if (!m_lsSuiviProductionUtilisateur_Modified.Contains(lsSuiviProductionUtilisateur[e.NewStartingIndex]))
                        m_lsSuiviProductionUtilisateur_Modified.Add(lsSuiviProductionUtilisateur[e.NewStartingIndex]);
                }
                else
                if (m_lsSuiviProductionUtilisateur_Modified.Contains(lsSuiviProductionUtilisateur[e.NewStartingIndex]))
                    m_lsSuiviProductionUtilisateur_Modified.Remove(lsSuiviProductionUtilisateur[e.NewStartingIndex]);
            }
        }

        /// <summary>
        /// Same Replace-only tracking for the month grid; the snapshot index equals day of month
        /// minus one, because GenererPlanning adds one row per day in order.
        /// </summary>
        private void SuiviProductionPlanningJour_CollectionOrPropertyChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                if (lsSuiviProductionPlanningJour[e.NewStartingIndex] != m_lsSuiviProductionPlanningJour_Initial[e.NewStartingIndex])
                {
                    if (!m_lsSuiviProductionPlanningJour_Modified.Contains(lsSuiviProductionPlanningJour[e.NewStartingIndex]))
                        m_lsSuiviProductionPlanningJour_Modified.Add(lsSuiviProductionPlanningJour[e.NewStartingIndex]);
                }
                else
                if (m_lsSuiviProductionPlanningJour_Modified.Contains(lsSuiviProductionPlanningJour[e.NewStartingIndex]))
                    m_lsSuiviProductionPlanningJour_Modified.Remove(lsSuiviProductionPlanningJour[e.NewStartingIndex]);
            }
        }

        /// <summary>
        /// Same Replace-only tracking for the overtime day rows, whose order is the name ordering
        /// from getPlanningUtilisateursDay.
        /// </summary>
        private void SuiviProductionHSJour_CollectionOrPropertyChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                if (lsSuiviProductionHSJour[e.NewStartingIndex] != m_lsSuiviProductionHSJour_Initial[e.NewStartingIndex])
                {
                    if (!m_lsSuiviProductionHSJour_Modified.Contains(lsSuiviProductionHSJour[e.NewStartingIndex]))
                        m_lsSuiviProductionHSJour_Modified.Add(lsSuiviProductionHSJour[e.NewStartingIndex]);
                }
                else
                if (m_lsSuiviProductionHSJour_Modified.Contains(lsSuiviProductionHSJour[e.NewStartingIndex]))
                    m_lsSuiviProductionHSJour_Modified.Remove(lsSuiviProductionHSJour[e.NewStartingIndex]);
            }
        }

        /// <summary>
        /// Same Replace-only tracking for the second day view, which is kept apart from the HS set
        /// so each tab can show a different day.
        /// </summary>
        private void SuiviProductionHHPJour_CollectionOrPropertyChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                if (lsSuiviProductionHHPJour[e.NewStartingIndex] != m_lsSuiviProductionHHPJour_Initial[e.NewStartingIndex])
                {
                    if (!m_lsSuiviProductionHHPJour_Modified.Contains(lsSuiviProductionHHPJour[e.NewStartingIndex]))
                        m_lsSuiviProductionHHPJour_Modified.Add(lsSuiviProductionHHPJour[e.NewStartingIndex]);
                }
                else
                if (m_lsSuiviProductionHHPJour_Modified.Contains(lsSuiviProductionHHPJour[e.NewStartingIndex]))
                    m_lsSuiviProductionHHPJour_Modified.Remove(lsSuiviProductionHHPJour[e.NewStartingIndex]);
            }
        }

        /// <summary>
        /// Returns Gregorian Easter Sunday using integer division only; f+28 is the day counted
        /// from the start of March, and i becomes 4 once that passes 31. For annee 2024: a=10,
        /// b=20, c=4, d=4, e=1, f=3, i=3+(43/44)=3, j=31, so month 3, day 31. For 2025: a=11, c=23,
        /// d=23, e=0, f=23, i=3+(63/44)=4, j=51-31=20, so month 4, day 20.
        /// </summary>
        public DateTime CalculerDatePaques(int annee)
        {
            int a = annee % 19;
            int b = annee / 100;
            int c = (b - (b / 4) - (((8 * b) + 13) / 25) + (19 * a) + 15) % 30;
            // Adjusts only the top of c's 0 to 29 range: c=29 gives d=28, and c=28 gives d=27 when
            // a is above 10 and stays 28 otherwise.
            int d = c - (c / 28) * (1 - (c / 28) * (29 / (c + 1)) * ((21 - a) / 11));
            int e = (annee + (annee / 4) + d + 2 - b + (b / 4)) % 7;
            int f = d - e;
            int i = 3 + ((f + 40) / 44);
            int j = (f + 28) - (31 * (i / 4));

            return new DateTime(annee, i, j);
        }

        /// <summary>
        /// Builds the grid row for one date. A stored day keeps its id, holiday and rest ids and
        /// its active user rows. A date with no stored row is derived from the current holiday,
        /// rest-day and user lists, and every active user starts with their UniteOeuvre as
        /// capacity.
        /// </summary>
        private PlanningJourItemData getJourItem(DateTime pDateJour, PlanningJourBdd pPlanningJour)
        {
            PlanningJourItemData jourItem = new PlanningJourItemData();

            if (pPlanningJour != null) // Jour in BDD
            {
                jourItem = new PlanningJourItemData
                {
                    Id = pPlanningJour.Id,
                    DateJour = pDateJour,
                    IdJourFerie = pPlanningJour.IdJourFerie,
                    IdReposHebdo = pPlanningJour.IdReposHebdo,
                    JourFerie = "",
                    ReposHebdo = "",
                };

                // When PlanningUtilisateurs is null, the lifted comparison becomes null > 0, which
                // is false. That case and the case with no active user both leave
                // PlanningUtilisateurs at whatever PlanningJourItemData gives by default.
                if (pPlanningJour.PlanningUtilisateurs?.Where(u => u.Actif).Count() > 0)
                {
                    jourItem.PlanningUtilisateurs = new ObservableCollection<PlanningJourUtilisateurItemData>(
                            from u in pPlanningJour.PlanningUtilisateurs.Where(u => u.Actif)
                            select new PlanningJourUtilisateurItemData()
                            {
                                Actif = u.Actif,
                                IdUtilisateur = u.IdUtilisateur,
                                Utilisateur = GetUtilisateurNom(u.IdUtilisateur),
                                AbsentMatin = u.AbsentMatin,
                                AbsentMatin_IdRaison = u.AbsentMatin_IdRaison,
                                AbsentApresMidi = u.AbsentApresMidi,
                                AbsentApresMidi_IdRaison = u.AbsentApresMidi_IdRaison,
                                UniteOeuvre_Capacite = u.UniteOeuvre_Capacite,
                                UniteOeuvre_Capacite_Calculee = u.UniteOeuvre_Capacite_Calculee,
                                HeureHorsProduction_Decision = u.HeureHorsProduction_Decision,
                            });
                }

            }
            else
            {
                // Holidays match on day and month alone, among checked entries only. With no
                // match, FirstOrDefault yields the Id type's default, which fails the > 0 tests
                // below. Easter-based entries hold the dates resolved for the year last passed to
                // InitJoursFerie.
                int? idJourFerie = lsSuiviProductionJoursFeries.Where(jf => jf.jour == pDateJour.Day
                                                                             && jf.mois == pDateJour.Month
                                                                             && jf.Coche == true).Select(j => j.Id).FirstOrDefault();

                // JourSemaine must use .NET DayOfWeek numbering, with Sunday = 0, for a rest day
                // to match. The null-conditional yields null when the rest-day list is not loaded.
                int? idReposHebdo = lsSuiviProductionJoursRepos?.Where(jr => jr.JourSemaine == (int)pDateJour.DayOfWeek && jr.Coche == true).Select(j => j.Id).FirstOrDefault();

                jourItem = new PlanningJourItemData
                {
                    DateJour = pDateJour,
                    IdJourFerie = idJourFerie,
                    IdReposHebdo = idReposHebdo,
                    JourFerie = "",
                    ReposHebdo = "",

                    PlanningUtilisateurs = new ObservableCollection<PlanningJourUtilisateurItemData>(
                            from u in lsSuiviProductionUtilisateur.Where(u => u.Actif)
                            select new PlanningJourUtilisateurItemData()
                            {
                                // Both half-days are absent when the date is a checked holiday or
                                // rest day. The reason id is 1 when a holiday matched, otherwise 2
                                // when a rest day matched, otherwise null, so the holiday wins
                                // when both match.
                                Actif = u.Actif,
                                IdUtilisateur = u.Id,
                                Utilisateur = GetUtilisateurNom(u.Id),
                                AbsentMatin = idJourFerie > 0 || idReposHebdo > 0,
                                AbsentMatin_IdRaison = idJourFerie > 0 ? 1 : (idReposHebdo > 0 ? 2 : null),
                                AbsentApresMidi = idJourFerie > 0 || idReposHebdo > 0,
                                AbsentApresMidi_IdRaison = idJourFerie > 0 ? 1 : (idReposHebdo > 0 ? 2 : null),
                                UniteOeuvre_Capacite = u.UniteOeuvre,
                                UniteOeuvre_Capacite_Calculee = u.UniteOeuvre,
                            }),
                };
            }

            return jourItem;
        }

        /// <summary>
        /// Rebuilds the month grid in two steps given to m_BackgroundProcess.Run. The first resets
        /// the grid and its Modified list and fetches stored days; the second adds one row per
        /// calendar day from PlanningMois, which both closures share, so it must run after the
        /// fetch. A 30-day month always gets exactly 30 rows, whether 0 or 30 stored days came
        /// back.
        /// </summary>
        private void GenererPlanning(DateTime pDate)
        {
            // Computed before Run so that both closures use it; DaysInMonth accounts for leap
            // years, giving 29 for a leap February.
            int joursDansMois = DateTime.DaysInMonth(pDate.Year, pDate.Month);

            ICollection<PlanningJourBdd> PlanningMois = new List<PlanningJourBdd>();
            m_BackgroundProcess.Run(
                () =>
                {
                    //Obtenir la planning du mois sélectionné dans la datagrid
                    lsSuiviProductionPlanningJour = new ObservableCollectionAndProperties<PlanningJourItemData>();
                    // The previous Modified list is discarded with its grid, so unsaved planning
                    // edits are lost on every reload.
                    m_lsSuiviProductionPlanningJour_Modified = new Collection<PlanningJourItemData>();
                    using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
                    {
                        // Called with a null day here and with a specific day in
                        // getPlanningUtilisateursDay.
                        PlanningMois = suiviProductionService.Proxy.GetPlanning(pDate.Year, pDate.Month, null);
                    }
                },
                () =>
                {
                    //Initialiser la grille des jours du mois sélectionné
                    for (int numeroJour = 1; numeroJour <= joursDansMois; numeroJour++)
                    {
                        DateTime dateJour = new DateTime(pDate.Year, pDate.Month, numeroJour);
                        // Jour in BDD ?
                        PlanningJourBdd jourBdd = PlanningMois.Where(pm => pm.DateJour == dateJour).SingleOrDefault();
                        lsSuiviProductionPlanningJour.Add(getJourItem(dateJour, jourBdd));
                    }

                    // The snapshot is taken after the rows are added and before the handler is
                    // hooked, so the initial Adds are never tracked.
                    m_lsSuiviProductionPlanningJour_Initial = new Collection<PlanningJourItemData>(lsSuiviProductionPlanningJour.Select(item => item.Clone()).ToList());
                    lsSuiviProductionPlanningJour.CollectionChanged += SuiviProductionPlanningJour_CollectionOrPropertyChanged;

                    // The three notifications refresh the flag and the label and brush computed
                    // from it.
                    if (PlanningMois.Count == 0)
                        HasPlanningExisting = false;
                    else
                        HasPlanningExisting = true;
                    OnPropertyChanged("HasPlanningExisting");
                    OnPropertyChanged("TextePlanningCommand");
                    OnPropertyChanged("BorderPlanningBackground");

                }
            );
        }

        /// <summary>
        /// Loads one day's per-user rows synchronously, then resets Modified, snapshots clones and
        /// hooks the tracker on the new collection; the old collection and its subscription are
        /// dropped by the setter.
        /// </summary>
        public void GenererPlanningDayHS(DateTime pDate)
        {
            lsSuiviProductionHSJour = getPlanningUtilisateursDay(pDate);
            m_lsSuiviProductionHSJour_Modified = new Collection<PlanningJourUtilisateurItemData>();
            m_lsSuiviProductionHSJour_Initial = new Collection<PlanningJourUtilisateurItemData>(lsSuiviProductionHSJour.Select(item => item.Clone()).ToList());
            lsSuiviProductionHSJour.CollectionChanged += SuiviProductionHSJour_CollectionOrPropertyChanged;
        }

        /// <summary>
        /// Same steps as GenererPlanningDayHS, writing to the HHP fields so the two tabs stay
        /// independent.
        /// </summary>
        public void GenererPlanningDayHHP(DateTime pDate)
        {
            lsSuiviProductionHHPJour = getPlanningUtilisateursDay(pDate);
            m_lsSuiviProductionHHPJour_Modified = new Collection<PlanningJourUtilisateurItemData>();
            m_lsSuiviProductionHHPJour_Initial = new Collection<PlanningJourUtilisateurItemData>(lsSuiviProductionHHPJour.Select(item => item.Clone()).ToList());
            lsSuiviProductionHHPJour.CollectionChanged += SuiviProductionHHPJour_CollectionOrPropertyChanged;
        }

        /// <summary>
        /// Fetches the stored day if there is one; with none, getJourItem builds default rows from
        /// the current lists. The rows are returned sorted by user name.
        /// </summary>
        private ObservableCollectionAndProperties<PlanningJourUtilisateurItemData> getPlanningUtilisateursDay(DateTime pDate)
        {
            PlanningJourBdd Planning;

            using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
            {
                // FirstOrDefault gives null when nothing is stored for the day, which sends
                // getJourItem down its derived-defaults branch.
                Planning = suiviProductionService.Proxy.GetPlanning(pDate.Year, pDate.Month, pDate.Day).FirstOrDefault();
            }

            // Rebuilt from its parts so the row's DateJour carries no time of day, even when pDate
            // comes from a picker with a time.
            var dateJour = new DateTime(pDate.Year, pDate.Month, pDate.Day);
            var jourItem = getJourItem(dateJour, Planning);

            return new ObservableCollectionAndProperties<PlanningJourUtilisateurItemData>(jourItem.PlanningUtilisateurs.OrderBy(u => u.Utilisateur));
        }

        /// <summary>
        /// Linear search of the loaded users; an unknown id or a null Nom yields an empty string
        /// rather than null.
        /// </summary>
        public string GetUtilisateurNom(int id)
        {
            return lsSuiviProductionUtilisateur.Where(u => u.Id == id).FirstOrDefault()?.Nom ?? string.Empty;
        }

        DateTime _SelectedMonthYear;
        /// <summary>
        /// Every assignment reloads holidays for the new year, because Easter-based dates move, and
        /// then rebuilds the grid. There is no equality check, so setting the same month again
        /// still refetches.
        /// </summary>
        public DateTime SelectedMonthYear
        {
            get
            {
                return _SelectedMonthYear;
            }
            set
            {
                _SelectedMonthYear = value;
                OnPropertyChanged("SelectedMonthYear");
                InitJoursFerie(_SelectedMonthYear.Year);
                GenererPlanning(_SelectedMonthYear);
            }
        }

        DateTime _SelectedDayHS;
        /// <summary>
        /// The day rows are rebuilt before notifying, and IsEditableHS is notified here because it
        /// is computed from this value.
        /// </summary>
        public DateTime SelectedDayHS
        {
            get
            {
                return _SelectedDayHS;
            }
            set
            {
                _SelectedDayHS = value;
                GenererPlanningDayHS(_SelectedDayHS);
                OnPropertyChanged("SelectedDayHS");
                OnPropertyChanged("IsEditableHS");
            }
        }

        DateTime _SelectedDayHHP;
        /// <summary>
        /// Same sequence as SelectedDayHS, for the second day view.
        /// </summary>
        public DateTime SelectedDayHHP
        {
            get
            {
                return _SelectedDayHHP;
            }
            set
            {
                _SelectedDayHHP = value;
                GenererPlanningDayHHP(_SelectedDayHHP);
                OnPropertyChanged("SelectedDayHHP");
                OnPropertyChanged("IsEditableHHP");
            }
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// The setter notifies only when the reference changes; a handler hooked on the old
        /// collection stays attached to that old instance.
        /// </summary>
        public ObservableCollectionAndProperties<PlanningJourItemData> lsSuiviProductionPlanningJour
        {
            get
            {
                return m_lsSuiviProductionPlanningJour;
            }
            set
            {
                // Reference comparison, so assigning a fresh empty collection always notifies.
                if (value != m_lsSuiviProductionPlanningJour)
                {
                    m_lsSuiviProductionPlanningJour = value;
                    OnPropertyChanged("lsSuiviProductionPlanningJour");
                }
            }
        }

        public ObservableCollectionAndProperties<JourReposHebdoItemData> lsSuiviProductionJoursRepos
        {
            get
            {
                return m_lsSuiviProductionJoursRepos;
            }
            set
            {
                if (value != m_lsSuiviProductionJoursRepos)
                {
                    m_lsSuiviProductionJoursRepos = value;
                    OnPropertyChanged("lsSuiviProductionJoursRepos");
                }
            }
        }

        public ObservableCollectionAndProperties<JourFerieItemData> lsSuiviProductionJoursFeries
        {
            get
            {
                return m_lsSuiviProductionJoursFeries;
            }
            set
            {
                if (value != m_lsSuiviProductionJoursFeries)
                {
                    m_lsSuiviProductionJoursFeries = value;
                    OnPropertyChanged("lsSuiviProductionJoursFeries");
                }
            }
        }

        public ObservableCollectionAndProperties<UtilisateurItemData> lsSuiviProductionUtilisateur
        {
            get
            {
                return m_lsSuiviProductionUtilisateur;
            }
            set
            {
                if (value != m_lsSuiviProductionUtilisateur)
                {
                    m_lsSuiviProductionUtilisateur = value;
                    OnPropertyChanged("lsSuiviProductionUtilisateur");
                }
            }
        }

        public ObservableCollectionAndProperties<PlanningJourUtilisateurItemData> lsSuiviProductionHSJour
        {
            get
            {
                return m_lsSuiviProductionHSJour;
            }
            set
            {
                if (value != m_lsSuiviProductionHSJour)
                {
                    m_lsSuiviProductionHSJour = value;
                    OnPropertyChanged("lsSuiviProductionHSJour");
                }
            }
        }

        public ObservableCollectionAndProperties<PlanningJourUtilisateurItemData> lsSuiviProductionHHPJour
        {
            get
            {
                return m_lsSuiviProductionHHPJour;
            }
            set
            {
                if (value != m_lsSuiviProductionHHPJour)
                {
                    m_lsSuiviProductionHHPJour = value;
                    OnPropertyChanged("lsSuiviProductionHHPJour");
                }
            }
        }

        readonly BackgroundProcessViewModel m_BackgroundProcess;
        /// <summary>
        /// Exposed so the view can bind to the background-work state.
        /// </summary>
        public BackgroundProcessViewModel BackgroundProcess
        {
            get
            {
                return m_BackgroundProcess;
            }
        }

        #endregion

        #region Enregistrement

        #region EnregistrerJoursCommand
        ICommand m_EnregistrerJoursCommand;
        public ICommand EnregistrerJoursCommand
        {
            get
            {
                // Created lazily on first read and then reused, so the view always binds to the
                // same command instance.
                if (m_EnregistrerJoursCommand == null)
                    m_EnregistrerJoursCommand = new DelegateCommand(
                        () => EnregistrerJours(),
                        () => CanEnregistrerJoursCommand());

                return m_EnregistrerJoursCommand;
            }
        }

        /// <summary>
        /// Also notifies HasDateMiseAjour and asks the download command to re-check
        /// CanDownloadExcel. The null-conditional covers the first assignment from InitFichiers
        /// during construction, before the view has read the command.
        /// </summary>
        public SuiviProductionFichierData SuiviProductionFichierDuJour
        {
            get { return m_SuiviProductionFichierDuJour; }
            set
            {
                m_SuiviProductionFichierDuJour = value;

                OnPropertyChanged("SuiviProductionFichierDuJour");
                OnPropertyChanged("HasDateMiseAjour");
                m_DownloadExcelDuJourCommand?.RaiseCanExecuteChanged();
            }
        }

        public ObservableCollectionAndProperties<SuiviProductionFichierData> suiviProductionFichierDatas
        {
            get
            {
                return m_lsSuiviProductionFichierData;
            }
            set
            {
                if (value != m_lsSuiviProductionFichierData)
                {
                    m_lsSuiviProductionFichierData = value;
                    OnPropertyChanged("suiviProductionFichierDatas");
                }
            }
        }

        public bool HasDateMiseAjour
        {
            get
            {
                // True only when a file of the day exists and has a dateMiseAjour; this is the
                // same test that enables the download command.
                return SuiviProductionFichierDuJour?.dateMiseAjour != null ? true : false;
            }
        }

        private bool CanEnregistrerJoursCommand()
        {
            return true;
        }

        /// <summary>
        /// Saves rest days first and holidays only if that succeeded, so a failure on the first
        /// call leaves holidays unsent. ReturnVal carries the outcome from the first delegate to
        /// the second; on success the grid is rebuilt, because days with no stored row are derived
        /// from these lists.
        /// </summary>
        private void EnregistrerJours()
        {
            bool ReturnVal = false;

            m_BackgroundProcess.Run(
                    () =>
                    {
                        using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
                        {
                            ReturnVal = suiviProductionService.Proxy.UpdateJoursReposHebdo(m_lsSuiviProductionJoursRepos_Modified);
                            if (ReturnVal)
                                ReturnVal = suiviProductionService.Proxy.UpdateJoursFeries(m_lsSuiviProductionJoursFeries_Modified);
                        }
                    },
                    () =>
                    {
                        if (ReturnVal)
                        {
                            UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Mise à jour des Jours effectuée !", null);
                            GenererPlanning(_SelectedMonthYear);
                        }
                        else
                            UIVisualizerService.ShowError(MessageBoxReply.OK, "Attention, erreur lors de la mise à jour des Jours !", null);
                    }
                );
        }
        #endregion
        #region EnregistrerPlanningCommand
        ICommand m_EnregistrerPlanningCommand;
        public ICommand EnregistrerPlanningCommand
        {
            get
            {
                if (m_EnregistrerPlanningCommand == null)
                    m_EnregistrerPlanningCommand = new DelegateCommand(() => EnregistrerPlanning(), () => CanEnregistrerPlanningCommand());

                return m_EnregistrerPlanningCommand;
            }
        }

        private bool CanEnregistrerPlanningCommand()
        {
            return true;
        }

        /// <summary>
        /// Sends the changed rows together with the load-time snapshot; on success GenererPlanning
        /// reloads, which also recreates the Modified list and snapshot.
        /// </summary>
        private void EnregistrerPlanning()
        {
            bool ReturnVal = false;

            m_BackgroundProcess.Run(
                    () =>
                    {
                        using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
                        {
                            // The month sent is implied by the rows themselves; _SelectedMonthYear
                            // is used only for the reload afterwards.
                            ReturnVal = suiviProductionService.Proxy.UpdatePlanning(m_lsSuiviProductionPlanningJour_Modified, m_lsSuiviProductionPlanningJour_Initial);
                        }
                    },
                    () =>
                    {
                        if (ReturnVal)
                        {
                            UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Mise à jour du planning effectuée !", null);
                            GenererPlanning(_SelectedMonthYear);
                        }
                        else
                            UIVisualizerService.ShowError(MessageBoxReply.OK, "Attention, erreur lors de la mise à jour du planning !", null);
                    }
                );
        }
        #endregion
        #region EnregistrerHSCommand
        ICommand m_EnregistrerHSCommand;
        public ICommand EnregistrerHSCommand
        {
            get
            {
                if (m_EnregistrerHSCommand == null)
                    m_EnregistrerHSCommand = new DelegateCommand(() => EnregistrerHS(), () => CanEnregistrerHSCommand());

                return m_EnregistrerHSCommand;
            }
        }

        private bool CanEnregistrerHSCommand()
        {
            return true;
        }

        /// <summary>
        /// Saves overtime rows for the day held in _SelectedDayHS, passing the changed rows and the
        /// snapshot; on success that same day is reloaded.
        /// </summary>
        private void EnregistrerHS()
        {
            bool ReturnVal = false;

            m_BackgroundProcess.Run(
                    () =>
                    {
                        using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
                        {
                            ReturnVal = suiviProductionService.Proxy.UpdateHeureSup(_SelectedDayHS, m_lsSuiviProductionHSJour_Modified, m_lsSuiviProductionHSJour_Initial);
                        }
                    },
                    () =>
                    {
                        if (ReturnVal)
                        {
                            UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Mise à jour des Heures Supp. effectuée !", null);
                            GenererPlanningDayHS(_SelectedDayHS);
                        }
                        else
                            UIVisualizerService.ShowError(MessageBoxReply.OK, "Attention, erreur lors de la mise à jour des Heures Supp. !", null);
                    }
                );
        }
        #endregion
        #region EnregistrerHHPCommand
        ICommand m_EnregistrerHHPCommand;
        public ICommand EnregistrerHHPCommand
        {
            get
            {
                if (m_EnregistrerHHPCommand == null)
                    m_EnregistrerHHPCommand = new DelegateCommand(() => EnregistrerHHP(), () => CanEnregistrerHHPCommand());

                return m_EnregistrerHHPCommand;
            }
        }

        private bool CanEnregistrerHHPCommand()
        {
            return true;
        }

        /// <summary>
        /// Uses the same UpdateHeureSup call as EnregistrerHS, passing the HHP day, its changed
        /// rows and its snapshot.
        /// </summary>
        private void EnregistrerHHP()
        {
            bool ReturnVal = false;

            m_BackgroundProcess.Run(
                    () =>
                    {
                        using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
                        {
                            ReturnVal = suiviProductionService.Proxy.UpdateHeureSup(_SelectedDayHHP, m_lsSuiviProductionHHPJour_Modified, m_lsSuiviProductionHHPJour_Initial);
                        }
                    },
                    () =>
                    {
                        if (ReturnVal)
                        {
                            UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Mise à jour des Heures Hors production effectuée !", null);
                            GenererPlanningDayHHP(_SelectedDayHHP);
                        }
                        else
                            UIVisualizerService.ShowError(MessageBoxReply.OK, "Attention, erreur lors de la mise à jour des Heures Hors production !", null);
                    }
                );
        }
        #endregion
        #region EnregistrerUtilisateursCommand
        ICommand m_EnregistrerUtilisateursCommand;
        public ICommand EnregistrerUtilisateursCommand
        {
            get
            {
                if (m_EnregistrerUtilisateursCommand == null)
                    m_EnregistrerUtilisateursCommand = new DelegateCommand(
                        () => EnregistrerUtilisateurs(),
                        () => CanEnregistrerUtilisateursCommand());

                return m_EnregistrerUtilisateursCommand;
            }
        }

        private bool CanEnregistrerUtilisateursCommand()
        {
            return true;
        }

        /// <summary>
        /// Unlike the other saves, this runs the service call and the messages directly rather than
        /// through m_BackgroundProcess. The grid rebuild starts while the service holder is still
        /// open.
        /// </summary>
        private void EnregistrerUtilisateurs()
        {
            using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
            {
                // Sends only the users whose rows were replaced since loading; the user list
                // itself is not reloaded after saving.
                bool ReturnVal = suiviProductionService.Proxy.UpdateUtilisateurs(m_lsSuiviProductionUtilisateur_Modified);
                if (ReturnVal)
                {
                    UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Mise à jour des Utilisateurs effectuée !", null);
                    // Rafraîchir la liste des Planning ...
                    GenererPlanning(_SelectedMonthYear);
                }
                else
                    UIVisualizerService.ShowError(MessageBoxReply.OK, "Attention, erreur lors de la mise à jour des Utilisateurs !", null);
            }
        }
        #endregion
        #endregion

        #region Init Collections
        /// <summary>
        /// Rebuilds the rest-day list from the service, clones it as the snapshot, and hooks the
        /// Replace tracker after filling so the Adds are not recorded.
        /// </summary>
        private void InitJoursReposHebdo()
        {
            lsSuiviProductionJoursRepos = new ObservableCollectionAndProperties<JourReposHebdoItemData>();
            m_lsSuiviProductionJoursRepos_Modified = new Collection<JourReposHebdoItemData>();

            using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
            {
                // The comment below lists the item fields copied; Coche is the flag that
                // getJourItem tests.
                foreach (var jrbdd in suiviProductionService.Proxy.GetJoursReposHebdo())
                {
                    // JourReposHebdoItemData - Id, Coche, Libelle, JourSemaine                    
                    lsSuiviProductionJoursRepos.Add(new JourReposHebdoItemData()
                    {
                        Id = jrbdd.Id,
                        JourSemaine = jrbdd.JourSemaine,
                        Libelle = jrbdd.Libelle,
                        Coche = jrbdd.Coche,
                    });
                }
                m_lsSuiviProductionJoursRepos_Initial = new ObservableCollectionAndProperties<JourReposHebdoItemData>(lsSuiviProductionJoursRepos.Select(item => item.Clone()).ToList());
            }
            lsSuiviProductionJoursRepos.CollectionChanged += SuiviProductionJoursRepos_CollectionOrPropertyChanged;
        }

        /// <summary>
        /// Holidays with a Paques offset are placed relative to that year's Easter, while the
        /// others keep their stored month and day. With Easter on month 4, day 20 and Paques = 1,
        /// the entry becomes mois 4, jour 21; a negative offset lands before Easter.
        /// </summary>
        private void InitJoursFerie(int annee)
        {
            lsSuiviProductionJoursFeries = new ObservableCollectionAndProperties<JourFerieItemData>();
            m_lsSuiviProductionJoursFeries_Modified = new Collection<JourFerieItemData>();

            using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
            {
                // Computed once for the year and reused for every Easter-based entry.
                DateTime dateDuJourPaques = CalculerDatePaques(annee);
                foreach (var jfbdd in suiviProductionService.Proxy.GetJoursFerie())
                {
                    // JourFerieItemData - Id, Coche, Libelle, mois, jour, Paques
                    lsSuiviProductionJoursFeries.Add(new JourFerieItemData()
                    {
                        Id = jfbdd.Id,
                        mois = jfbdd.Paques != null ? dateDuJourPaques.AddDays((double)jfbdd.Paques).Month : jfbdd.mois,
                        jour = jfbdd.Paques != null ? dateDuJourPaques.AddDays((double)jfbdd.Paques).Day : jfbdd.jour,
                        Libelle = jfbdd.Libelle,
                        Coche = jfbdd.Coche,
                    });
                }
                m_lsSuiviProductionJoursFeries_Initial = new ObservableCollectionAndProperties<JourFerieItemData>(lsSuiviProductionJoursFeries.Select(item => item.Clone()).ToList());
            }
            lsSuiviProductionJoursFeries.CollectionChanged += SuiviProductionJoursFeries_CollectionOrPropertyChanged;
        }

        /// <summary>
        /// Users are sorted by Nom, which sets the order of the grid and of the snapshot that the
        /// Replace tracker indexes into.
        /// </summary>
        private void InitUtilisateurs()
        {
            lsSuiviProductionUtilisateur = new ObservableCollectionAndProperties<UtilisateurItemData>();
            m_lsSuiviProductionUtilisateur_Modified = new Collection<UtilisateurItemData>();

            using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
            {
                foreach (var jfbdd in (suiviProductionService.Proxy.GetUtilisateurs()).OrderBy(u => u.Nom))
                {
                    lsSuiviProductionUtilisateur.Add(new UtilisateurItemData()
                    {
                        Id = jfbdd.Id,
                        Nom = jfbdd.Nom,
                        UserName = jfbdd.UserName,
                        Actif = jfbdd.Actif,
                        Mode = jfbdd.Mode,
                        UniteOeuvre = jfbdd.UniteOeuvre,
                    });
                }
                m_lsSuiviProductionUtilisateur_Initial = new ObservableCollectionAndProperties<UtilisateurItemData>(lsSuiviProductionUtilisateur.Select(item => item.Clone()).ToList());
            }
            lsSuiviProductionUtilisateur.CollectionChanged += SuiviProductionUtilisateur_CollectionOrPropertyChanged;
        }

        /// <summary>
        /// Assigns today's file through its property so download availability is re-evaluated, and
        /// replaces the file list with clones of the returned items.
        /// </summary>
        private void InitFichiers()
        {
            using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
            {
                SuiviProductionFichierDuJour = suiviProductionService.Proxy.GetSuiviProductionFichierDuJour();
                ICollection<SuiviProductionFichierData> collSuiviProductionFichierData = suiviProductionService.Proxy.GetAllSuiviProductionFichiers();
                suiviProductionFichierDatas = new ObservableCollectionAndProperties<SuiviProductionFichierData>(collSuiviProductionFichierData.Select(item => item.Clone()).ToList());
            }
        }

        #endregion
        /// <summary>
        /// Always enabled, because CanGenererExcel returns true.
        /// </summary>
        ICommand m_GenererExcelCommand;
        public ICommand GenererExcelCommand
        {
            get
            {
                if (m_GenererExcelCommand == null)
                    m_GenererExcelCommand = new DelegateCommand(
                        () => GenererExcel(),
                        () => CanGenererExcel());

                return m_GenererExcelCommand;
            }
        }

        /// <summary>
        /// Kept as DelegateCommand rather than ICommand so that the SuiviProductionFichierDuJour
        /// setter can call RaiseCanExecuteChanged on it.
        /// </summary>
        DelegateCommand m_DownloadExcelDuJourCommand;
        public ICommand DownloadExcelDuJourCommand
        {
            get
            {
                if (m_DownloadExcelDuJourCommand == null)
                    m_DownloadExcelDuJourCommand = new DelegateCommand(
                        () => DownloadExcelDuJour(),
                        () => CanDownloadExcel());

                return m_DownloadExcelDuJourCommand;
            }
        }

        /// <summary>
        /// Reuses CanGenererExcel, so this command is always enabled too.
        /// </summary>
        ICommand m_SaveTodayDatas;
        public ICommand SaveTodayDatasCommand
        {
            get
            {
                if (m_SaveTodayDatas == null)
                    m_SaveTodayDatas = new DelegateCommand(
                        () => SaveTodayDatas(),
                        () => CanGenererExcel());

                return m_SaveTodayDatas;
            }
        }

        /// <summary>
        /// Receives the clicked file as its command parameter; no CanExecute delegate is given, so
        /// it is always enabled.
        /// </summary>
        ICommand m_DownloadExcelCommand;
        public ICommand DownloadExcelCommand
        {
            get
            {
                if (m_DownloadExcelCommand == null)
                    m_DownloadExcelCommand = new DelegateCommand<SuiviProductionFichierData>(
                        fichier => DownloadExcel(fichier));

                return m_DownloadExcelCommand;
            }
        }
        private bool CanGenererExcel()
        {
            return true;
        }

        /// <summary>
        /// Enabled only when today's file exists and has a dateMiseAjour.
        /// </summary>
        private bool CanDownloadExcel()
        {

            return SuiviProductionFichierDuJour?.dateMiseAjour != null ? true : false;
        }

        /// <summary>
        /// Synchronous call for today's date at midnight. The service returns an empty string on
        /// success or a message that is shown to the user; a null return also takes the error
        /// branch, with an empty detail.
        /// </summary>
        public void SaveTodayDatas()
        {

            string ReturnVal = string.Empty;
            DateTime DateExecution = DateTime.Now.Date;

            using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
            {
                ReturnVal = suiviProductionService.Proxy.SaveTodayDatas(DateExecution);
            }

            if (ReturnVal == string.Empty)
                UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Data sauvegardés avec succès !", null);
            else
            {
                UIVisualizerService.ShowError(MessageBoxReply.OK, string.Format("Data non sauvegardés, attention ! : {0}", ReturnVal), null);
            }
        }


        /// <summary>
        /// Asks the server for today's workbook bytes. An empty array means nothing was produced
        /// and is reported as needing a check of the plannings. Non-empty bytes are stored on the
        /// server under the date in yyyyMMdd form followed by _SuiviProduction.xlsx, and on success
        /// the file list is reloaded.
        /// </summary>
        public void GenererExcel()
        {
            DateTime DateExecution = DateTime.Now.Date;
            bool returnEnregistrerFichier = false;
            // Starts as an empty array, so the completion step sees Length 0 if the first delegate
            // never assigns it.
            Byte[] excelBytes = new byte[0];

            m_BackgroundProcess.Run(
                () =>
                {
                    using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
                    {

                        excelBytes = suiviProductionService.Proxy.GetFileBytes(DateExecution);

                        // Storing is attempted only when bytes came back, which is why the second
                        // delegate tests the length before returnEnregistrerFichier.
                        if (excelBytes.Length != 0)
                        {
                            returnEnregistrerFichier = suiviProductionService.Proxy.EnregistrerFichier(DateExecution, string.Format("{0}{1}", DateExecution.ToString("yyyyMMdd"), "_SuiviProduction.xlsx"), excelBytes, true);
                            suiviProductionService.Dispose();
                        }
                    }
                },
                () =>
                {
                    // Rafraîchir la nouvelle liste ...
                    if (excelBytes.Length != 0)
                    {
                        if (returnEnregistrerFichier)
                        {
                            // Reloading also replaces SuiviProductionFichierDuJour, which enables
                            // the download-of-the-day command once the new file has a
                            // dateMiseAjour.
                            InitFichiers();
                            UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Fichier généré avec succès !", null);
                        }
                        else
                            UIVisualizerService.ShowError(MessageBoxReply.OK, "Erreur de génération de fichier !", null);
                    }
                    else
                        UIVisualizerService.ShowError(MessageBoxReply.OK, string.Format("Fichier non sauvegardé, vérification des plannings nécessaire {0}", ""), null);
                }
            );
        }

        // Méthode pour télécharger le fichier du jour depuis le serveur
        private void DownloadExcelDuJour()
        {
            // Fetches today's file again instead of using SuiviProductionFichierDuJour, so the
            // bytes saved are the server's current ones; errors from the service call are caught
            // and shown in a message.
            try
            {
                SuiviProductionFichierData fichierDuJour;
                using (var suiviProductionService = ServiceFactory.CreateService<ISuiviProductionService>())
                {
                    fichierDuJour = suiviProductionService.Proxy.GetSuiviProductionFichierDuJour();
                }


                DownloadExcel(fichierDuJour);
            }
            catch (Exception ex)
            {
                UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Erreur lors de l'enregistrement du fichier :\n" + ex.Message, null);
            }
        }

        /// <summary>
        /// Shows the WinForms folder picker modally and returns the chosen path. Cancelling or a
        /// blank selection gives null, which DownloadExcel treats as nothing to do.
        /// </summary>
        public string ChoisirDossier()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(dialog.SelectedPath))
                        return dialog.SelectedPath;
                }
            }
            return null; // Annulé ou erreur
        }

        /// <summary>
        /// A null file returns without prompting. The bytes are written to the chosen folder under
        /// fichier.nom, and File.WriteAllBytes replaces any existing file of that name; I/O errors
        /// such as a denied folder are caught and reported.
        /// </summary>
        private void DownloadExcel(SuiviProductionFichierData fichier)
        {
            if (fichier == null) return;

            try
            {
                string dossier = ChoisirDossier();

                if (dossier != null)
                {
                    string chemin = Path.Combine(dossier, fichier.nom);
                    File.WriteAllBytes(chemin, fichier.data);

                    UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Fichier téléchargé dans :\n" + chemin, null);
                }
            }
            catch (Exception ex)
            {
                UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Erreur lors de l'enregistrement du fichier :\n" + ex.Message, null);
            }
        }

        #region Copy From SuiviProductionAccess 

        /// <summary>
        ///  Sauvegarde les données pour un jour ou la plage de jour du template excel
        /// </summary>
        /// <param name="pDateStart"></param>
        /// <returns></returns>
        public string SaveDayDatas(DateTime pDateStart, int pDebutLigne, int? pIdUtilisateurFilter, Dictionary<string, string> pFusionFields, ServiceHolder<ISuiviProductionService> suiviProductionService,
            ICollection<TemplateFieldBdd> pReturnTemplateVal, TemplateSheet pTemplateSheet, string pTemplateExecutionSheet = "")
        {
            // Forwards its arguments, in a different order, to SaveExecutionSheetValues on a
            // service holder supplied by the caller, who keeps ownership and disposal of it; the
            // service's string result is returned unchanged.
            return suiviProductionService.Proxy.SaveExecutionSheetValues(pFusionFields, pDateStart, pReturnTemplateVal, pIdUtilisateurFilter, pTemplateSheet, pTemplateExecutionSheet);
        }
        #endregion
    }



}
