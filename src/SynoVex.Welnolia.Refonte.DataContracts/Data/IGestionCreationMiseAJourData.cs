/*
 * Exposes settable Creation and MiseAJour QuandQui values for an entity.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Data
{
    public interface IGestionCreationMiseAJourData
    {
        QuandQui Creation { get; set; }
        QuandQui MiseAJour { get; set; }
    }
}
