namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    public partial class EnregistrementTitrailleFactory
    {
    }
}
