/*
 * Int-backed physical description profiles, 0 to 11; CartographiePur takes 0, so it is also the
 * value of default(Profil).
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public enum Profil : int
    {
        CartographiePur = 0,
        FichierNumerique = 1,
        JeuxNonElectroniques = 2,
        Logiciel = 3,
        PackLibraire = 4,
        PhysiqueLivres = 5,
        PlanchesPapeterie = 6,
        SurSupportPhysique = 7,
        OuvrageNumerique = 8,
        OuvrageNumeriqueEnLigne = 9,
        OuvrageNumeriqueMultiformat = 10,
        OuvrageNumeriqueAudio = 11
    }
}
