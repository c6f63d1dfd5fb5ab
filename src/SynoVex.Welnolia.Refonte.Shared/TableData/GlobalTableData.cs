/*
 * Serves lookup tables of labels (civilités, devises, états, langues, localités, statuts and
 * others) and formats prices, VAT rates and person names for display. An abstract base declares
 * each table as a protected volatile field, usually a list paired with an id-to-label dictionary
 * or a LibelleData, and never assigns them, so a derived class must fill them before any getter
 * runs. Single lookups go through the dictionaries, dropdown lists through the lists, and the
 * *SortedIds and *ByRang methods return ids in the stored list order. One XML reader turns an "l"
 * element of "i" children into language ids.
 */
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Utility;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    /// <summary>
    /// Every method reads these fields and none writes them, so the contents and order of each
    /// table are set entirely by the derived class.
    /// </summary>
    public abstract class GlobalTableData
    {
        #region champs

        /// <summary>
        /// Volatile makes each read fetch the current reference, so a derived class can replace a
        /// whole table by assigning a new collection and readers pick it up without locking.
        /// </summary>
        protected volatile LibelleData<CategorieBlob> m_CategorieBlobData = null;
        protected volatile LibelleData<TypeBlob> m_TypeBlobData = null;
        protected volatile IList<IdLibelle<byte>> civiliteList;
        protected volatile IDictionary<byte, string> civiliteDictionary;

        /// <summary>
        /// Unlike the other tables, each entry carries a code besides its label, which lets the
        /// same dictionary answer both GetDevise (label) and GetDeviseCode (code).
        /// </summary>
        protected volatile IList<IdCodeLibelle<int>> deviseAndCodeList;
        protected volatile IDictionary<int, IdCodeLibelle<int>> deviseAndCodeDictionary;

        protected volatile LibelleData<Etat> etatData;
        protected volatile IList<IdLibelle<short>> langueList;
        protected volatile IDictionary<short, string> langueDictionary;

        protected volatile IList<IdLibelle<int>> localiteList;
        protected volatile IDictionary<int, string> localiteDictionary;

        protected volatile IList<IdLibelle<int>> nationaliteList;
        protected volatile IDictionary<int, string> nationaliteDictionary;
        protected volatile IList<IdLibelle<byte>> niveauLiaisonObvoLioList;
        protected volatile IDictionary<byte, string> niveauLiaisonObvoLioDictionary;

        protected volatile IList<IdLibelle<short>> prixLitteraireList;
        protected volatile IDictionary<short, string> prixLitteraireDictionary;

        protected volatile IList<IdLibelle<byte>> prixLitteraireCodeList;
        protected volatile IDictionary<byte, string> prixLitteraireCodeDictionary;

        protected volatile IList<IdLibelle<byte>> rapprochementList;
        protected volatile IDictionary<byte, string> rapprochementDictionary;

        protected volatile IList<IdLibelle<byte>> sexeList;
        protected volatile IDictionary<byte, string> sexeDictionary;

        protected volatile IList<IdLibelle<byte>> sourceList;
        protected volatile IDictionary<byte, string> sourceDictionary;

        protected volatile LibelleData<Statut> statutData;

        protected volatile IList<IdLibelle<byte>> typeEntiteList;
        protected volatile IDictionary<byte, string> typeEntiteDictionary;
        protected volatile IList<IdLibelle<byte>> fournisseurList;
        protected volatile IDictionary<byte, string> fournisseurDictionary;
        protected volatile IList<IdLibelle<byte>> extensionsList;
        protected volatile IDictionary<byte, string> extensionsListDictionary;

        #endregion

        #region Civilite

        public string GetCivilite(byte id)
        {
            return civiliteDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// The *If variants pass an extra 0 to the lookup helper, which the plain variants such as
        /// GetCivilite do not; ConstructPersonName relies on this one.
        /// </summary>
        public string GetCiviliteIf(byte id)
        {
            return civiliteDictionary.ItemOrDefaultIf(id, (byte)0);
        }

        /// <summary>
        /// Returns the result of GetListWithEmptyLibelle rather than civiliteList itself, so
        /// callers can supply the text for the empty choice.
        /// </summary>
        public IList<IdLibelle<byte>> GetCiviliteList(string emptyLibelle)
        {
            return civiliteList.GetListWithEmptyLibelle(emptyLibelle);
        }

        public byte[] GetCiviliteSortedIds()
        {
            // Nothing is sorted here: ids come out in the order the derived class stored the list,
            // and an empty list gives an empty array.
            return civiliteList.Select(x => x.Id).ToArray();
        }

        #endregion

        #region Devise

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so only the exact code "EUR" maps to the
        /// euro sign; "eur", "USD" or null come back unchanged.
        /// </summary>
        public static string DeviseSymbol(string deviseCode)
        {
            // https://fr.wikipedia.org/wiki/Euro
            if (deviseCode == "EUR")
                return "€";

            return deviseCode;
        }

        public string GetDevise(int id)
        {
            return deviseAndCodeDictionary.LibelleOrDefault(id);
        }

        /// <summary>
        /// The nullable overload hands the possibly empty id straight to LibelleOrDefault instead
        /// of unwrapping it here.
        /// </summary>
        public string GetDevise(int? id)
        {
            return deviseAndCodeDictionary.LibelleOrDefault(id);
        }

        /// <summary>
        /// Utiliser DeviseSymbol pour l'affichage des montants dans l'interface utilisateur (ex: $, £, €).
        /// </summary>
        public string GetDeviseCode(int? id)
        {
            return deviseAndCodeDictionary.CodeOrDefault(id);
        }

        public int[] GetDeviseSortedIds()
        {
            // Same order rule as the other *SortedIds methods: the stored list order, with no
            // sorting applied.
            return deviseAndCodeList.Select(x => x.Id).ToArray();
        }

        /// <summary>
        /// Utilié pour l'affichage.
        /// </summary>
        public string ToDisplayPrix(decimal prix, int idDevise)
        {
            // Appends the currency code from GetDeviseCode, not the symbol from DeviseSymbol, so a
            // price in euros ends with "EUR" rather than "€".
            return ToDisplayPrix(prix, GetDeviseCode(idDevise));
        }

        /// <summary>
        /// Utilié pour l'affichage.
        /// </summary>
        public static string ToDisplayPrix(decimal prix)
        {
            // The "0.00" pattern always gives exactly two decimals: 12.5 becomes 12 and 50 joined
            // by the French culture's decimal separator, and 3 becomes 3 and 00.
            return prix.ToString("0.00", FrenchCulture.CultureInfo);
        }

        /// <summary>
        /// Utilié pour l'affichage.
        /// </summary>
        public static string ToDisplayPrix(decimal prix, string codeDevise)
        {
            // If codeDevise is null, string concatenation treats it as empty, so the result ends
            // with the trailing space.
            return ToDisplayPrix(prix) + " " + codeDevise;
        }

        /// <summary>
        /// Utilié pour l'affichage.
        /// </summary>
        public static string ToDisplayTva(decimal tva)
        {
            // The value is printed as given and not multiplied by 100 (unlike the "%" format
            // specifier), so 5.5 is shown as 5 and 50 joined by the separator, followed by " %".
            return tva.ToString("0.00", FrenchCulture.CultureInfo) + " %";
        }

        #endregion

        #region Etat

        public string GetEtat(Etat etat)
        {
            return etatData.GetLibelle(etat);
        }

        /// <summary>
        /// Retourne le libellé de l'état.
        /// Attention, pour l'état Propose, retourne "En cours de rédaction" au lieu de "En cours".
        /// </summary>
        public string GetEtat(Etat etat, bool forEnregistrement)
        {
            // Only the save context changes the wording, and only for Propose. Every other state,
            // and Propose outside saving, use the stored label.
            if (forEnregistrement && etat == Etat.Propose)
                return "En cours de rédaction";

            return GetEtat(etat);
        }

        public string GetEtat(Etat? etat)
        {
            // A missing état gives an empty string, so LibelleData is only ever asked about a real
            // value.
            if (!etat.HasValue) return "";
            return etatData.GetLibelle(etat.Value);
        }

        public IList<IdLibelle<Etat>> GetEtatList(string emptyLibelle)
        {
            return etatData.GetListWithEmptyLibelle(emptyLibelle);
        }

        public byte[] GetIdsEtatByRang()
        {
            // Projects every entry of the état list, in stored order, to its byte id through
            // GetId.
            return etatData.List.Select(x => x.Id.GetId()).ToArray();
        }

        public Etat[] GetEtatByRang()
        {
            // Unlike GetIdsEtatByRang, the order here comes from LibelleData.GetIdsByRang rather
            // than from a projection written in this method.
            return etatData.GetIdsByRang();
        }

        #endregion

        #region Langue

        public string GetLangue(short id)
        {
            return langueDictionary.ItemOrDefault(id);
        }

        public string IdLanguesXmlToString(XElement idLangues)
        {
            // Passes false so that a null element yields a null list rather than an empty one
            // before the ids are turned into labels through langueDictionary.
            return IdLanguesXmlToListString(idLangues, false).IdsToString(langueDictionary);
        }

        /// <summary>
        /// The three values of emptyListForNull act differently: true (the default) gives an empty
        /// list for both a null element and an element with no "i" children; false gives null for
        /// both; null gives null for a null element but an empty list for a childless one.
        /// </summary>
        public List<short> IdLanguesXmlToListString(XElement xml, bool? emptyListForNull = true)
        {
            if (xml == null)
            {
                if (!emptyListForNull.HasValue || !emptyListForNull.Value)
                    return null;
                return new List<short>();
            }

            // XName.ToString includes any namespace in braces, so only an element named "l" with
            // no namespace is accepted; any other root throws.
            if (xml.Name.ToString() != "l")
                throw new InvalidOperationException(string.Format("Unknown IdLangue root element \"{0}\"", xml.Name.ToString()));

            var result = new List<short>();
            // Elements reads only direct children named "i", so nested or differently named
            // children are ignored; for example <l><i>3</i><i>7</i></l> gives the list 3, 7.
            foreach (var idLangueXml in xml.Elements("i"))
            {
                // short.Parse throws on text that is not a whole number or falls outside the short
                // range (for example "40000"), so one bad child aborts the whole read.
                var id = short.Parse(idLangueXml.Value);
                result.Add(id);
            }

            // Only an explicit false turns an empty result into null; with true or null the empty
            // list is returned.
            if (result.Count == 0 && (emptyListForNull.HasValue && !emptyListForNull.Value))
                return null;

            return result;
        }

        public string GetLangue(short? id)
        {
            return langueDictionary.ItemOrDefault(id);
        }

        public IList<IdLibelle<short>> GetLangueList(string emptyLibelle)
        {
            return langueList.GetListWithEmptyLibelle(emptyLibelle);

        }

        public string IdLanguesToString(ICollection<short> idLangues)
        {
            return idLangues.IdsToString(langueDictionary);
        }

        public string IdLanguesToString(ICollection<short> idLangues, int max)
        {
            return idLangues.IdsToString(langueDictionary, max);
        }

        public IList<string> IdLanguesToStrings(ICollection<short> idLangues)
        {
            return idLangues.IdsToStrings(langueDictionary);
        }

        public short[] GetLangueSortedIds()
        {
            return langueList.Select(x => x.Id).ToArray();
        }

        #endregion

        #region Localité

        public string GetLocalite(int id)
        {
            return localiteDictionary.ItemOrDefault(id);
        }

        public string GetLocalite(int? id)
        {
            return localiteDictionary.ItemOrDefault(id);
        }

        public string GetLocaliteIf(int id)
        {
            // Passes 0 as the extra argument to ItemOrDefaultIf, like the other *If getters.
            return localiteDictionary.ItemOrDefaultIf(id, 0);
        }

        public string GetLocaliteIf(int? id)
        {
            return localiteDictionary.ItemOrDefaultIf(id, 0);
        }

        public int[] GetLocaliteSortedIds()
        {
            return localiteList.Select(x => x.Id).ToArray();
        }

        public IList<IdLibelle<int>> GetLocaliteList()
        {
            // Unlike the other list getters, this hands back the field itself with no empty entry
            // added.
            return localiteList;
        }

        #endregion

        #region Nationalité

        public IList<IdLibelle<int>> GetNationaliteList(string emptyLibelle)
        {
            return nationaliteList.GetListWithEmptyLibelle(emptyLibelle);
        }

        public string IdNationalitesToString(ICollection<int> idNationalites)
        {
            return idNationalites.IdsToString(nationaliteDictionary);
        }

        #endregion

        #region NiveauLiaisonObvoLio

        public string GetNiveauLiaisonObvoLio(byte id)
        {
            return niveauLiaisonObvoLioDictionary.ItemOrDefault(id);
        }

        public IList<IdLibelle<byte>> GetNiveauLiaisonObvoLioList(string emptyLibelle)
        {
            return niveauLiaisonObvoLioList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #region PrixLitteraire

        public string GetPrixLitteraire(short? id)
        {
            return prixLitteraireDictionary.ItemOrDefault(id);
        }

        public IList<IdLibelle<short>> GetPrixLitteraireList(string emptyLibelle)
        {
            return prixLitteraireList.GetListWithEmptyLibelle(emptyLibelle);
        }

        public string IdPrixLitterairesToString(ICollection<short> idPrixLitteraires, int max)
        {
            return idPrixLitteraires.IdsToString(prixLitteraireDictionary, max);
        }

        public short[] GetPrixLitteraireSortedIds()
        {
            return prixLitteraireList.Select(x => x.Id).ToArray();
        }

        #endregion

        #region PrixLitteraireCode

        public string GetPrixLitteraireCodeIf(byte? id)
        {
            // The nullable byte id goes straight to ItemOrDefaultIf together with a byte 0, so
            // both must share the byte key type of the dictionary.
            return prixLitteraireCodeDictionary.ItemOrDefaultIf(id, (byte)0);
        }

        public IList<IdLibelle<byte>> GetPrixLitteraireCodeList(string emptyLibelle)
        {
            return prixLitteraireCodeList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #region Rapprochement

        public string GetRapprochement(byte id)
        {
            return rapprochementDictionary.ItemOrDefault(id);
        }

        public IList<IdLibelle<byte>> GetRapprochementList(string emptyLibelle)
        {
            return rapprochementList.GetListWithEmptyLibelle(emptyLibelle);
        }

        public byte[] GetRapprochementSortedIds()
        {
            return rapprochementList.Select(x => x.Id).ToArray();
        }

        #endregion

        #region Sexe

        public string GetSexe(byte id)
        {
            return sexeDictionary.ItemOrDefault(id);
        }

        public string GetSexeIf(byte id)
        {
            return sexeDictionary.ItemOrDefaultIf(id, (byte)0);
        }

        public IList<IdLibelle<byte>> GetSexeList(string emptyLibelle)
        {
            return sexeList.GetListWithEmptyLibelle(emptyLibelle);
        }

        public byte[] GetSexeSortedIds()
        {
            return sexeList.Select(x => x.Id).ToArray();
        }

        #endregion

        #region Source

        public string GetSource(byte id)
        {
            return sourceDictionary.ItemOrDefault(id);
        }

        public IList<IdLibelle<byte>> GetSourceList(string emptyLibelle)
        {
            return sourceList.GetListWithEmptyLibelle(emptyLibelle);
        }

        public byte[] GetSourceSortedIds()
        {
            return sourceList.Select(x => x.Id).ToArray();
        }

        public string GetSource(Source source)
        {
            return GetSource(source.GetId());
        }

        public Source[] GetSourceByRang()
        {
            // Casting a byte to an enum never fails, so an id with no matching Source member still
            // appears in the array as a plain number.
            return sourceList.Select(x => (Source)x.Id).ToArray();
        }
        #endregion

        #region Statut

        public string GetStatut(Statut statut)
        {
            return statutData.GetLibelle(statut);
        }

        public string GetStatutIf(Statut statut)
        {
            // default(Statut) is the zero value of the enum, the same value the byte-based *If
            // getters pass as 0.
            return statutData.GetLibelleIf(statut, default(Statut));
        }

        public byte[] GetIdsStatutByRang()
        {
            return statutData.List.Select(x => x.Id.GetId()).ToArray();
        }

        public string GetStatut(byte id)
        {
            // Casts the raw byte to Statut without a range check, so any byte value reaches
            // LibelleData.GetLibelle.
            return GetStatut((Statut)id);
        }

        public string GetStatut(byte? id)
        {
            // A missing statut gives an empty string, as GetEtat(Etat?) does, instead of casting a
            // null value.
            if (!id.HasValue)
                return "";
            return GetStatut(id.Value);
        }

        public string GetStatutIf(byte id)
        {
            return GetStatutIf((Statut)id);
        }

        public Statut[] GetStatutByRang()
        {
            return statutData.List.Select(x => x.Id).ToArray();
        }
        #endregion

        #region TypeEntite

        public string GetTypeEntite(byte id)
        {
            // Uses the dictionary indexer instead of ItemOrDefault, so by the IDictionary contract
            // an id absent from the table throws KeyNotFoundException instead of returning a
            // fallback.
            return typeEntiteDictionary[id];
        }

        public IList<IdLibelle<byte>> GetTypeEntiteList(string emptyLibelle)
        {
            return typeEntiteList.GetListWithEmptyLibelle(emptyLibelle);
        }
        #endregion

        #region Fournisseurs

        public string GetFournisseur(byte id)
        {
            return fournisseurDictionary.ItemOrDefault(id);
        }

        public IList<IdLibelle<byte>> GetFournisseurList(string emptyLibelle)
        {
            return fournisseurList.GetListWithEmptyLibelle(emptyLibelle);
        }

        public byte[] GetFournisseurSortedIds()
        {
            return fournisseurList.Select(x => x.Id).ToArray();
        }

        public string GetFournisseur(Fournisseur fournisseur)
        {
            return GetFournisseur(fournisseur.GetId());
        }

        public Fournisseur[] GetFournisseurByRang()
        {
            // As in GetSourceByRang, each byte id is cast to the enum in stored list order whether
            // or not a matching Fournisseur member exists.
            return fournisseurList.Select(x => (Fournisseur)x.Id).ToArray();
        }
        #endregion

        #region ConstructPersonName

        public string ConstructPersonName(byte idCivilite, string prenom, string nom)
        {
            // Goes through GetCiviliteIf, so the civilité is looked up with the zero-id argument
            // before FrenchCulture assembles it with the first and last names.
            return FrenchCulture.ConstructPersonName(GetCiviliteIf(idCivilite), prenom, nom);
        }
        #endregion

        #region Property

        /// <summary>
        /// Each property returns the field reference itself, so callers see the same instance the
        /// lookup methods use and any change they make to it is visible to those methods.
        /// </summary>
        public LibelleData<SynoVex.Welnolia.Refonte.Constants.Blob.CategorieBlob> CategorieBlobData
        {
            get { return m_CategorieBlobData; }
        }

        public LibelleData<SynoVex.Welnolia.Refonte.Constants.Blob.TypeBlob> TypeBlobData
        {
            get { return m_TypeBlobData; }
        }

        public IList<IdLibelle<byte>> CiviliteList
        {
            get { return civiliteList; }
        }

        public IList<IdCodeLibelle<int>> DeviseAndCodeList
        {
            get { return deviseAndCodeList; }
        }

        public LibelleData<Etat> EtatData
        {
            get { return etatData; }
        }

        public IList<IdLibelle<short>> LangueList
        {
            get { return langueList; }
        }

        public IDictionary<short, string> LangueDictionary
        {
            get { return langueDictionary; }
        }

        public IList<IdLibelle<int>> LocaliteList
        {
            get { return localiteList; }
        }

        public IList<IdLibelle<int>> NationaliteList
        {
            get { return nationaliteList; }
        }

        public IList<IdLibelle<byte>> NiveauLiaisonObvoLioList
        {
            get { return niveauLiaisonObvoLioList; }
        }

        public IList<IdLibelle<short>> PrixLitteraireList
        {
            get { return prixLitteraireList; }
        }

        public IList<IdLibelle<byte>> PrixLitteraireCodeList
        {
            get { return prixLitteraireCodeList; }
        }

        public IList<IdLibelle<byte>> RapprochementList
        {
            get { return rapprochementList; }
        }

        public IList<IdLibelle<byte>> SexeList
        {
            get { return sexeList; }
        }

        public IList<IdLibelle<byte>> SourceList
        {
            get { return sourceList; }
        }

        public LibelleData<Statut> StatutData
        {
            get { return statutData; }
        }

        public IList<IdLibelle<byte>> TypeEntiteList
        {
            get { return typeEntiteList; }
        }

        public IList<IdLibelle<byte>> FournisseurList
        {
            get { return fournisseurList; }
        }
        public IList<IdLibelle<byte>> ExtensionsList
        {
            get { return extensionsList; }
        }
        #endregion
    }
}
