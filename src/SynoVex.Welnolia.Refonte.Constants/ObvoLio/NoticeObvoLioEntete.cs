namespace SynoVex.Welnolia.Refonte.Constants.ObvoLio.Notice
{
    /// <summary>Header values of an ObvoLio notice summary.</summary>
    public static class NoticeObvoLioEntete
    {
        /// <summary>ObvoLio.TypeEntite ids, as counted per type by the import summary.</summary>
        public static class TypeNotice
        {
            public const byte Personne = 1;
            public const byte Collectivité = 2;
            public const byte Congrès = 3;
            public const byte MatièreGéographique = 4;
            public const byte MatièreChronologique = 5;
            public const byte MatièreNomCommun = 6;
            public const byte Titre = 7;
            public const byte Oeuvre = 8;
            public const byte MatiereGenreForme = 9;
        }

        /// <summary>IdEmploiMatiere: the first local link missing for the notice.</summary>
        public static class EmploiMatiereFlag
        {
            public const byte OK = 0;
            public const byte SansMatière = 1;
            public const byte SansAuteur = 2;
        }
    }
}
