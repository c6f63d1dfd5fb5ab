/*
 * Lookup tables for lots (states, lot types, categories, poles, flows and editor users) live in
 * protected volatile fields that nothing here assigns, and are read through getters and
 * id-to-label lookups. The class also computes due dates. GetFluxDays reads a static (flux,
 * category, days) table shared by all instances. GetJourOuvrable counts that many working days
 * forward, and IsWorkingDay leaves out weekends, eight fixed holidays and three days tied to the
 * computed Easter date. The date logic is static and needs no instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;
using Const = SynoVex.Welnolia.Refonte.Constants;
using System.Text;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    public class LotTableData
    {
        protected volatile IList<IdLibelle<byte>> etatList = null;

        protected volatile IDictionary<byte, string> etatDictionary = null;

        protected volatile IList<IdLibelle<byte>> typeLotDocumentList = null;

        protected volatile IList<IdLibelle<byte>> typeLotLivreList = null;

        protected volatile IList<IdLibelle<byte>> typeLotArticleList = null;

        protected volatile IList<IdLibelle<byte>> typeLotList = null;

        protected volatile IDictionary<byte, string> typeDictionary = null;

        protected volatile IDictionary<byte, string> categorieDictionary = null;

        protected volatile IList<IdLibelle<byte>> categorieList = null;

        protected volatile IList<IdLibelle<short>> poleRedacteurList = null;

        protected volatile IList<IdLibelle<short>> poleScanList = null;

        protected volatile IList<IdLibelle<short>> poleSaisieList = null;

        protected volatile IDictionary<short, string> poleDictionary = null;

        protected volatile IList<IdLibelle<byte>> fluxList = null;

        /// <summary>
        /// Indexed directly by flux id in GetFluxColor: ids 1 to 4 give a color name and 0 gives an
        /// empty string.
        /// </summary>
        private String[] Color = { "", "Red", "Yellow", "White", "Blue" };
       
        /// <summary>
        /// Static, unlike the other tables, so every instance and the static GetFluxDays read one
        /// list. Each tuple is (flux id, category id, day count).
        /// </summary>
        protected static volatile IList<ValueTuple<byte, byte, int>> fluxCategorieList = null;

        protected volatile IDictionary<byte, string> fluxDictionary = null;

        protected volatile CodeLibelleData<byte> m_Categorie = null;

        public string GetType(byte id)
        {
            return typeDictionary.ItemOrDefault(id);
        }

        public string GetCategorie(byte id)
        {
            return categorieDictionary.ItemOrDefault(id);
        }

        public string GetEtat(byte id)
        {
            return etatDictionary.ItemOrDefault(id);
        }

        public string GetFlux(byte id)
        {
            return fluxDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// There is no range check, so an idFlux above 4 throws IndexOutOfRangeException.
        /// </summary>
        public string GetFluxColor(byte idFlux)
        {
            return Color[idFlux];
        }

        /// <summary>
        /// Categories other than document and basket article get 0 days, which returns the first
        /// working day on or after refDate.
        /// </summary>
        public static DateTime GetJourOuvrable(DateTime refDate, byte idFlux, byte idCategorie)
        {
            int nbDays = GetFluxDays(idFlux, idCategorie);
            return GetJourOuvrable(refDate, nbDays);
        }
        
        public static bool IsWorkingDay(DateTime dtDate)
        {
            var isWorkingDay = true;

            // The fixed holidays use dtDate's year and are entered in calendar order.
            // Array.BinarySearch depends on that order, so a new date must go in its sorted place.
            Array Holiday = Array.CreateInstance(typeof(DateTime), 8);
            Holiday.SetValue(new DateTime(dtDate.Year, 1, 1), 0);
            Holiday.SetValue(new DateTime(dtDate.Year, 5, 1), 1);
            Holiday.SetValue(new DateTime(dtDate.Year, 5, 8), 2);
            Holiday.SetValue(new DateTime(dtDate.Year, 7, 14), 3);
            Holiday.SetValue(new DateTime(dtDate.Year, 8, 15), 4);
            Holiday.SetValue(new DateTime(dtDate.Year, 11, 1), 5);
            Holiday.SetValue(new DateTime(dtDate.Year, 11, 11), 6);
            Holiday.SetValue(new DateTime(dtDate.Year, 12, 25), 7);
            // Comparing against dtDate.Date ignores the time of day; a negative BinarySearch
            // result means the date is not a fixed holiday.
            isWorkingDay = dtDate.DayOfWeek != DayOfWeek.Saturday && dtDate.DayOfWeek != DayOfWeek.Sunday &&
                Array.BinarySearch(Holiday, dtDate.Date) < 0;
            // The movable holidays are computed only for dates that passed the weekend and
            // fixed-holiday checks.
            if (isWorkingDay)
            {
                // https://fr.wikipedia.org/wiki/Calcul_de_la_date_de_P%C3%A2ques
                // Calcul the Pâques date.
                var A = dtDate.Year % 19;
                var B = dtDate.Year / 100;
                var C = (B - B / 4 - (8 * B + 13) / 25 + 19 * A + 15) % 30;
                var E = C - C / 28 * (1 - C / 28 * (29 / (C + 1)) * ((21 - A) / 11));
                var X = (dtDate.Year + dtDate.Year / 4 + E + 2 - B + B / 4) % 7;
                var Y = E - X;
                var Z = 3 + (Y + 40) / 44;
                var K = Y + 28 - 31 * (Z / 4);
                // Z is the month and K the day of the computed Easter date. The dates excluded are
                // 1, 39 and 50 days after it.
                var dtPaques = new DateTime(dtDate.Year, Z, K).AddDays(1);
                var dtAscension = dtPaques.AddDays(38);
                var dtPentecote = dtPaques.AddDays(49);
                isWorkingDay = DateTime.Compare(dtPaques, dtDate.Date) != 0 && DateTime.Compare(dtAscension, dtDate.Date) != 0 && DateTime.Compare(dtPentecote, dtDate.Date) != 0;
            }
            return isWorkingDay;
        }

        /// <summary>
        /// Counts nbDays working days forward. Non-working days are skipped without being counted;
        /// each working day uses one count, and the date moves on only while the count is above
        /// zero. Example with no holidays in the way: from a Saturday with nbDays 1, Saturday and
        /// Sunday are skipped, Monday counts and moves to Tuesday, and Tuesday takes the last count
        /// and is returned. nbDays 0 gives the first working day on or after refDate; a negative
        /// nbDays returns refDate unchanged. The time of day is kept.
        /// </summary>
        public static DateTime GetJourOuvrable(DateTime refDate, int nbDays)
        {
            DateTime JourOuvrable = refDate; 
            while (nbDays >= 0)
            {
                if (!IsWorkingDay(JourOuvrable))
                { 
                    JourOuvrable = JourOuvrable.AddDays(1); 
                }
                else 
                {
                    if (nbDays > 0)
                    {
                        JourOuvrable = JourOuvrable.AddDays(1); 
                    }
                    nbDays--; 
                }
            }
            
            return JourOuvrable;
        }

        /// <summary>
        /// Only the document and basket article categories have offsets. Every other category gets 0 days. A missing (flux,
        /// category) pair also gives 0, through FirstOrDefault. This throws if the static list has
        /// not been loaded.
        /// </summary>
        public static int GetFluxDays(byte idFlux, byte idCategorie)
        {
            if (idCategorie == Const.Lot.Categorie.IdDocument || idCategorie == Const.Lot.Categorie.IdArticlePanier)
                return fluxCategorieList.Where(x => x.Item1 == idFlux && x.Item2 == idCategorie).Select(x => x.Item3).FirstOrDefault();
            else
                return 0;
        }

        public IList<IdLibelle<byte>> EtatList
        {
            get { return etatList; }
        }

        public IList<IdLibelle<byte>> TypeLotDocumentList
        {
            get { return typeLotDocumentList; }
        }

        public IList<IdLibelle<byte>> TypeLotLivreList
        {
            get { return typeLotLivreList; }
        }

        public IList<IdLibelle<byte>> TypeLotArticleList
        {
            get { return typeLotArticleList; }
        }

        public IList<IdLibelle<byte>> TypeLotList
        {
            get { return typeLotList; }
        }

        public string GetPole(short id)
        {
            return poleDictionary.ItemOrDefault(id);
        }

        public IList<IdLibelle<short>> PoleRedacteurList
        {
            get { return poleRedacteurList; }
        }

        public IList<IdLibelle<short>> PoleScanList
        {
            get { return poleScanList; }
        }

        public IList<IdLibelle<short>> PoleSaisieList
        {
            get { return poleSaisieList; }
        }

        public IList<IdLibelle<byte>> FluxList
        {
            get { return fluxList; }
        }

        public static IList<ValueTuple<byte, byte, int>> FluxCategorieList
        {
            get { return fluxCategorieList; }
        }

        public CodeLibelleData<byte> Categorie
        {
            get { return m_Categorie; }
        }

        protected volatile IList<IdLibelle<short>> utilisateurRedacteurList = null;

        /// <summary>
        /// Keyed by int, although the matching list uses short ids.
        /// </summary>
        protected volatile IDictionary<int, string> utilisateurRedacteurListDictionary = null;
        
        public IList<IdLibelle<short>> UtilisateurRedacteurList
        {
            get { return utilisateurRedacteurList; }
        }

        /// <summary>
        /// Returns an empty string when the dictionary is null or empty. Otherwise duplicate ids
        /// are dropped in first-seen order and the labels are joined with " ; ", so ids [3, 5, 3]
        /// give label(3) ; label(5). A null list throws from Distinct.
        /// </summary>
        public string GetUtilisateurRedacteur(List<int?> idUtilisateurRedacteurList)
        {
            if (utilisateurRedacteurListDictionary != null && utilisateurRedacteurListDictionary.Count > 0)
            {
                var stringBuilder = new StringBuilder();
                foreach (var id in idUtilisateurRedacteurList.Distinct())
                {
                    if (stringBuilder.Length > 0)
                        stringBuilder.Append(" ; ");
                    stringBuilder.Append(utilisateurRedacteurListDictionary.ItemOrDefault(id));
                }
                return stringBuilder.ToString();
            }
            return string.Empty;
        }

    }
}
