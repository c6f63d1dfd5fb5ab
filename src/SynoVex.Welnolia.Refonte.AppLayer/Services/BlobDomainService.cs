/*
 * Reads and updates the identity card of cover elements (blurbs, tables of contents and the three
 * kinds of images) in the catalogue data context, and writes the text of blurbs and tables of
 * contents to the separate blob base. Each Get method loads its row with Single, builds the
 * contract through its ServerCreate factory, then hands off to Fill, which copies the shared
 * columns, resolves file, package, lot and to-do item from the import tables, and builds the
 * linked-record list. Each Update method demands the write role first, sets the category, syncs
 * the EAN links through SetLiens and submits under a named transaction type. For blurbs and tables
 * of contents the text is written afterwards through SetXml, on its own blob connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>
    /// The identity part (signalétique) of each cover element's card: where it came from, its category,
    /// the record EANs it is linked to; the text of blurbs and tables of contents, kept in the blob base.
    /// </summary>
    public class BlobDomainService : ServiceBase, IBlobDomainService
    {
        /// <summary>
        /// Common shape for rows of the three link tables (blurb, table of contents, image), so
        /// Fill can take one IQueryable whatever the element kind.
        /// </summary>
        private class Lien
        {
            public int IdEan { get; set; }
            public string Ean { get; set; }
            public int IdEnregistrement { get; set; }
            public DateTime DateDebut { get; set; }
        }

        /// <summary>
        /// Single throws when no blurb has this id. The text is fetched by IdBlob, the row's key in
        /// the blob base, not by the blurb id.
        /// </summary>
        public ArgumentaireSignalétique GetArgumentaireSignalétique(int idArgumentaire)
        {
            return Run(rdc =>
            {
                var dbBlob = rdc.Blob_Argumentaire.Single(b => b.Id == idArgumentaire);
                var signalétique = ArgumentaireSignalétique.ServerCreate(idArgumentaire);
                signalétique.Xml = DataServices.BlobDataService.GetArgumentaireXmlByIdBlob(dbBlob.IdBlob);
                // The ?. yields null when the blurb has no linked digital copy, and Couverture
                // then returns null instead of throwing.
                signalétique.ImageCopieNumériqueArgumentaire = Couverture(dbBlob.Blob_LienImageArgumentaire?.Blob_Image);
                // The link query is passed still unexecuted; Fill sorts it by EAN and runs it.
                // NbSigne is passed here because only text elements carry a character count.
                return Fill(signalétique, dbBlob, dbBlob.NbSigne, rdc.Enregistrement_Argumentaire.Where(l => l.IdArgumentaire == idArgumentaire)
                    .Select(l => new Lien { IdEan = l.IdEAN, Ean = l.Enregistrement_EAN.EAN, IdEnregistrement = l.Enregistrement_EAN.IdEnregistrement, DateDebut = l.DateDebut }), rdc);
            });
        }

        public void UpdateArgumentaireSignalétique(ArgumentaireSignalétique signalétique)
        {
            // The role check comes before any database access, so a caller without write rights
            // changes nothing.
            CustomPrincipal.DemandRole(Habilitation.ElementsDeCouverture.Ecriture);
            // The lambda returns IdBlob so the text can be addressed in the blob base once the
            // catalogue context is done.
            int idBlob = Run(rdc =>
            {
                var dbBlob = rdc.Blob_Argumentaire.Single(b => b.Id == signalétique.IdArgumentaire);
                dbBlob.IdCategorie = (byte)signalétique.CategorieBlob;
                SetLiens(rdc, dbBlob.Enregistrement_Argumentaire, signalétique, l => l.IdEAN,
                    idEan => new Enregistrement_Argumentaire { IdEAN = idEan, IdArgumentaire = dbBlob.Id }, (l, date) => l.DateDebut = date);
                // The text is written only after this submit returns; if the submit throws, SetXml
                // is never reached.
                rdc.SubmitChanges("Blob.UpdateArgumentaireSignalétique");
                return dbBlob.IdBlob;
            });
            // Single throws if the blob base has no text row for this IdBlob, after the catalogue
            // changes have already been submitted.
            SetXml(dc => dc.Argumentaire_Argumentaire.Single(a => a.Id == idBlob).XmlData = signalétique.Xml);
        }

        public TableDesMatièresSignalétique GetTableDesMatièresSignalétique(int idTableDesMatières)
        {
            return Run(rdc =>
            {
                var dbBlob = rdc.Blob_TableDesMatieres.Single(b => b.Id == idTableDesMatières);
                var signalétique = TableDesMatièresSignalétique.ServerCreate(idTableDesMatières);
                // Same pattern as blurbs: the text is read by IdBlob, the image link is optional,
                // and the character count is passed to Fill.
                signalétique.Xml = DataServices.BlobDataService.GetTableDesMatièresXmlByIdBlob(dbBlob.IdBlob);
                signalétique.ImageCopieNumériqueTableDesMatières = Couverture(dbBlob.Blob_LienImageTableDesMatieres?.Blob_Image);
                return Fill(signalétique, dbBlob, dbBlob.NbSigne, rdc.Enregistrement_TableDesMatieres.Where(l => l.IdTableDesMatieres == idTableDesMatières)
                    .Select(l => new Lien { IdEan = l.IdEAN, Ean = l.Enregistrement_EAN.EAN, IdEnregistrement = l.Enregistrement_EAN.IdEnregistrement, DateDebut = l.DateDebut }), rdc);
            });
        }

        public void UpdateTableDesMatièresSignalétique(TableDesMatièresSignalétique signalétique)
        {
            CustomPrincipal.DemandRole(Habilitation.ElementsDeCouverture.Ecriture);
            int idBlob = Run(rdc =>
            {
                var dbBlob = rdc.Blob_TableDesMatieres.Single(b => b.Id == signalétique.IdTableDesMatières);
                dbBlob.IdCategorie = (byte)signalétique.CategorieBlob;
                SetLiens(rdc, dbBlob.Enregistrement_TableDesMatieres, signalétique, l => l.IdEAN,
                    idEan => new Enregistrement_TableDesMatieres { IdEAN = idEan, IdTableDesMatieres = dbBlob.Id }, (l, date) => l.DateDebut = date);
                rdc.SubmitChanges("Blob.UpdateTableDesMatièresSignalétique");
                return dbBlob.IdBlob;
            });
            // As for blurbs, the text row is found by IdBlob and written outside the catalogue
            // context.
            SetXml(dc => dc.TableDesMatieres_TableDesMatieres.Single(t => t.Id == idBlob).XmlData = signalétique.Xml);
        }

        public CouvertureSignalétique GetCouvertureSignalétique(int idImage)
        {
            // Covers add nothing beyond the shared image fields, so no fill hook is passed.
            return GetImage(idImage, CouvertureSignalétique.ServerCreate, null);
        }

        public void UpdateCouvertureSignalétique(CouvertureSignalétique signalétique)
        {
            UpdateImage(signalétique, "Blob.UpdateCouvertureSignalétique");
        }

        public CopieNumériqueArgumentaireSignalétique GetCopieNumériqueArgumentaireSignalétique(int idImage)
        {
            // Adds the ids of the blurbs this scanned copy is attached to, read through the
            // image's link rows.
            return GetImage(idImage, CopieNumériqueArgumentaireSignalétique.ServerCreate,
                (s, dbImage) => s._IdArgumentaireList = dbImage.Blob_LienImageArgumentaire.Select(l => l.IdArgumentaire).ToList());
        }

        public void UpdateCopieNumériqueArgumentaireSignalétique(CopieNumériqueArgumentaireSignalétique signalétique)
        {
            UpdateImage(signalétique, "Blob.UpdateCopieNumériqueArgumentaireSignalétique");
        }

        public CopieNumériqueTableDesMatièresSignalétique GetCopieNumériqueTableDesMatièresSignalétique(int idImage)
        {
            // Adds the ids of the tables of contents this scanned copy is attached to.
            return GetImage(idImage, CopieNumériqueTableDesMatièresSignalétique.ServerCreate,
                (s, dbImage) => s._IdTableDesMatièresList = dbImage.Blob_LienImageTableDesMatieres.Select(l => l.IdTableDesMatieres).ToList());
        }

        public void UpdateCopieNumériqueTableDesMatièresSignalétique(CopieNumériqueTableDesMatièresSignalétique signalétique)
        {
            UpdateImage(signalétique, "Blob.UpdateCopieNumériqueTableDesMatièresSignalétique");
        }

        /// <summary>
        /// Shared loader for the three image kinds: create is the kind's ServerCreate factory and
        /// fill an optional hook for kind-specific data.
        /// </summary>
        private static T GetImage<T>(int idImage, Func<int, T> create, Action<T, Blob_Image> fill) where T : ImageSignalétique
        {
            return Run(rdc =>
            {
                var dbImage = rdc.Blob_Image.Single(b => b.Id == idImage);
                var signalétique = create(idImage);
                signalétique._Width = dbImage.Width;
                signalétique._Height = dbImage.Height;
                // The hook runs after width and height are set and before Fill, so it sees the
                // dimensions and may read the image's navigation properties.
                fill?.Invoke(signalétique, dbImage);
                // Images have no character count, hence null.
                return Fill(signalétique, dbImage, null, rdc.Enregistrement_Image.Where(l => l.IdImage == idImage)
                    .Select(l => new Lien { IdEan = l.IdEAN, Ean = l.Enregistrement_EAN.EAN, IdEnregistrement = l.Enregistrement_EAN.IdEnregistrement, DateDebut = l.DateDebut }), rdc);
            });
        }

        /// <summary>
        /// Shared by the three image kinds: only the category and the EAN links are written; width,
        /// height and the attached blurb or table ids are not.
        /// </summary>
        private static void UpdateImage(ImageSignalétique signalétique, string typeTransaction)
        {
            CustomPrincipal.DemandRole(Habilitation.ElementsDeCouverture.Ecriture);
            Run(rdc =>
            {
                var dbImage = rdc.Blob_Image.Single(b => b.Id == signalétique.IdImage);
                dbImage.IdCategorie = (byte)signalétique.CategorieBlob;
                SetLiens(rdc, dbImage.Enregistrement_Image, signalétique, l => l.IdEAN,
                    idEan => new Enregistrement_Image { IdEAN = idEan, IdImage = dbImage.Id }, (l, date) => l.DateDebut = date);
                rdc.SubmitChanges(typeTransaction);
            });
        }

        /// <summary>What every kind shows: source (file, package, lot, to-do item), category, size, and the linked records by EAN.</summary>
        private static T Fill<T>(T signalétique, IBlob dbBlob, int? nbSigne, IQueryable<Lien> liens, RefonteDataContext rdc) where T : SignalétiqueBase
        {
            signalétique.CategorieBlob = (CategorieBlob)dbBlob.IdCategorie;
            signalétique._Fournisseur = (Fournisseur)dbBlob.IdFournisseur;
            signalétique._QuandEnvoi = dbBlob.QuandEnvoi;
            signalétique._Ean = dbBlob.Ean;
            signalétique._Size = dbBlob.Size;
            signalétique._NbSigne = nbSigne;
            // The package starts with its stored filename and a null id; it is replaced below when
            // the import file row resolves to a package with an id.
            signalétique._Valise = dbBlob.ValiseFilename == null ? null : new IdLibelle<int?>(null, dbBlob.ValiseFilename);
            signalétique._Fichier = IdLibelle.New(dbBlob.IdFichier, dbBlob.Filename);
            // Without a file id the source stays as stored on the blob row and no import tables
            // are queried.
            if (dbBlob.IdFichier != null)
            {
                // As BlobDataService.FillFichierData does for the blob list.
                var fichier = rdc.ImportsFichiers_Fichier.Where(f => f.Id == dbBlob.IdFichier).Select(f => new
                {
                    f.Id,
                    f.Nom,
                    IdIsu = f.ImportsFichiers_FichierCouvertures.IdIsuLie ?? f.ImportsFichiers_FichierCopiesNumeriques.IdIsuLie ?? f.ImportsFichiers_FichierTextes.IdIsuLie,
                    IdValise = (int?)f.ImportsFichiers_Valise.Id,
                    NomValise = f.ImportsFichiers_Valise.Nom,
                    IdLot = f.ImportsFichiers_Valise.ImportsFichiers_ValiseCouvertures.IdLotLie ?? f.ImportsFichiers_Valise.ImportsFichiers_ValiseCopiesNumeriques.IdLotLie ?? f.ImportsFichiers_Valise.ImportsFichiers_ValiseTextes.IdLotLie
                }).SingleOrDefault();
                // When no import file row matches, the stored file name, package and null Isu and
                // lot are kept.
                if (fichier != null)
                {
                    signalétique._Fichier = new IdLibelle<int?>(fichier.Id, fichier.Nom);
                    signalétique._IdIsu = fichier.IdIsu;
                    signalétique._IdLot = fichier.IdLot;
                    if (fichier.IdValise != null)
                    {
                        signalétique._Valise = new IdLibelle<int?>(fichier.IdValise, fichier.NomValise);
                    }
                }
            }
            // ToList runs the link query before the per-link lookups, so the summary is fetched
            // with the same context, one call per linked EAN, in EAN order.
            signalétique.EnregistrementLiéList = liens.OrderBy(l => l.Ean).ToList().Select(l =>
            {
                EnregistrementSummaryData summary = DataServices.EnregistrementDataService.GetEnregistrementSummaryData(l.IdEnregistrement, rdc);
                return new SignalétiqueBase.EnregistrementLié
                {
                    IdEan = l.IdEan,
                    _Ean = l.Ean,
                    _DateDébut = l.DateDebut,
                    _MarqueList = summary.Marques.Select(m => IdLibelle.New(m.EntiteReference.Id, m.Libelle)).ToList(),
                    _NoCalipse = summary.NoCalipse,
                    _Enregistrement = IdLibelle.New(l.IdEnregistrement, summary.Titraille)
                };
            }).ToList();
            return signalétique;
        }

        private static CouvertureData Couverture(Blob_Image image)
        {
            // Keeps only the id, supplier and send time of the linked image, or null when there is
            // none.
            return image == null ? null : new CouvertureData { Id = image.Id, Fournisseur = (Fournisseur)image.IdFournisseur, QuandEnvoi = image.QuandEnvoi };
        }

        /// <summary>The element's links are the EANs of the list, each with its start date.</summary>
        private static void SetLiens<TLien>(RefonteDataContext rdc, IEnumerable<TLien> dbLiens, SignalétiqueBase signalétique, Func<TLien, int> idEan,
            Func<int, TLien> newLien, Action<TLien, DateTime> setDateDébut) where TLien : class
        {
            // UpdateDbSet pairs the database link rows with the list's items by EAN id (idEan on
            // the row side, IdEan on the item side), and newLien builds rows for EANs not yet
            // linked. The callback copies the item's start date onto the paired row and returns
            // true.
            rdc.UpdateDbSet(dbLiens.ToList(), signalétique.EnregistrementLiéList, idEan, el => el.IdEan, newLien, (lien, el, rank) =>
            {
                setDateDébut(lien, el._DateDébut);
                return true;
            });
        }

        /// <summary>The text of a blurb or table of contents, in the blob base (outside the catalogue's transaction, as BlobDataService reads it).</summary>
        private static void SetXml(Action<RefonteBlobsDataContext> set)
        {
            // The suppress scope is opened first, so the connection and the context below are
            // created inside it and not in whatever transaction wraps the caller.
            using (BlobDataService.NewSuppressTransactionScope())
            using (var cnn = BlobDataService.NewBlobConnection())
            using (var refBlobDc = new RefonteBlobsDataContext(cnn))
            {
                set(refBlobDc);
                // One submit per call; the context, connection and scope are then disposed in
                // reverse order of creation.
                refBlobDc.SubmitChanges();
            }
        }
    }
}
