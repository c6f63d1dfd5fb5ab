/*
 * Defines the per-supplier strategy for importing ONIX catalogue files. A static factory maps a
 * supplier value to its concrete helper subclass and records the supplier on it. The abstract
 * members cover the import steps: reading file-level info from the ONIX root, reading per-product
 * info from product elements, validating a movement, listing sub-product references and preview
 * links, building the full ONIXData, and scoring its completeness as a byte. Lookup dictionaries
 * and the data context are passed in by the caller rather than held by the helper.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
        using System;
        using System.Collections.Generic;
        using System.Xml.Linq;
        using System.Xml.Schema;

        using SynoVex.Welnolia.Refonte.Constants.Systeme;
        using SynoVex.Welnolia.Refonte.DataLayer.Linq;
        using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;

        public abstract class ONIXHelper
        {
                /// <summary>
                /// Returns null for any supplier without a case here, so callers must check the
                /// result. IdFournisseur can be set in the initializers because this static method
                /// is inside the class that declares the private setter.
                /// </summary>
                public static ONIXHelper CreateHelper(Fournisseur idFournisseur)
                {
                        switch (idFournisseur)
                        {
                                case Fournisseur.Hachette: return new HachetteHelper { IdFournisseur = idFournisseur };
                                case Fournisseur.Izibook: return new IzibookHelper { IdFournisseur = idFournisseur };
                                case Fournisseur.Eden: return new EdenHelper { IdFournisseur = idFournisseur };
                                case Fournisseur.PeterLang: return new PeterLangHelper { IdFournisseur = idFournisseur };
                                case Fournisseur.DilicomImmateriel: return new DilicomImmaterielHelper { IdFournisseur = idFournisseur };
                                case Fournisseur.DilicomIzneo: return new DilicomIzneoHelper { IdFournisseur = idFournisseur };
								case Fournisseur.DilicomHarmatheque: return new DilicomHarmathequeHelper { IdFournisseur = idFournisseur };
						        case Fournisseur.DilicomEditis: return new DilicomEditisHelper { IdFournisseur = idFournisseur };
                                case Fournisseur.PNBDilicom: return new PNBDilicomHelper { IdFournisseur = idFournisseur };
                                case Fournisseur.PNBEden: return new PNBEdenHelper { IdFournisseur = idFournisseur };
                                case Fournisseur.PNBNumilog: return new PNBNumilogHelper { IdFournisseur = idFournisseur };
                                case Fournisseur.PNBImmateriel: return new PNBImmaterielHelper { IdFournisseur = idFournisseur };
                                case Fournisseur.DilicomOdileJacob: return new DilicomOdileJacobHelper { IdFournisseur = idFournisseur };
                                default: return null;
                        }
                }

                /// <summary>
                /// Subclasses cannot reach the private setter, so a helper built directly rather
                /// than through CreateHelper keeps the enum's default value.
                /// </summary>
                public Fournisseur IdFournisseur { get; private set; }

                public abstract ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc);
                /// <summary>
                /// The dictionary maps file format codes to their Int16 ids.
                /// </summary>
                public abstract ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, Int16> code2IdFormatFichierDictionary);
                public abstract Boolean ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo);
                public abstract List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement);
                public abstract List<string> GetFeuilletageLinks(XElement xProduct);
                /// <summary>
                /// Builds the full product data from the main movement together with its
                /// sub-product movements. The three dictionaries turn format, locality and device
                /// codes into database ids.
                /// </summary>
                public abstract ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement, List<ImportsFichiers_FichierONIXMouvement> sousProduct, ImportsFichiers_FichierONIX fichier, Dictionary<string, Int16> code2IdFormatFichierDictionary, Dictionary<string, int> code2IdLocaliteDictionary, Dictionary<string, int> code2IdDeviceDictionary, RefonteDataContext rdc);
                public abstract byte TestCompletude(ONIXData onixData);

                public abstract TitreAuteurs LoadTitreAuteurs(XElement xProduct);

                /// <summary>
                /// The default returns null, meaning the supplier has no extra export data.
                /// Subclasses override this to supply it, so callers must handle null.
                /// </summary>
                public virtual ExtraExportData GetExtraExportData(XElement xProduct)
                {
                        return null;
                }
        }
}
