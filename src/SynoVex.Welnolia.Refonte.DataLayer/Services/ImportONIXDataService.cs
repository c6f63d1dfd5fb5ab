/*
 * Reads stored ONIX import movements and assembles them into display data, including a history of
 * earlier movements for the same numeric EAN. The two Get…ONIXData methods find a movement, either
 * directly by id or through a registration record. They then pick a supplier-specific helper from
 * the file's supplier id, load the data through LoadONIX, and attach the raw XML and the history
 * built by GetHistoriqueXML. LoadUtilityTables fills three code-to-id maps once per instance, and
 * GetONIXProductInfo calls it before passing the file-format map to the helper. The static methods
 * find the online book linked to a registration, falling back to its digital editions, and build
 * browsing data with a configured URL.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ImportONIXDataService : ImportONIXTableData
    {
        /// <summary>
        /// Wraps the state and reject-type lists held by the base table class into a new TableData.
        /// </summary>
        public TableData GetTableData()
        {
            return new TableData { EtatMouvementList = EtatMouvementList, TypeRejetList = TypeRejetList };
        }

        /// <summary>
        /// Returns null when no movement has the id, while SingleOrDefault throws if several match.
        /// Passing withXML as false leaves XML and HistoriqueXML unset and skips the history query,
        /// whose history here is keyed on the movement's EANNumeriqueONIX.
        /// </summary>
        public ONIXData GetMouvementONIXData(int idMouvement, RefonteDataContext rdc, bool withXML = true)
        {
            ImportsFichiers_FichierONIXMouvement mouvONIX = rdc.ImportsFichiers_FichierONIXMouvement.SingleOrDefault(e => e.Id == idMouvement);
            if (mouvONIX == null)
                return null;

            ImportsFichiers_FichierONIX fichONIX = mouvONIX.ImportsFichiers_FichierONIX;
            // The file's supplier id is cast to the Fournisseur enum so the factory can choose the
            // matching helper.
            var helper = ONIXHelper.ONIXHelper.CreateHelper((Fournisseur)fichONIX.ImportsFichiers_Fichier.IdFournisseur);
            var oData = LoadONIX(helper, mouvONIX, fichONIX, rdc);
            if (withXML)
            {
                oData.XML = mouvONIX.XML2.ToString();
                oData.HistoriqueXML = GetHistoriqueXML(mouvONIX.EANNumeriqueONIX, rdc);
            }
            return oData;
        }

        public ONIXData GetEnregistrementONIXData(int idEnregistrement, RefonteDataContext rdc)
        {
            // The movement is reached through the registration's fiche, and the null check covers
            // a fiche with no linked movement.
            ImportsFichiers_FichierONIXMouvement mouvONIX = rdc.Enregistrement_Fiche.SingleOrDefault(e => e.IdEnregistrement == idEnregistrement).ImportsFichiers_FichierONIXMouvement;
            if (mouvONIX == null)
                return null;

            ImportsFichiers_FichierONIX fichONIX = mouvONIX.ImportsFichiers_FichierONIX;
            var helper = ONIXHelper.ONIXHelper.CreateHelper((Fournisseur)fichONIX.ImportsFichiers_Fichier.IdFournisseur);
            var oData = LoadONIX(helper, mouvONIX, fichONIX, rdc);
            oData.XML = mouvONIX.XML2.ToString();
            // The history here is keyed on the movement's EANNumerique value.
            oData.HistoriqueXML = GetHistoriqueXML(mouvONIX.EANNumerique, rdc);
            return oData;
        }

        /// <summary>
        /// These maps stay null until LoadUtilityTables has run.
        /// </summary>
        public Dictionary<string, int> Code2IdLocaliteDictionary { get; private set; }
        public Dictionary<string, int> Code2IdDeviceDictionary { get; private set; }
        public Dictionary<string, short> Code2IdFormatFichierDictionary { get; private set; }

        public void LoadUtilityTables(RefonteDataContext rdc)
        {
            // Only the locality map is tested because all three maps are assigned together in this
            // block. ToDictionary throws if a code appears twice.
            if (Code2IdLocaliteDictionary == null)
            {
                // Only codes with normalisation 0 are kept, so each code maps to a single
                // locality.
                Code2IdLocaliteDictionary =
                    rdc.Global_CodeLocalite.Where(cl => cl.IdNormalisation == 0)
                        .ToDictionary(cl => cl.Code, cl => cl.IdLocalite);

                Code2IdDeviceDictionary = rdc.Global_Devise.ToDictionary(d => d.Code, d => d.Id);

                // Only formats whose EnLigne is false are mapped, keyed by their ONIX code.
                Code2IdFormatFichierDictionary = rdc.DescriptionPhysique_FormatFichier.Where(f => !f.EnLigne).ToDictionary(f => f.CodeONIX, f => f.Id);
            }
        }

        private string GetHistoriqueXML(string eanNumerique, RefonteDataContext rdc)
        {
            // Sorting by descending id makes the later Take(10) keep the ten most recent
            // movements.
            IOrderedQueryable<ImportsFichiers_FichierONIXMouvement> queryMouvONIX = rdc.ImportsFichiers_FichierONIXMouvement.Where(m => m.EANNumerique == eanNumerique).OrderByDescending(m => m.Id);

            // Each row carries the stored XML, the supplier label, the import time and, for each
            // pack link, the sub-product movement's id, import time and XML.
            var queryMouvONIXData = from m in queryMouvONIX
                                          select new
                                          {
                                              m.Id,
                                              XML = m.XML2,
                                              m.QuandTraitement,
                                              Fournisseur = m.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.Systeme_Fournisseur.Libelle,
                                              QuandImport = m.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport,
                                              m.IdEtat,
                                              m.IdTypeRejet,
                                              Packs = m.ImportsFichiers_FichierONIXPack.Select(p => new
                                                    {
                                                        Id = p.IdMouvementSousProductImportsFichiers_FichierONIXMouvement.Id,
                                                        QuandImport = p.IdMouvementSousProductImportsFichiers_FichierONIXMouvement.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport,
                                                        XML = p.IdMouvementSousProductImportsFichiers_FichierONIXMouvement.XML2
                                                    }).ToList()
                                          };

            // Caps the history at ten movements, e.g. fifteen matches yield the newest ten.
            var queryHistONIXData = queryMouvONIXData.Take(10);
            var productsXElement = new XElement("Products");

            foreach (var hist in queryHistONIXData)
            {
                // Builds a new element from the stored XML and then adds attributes to it. Dates
                // are formatted day/month/year with a 24-hour clock.
                var productXElement = new XElement(hist.XML);
                productXElement.Add(new XAttribute("IdMouvement", hist.Id));
                productXElement.Add(new XAttribute("QuandTraitement", hist.QuandTraitement.ToString("dd/MM/yyyy HH:mm:ss")));
                productXElement.Add(new XAttribute("QuandImport", hist.QuandImport.ToString("dd/MM/yyyy HH:mm:ss")));
                productXElement.Add(new XAttribute("Fournisseur", hist.Fournisseur));
                productXElement.Add(new XAttribute("Etat", GetEtatMouvement(hist.IdEtat)));
                // TypeRejet is written only when the movement has a reject type.
                if (hist.IdTypeRejet.HasValue)
                {
                    productXElement.Add(new XAttribute("TypeRejet", GetTypeRejet(hist.IdTypeRejet.Value)));
                }
                // A movement with packs becomes a Pack element holding the movement element
                // followed by its sub-products. For example, two packs give Pack containing the
                // product, then two SousProduct elements; a movement without packs is added
                // directly under Products.
                if (hist.Packs.Count > 0)
                {
                    var packXElement = new XElement("Pack");
                    packXElement.Add(productXElement);

                    foreach (var pack in hist.Packs)
                    {
                        var productPackXElement = new XElement(pack.XML);
                        // Renaming marks the element as a pack component rather than a top-level
                        // product.
                        productPackXElement.Name = "SousProduct";
                        productPackXElement.Add(new XAttribute("IdMouvement", pack.Id));
                        productPackXElement.Add(new XAttribute("QuandImport", pack.QuandImport.ToString("dd/MM/yyyy HH:mm:ss")));
                        packXElement.Add(productPackXElement);
                    }
                    productsXElement.Add(packXElement);
                }
                else
                {
                    productsXElement.Add(productXElement);
                }
            }

            // When nothing matches the EAN, the result is an empty Products element.
            return productsXElement.ToString();
        }

        /// <summary>
        /// Returns the id of the registration's own online book when it has one. Otherwise it looks
        /// at the registrations whose IdEnregistrementPapier points to this one and takes the
        /// online book with the highest file-format id. If neither exists, it returns null.
        /// </summary>
        public static int? GetIdLivreEnLigne(int idEnregistrement, RefonteDataContext rdc)
        {
            var enr = rdc.Enregistrement_Fiche.SingleOrDefault(e => e.IdEnregistrement == idEnregistrement);
            var lel = enr.Enregistrement_LivreEnLigne;
            
            if (lel == null)
            {
                var idsEnrNumerique = rdc.Enregistrement_Fiche.Where(ef => ef.IdEnregistrementPapier == idEnregistrement).Select(ef => ef.IdEnregistrement).ToList();
                if (idsEnrNumerique.Count > 0)
                {
                    // Ordering by descending IdFormatFichier picks, among the digital editions,
                    // the online book with the largest format id.
                    lel =
                        rdc.Enregistrement_LivreEnLigne.Where(l => idsEnrNumerique.Contains(l.IdEnregistrement))
                            .OrderByDescending(l => l.Blob_LivreEnLigne.IdFormatFichier)
                            .FirstOrDefault();
                }
            }
            return lel != null ? lel.IdLivreEnLigne : (int?)null;
        }

        /// <summary>
        /// Returns null when GetIdLivreEnLigne finds no online book. Single throws if no
        /// Blob_LivreEnLigne row has that id.
        /// </summary>
        public static FeuilletageData GetEnregistrementFeuilletageData(int idEnregistrement, RefonteDataContext rdc)
        {
            var idLivreEnLigne = GetIdLivreEnLigne(idEnregistrement, rdc);
            if (!idLivreEnLigne.HasValue)
                return null;

            Blob_LivreEnLigne livreEnLigne = rdc.Blob_LivreEnLigne.Single(l => l.Id == idLivreEnLigne.Value);
            
            var feuilletage = new FeuilletageData(livreEnLigne.Id)
                              {
                                  QuandCreation = livreEnLigne.QuandCreation,
                                  QuandMiseAJour = livreEnLigne.QuandMiseAJour,
                                  Statut = livreEnLigne.Status,
                                  IdFournisseur = (Fournisseur)(int)livreEnLigne.IdFournisseur.Value,
                                  IdFormatFichier = livreEnLigne.IdFormatFichier.Value,
                              };

            // The URL is the BOWUrl app setting followed by the online book id. If the setting is
            // missing, the null concatenates as empty and the URL is just the id.
            var bowUrl = ConfigurationManager.AppSettings["BOWUrl"];
            feuilletage.Url = bowUrl + livreEnLigne.Id;
            return feuilletage;

        }

        /// <summary>
        /// Loads the lookup maps first, because the helper needs the file-format map to resolve
        /// ONIX format codes.
        /// </summary>
        public ONIXProductInfo GetONIXProductInfo(ONIXHelper.ONIXHelper helper, ImportsFichiers_FichierONIXMouvement mouvement, RefonteDataContext rdc)
        {
            LoadUtilityTables(rdc);
            return helper.LoadONIXProductInfo(mouvement.XML2, Code2IdFormatFichierDictionary);
        }
    }
}
