/*
 * Flag bits giving why a record is inaccessible; reasons combine, so 9 means not validated plus
 * publisher out of scope.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    [Flags]
    public enum RaisonInaccessibilité : byte
    {
        None = 0,
        NonValidé = 1,
        ParutionAnnulée = 2,
        Empêchée = 4,
        EditeurHorsPérimètre = 8,
        DateEmbargoEnVigueur = 16,
        ContenuCoffret = 32
    }
}
