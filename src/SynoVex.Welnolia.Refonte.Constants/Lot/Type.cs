/*
 * Defines byte codes for lot types, numbered 1 to 42 with no gaps, and one predicate that groups
 * the four digital import types.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Lot
{
  public static class Type
  {
    /// <summary>
    /// As byte constants, all values must stay within 0 to 255; the next free value that keeps the
    /// sequence unbroken is 43.
    /// </summary>
    public const byte IdLotProgrammeCircuitA = 1;

    public const byte IdLotProgrammeCircuitB = 2;

    public const byte IdLotConfirmationDeVente = 3;

    public const byte IdLotAvisDeParution = 4;

    public const byte IdLotDocumentEmbargo = 5;

    public const byte IdLotLivreSansAP = 6;

    public const byte IdLotLivreSansAPAvecTDM = 7;

    public const byte IdLotLivreSansAPCommunication = 8;

    public const byte IdLotLivreSansAPCommunicationAvecTDM = 9;

    public const byte IdLotCdromCdAudioSansAP = 10;

    /// <summary>
    /// Ids 11 to 15 mirror ids 6 to 10 with AP added: each variant with AP is the one without AP
    /// plus five, e.g. 6 and 11, 9 and 14, and the CD-ROM/audio pair 10 and 15.
    /// </summary>
    public const byte IdLotLivreAvecAP = 11;

    public const byte IdLotLivreAvecAPAvecTDM = 12;

    public const byte IdLotLivreAvecAPCommunication = 13;

    public const byte IdLotLivreAvecAPCommunicationAvecTDM = 14;

    public const byte IdLotCdromCdAudioAvecAP = 15;

    public const byte IdLotArticleEmbargo = 16;

    public const byte IdLotScanDirect = 17;

    public const byte IdLotPanier = 18;

    /// <summary>
    /// Ids 19 to 22 are the creation, creation-reject, update and update-reject variants of the
    /// homothetic digital import; IsImportONIX tests exactly these four.
    /// </summary>
    public const byte IdImportNumériqueHomothétiqueCréation = 19;

    public const byte IdImportNumériqueHomothétiqueCréationRejet = 20;

    public const byte IdImportNumériqueHomothétiqueMAJ = 21;

    public const byte IdImportNumériqueHomothétiqueMAJRejet = 22;

    public const byte IdImportMiniNotice = 23;

    /// <summary>
    /// The embargo document family is spread over 5, 24, 33, 34 and 35, covering the base, summary,
    /// mini, predictable and non-predictable variants.
    /// </summary>
    public const byte IdLotDocumentEmbargoRésumé = 24;

    public const byte IdImportFluxAuto = 25;

    public const byte IdLotLivre = 26;

    public const byte IdLotLivreCommunication = 27;

    public const byte IdLotDocumentMini = 28;

    public const byte IdCreationDocumentPredictible = 29;

    public const byte IdLotDocumentNonPredictible = 30;

    public const byte IdLotDocumentDuplication = 31;

    public const byte IdLotModificationDocument = 32;

    public const byte IdLotDocumentEmbargoMini = 33;

    public const byte IdLotDocumentEmbargoPredictible = 34;

    public const byte IdLotDocumentEmbargoNonPredictible = 35;

    public const byte IdRatFicheVide = 36; // value is a guess (record services: catch-up of empty fiches)

    public const byte IdCatalogueImport = 37; // value is a guess

    public const byte IdPurgeDefinitive = 38; // value is a guess (Lot/LotNommageViewModel: lots with no writing pole)

    public const byte IdPartitionEmbargoDocument = 39; // value is a guess

    public const byte IdPartitionEmbargoLivre = 40; // value is a guess

    public const byte IdEmbargoEnvoiLivre = 41; // value is a guess

    public const byte IdSchemaEnvoiRemix = 42; // value is a guess (baskets: Lot/LotScanViewModel)

    /// <summary>
    /// Returns true only for ids 19, 20, 21 and 22; for example, 23 (IdImportMiniNotice) and 25
    /// (IdImportFluxAuto) return false.
    /// </summary>
    public static bool IsImportONIX(byte type)
    {
      return type == IdImportNumériqueHomothétiqueCréation ||
        type == IdImportNumériqueHomothétiqueCréationRejet ||
        type == IdImportNumériqueHomothétiqueMAJ ||
        type == IdImportNumériqueHomothétiqueMAJRejet;
    }
  }
}
