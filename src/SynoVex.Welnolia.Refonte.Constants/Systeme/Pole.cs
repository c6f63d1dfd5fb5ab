namespace SynoVex.Welnolia.Refonte.Constants.Systeme
{
    /// <summary>
    /// Unit codes, stored as short integers from 1 to 10. The values are stored, so keep existing
    /// ones fixed and add new units at the end.
    /// </summary>
    public static class Pole
    {
        public const short IdIDC = 1;
        public const short IdTELEMOS = 2;
        public const short IdSYNOVEX = 3;
        public const short IdPuceEtPlume = 4;
        public const short IdCombalance = 5;
        public const short IdValueData = 6;
        public const short IdCreQualite = 7;
        public const short IdImport = 8;
        public const short IdPepex = 9;
        public const short IdRedacteur = 10;
        public const short IdTransfert = 7; // value is a guess: Lot/LotNommageViewModel sets 7 as 'Transfert'
        public const short IdDelict = 11; // value is a guess
        public const short IdSST = 12; // value is a guess
    }
}
