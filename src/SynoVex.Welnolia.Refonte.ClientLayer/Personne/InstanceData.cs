/*
 * Loads the person reference tables from the list data service into inherited list and lookup
 * fields, and provides two WPF converters that turn a byte id into display text. Load fetches one
 * table-data object and, for each table, stores the list and builds an Id-to-Libelle dictionary
 * next to it. The converters do not use a particular instance of this class. They look ids up
 * through ClientLayer.InstanceData.Instance.Personne, so that shared data must be filled before a
 * bound view converts an id.
 */
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using System.Linq;
using System;
using System.Windows.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Personne;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Personne
{
    /// <summary>
    /// The internal constructor means only the client layer can create and fill this data. The
    /// lists and dictionaries themselves are declared in PersonneTableData.
    /// </summary>
    public class InstanceData : PersonneTableData
    {
        /* ********************************************************************
         * Constructor(s)
         * ********************************************************************/

        internal InstanceData()
        {
        }

        /* ********************************************************************
         * Methode(s)
         * ********************************************************************/

        internal void Load(IListDataService dataService)
        {
            // All tables arrive in one call. If this call throws, no field below is touched and
            // any previously loaded tables stay as they were.
            var tableData = dataService.GetPersonneTableData();

            formeNomList = tableData.FormeNomList;
            // ToDictionary throws ArgumentNullException on a null list and ArgumentException when
            // two entries share an Id. The same holds for every pair below, so a failure part way
            // leaves earlier tables replaced and later ones unchanged. Example: entries (1, "A")
            // and (2, "B") give a dictionary mapping 1 to "A" and 2 to "B".
            formeNomDictionary = formeNomList.ToDictionary(x => x.Id, x => x.Libelle);

            professionList = tableData.ProfessionList;
            professionDictionary = professionList.ToDictionary(x => x.Id, x => x.Libelle);

            typeNomList = tableData.TypeNomList;
            typeNomDictionary = typeNomList.ToDictionary(x => x.Id, x => x.Libelle);

            typeQualificatifList = tableData.TypeQualificatifList;
            typeQualificatifDictionary = typeQualificatifList.ToDictionary(x => x.Id, x => x.Libelle);

            personnageFictifList = tableData.PersonnageFictifList;
            personnageFictifDictionary = personnageFictifList.ToDictionary(x => x.Id, x => x.Libelle);

            titreNobiliaireList = tableData.TitreNobiliaireList;
            titreNobiliaireDictionary = titreNobiliaireList.ToDictionary(x => x.Id, x => x.Libelle);

            titreReligieuxList = tableData.TitreReligieuxList;
            titreReligieuxDictionary = titreReligieuxList.ToDictionary(x => x.Id, x => x.Libelle);

            ligneeList = tableData.LigneeList;
            ligneeDictionary = ligneeList.ToDictionary(x => x.Id, x => x.Libelle);

            epoqueList = tableData.EpoqueList;
            epoqueDictionary = epoqueList.ToDictionary(x => x.Id, x => x.Libelle);

            periodeHistoriqueList = tableData.PeriodeHistoriqueList;
            periodeHistoriqueDictionary = periodeHistoriqueList.ToDictionary(x => x.Id, x => x.Libelle);
        }
    }
}

namespace SynoVex.Welnolia.Refonte.ClientLayer.Personne
{
    /// <summary>
    /// Declares a byte source and a string target. ConvertBack throws, so any binding using this
    /// converter must be one-way.
    /// </summary>
    [ValueConversion(typeof(byte), typeof(String))]
    public class IdEpoqueToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null id, as from an unset nullable binding, shows as an empty string and never
            // reaches the lookup.
            if (value == null)
            {
                return "";
            }

            // The converter parameter selects the lookup. Only the exact, case-sensitive string
            // "HideInconnu" routes to GetEpoqueIf; any other parameter, null included, goes to
            // GetEpoque.
            if ("HideInconnu".Equals(parameter))
            {
                // The cast to byte? unboxes a boxed byte. A boxed value of any other type, such as
                // int, throws InvalidCastException.
                return SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Personne.GetEpoqueIf((byte?)value);
            }
            return SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Personne.GetEpoque((byte?)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(byte), typeof(String))]
    public class IdPeriodeHistoriqueToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }

            // Same parameter rule as the era converter: "HideInconnu" selects the If variant,
            // anything else the plain lookup.
            if ("HideInconnu".Equals(parameter))
            {
                return SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Personne.GetPeriodeHistoriqueIf((byte?)value);
            }
            return SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Personne.GetPeriodeHistorique((byte?)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
