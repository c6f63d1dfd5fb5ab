/*
 * Cross-checks the Id/code pairs defined in the data layer against the rows actually stored in the
 * database's lookup tables, one table at a time. VerifyDb first runs VerifyDbConstants, then opens
 * a non-tracking context on the given connection. For each lookup table it builds two dictionaries
 * keyed by Id, one from the in-code definitions and one from the table's rows, and hands both,
 * with the table name, to TestAllIdCode or TestSubsetIdCode. Between the Matiere table checks it
 * also asserts, without reading the database, that several groups of Matiere_BlockGestion
 * constants share one value. All steps run in sequence inside one static call, so an exception
 * from any step ends the run.
 */
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using System;
using System.Data.Common;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer
{
    public partial class DataServices
    {
        #region VerifyDB

        /// <summary>
        /// Meant as developer tool assessing data layer coherence and consistency, with the data in database.
        /// Founding point is the merciless test of lookup tables effective IdCode / Code pairs against those known
        /// in this data layer.
        /// </summary>
        /// <param name="dbConnection">Pointer to the database to be tested</param>
        public static void VerifyDb( DbConnection dbConnection ) {
            // If VerifyDbConstants throws, no context is created and no table is queried, so
            // constant-only problems surface before any database work.
            VerifyDbConstants();
            // The context wraps the caller's connection. Nothing in this method opens, closes or
            // disposes the connection or the context, so the caller keeps ownership of both.
            var refonteCtx = new RefonteDataContext( dbConnection );
            // Every table below is only read into dictionaries and never written, so change
            // tracking is switched off here, before the first query runs.
            refonteCtx.ObjectTrackingEnabled = false;

            // ToDictionary runs the query at once, reads the whole table and throws if an Id
            // repeats. The generic argument must match the key type of both dictionaries (short
            // here); the known side is built the same way from the static All collection.
            TestAllIdCode<short>( "Auteur_BlockGestion", Auteur_BlockGestion.All.ToDictionary( c => c.Id, c => c.Code ), refonteCtx.Auteur_BlockGestion.ToDictionary( c => c.Id, c => c.Code), true);
            // Known pairs come from several kinds of source across this list: static All
            // collections, GetKnownIdCodePairs methods on Constants or Linq types, dictionaries on
            // the Constants.Extensions classes, and KnownIdCodePairs. Each must have the same key
            // type as the database side.
            TestAllIdCode<byte>( "Auteur_Categorie", Constants.Auteur.Categorie.GetKnownIdCodePairs(), refonteCtx.Auteur_Categorie.ToDictionary( a => a.Id, a => a.Code ), true );
            // Some tables go to TestSubsetIdCode instead of TestAllIdCode, and only TestAllIdCode
            // calls carry a fourth boolean argument. Moving a table from one helper to the other
            // changes which check it gets, so keep the choice when editing a line.
            TestSubsetIdCode<short>( "Auteur_CodeContribution", Constants.Auteur.CodeContribution.GetKnownIdCodePairs(), refonteCtx.Auteur_CodeContribution.ToDictionary( a => a.Id, a => a.Code ) );
            TestAllIdCode<byte>( "Auteur_RoleContribution", Constants.Extensions.AuteurExtensions.RoleContributionDict, refonteCtx.Auteur_RoleContribution.ToDictionary( c => c.Id, c => c.Code ), true );
            // The database Id is cast to CategorieBlob so both dictionaries share one key type. A
            // numeric cast to an enum never fails, so a database Id with no named enum member
            // still becomes a key and reaches the comparison.
            TestAllIdCode<Constants.Blob.CategorieBlob>( "Blob_CategorieBlob", Constants.Extensions.BlobExtensions.CategorieBlobDict, refonteCtx.Blob_CategorieBlob.ToDictionary( c => (Constants.Blob.CategorieBlob)c.Id, c => c.CodeInterne ), true );
            // Some tables expose the compared value as CodeInterne rather than Code. The lambda
            // must name the column that the in-code dictionary mirrors, or every pair will look
            // different.
            TestAllIdCode<byte>( "Blob_TypeBlob", Constants.Extensions.BlobExtensions.TypeBlobDict, refonteCtx.Blob_TypeBlob.ToDictionary( c => c.Id, c => c.CodeInterne ), true );
            TestAllIdCode<byte>( "Cache_Statut", Constants.Cache.Statut.GetKnownIdCodePairs(), refonteCtx.Cache_Statut.ToDictionary( sh => sh.Id, sh => sh.Code ), true );
            TestAllIdCode<short>( "Collectivite_BlockGestion", Collectivite_BlockGestion.All.ToDictionary( c => c.Id, c => c.Code ), refonteCtx.Collectivite_BlockGestion.ToDictionary(c => c.Id, c => c.Code), true);
            TestSubsetIdCode<byte>( "Collectivite_Genre", Constants.Collectivite.Genre.GetKnownIdCodePairs(), refonteCtx.Collectivite_Genre.ToDictionary( c => c.Id, c => c.Code ) );
            TestSubsetIdCode<byte>( "Collectivite_TypeQualificatif", Constants.Collectivite.TypeQualificatif.GetKnownIdCodePairs(), refonteCtx.Collectivite_TypeQualificatif.ToDictionary( c => c.Id, c => c.Code ) );
            // Code is the compared column here, as in most tables whose known pairs come from a
            // GetKnownIdCodePairs method.
            TestAllIdCode<byte>( "Commercialisation_Type", Constants.Commercialisation.Type.GetKnownIdCodePairs(), refonteCtx.Commercialisation_Type.ToDictionary( c => c.Id, c => c.Code ), true );
            TestAllIdCode<short>( "Congres_BlockGestion", Congres_BlockGestion.All.ToDictionary( c => c.Id, c => c.Code ), refonteCtx.Congres_BlockGestion.ToDictionary(c => c.Id, c => c.Code ), true );
            TestSubsetIdCode<byte>( "Congres_Genre", Constants.Congres.Genre.GetKnownIdCodePairs(), refonteCtx.Congres_Genre.ToDictionary( c => c.Id, c => c.Code ) );
            TestSubsetIdCode<byte>( "Congres_TypeQualificatif", Constants.Congres.TypeQualificatif.GetKnownIdCodePairs(), refonteCtx.Congres_TypeQualificatif.ToDictionary( c => c.Id, c => c.Code ) );
            // The known side is a ready-made dictionary from KnownIdCodePairs rather than one
            // built inline, the same source used later for the Oeuvre, Societe and TitreForme
            // BlockGestion tables.
            TestAllIdCode<short>( "Contact_BlockGestion", KnownIdCodePairs.Contact_BlockGestionDict, refonteCtx.Contact_BlockGestion.ToDictionary( c => c.Id, c => c.Code ), true );
            TestSubsetIdCode<short>( "Contact_Fonction", Constants.Contact.Fonction.GetKnownIdCodePairs(), refonteCtx.Contact_Fonction.ToDictionary( c => c.Id, c => c.CodeInterne ) );
            TestSubsetIdCode<short>( "Contact_Role", Constants.Contact.Role.GetKnownIdCodePairs(), refonteCtx.Contact_Role.ToDictionary( c => c.Id, c => c.CodeInterne ) );
            TestSubsetIdCode<short>( "Contact_TypeLienContact", Constants.Contact.TypeLienContact.GetKnownIdCodePairs(), refonteCtx.Contact_TypeLienContact.ToDictionary( c => c.Id, c => c.CodeInterne ) );
            TestSubsetIdCode<short>( "DescriptionPhysique_Categorie", Constants.DescriptionPhysique.Categorie.GetKnownIdCodePairs(), refonteCtx.DescriptionPhysique_Categorie.ToDictionary( c => c.Id, c => c.Code ) );
            // The Linq prefix picks the entity type's static GetKnownIdCodePairs, while the
            // database side reads the context table of the same name, so both sides of this check
            // depend on the entity layer.
            TestAllIdCode<short>( "Enregistrement_BlockGestion", Linq.Enregistrement_BlockGestion.GetKnownIdCodePairs(), refonteCtx.Enregistrement_BlockGestion.ToDictionary( s => s.Id, s => s.Code ), true );
            TestAllIdCode<byte>( "Enregistrement_ClasseEvenement", Constants.Extensions.EnregistrementExtensions.ClasseEvenementDict, refonteCtx.Enregistrement_ClasseEvenement.ToDictionary( s => s.Id, s => s.CodeInterne ), true );
            // Same enum-keyed pattern as Blob_CategorieBlob: the Id column is cast to
            // Disponibilite, and the known dictionary must be keyed by that same enum type.
            TestAllIdCode<Constants.Enregistrement.Disponibilite>( "Enregistrement_Disponibilite", Constants.Extensions.EnregistrementExtensions.DisponibiliteDict, refonteCtx.Enregistrement_Disponibilite.ToDictionary( s => (Constants.Enregistrement.Disponibilite)s.Id, s => s.CodeInterne ), true );
            TestAllIdCode<byte>( "Enregistrement_TypeElement", Constants.Extensions.EnregistrementExtensions.TypeElementDict, refonteCtx.Enregistrement_TypeElement.ToDictionary( s => s.Id, s => s.CodeInterne ), true );
            // Rows whose CodeInterne starts with a dash are dropped from the database side before
            // the dictionary is built, so they are never compared against TypeEvenementDict. Every
            // other row of the table is still read.
            TestAllIdCode<byte>( "Enregistrement_TypeEvenement", Constants.Extensions.EnregistrementExtensions.TypeEvenementDict, refonteCtx.Enregistrement_TypeEvenement.Where(x => x.CodeInterne[0] != '-').ToDictionary( s => s.Id, s => s.CodeInterne ), true );
            TestAllIdCode<byte>( "Enregistrement_TypeFichier", Constants.Extensions.EnregistrementExtensions.TypeFichierDict, refonteCtx.Enregistrement_TypeFichier.ToDictionary( s => s.Id, s => s.CodeInterne ), true );
            TestAllIdCode<byte>( "Enregistrement_TypeNote", Constants.Extensions.EnregistrementExtensions.TypeNoteDict, refonteCtx.Enregistrement_TypeNote.ToDictionary( s => s.Id, s => s.Code ), true );
            TestAllIdCode<byte>( "Enregistrement_NiveauCompletude", Constants.Enregistrement.NiveauCompletude.GetKnownIdCodePairs(), refonteCtx.Enregistrement_NiveauCompletude.ToDictionary( s => s.Id, s => s.CodeInterne ), true );
            // Each Export_TypeChangement table casts its Id to its own enum from Constants.Export
            // and pairs it with the matching dictionary on ExportExtensions. All nine use
            // CodeInterne as the compared value.
            TestAllIdCode<Constants.Export.TypeChangementActeurJuridique>( "Export_TypeChangementActeurJuridique", Constants.Extensions.ExportExtensions.TypeChangementActeurJuridiqueDict, refonteCtx.Export_TypeChangementActeurJuridique.ToDictionary( s => (Constants.Export.TypeChangementActeurJuridique)s.Id, s => s.CodeInterne ), true );
            TestAllIdCode<Constants.Export.TypeChangementAuteur>( "Export_TypeChangementAuteur", Constants.Extensions.ExportExtensions.TypeChangementAuteurDict, refonteCtx.Export_TypeChangementAuteur.ToDictionary( s => (Constants.Export.TypeChangementAuteur)s.Id, s => s.CodeInterne ), true );
            // The string label and the context property use the unaccented table name, while the
            // enum and dictionary names keep the accent; the label only identifies the table in
            // the check.
            TestAllIdCode<Constants.Export.TypeChangementDépartementCommercial>( "Export_TypeChangementDepartementCommercial", Constants.Extensions.ExportExtensions.TypeChangementDépartementCommercialDict, refonteCtx.Export_TypeChangementDepartementCommercial.ToDictionary( s => (Constants.Export.TypeChangementDépartementCommercial)s.Id, s => s.CodeInterne ), true );
            TestAllIdCode<Constants.Export.TypeChangementDépartementEditorial>( "Export_TypeChangementDepartementEditorial", Constants.Extensions.ExportExtensions.TypeChangementDépartementEditorialDict, refonteCtx.Export_TypeChangementDepartementEditorial.ToDictionary( s => (Constants.Export.TypeChangementDépartementEditorial)s.Id, s => s.CodeInterne ), true );
            TestAllIdCode<Constants.Export.TypeChangementEnregistrement>( "Export_TypeChangementEnregistrement", Constants.Extensions.ExportExtensions.TypeChangementEnregistrementDict, refonteCtx.Export_TypeChangementEnregistrement.ToDictionary( s => (Constants.Export.TypeChangementEnregistrement)s.Id, s => s.CodeInterne ), true );
            TestAllIdCode<Constants.Export.TypeChangementMarque>( "Export_TypeChangementMarque", Constants.Extensions.ExportExtensions.TypeChangementMarqueDict, refonteCtx.Export_TypeChangementMarque.ToDictionary( s => (Constants.Export.TypeChangementMarque)s.Id, s => s.CodeInterne ), true );
            TestAllIdCode<Constants.Export.TypeChangementMatière>( "Export_TypeChangementMatiere", Constants.Extensions.ExportExtensions.TypeChangementMatièreDict, refonteCtx.Export_TypeChangementMatiere.ToDictionary( s => (Constants.Export.TypeChangementMatière)s.Id, s => s.CodeInterne ), true );
            TestAllIdCode<Constants.Export.TypeChangementŒuvre>( "Export_TypeChangementOeuvre", Constants.Extensions.ExportExtensions.TypeChangementŒuvreDict, refonteCtx.Export_TypeChangementOeuvre.ToDictionary( s => (Constants.Export.TypeChangementŒuvre)s.Id, s => s.CodeInterne ), true );
            TestAllIdCode<Constants.Export.TypeChangementSérie>( "Export_TypeChangementSerie", Constants.Extensions.ExportExtensions.TypeChangementSérieDict, refonteCtx.Export_TypeChangementSerie.ToDictionary( s => (Constants.Export.TypeChangementSérie)s.Id, s => s.CodeInterne ), true );
            // Civilite compares CodeInterne and uses the subset helper, unlike the Global tables
            // below that mostly use TestAllIdCode.
            TestSubsetIdCode<byte>( "Global_Civilite", Constants.Global.Civilite.GetKnownIdCodePairs(), refonteCtx.Global_Civilite.ToDictionary( c => c.Id, c => c.CodeInterne ) );
            TestAllIdCode<byte>( "Global_Etat", Constants.Extensions.GlobalExtensions.EtatDict, refonteCtx.Global_Etat.ToDictionary( c => c.Id, c => c.CodeInterne ), true );
            TestSubsetIdCode<short>( "Global_Langue", Constants.Global.Langue.GetKnownIdCodePairs(), refonteCtx.Global_Langue.ToDictionary( m => m.Id, m => m.Code ) );
            // Localite uses int keys. The generic argument follows the Id column's type, which is
            // byte, short or int across this list, or an enum where the Id is cast.
            TestSubsetIdCode<int>( "Global_Localite", Constants.Global.Localite.GetKnownIdCodePairs(), refonteCtx.Global_Localite.ToDictionary( m => m.Id, m => m.Code ) );
            TestAllIdCode<byte>( "Global_NiveauLiaisonObvoLio", Constants.Extensions.GlobalExtensions.NiveauLiaisonObvoLioDict, refonteCtx.Global_NiveauLiaisonObvoLio.ToDictionary( m => m.Id, m => m.CodeInterne ), true );
            // Normalisation, Sexe, TypeEntite, TypeForme and TypeLocalite take their known pairs
            // from GetKnownIdCodePairs and compare the Code column.
            TestAllIdCode<byte>( "Global_Normalisation", Constants.Global.Normalisation.GetKnownIdCodePairs(), refonteCtx.Global_Normalisation.ToDictionary( m => m.Id, m => m.Code ), true );
            TestAllIdCode<byte>( "Global_Sexe", Constants.Global.Sexe.GetKnownIdCodePairs(), refonteCtx.Global_Sexe.ToDictionary( m => m.Id, m => m.Code ), true );
            TestAllIdCode<byte>( "Global_Source", Constants.Extensions.GlobalExtensions.SourceDict, refonteCtx.Global_Source.ToDictionary( m => m.Id, m => m.CodeInterne ), true );
            TestAllIdCode<byte>( "Global_Statut", Constants.Extensions.GlobalExtensions.StatutDict, refonteCtx.Global_Statut.ToDictionary( m => m.Id, m => m.CodeInterne ), true );
            TestAllIdCode<byte>( "Global_TypeEntite", Constants.Global.TypeEntite.GetKnownIdCodePairs(), refonteCtx.Global_TypeEntite.ToDictionary( m => m.Id, m => m.Code ), true );
            TestAllIdCode<byte>( "Global_TypeForme", Constants.Global.TypeForme.GetKnownIdCodePairs(), refonteCtx.Global_TypeForme.ToDictionary( m => m.Id, m => m.Code ), true );
            TestAllIdCode<byte>( "Global_TypeLocalite", Constants.Global.TypeLocalite.GetKnownIdCodePairs(), refonteCtx.Global_TypeLocalite.ToDictionary( m => m.Id, m => m.Code ), true );
            // FeuilletageEtat is the only ImportsFichiers table checked here.
            TestAllIdCode<byte>( "ImportsFichiers_FeuilletageEtat", Constants.ImportsFichiers.FeuilletageEtat.GetKnownIdCodePairs(), refonteCtx.ImportsFichiers_FeuilletageEtat.ToDictionary( m => m.Id, m => m.Code ), true );
            // The Indexation tables Theme, Genre, Public and CLIL all use int keys and the subset
            // helper.
            TestSubsetIdCode<int>( "Indexation_Theme", Constants.Indexation.Theme.GetKnownIdCodePairs(), refonteCtx.Indexation_Theme.ToDictionary( m => m.Id, m => m.Code ) );
            TestSubsetIdCode<int>( "Indexation_Genre", Constants.Indexation.Genre.GetKnownIdCodePairs(), refonteCtx.Indexation_Genre.ToDictionary( m => m.Id, m => m.Code ) );
            TestSubsetIdCode<int>( "Indexation_Public", Constants.Indexation.Public.GetKnownIdCodePairs(), refonteCtx.Indexation_Public.ToDictionary( m => m.Id, m => m.Code ) );
            // DeweyLH is keyed by short and compares the Indice column, not a code column, against
            // the known pairs.
            TestSubsetIdCode<short>( "Indexation_DeweyLH", Constants.Indexation.DeweyLH.GetKnownIdCodePairs(), refonteCtx.Indexation_DeweyLH.ToDictionary( m => m.Id, m => m.Indice ) );
            TestSubsetIdCode<int>( "Indexation_CLIL", Constants.Indexation.CLIL.GetKnownIdCodePairs(), refonteCtx.Indexation_CLIL.ToDictionary( m => m.Id, m => m.Code ) );
            // TypeRubrique compares CodeInterne against a dictionary on LivresHebdoExtensions.
            TestAllIdCode<byte>( "LivresHebdo_TypeRubrique", Constants.Extensions.LivresHebdoExtensions.TypeRubriqueDict, refonteCtx.LivresHebdo_TypeRubrique.ToDictionary( m => m.Id, m => m.CodeInterne ), true );
            TestAllIdCode<short>( "Lot_BlockGestion", Linq.Lot_BlockGestion.All.ToDictionary( c => c.Id, c => c.Code ), refonteCtx.Lot_BlockGestion.ToDictionary( s => s.Id, s => s.Code ), true );
            // Both Lucene tables cast the Id to their enum, and unlike the Export tables they
            // compare the Code column rather than CodeInterne.
            TestAllIdCode<Constants.Lucene.TypeChangement>( "Lucene_TypeChangement", Constants.Extensions.LuceneExtensions.TypeChangementDict, refonteCtx.Lucene_TypeChangement.ToDictionary( m => (Constants.Lucene.TypeChangement)m.Id, m => m.Code ), true );
            TestAllIdCode<Constants.Lucene.TypeChangementAuteur>( "Lucene_TypeChangementAuteur", Constants.Extensions.LuceneExtensions.TypeChangementAuteurDict, refonteCtx.Lucene_TypeChangementAuteur.ToDictionary( m => (Constants.Lucene.TypeChangementAuteur)m.Id, m => m.Code ), true );
            // The seven Matiere BlockGestion tables are compared here, before the
            // constant-equality guards below, so their table checks always run even when those
            // constants disagree.
            TestAllIdCode<short>( "Matiere_AutoriteBlockGestion", Linq.Matiere_AutoriteBlockGestion.GetKnownIdCodePairs(), refonteCtx.Matiere_AutoriteBlockGestion.ToDictionary( ft => ft.Id, ft => ft.Code ), true );
            TestAllIdCode<short>( "Matiere_ChronologiqueBlockGestion", Linq.Matiere_ChronologiqueBlockGestion.GetKnownIdCodePairs(), refonteCtx.Matiere_ChronologiqueBlockGestion.ToDictionary( s => s.Id, s => s.Code ), true );
            TestAllIdCode<short>( "Matiere_GeographiqueBlockGestion", Linq.Matiere_GeographiqueBlockGestion.GetKnownIdCodePairs(), refonteCtx.Matiere_GeographiqueBlockGestion.ToDictionary( s => s.Id, s => s.Code ), true );
            TestAllIdCode<short>( "Matiere_NomCommunBlockGestion", Linq.Matiere_NomCommunBlockGestion.GetKnownIdCodePairs(), refonteCtx.Matiere_NomCommunBlockGestion.ToDictionary( sh => sh.Id, sh => sh.Code ), true );
            TestAllIdCode<short>( "Matiere_GenreFormeBlockGestion", Linq.Matiere_GenreFormeBlockGestion.GetKnownIdCodePairs(), refonteCtx.Matiere_GenreFormeBlockGestion.ToDictionary( ft => ft.Id, ft => ft.Code ), true );
            TestAllIdCode<short>( "Matiere_OeuvreBlockGestion", Linq.Matiere_OeuvreBlockGestion.GetKnownIdCodePairs(), refonteCtx.Matiere_OeuvreBlockGestion.ToDictionary( ft => ft.Id, ft => ft.Code ), true );
            TestAllIdCode<short>( "Matiere_SerieBlockGestion", Linq.Matiere_SerieBlockGestion.GetKnownIdCodePairs(), refonteCtx.Matiere_SerieBlockGestion.ToDictionary( ft => ft.Id, ft => ft.Code ), true );
            #region Matiere Value Tests
            // Each group holds the same role in five Matiere block families. Any returns true as
            // soon as one member differs from the first entry, which serves as the reference. For
            // example, if Id_Signaletique_Oeuvre held a different value from
            // Id_Signaletique_Géographique, the run would stop here with
            // InvalidOperationException. None of these four guards reads a table.
            if( new short[] { Linq.Matiere_BlockGestion.Id_Signaletique_Géographique, Linq.Matiere_BlockGestion.Id_Signaletique_NomCommun, Linq.Matiere_BlockGestion.Id_Signaletique_Oeuvre, Linq.Matiere_BlockGestion.Id_Signaletique_Série, Linq.Matiere_BlockGestion.Id_Signaletique_Autorité }.Any( id => id != Linq.Matiere_BlockGestion.Id_Signaletique_Géographique ) )
                throw new InvalidOperationException( "Some of the Matiere BlockGestion signaletique constants no longer match" );

            // The forme group includes the GenreForme and Chronologique members but no
            // Géographique or Autorité member, and every entry must equal Id_Forme_NomCommun.
            if( new short[] { Linq.Matiere_BlockGestion.Id_Forme_NomCommun, Linq.Matiere_BlockGestion.Id_Forme_GenreForme, Linq.Matiere_BlockGestion.Id_Forme_Oeuvre, Linq.Matiere_BlockGestion.Id_Forme_Série, Linq.Matiere_BlockGestion.Id_Forme_Chronologique }.Any( id => id != Linq.Matiere_BlockGestion.Id_Forme_NomCommun ) )
                throw new InvalidOperationException( "Some of the Matiere BlockGestion formes constants no longer match" );

            // The five ObvoLio thesaurus Ids, covering NomCommun, GenreForme, Oeuvre, Série and
            // Autorité, must all equal Id_ObvoLioThesaurus_NomCommun.
            if( new short[] { Linq.Matiere_BlockGestion.Id_ObvoLioThesaurus_NomCommun, Linq.Matiere_BlockGestion.Id_ObvoLioThesaurus_GenreForme, Linq.Matiere_BlockGestion.Id_ObvoLioThesaurus_Oeuvre, Linq.Matiere_BlockGestion.Id_ObvoLioThesaurus_Série, Linq.Matiere_BlockGestion.Id_ObvoLioThesaurus_Autorité }.Any( id => id != Linq.Matiere_BlockGestion.Id_ObvoLioThesaurus_NomCommun ) )
                throw new InvalidOperationException( "Some of the Matiere BlockGestion ObvoLio constants no longer match" );

            // This is the last guard in the group. If it throws, no lookup table after this point
            // is checked.
            if( new short[] { Linq.Matiere_BlockGestion.Id_Gestion_NomCommun, Linq.Matiere_BlockGestion.Id_Gestion_GenreForme, Linq.Matiere_BlockGestion.Id_Gestion_Oeuvre, Linq.Matiere_BlockGestion.Id_Gestion_Série, Linq.Matiere_BlockGestion.Id_Gestion_Autorité }.Any( id => id != Linq.Matiere_BlockGestion.Id_Gestion_NomCommun ) )
                throw new InvalidOperationException( "Some of the Matiere BlockGestion gestion constants no longer match" );
            #endregion
            // Table checks resume with Matiere_Categorie. They are reached only when all four
            // constant groups above agreed.
            TestAllIdCode<byte>( "Matiere_Categorie", Constants.Matiere.Categorie.GetKnownIdCodePairs(), refonteCtx.Matiere_Categorie.ToDictionary( ft => ft.Id, ft => ft.Code ), true );
            // The four MoyenDeLiaison tables are keyed by short, compare Code, and all use the
            // subset helper.
            TestSubsetIdCode<short>( "MoyenDeLiaison_TypeAdresse", Constants.MoyenDeLiaison.TypeAdresse.GetKnownIdCodePairs(), refonteCtx.MoyenDeLiaison_TypeAdresse.ToDictionary( m => m.Id, m => m.Code ) );
            TestSubsetIdCode<short>( "MoyenDeLiaison_TypeService", Constants.MoyenDeLiaison.TypeService.GetKnownIdCodePairs(), refonteCtx.MoyenDeLiaison_TypeService.ToDictionary( m => m.Id, m => m.Code ) );
            TestSubsetIdCode<short>( "MoyenDeLiaison_TypeTelecoordonnee", Constants.MoyenDeLiaison.TypeTelecoordonnee.GetKnownIdCodePairs(), refonteCtx.MoyenDeLiaison_TypeTelecoordonnee.ToDictionary( m => m.Id, m => m.Code ) );
            TestSubsetIdCode<short>( "MoyenDeLiaison_TypeVoie", Constants.MoyenDeLiaison.TypeVoie.GetKnownIdCodePairs(), refonteCtx.MoyenDeLiaison_TypeVoie.ToDictionary( m => m.Id, m => m.Code ) );
            // Oeuvre_BlockGestion takes its known pairs from KnownIdCodePairs, while
            // Oeuvre_Categorie and Oeuvre_Type below cast their Id to enums from Constants.Oeuvre.
            TestAllIdCode<short>( "Oeuvre_BlockGestion", KnownIdCodePairs.Oeuvre_BlockGestionDict, refonteCtx.Oeuvre_BlockGestion.ToDictionary( s => s.Id, s => s.Code ), true );
            TestAllIdCode<Constants.Oeuvre.CatégorieEnum>( "Oeuvre_Categorie", Constants.Extensions.OeuvreExtensions.CatégorieEnumDict, refonteCtx.Oeuvre_Categorie.ToDictionary( m => (Constants.Oeuvre.CatégorieEnum)m.Id, m => m.Code ), true );
            TestSubsetIdCode<short>( "Oeuvre_Genre", Constants.Oeuvre.Genre.GetKnownIdCodePairs(), refonteCtx.Oeuvre_Genre.ToDictionary( m => m.Id, m => m.CodeInterne ) );
            TestAllIdCode<Constants.Oeuvre.TypeEnum>( "Oeuvre_Type", Constants.Extensions.OeuvreExtensions.TypeEnumDict, refonteCtx.Oeuvre_Type.ToDictionary( m => (Constants.Oeuvre.TypeEnum)m.Id, m => m.Code ), true );
            // Personne_BlockGestion, like the Auteur, Collectivite, Congres and Lot BlockGestion
            // tables, builds its known side from a static All collection.
            TestAllIdCode<short>( "Personne_BlockGestion", Linq.Personne_BlockGestion.All.ToDictionary( m => m.Id, m => m.Code ), refonteCtx.Personne_BlockGestion.ToDictionary( m => m.Id, m => m.Code ), true );
            TestSubsetIdCode<byte>( "Personne_TypeNom", Constants.Personne.TypeNom.GetKnownIdCodePairs(), refonteCtx.Personne_TypeNom.ToDictionary( m => m.Id, m => m.Code ) );
            TestSubsetIdCode<byte>( "Personne_TypeQualificatif", Constants.Personne.TypeQualificatif.GetKnownIdCodePairs(), refonteCtx.Personne_TypeQualificatif.ToDictionary( m => m.Id, m => m.Code ) );
            TestAllIdCode<byte>( "Produit_TypeResultat", Constants.Produit.TypeResultat.GetKnownIdCodePairs(), refonteCtx.Produit_TypeResultat.ToDictionary( z => z.Id, z => z.CodeInterne ), true );
            // Serie_BlockGestion also builds from an All collection but goes to TestSubsetIdCode,
            // whereas every other BlockGestion table built this way goes to TestAllIdCode.
            TestSubsetIdCode<short>( "Serie_BlockGestion", Linq.Serie_BlockGestion.All.ToDictionary( c => c.Id, c => c.Code ), refonteCtx.Serie_BlockGestion.ToDictionary( c => c.Id, c => c.Code ) );
            TestSubsetIdCode<byte>( "Serie_Categorie", Constants.Serie.Categorie.GetKnownIdCodePairs(), refonteCtx.Serie_Categorie.ToDictionary( c => c.Id, c => c.CodeInterne ) );
            // Serie_TypeLiaison pairs a Constants.Extensions dictionary with the subset helper, as
            // do Societe_ActiviteEdition, Societe_ActivitePrincipale and Societe_Produit below.
            TestSubsetIdCode<short>( "Serie_TypeLiaison", Constants.Extensions.SerieExtensions.TypeLiaisonDict, refonteCtx.Serie_TypeLiaison.ToDictionary( c => c.Id, c => c.Code ) );
            TestAllIdCode<short>( "Societe_ActiviteDepartementCommercial", Constants.Extensions.SocieteExtensions.ActiviteDepartementCommercialDict, refonteCtx.Societe_ActiviteDepartementCommercial.ToDictionary( sh => sh.Id, sh => sh.Code ), true );
            TestSubsetIdCode<short>( "Societe_ActiviteEdition", Constants.Extensions.SocieteExtensions.ActiviteEditionDict, refonteCtx.Societe_ActiviteEdition.ToDictionary( s => s.Id, s => s.Code ) );
            TestSubsetIdCode<short>( "Societe_ActivitePrincipale", Constants.Extensions.SocieteExtensions.ActivitePrincipaleDict, refonteCtx.Societe_ActivitePrincipale.ToDictionary( m => m.Id, m => m.Code ) );
            // The four Societe BlockGestion tables all take ready-made dictionaries from
            // KnownIdCodePairs and compare the Code column.
            TestAllIdCode<short>( "Societe_BlockGestionActeurJuridique", KnownIdCodePairs.Societe_BlockGestionActeurJuridiqueDict, refonteCtx.Societe_BlockGestionActeurJuridique.ToDictionary( sh => sh.Id, sh => sh.Code ), true );
            TestAllIdCode<short>( "Societe_BlockGestionDepartementCommercial", KnownIdCodePairs.Societe_BlockGestionDepartementCommercialDict, refonteCtx.Societe_BlockGestionDepartementCommercial.ToDictionary( s => s.Id, s => s.Code ), true );
            TestAllIdCode<short>( "Societe_BlockGestionDepartementEditorial", KnownIdCodePairs.Societe_BlockGestionDepartementEditorialDict, refonteCtx.Societe_BlockGestionDepartementEditorial.ToDictionary( s => s.Id, s => s.Code ), true );
            TestAllIdCode<short>( "Societe_BlockGestionMarque", KnownIdCodePairs.Societe_BlockGestionMarqueDict, refonteCtx.Societe_BlockGestionMarque.ToDictionary( s => s.Id, s => s.Code ), true );
            // CategorieJuridique uses byte keys and TestAllIdCode, while FormeJuridique below uses
            // short keys and the subset helper.
            TestAllIdCode<byte>( "Societe_CategorieJuridique", Constants.Societe.CategorieJuridique.GetKnownIdCodePairs(), refonteCtx.Societe_CategorieJuridique.ToDictionary( c => c.Id, c => c.Code ), true );
            TestSubsetIdCode<short>( "Societe_FormeJuridique", Constants.Societe.FormeJuridique.GetKnownIdCodePairs(), refonteCtx.Societe_FormeJuridique.ToDictionary( c => c.Id, c => c.Code ) );
            TestSubsetIdCode<short>( "Societe_Produit", Constants.Extensions.SocieteExtensions.ProduitDict, refonteCtx.Societe_Produit.ToDictionary( c => c.Id, c => c.CodeInterne ) );
            TestAllIdCode<byte>( "Societe_TypeAnnonceurLH", Constants.Extensions.SocieteExtensions.TypeAnnonceurLHDict, refonteCtx.Societe_TypeAnnonceurLH.ToDictionary( c => c.Id, c => c.CodeInterne ), true );
            TestSubsetIdCode<short>( "Societe_TypeIdentifiantNational", Constants.Societe.TypeIdentifiantNational.GetKnownIdCodePairs(), refonteCtx.Societe_TypeIdentifiantNational.ToDictionary( m => m.Id, m => m.Code ) );
            TestAllIdCode<byte>( "Societe_TypeLibelle", Constants.Societe.TypeLibelle.GetKnownIdCodePairs(), refonteCtx.Societe_TypeLibelle.ToDictionary( m => m.Id, m => m.Code ), true );
            // The Systeme tables mix sources: Fournisseur uses a dictionary on SystemeExtensions,
            // and the others use GetKnownIdCodePairs.
            TestAllIdCode<byte>( "Systeme_Fournisseur", Constants.Extensions.SystemeExtensions.FournisseurDict, refonteCtx.Systeme_Fournisseur.ToDictionary( m => m.Id, m => m.CodeInterne ), true );
            TestSubsetIdCode<short>( "Systeme_TypeControleAction", Constants.Systeme.TypeControleAction.GetKnownIdCodePairs(), refonteCtx.Systeme_TypeControleAction.ToDictionary( m => m.Id, m => m.CodeInterne ) );
            TestAllIdCode<byte>( "Systeme_TypePole", Constants.Systeme.TypePole.GetKnownIdCodePairs(), refonteCtx.Systeme_TypePole.ToDictionary( sn => sn.Id, sn => sn.CodeInterne ), true );
            TestAllIdCode<byte>( "Systeme_TypeUtilisateur", Constants.Systeme.TypeUtilisateur.GetKnownIdCodePairs(), refonteCtx.Systeme_TypeUtilisateur.ToDictionary( m => m.Id, m => m.CodeInterne ), true );
            // This is the only TestAllIdCode call with false as its last argument, and the only
            // table whose compared value is Libelle rather than a code column.
            TestAllIdCode<byte>( "Systeme_TypeRequeteSauvee", Constants.Systeme.TypeRequeteSauvee.GetKnownIdCodePairs(), refonteCtx.Systeme_TypeRequeteSauvee.ToDictionary( s => s.Id, s => s.Libelle ), false );
            TestAllIdCode<byte>( "TitreForme_Categorie", Constants.Extensions.TitreFormeExtensions.CategorieDict, refonteCtx.TitreForme_Categorie.ToDictionary( m => m.Id, m => m.CodeInterne ), true );
            // The two TitreForme BlockGestion tables compare CodeInterne, while every other
            // BlockGestion table in this list compares Code.
            TestAllIdCode<short>( "TitreForme_BlockGestionExposition", KnownIdCodePairs.TitreForme_BlockGestionExpositionDict, refonteCtx.TitreForme_BlockGestionExposition.ToDictionary( sh => sh.Id, sh => sh.CodeInterne ), true );
            // This is the final check. The method returns nothing, so a run that gets here without
            // an exception reports its outcome only through whatever TestAllIdCode and
            // TestSubsetIdCode do themselves.
            TestAllIdCode<short>( "TitreForme_BlockGestionTitreForme", KnownIdCodePairs.TitreForme_BlockGestionTitreFormeDict, refonteCtx.TitreForme_BlockGestionTitreForme.ToDictionary( sh => sh.Id, sh => sh.CodeInterne ), true );
        }

        #endregion
    }
}
