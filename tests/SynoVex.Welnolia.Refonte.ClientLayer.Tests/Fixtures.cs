/*
 * Supplies client-layer tests with reference data and records. An in-memory IListDataService
 * returns mostly empty tables with a few rows. LoadInstanceData installs an InstanceData built
 * from that service as InstanceData.Instance. Record builds an EnregistrementISBDData whose ids
 * point at those rows. Empty<T> underlies all three: it creates each writable generic collection
 * so that Add calls and enumeration work on a new contract. Code reading InstanceData.Instance
 * needs LoadInstanceData to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using Dc = SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Tests
{
    /// <summary>Reference tables as the list service would send them, and records as the server would build them.</summary>
    internal static class Fixtures
    {
        /// <summary>A contract whose collections are all present and empty.</summary>
        internal static T Empty<T>() where T : new()
        {
            var item = new T();
            // Only settable properties of a generic type are candidates, so array properties are
            // skipped. IEnumerable<T> or Nullable<T> properties match no branch below and stay as
            // the constructor left them.
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanWrite && p.PropertyType.IsGenericType))
            {
                var args = p.PropertyType.GetGenericArguments();
                var def = p.PropertyType.GetGenericTypeDefinition();
                // Each interface or concrete form maps to one concrete collection: an IList<Etat>
                // property gets a new List<Etat>, and an IDictionary<int,string> gets a
                // Dictionary<int,string>.
                Type concrete = def == typeof(ISet<>) || def == typeof(HashSet<>) ? typeof(HashSet<>).MakeGenericType(args)
                    : def == typeof(IDictionary<,>) || def == typeof(Dictionary<,>) ? typeof(Dictionary<,>).MakeGenericType(args)
                    : def == typeof(IList<>) || def == typeof(ICollection<>) || def == typeof(List<>) ? typeof(List<>).MakeGenericType(args) : null;
                if (concrete != null)
                    p.SetValue(item, Activator.CreateInstance(concrete));
            }
            return item;
        }

        /// <summary>
        /// Every collection is empty apart from the rows added below. Their ids match Record (user
        /// 7, completeness level 1, contribution code 1) and LivresHebdoTests (availability 1
        /// labelled Disponible, contribution code 2).
        /// </summary>
        private class ListDataService : IListDataService
        {
            public Dc.Global.TableData GetGlobalTableData()
            {
                var t = Empty<Dc.Global.TableData>();
                t.EtatList.Add(new IdLibelle<Etat>(Etat.Valide, "Validé"));
                t.DeviseAndCodeList.Add(new IdCodeLibelle<int>(1, "EUR", "Euro"));
                return t;
            }
            public Dc.Systeme.TableData GetSystemeTableData()
            {
                var t = Empty<Dc.Systeme.TableData>();
                t.UtilisateurList.Add(new UtilisateurData(7, "JDU", "Jean Dupuis", 1, null));
                return t;
            }
            public Dc.Enregistrement.TableData GetEnregistrementTableData()
            {
                var t = Empty<Dc.Enregistrement.TableData>();
                t.NiveauCompletude.Add(new IdCodeLibelle<byte>(1, "C", "Complet"));
                t.DisponibiliteList.Add(new IdCodeLibelle<byte>(1, "DIS", "Disponible"));
                t.TypeNote.Add(new IdCodeLibelle<TypeNote>(TypeNote.CON, "con", "Contenu"));
                return t;
            }
            public Dc.Auteur.TableData GetAuteurTableData()
            {
                var t = Empty<Dc.Auteur.TableData>();
                t.CodeContributionList.Add(new IdCodeLibelleAbbrev<short>(1, "070", "Auteur", "Aut."));
                t.CodeContributionList.Add(new IdCodeLibelleAbbrev<short>(2, "440", "Illustrateur", "Ill."));
                return t;
            }
            public Dc.DescriptionPhysique.TableData GetDescriptionPhysiqueTableData() => Empty<Dc.DescriptionPhysique.TableData>();
            public Dc.Indexation.TableData GetIndexationTableData() => Empty<Dc.Indexation.TableData>();
            public Dc.Lot.TableData GetLotTableData() => Empty<Dc.Lot.TableData>();
            public Dc.Personne.TableData GetPersonneTableData() => Empty<Dc.Personne.TableData>();
            public Dc.Serie.TableData GetSerieTableData() => Empty<Dc.Serie.TableData>();
            public Dc.Matiere.TableData GetMatiereTableData() => Empty<Dc.Matiere.TableData>();
            public Dc.Oeuvre.TableData GetOeuvreTableData() => Empty<Dc.Oeuvre.TableData>();
            public Dc.ControleAction.TableData GetControleActionTableData() => Empty<Dc.ControleAction.TableData>();
            public Dc.Collectivite.TableData GetCollectiviteTableData() => Empty<Dc.Collectivite.TableData>();
            public Dc.ActeurJuridique.TableData GetActeurJuridiqueTableData() => Empty<Dc.ActeurJuridique.TableData>();
            public Dc.ImportONIX.TableData GetImportONIXTableData() => Empty<Dc.ImportONIX.TableData>();
            public Dc.Congres.TableData GetCongresTableData() => Empty<Dc.Congres.TableData>();
            public Dc.ObvoLio.TableData GetObvoLioTableData() => Empty<Dc.ObvoLio.TableData>();
            public Dc.MoyenDeLiaison.TableData GetMoyenDeLiaisonTableData() => Empty<Dc.MoyenDeLiaison.TableData>();
            public Dc.Societe.TableData GetSocieteTableData() => Empty<Dc.Societe.TableData>();
            public Dc.LivresHebdo.TableData GetLivresHebdoTableData() => Empty<Dc.LivresHebdo.TableData>();
            public Dc.Contact.TableData GetContactTableData() => Empty<Dc.Contact.TableData>();
            public Dc.TitreForme.TableData GetTitreFormeTableData() => Empty<Dc.TitreForme.TableData>();
            public Dc.Commercialisation.TableData GetCommercialisationTableData() => Empty<Dc.Commercialisation.TableData>();
        }

        private static readonly object s_Lock = new object();

        /// <summary>Loads ClientLayer.InstanceData from the tables above, as the list service would at login.</summary>
        internal static void LoadInstanceData()
        {
            // Loads run one at a time even when xUnit runs test classes in parallel, and the new
            // data is fully loaded before it replaces Instance.
            lock (s_Lock)
            {
                var data = new InstanceData();
                data.Load(new ListDataService());
                InstanceData.Instance = data;
            }
        }

        internal static EnregistrementISBDData Record(int id, string titre, string auteur, string marque, string isbn13, short idCodeContribution = 1)
        {
            // Starts from Empty so the collections filled below exist.
            var record = Empty<EnregistrementISBDData>();
            record.IdEnregistrement = id;
            record.NoCalipse = "C" + id;
            record.TitrailleDetails = new TitrailleDetails { Categorie = CategorieEnregistrement.Produit, Significatif = true, TitreCourant = new TitreDetails(titre) };
            // Display, normed and compare forms all come from one string, with the compare form
            // upper-cased. The default contribution code 1 is the one the author table lists.
            record.Auteurs.Add(new EnregistrementData.LocalAuteurData(id, Constants.Auteur.Categorie.IdPersonnePhysique) { FormeAutorite = auteur, FormeNormeeLH = auteur, NormalizedCompareString = auteur.ToUpperInvariant(), IdCodeContribution = idCodeContribution });
            record.Marques.Add(new EnregistrementISBDData.Marque { FormeNormee = marque, FormeLongue = marque, FormeClassement = marque.ToUpperInvariant(), LieuDePublication = "Paris" });
            record.Isbn13s.Add(new EnregistrementISBDData.IsbnEanData { Value = isbn13, Type = "n" });
            // Created by user 7, the one user in the system table.
            record.Creation = QuandQui.ServerCreate(new DateTime(2024, 3, 5), 7);
            record.Etat = Etat.Valide;
            record.IdNiveauCompletude = 1;
            // Thema gets an empty LienThema whose own collections are present.
            record.Thema = Empty<LienThema>();
            return record;
        }
    }
}
