namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    /// <summary>
    /// Control types of the dialogue sheets a record summary groups by block. Values are guesses,
    /// except the two that match a declared Systeme.TypeControleAction.
    /// </summary>
    public enum TypeControleActionFicheDialogue : short
    {
        // Oeuvre
        MeilleurFormatPourEdition = 1300,
        MeilleurFormatUneOeuvreMultipleVariante = 1301,
        FormatOriginal = 1302,
        ConfirmationDeLExistenceDuneTrad = 1303,
        OeuvreCulturePopulaireInOct = 1304,
        OeuvreMusique = 1305,
        OeuvrePublieeEnEditionCritique = 1306,
        OeuvreRelieDansAutreFormat = 1307,
        OeuvreRelieDansAutreFormatInOPPOnly = 1308,
        OeuvresDansDifferentsFormats = 1309,
        // Indexation
        AdaptatAuthentDOeuvreLitt = 1310,
        OrthoTWdTChinois = 1311,
        DiacriTchecos = 1312,
        FrSaufDemande = 1313,
        OrthographieWdGe = 1314,
        // Informations commerciales
        DocsEtPublisRefuse = 1315,
        OppIndexSimpleVup = 1316,
        EditeurUnPeu = 1317,
        EditeurAConfirmerInOpp = 1318,
        // Description physique, résumé
        DescriptionPhysique = Systeme.TypeControleAction.FdCSupport,
        NotesEditoriales = Systeme.TypeControleAction.FdCResume
    }
}
