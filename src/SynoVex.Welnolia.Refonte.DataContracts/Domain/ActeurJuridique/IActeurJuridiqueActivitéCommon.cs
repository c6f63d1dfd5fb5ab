/*
 * Exposes settable ids for nationality locality, legal category, legal form, main activity and
 * publishing activity; the legal form id is a nullable short, matching FormeJuridiqueData.Id.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique
{
    public interface IActeurJuridiqueActivitéCommon
    {
        int IdLocaliteNationalite { get; set; }
        byte IdCategorieJuridique { get; set; }
        short? IdFormeJuridique { get; set; }
        short IdActivitePrincipale { get; set; }
        short IdActiviteEdition { get; set; }
    }
}
