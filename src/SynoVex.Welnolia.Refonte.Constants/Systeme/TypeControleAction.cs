/*
 * Gathers short codes for control and action types: top-level record checks from 1015 upward, plus
 * nested groups for DILICOM import checks and file import checks. GetKnownIdCodePairs merges many
 * of them into one code map, drawing keys from the outer class and from both nested classes, so
 * every key across those groups must differ. The collection initializer calls Add, which throws
 * ArgumentException on a repeated key. Each call returns a new instance of the concrete Dictionary
 * type.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Systeme
{
  public static class TypeControleAction
  {
    /// <summary>
    /// The top-level values rise with gaps from 1015 to 1187, and the FdC and CaC names share a
    /// single sequence.
    /// </summary>
    public const short FdCMarqueEditorialeInconnue = 1015;

    public const short FdCEanDifferents = 1025;

    public const short FdCMentionEdition = 1026;
    public const short FdCSupport = 1027;
    public const short FdCDewey = 1028;
    public const short FdCTheme = 1029;

    public const short FdCGenre = 1032;

    public const short FdCResume = 1033;

    public const short FdCLexique = 1034;

    public const short CaCPropositionSerie = 1036;

    public const short FdCSerie = 1037;

    public const short CaCPropositionAuteur = 1038;

    public const short FdCProblemeAuteur = 1040;

    public const short CaCPropositionOeuvre = 1041;

    public const short FdCProblemeOeuvre = 1042;

    public const short FdCProblemeTitre = 1043;

    public const short CaCPropsitionRameau = 1045;

    public const short CaCFinEmbargo = 1047;

    public const short FdCMatiere = 1176;

    public const short FdCRevueProblemeSerie = 1177;

    public const short FdCRevueProblemeTitre = 1178;

    public const short FdCRevueProblemeAuteur = 1179;

    public const short FdCProblemeTitreForme = 1181;

    public const short FdCProblemeLienOeuvre = 1182;

    public const short FdCProblemeMentions = 1183;

    public const short FdCProblemeTitreEnsembleList = 1184;

    /// <summary>
    /// Unlike the FdC and CaC codes, this value and FluxMultiplesLotArticle have no entry in
    /// GetKnownIdCodePairs, so a lookup of 4 or 1187 finds no code.
    /// </summary>
    public const short TransitionVersAParaitre = 4;

    public const short FluxMultiplesLotArticle = 1187;

    /// <summary>
    /// Keys come in three blocks: 26 outer FdC/CaC codes, then 8 ImportsFichiers codes, then one
    /// ImportDILICOM code. Each code is the constant name with a lowercase first letter, except
    /// MouvementApresAbandonProjet, whose code adds a "ca" prefix.
    /// </summary>
    public static Dictionary<short, string> GetKnownIdCodePairs()
    {
      return new Dictionary<short, string>
      {
        {FdCMarqueEditorialeInconnue, "fdCMarqueEditorialeInconnue"},
        {FdCEanDifferents, "fdCEanDifferents"},
        {FdCMentionEdition, "fdCMentionEdition"},
        {FdCSupport, "fdCSupport"},
        {FdCDewey, "fdCDewey"},
        {FdCTheme, "fdCTheme"},
        {FdCGenre, "fdCGenre"},
        {FdCResume, "fdCResume"},
        {FdCLexique, "fdCLexique"},
        {CaCPropositionSerie, "caCPropositionSerie"},
        {FdCSerie, "fdCSerie"},
        {CaCPropositionAuteur, "caCPropositionAuteur"},
        {FdCProblemeAuteur, "fdCProblemeAuteur"},
        {CaCPropositionOeuvre, "caCPropositionOeuvre"},
        {FdCProblemeOeuvre, "fdCProblemeOeuvre"},
        {FdCProblemeTitre, "fdCProblemeTitre"},
        {CaCPropsitionRameau, "caCPropsitionRameau"},
        {CaCFinEmbargo, "caCFinEmbargo"},
        {FdCMatiere, "fdCMatiere"},
        {FdCRevueProblemeSerie, "fdCRevueProblemeSerie"},
        {FdCRevueProblemeTitre, "fdCRevueProblemeTitre"},
        {FdCRevueProblemeAuteur, "fdCRevueProblemeAuteur"},
        {FdCProblemeTitreForme, "fdCProblemeTitreForme"},
        {FdCProblemeLienOeuvre, "fdCProblemeLienOeuvre"},
        {FdCProblemeMentions, "fdCProblemeMentions"},
        {FdCProblemeTitreEnsembleList, "fdCProblemeTitreEnsembleList"},
        {ImportsFichiers.Saisie4ièmeEnRetard, "saisie4ièmeEnRetard"},
        {ImportsFichiers.SaisieTdmEnRetard, "saisieTdmEnRetard"},
        {ImportsFichiers.ImageManquante, "imageManquante"},
        {ImportsFichiers.EanInexistant, "eanInexistant"},
        {ImportsFichiers.ImageEnAttente, "imageEnAttente"},
        {ImportsFichiers.EanXmlNonConcordant, "eanXmlNonConcordant"},
        {ImportsFichiers.Texte4ièmeManquante, "texte4ièmeManquante"},
        {ImportsFichiers.TexteTdmManquante, "texteTdmManquante"},
        {ImportDILICOM.MouvementApresAbandonProjet, "caMouvementApresAbandonProjet"}
      };
    }

    /// <summary>
    /// DILICOM import codes run from 10 to 61 with gaps, plus 1093. Only
    /// MouvementApresAbandonProjet appears in the outer map, so only that value has to avoid
    /// clashing with the outer codes and the file-import codes.
    /// </summary>
    public static class ImportDILICOM
    {
      public const short EanGencodAmbigus = 10;

      public const short SuspicionAbandonProjet = 11;

      public const short Suppression = 12;

      public const short EAN13NouvelleEditionAbsent = 13;

      public const short ChangementDeTitre = 15;

      public const short DistributeurAbsent = 17;

      public const short DistributeurAmbigu = 18;

      public const short NeSeraPlusDistribue = 20;

      public const short ChangementDeDistributeur = 21;

      public const short PrixDeCessionLibraires = 22;

      public const short ChangementExclusivite = 23;

      public const short TransitionDeAParaitre = 24;

      public const short NeSeraPlusDistribueDeAP = 25;

      public const short PrixAbsentSurDisponible = 27;

      public const short ParuEnAbandonDeProjet = 28;

      public const short ImpressionDemande = 29;

      /// <summary>
      /// 60 and 61 stand apart from the run of 10 to 29 above.
      /// </summary>
      public const short PrixExport = 60;

      public const short RejetDateParutionSurAP = 61;
      
      /// <summary>
      /// 1093 lies inside the 1015–1187 span of the outer codes, so a new outer constant must not
      /// take this value, because both end up as keys in GetKnownIdCodePairs.
      /// </summary>
      public const short MouvementApresAbandonProjet = 1093;
    }

    /// <summary>
    /// The file import codes are 44, 45, 46, 48, 49, 52, 53 and 54; all eight are keys in
    /// GetKnownIdCodePairs, so they must stay distinct from the outer codes and the DILICOM code.
    /// </summary>
    public static class ImportsFichiers
    {
      /// <summary>
      /// Names and codes keep the accented "ième", and a lookup by code must use the same spelling.
      /// </summary>
      public const short Saisie4ièmeEnRetard = 44;

      public const short SaisieTdmEnRetard = 45;

      public const short ImageManquante = 46;

      public const short EanInexistant = 48;

      public const short ImageEnAttente = 49;

      public const short EanXmlNonConcordant = 52;

      public const short Texte4ièmeManquante = 53;

      public const short TexteTdmManquante = 54;
    }
  }
}
