namespace SynoVex.Welnolia.Refonte.Constants.Blob
{
    /// <summary>
    /// Blob categories stored as byte; there is no 0 member.
    /// </summary>
    public enum CategorieBlob : byte
    {
        Décroché = 0x01,
        Détaché = 0x02,
        Orphelin = 0x03,
        HorsPérimètre = 0x04,
        Doublon = 0x05,
        Site = 0x06,
        // image categories of the record services: values 0x07 to 0x0C are guesses
        Couverture = 0x07,
        QuatriemeCouverture = 0x08,
        Vignette = 0x09,
        Editeur = 0x0A,
        Photo = 0x0B,
        VisuelDeVente = 0x0C,
        // Descriptor categories (SignalétiqueBaseModel); no file holds their values: guessed.
        SimpleSignalétique = 0x0D,
        TableDesMatièresSignalétique = 0x0E,
        // Placeholder category of a deleted blob (DataLayer BlobDataService); value guessed.
        TechniqueDErreur = 0x0F,
        // Cover-image categories read by the DataLayer's FluxAutoDataService.EnregistrementsDescriptionPapier/.EnregistrementsDescription; values guessed.
        Grand = 0x10,
        Moyen = 0x11,
        CATEGORIE_NUMERISATION = 0x12,
        CATEGORIE_PAPIER = 0x13,
        // Certified copy (not offered in searches), batch sampling and its analysis reports (ViewModels Blob); values guessed.
        CopieConforme = 0x14,
        Echantillonnage = 0x15,
        RapportAnalyseLot = 0x16
    }

    /// <summary>
    /// Digitised copies (2, 3) are kept separate from the originals (4, 5).
    /// </summary>
    public enum TypeBlob : byte
    {
        Couverture = 0x01,
        CopieNumériqueArgumentaire = 0x02,
        CopieNumériqueTableDesMatières = 0x03,
        Argumentaire = 0x04,
        TableDesMatières = 0x05
    }
}
