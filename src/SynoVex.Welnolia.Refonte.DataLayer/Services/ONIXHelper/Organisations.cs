namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    /// <summary>Acteur juridique ids of distributors whose ONIX header carries no identifier.</summary>
    public static class Organisations
    {
        public const int Izibook = 0; // the id of the Izibook distributor is not known here: value is a guess
    }
}
