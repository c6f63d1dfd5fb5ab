using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using WeCantSpell.Hunspell;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Users by profile, the caller's settings and saved queries, the spell check and its dictionary.</summary>
    public class SystemeService : ServiceBase, ISystemeService
    {
        /// <summary>The Systeme.Settings code under which each word of the spelling dictionary is kept, one row a word.</summary>
        public const string CodeDictionnaire = Habilitation.DictionnaireOrthographique;

        public IList<IdCodeLibelle<int>> GetUtilisateursPP(string idProfil, short? idPole = null)
        {
            return Run(rdc => DataServices.SystemeDataService.GetUtilisateursPP(idProfil, idPole, rdc));
        }

        /// <summary>The caller's setting under this code, null when there is none.</summary>
        public XmlData LoadUserSetting(string code)
        {
            int id = CustomPrincipal.Current.Id;
            return Run(rdc => rdc.Systeme_UtilisateurSetting.Where(s => s.IdUtilisateur == id && s.Code == code)
                .Select(s => s.Valeur).AsEnumerable().Select(x => new XmlData(x)).SingleOrDefault());
        }

        /// <summary>A user's own setting (window bounds ...): not a catalogue change, saved without history.</summary>
        public void SaveUserSetting(string code, XmlData data)
        {
            int id = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                var setting = rdc.Systeme_UtilisateurSetting.SingleOrDefault(s => s.IdUtilisateur == id && s.Code == code);
                if (setting == null)
                {
                    setting = new Systeme_UtilisateurSetting { IdUtilisateur = id, Code = code };
                    rdc.Systeme_UtilisateurSetting.InsertOnSubmit(setting);
                }
                setting.Valeur = data.Xml;
                rdc.SubmitChangesWithoutHistory();
            });
        }

        /// <summary>The caller's saved queries by rank.</summary>
        public IList<RequeteSauvee> GetQuerList()
        {
            int id = CustomPrincipal.Current.Id;
            return Run(rdc => (IList<RequeteSauvee>)rdc.Systeme_RequeteSauvee.Where(r => r.IdUtilisateur == id).OrderBy(r => r.Rank).ThenBy(r => r.Libelle)
                .Select(r => new RequeteSauvee { Id = r.Id, IdType = r.IdType, QueryName = r.Libelle, DateCreation = r.DateCreation, SearchExpressionText = r.SearchExpressionText })
                .ToList());
        }

        /// <summary>Ranks the caller's queries in the order of the list (from 1), with the names edited in it.</summary>
        public void SaveQuerList(List<RequeteSauvee> queries)
        {
            int id = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                var dbQueries = rdc.Systeme_RequeteSauvee.Where(r => r.IdUtilisateur == id).ToDictionary(r => r.Id);
                int rank = 1;
                foreach (var query in queries)
                {
                    Systeme_RequeteSauvee dbQuery;
                    if (dbQueries.TryGetValue(query.Id, out dbQuery))
                    {
                        dbQuery.Libelle = query.QueryName;
                        dbQuery.Rank = rank;
                    }
                    rank++;
                }
                rdc.SubmitChanges("Systeme.SaveQuerList");
            });
        }

        /// <summary>Saves the query model under a name of the caller's queries of this type, last in rank; replaces it when overwrite.</summary>
        public bool SaveQuery(string queryName, byte idTypeRequeteSauvee, string searchExpressionText, object model, bool overwrite)
        {
            int id = CustomPrincipal.Current.Id;
            return Run(rdc =>
            {
                var mine = rdc.Systeme_RequeteSauvee.Where(r => r.IdUtilisateur == id);
                var dbQuery = mine.SingleOrDefault(r => r.IdType == idTypeRequeteSauvee && r.Libelle == queryName);
                if (dbQuery != null && !overwrite)
                {
                    return false;
                }
                if (dbQuery == null)
                {
                    dbQuery = new Systeme_RequeteSauvee
                    {
                        IdUtilisateur = id,
                        IdType = idTypeRequeteSauvee,
                        Libelle = queryName,
                        Rank = (mine.Max(r => (int?)r.Rank) ?? 0) + 1
                    };
                    rdc.Systeme_RequeteSauvee.InsertOnSubmit(dbQuery);
                }
                dbQuery.DateCreation = rdc.Now;
                dbQuery.SearchExpressionText = searchExpressionText ?? "";
                dbQuery.Requete = Serialize(model);
                rdc.SubmitChanges("Systeme.SaveQuery");
                return true;
            });
        }

        /// <summary>Renames a query, false when another of the caller's queries of its type has the name; rank 0 (the rename dialog's) leaves the rank.</summary>
        public bool UpdateQuery(int idQuery, string queryName, int rank)
        {
            int id = CustomPrincipal.Current.Id;
            return Run(rdc =>
            {
                var dbQuery = rdc.Systeme_RequeteSauvee.Single(r => r.Id == idQuery && r.IdUtilisateur == id);
                if (rdc.Systeme_RequeteSauvee.Any(r => r.IdUtilisateur == id && r.IdType == dbQuery.IdType && r.Libelle == queryName && r.Id != idQuery))
                {
                    return false;
                }
                dbQuery.Libelle = queryName;
                if (rank > 0)
                {
                    dbQuery.Rank = rank;
                }
                rdc.SubmitChanges("Systeme.UpdateQuery");
                return true;
            });
        }

        public void DeleteQuery(int idQuery)
        {
            int id = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                rdc.Systeme_RequeteSauvee.DeleteAllOnSubmit(rdc.Systeme_RequeteSauvee.Where(r => r.Id == idQuery && r.IdUtilisateur == id).ToList());
                rdc.SubmitChanges("Systeme.DeleteQuery");
            });
        }

        public object LoadQuery(int idQuery)
        {
            int id = CustomPrincipal.Current.Id;
            return Deserialize(Run(rdc => rdc.Systeme_RequeteSauvee.Where(r => r.Id == idQuery && r.IdUtilisateur == id).Select(r => r.Requete).Single()).ToArray());
        }

        /// <summary>The French Hunspell dictionary (.dic, its .aff beside it) that the setting DictionnaireOrthographique names, loaded once.</summary>
        private static readonly Lazy<WordList> s_Dictionnaire = new Lazy<WordList>(() => WordList.CreateFromFiles(ConfigurationManager.AppSettings["DictionnaireOrthographique"]));

        private static readonly Regex s_Mot = new Regex(@"\p{L}+(?:['’-]\p{L}+)*");

        public string Spellcheck(string text)
        {
            return Spellcheck(text, s_Dictionnaire.Value, DictionaryWordList());
        }

        /// <summary>
        /// The text's unknown words, neither in the dictionary nor among the users' words, as SpellcheckerEditor reads them:
        /// each error's start and end are offsets into the text (end excluded); its alternatives begin with the word itself,
        /// which the editor skips, then the suggestions, and are left out when there is none.
        /// </summary>
        public static string Spellcheck(string text, WordList dictionnaire, ICollection<string> motsUtilisateurs)
        {
            var mots = new HashSet<string>(motsUtilisateurs, StringComparer.CurrentCultureIgnoreCase);
            var errors = new XElement("errors");
            foreach (Match mot in s_Mot.Matches(text ?? ""))
            {
                if (mots.Contains(mot.Value) || dictionnaire.Check(mot.Value))
                    continue;
                var suggestions = dictionnaire.Suggest(mot.Value).Take(5).ToList();
                errors.Add(new XElement("error", new XAttribute("start", mot.Index), new XAttribute("end", mot.Index + mot.Length), new XAttribute("type", "spell"),
                    new XElement("message", "Mot inconnu du dictionnaire : " + mot.Value),
                    suggestions.Count == 0 ? null : new XElement("alternatives", new[] { mot.Value }.Concat(suggestions).Select(a => new XElement("alternative", a)))));
            }
            return new XElement("result", new XElement("sentences", new XElement("sentence", errors))).ToString(SaveOptions.DisableFormatting);
        }

        public IList<string> DictionaryWordList()
        {
            return Run(rdc => (IList<string>)rdc.Systeme_Settings.Where(s => s.Code == CodeDictionnaire).Select(s => s.Valeur).OrderBy(w => w).ToList());
        }

        /// <summary>Adds the word once.</summary>
        public void AddWordToDictionary(string word)
        {
            CustomPrincipal.DemandRole(Habilitation.DictionnaireOrthographique);
            Run(rdc =>
            {
                if (!rdc.Systeme_Settings.Any(s => s.Code == CodeDictionnaire && s.Valeur == word))
                {
                    rdc.Systeme_Settings.InsertOnSubmit(new Systeme_Settings { Code = CodeDictionnaire, Valeur = word });
                    rdc.SubmitChanges("Systeme.AddWordToDictionary");
                }
            });
        }

        public void RemoveWordToDictionary(string word)
        {
            CustomPrincipal.DemandRole(Habilitation.DictionnaireOrthographique);
            Run(rdc =>
            {
                rdc.Systeme_Settings.DeleteAllOnSubmit(rdc.Systeme_Settings.Where(s => s.Code == CodeDictionnaire && s.Valeur == word).ToList());
                rdc.SubmitChanges("Systeme.RemoveWordToDictionary");
            });
        }

        /// <summary>A query model as it is kept in Systeme.RequeteSauvee.Requete: NetDataContractSerializer, as on the wire.</summary>
        public static byte[] Serialize(object model)
        {
            using (var stream = new MemoryStream())
            {
                new NetDataContractSerializer().WriteObject(stream, model);
                return stream.ToArray();
            }
        }

        public static object Deserialize(byte[] requete)
        {
            using (var stream = new MemoryStream(requete))
            {
                return new NetDataContractSerializer().ReadObject(stream);
            }
        }
    }
}
