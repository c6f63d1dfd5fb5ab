/*
 * Holds the four text lines of a work's header and raises a change notification whenever one takes
 * a new value. Two Update overloads set all four at once: one from loaded work data, resolving
 * category and type ids through InstanceData.Instance, the other for a deleted work known only by
 * its id.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre;

public class OeuvreHeaderViewModel : ViewModelBase
{
    private string m_TitrailleCalculee;
    public string TitrailleCalculee
    {
        get { return m_TitrailleCalculee; }
        // Assigning an equal string raises no notification, so repeated updates with unchanged
        // data leave bound views untouched.
        set { if (value != m_TitrailleCalculee) { m_TitrailleCalculee = value; OnPropertyChanged(nameof(TitrailleCalculee)); } }
    }
    
    private string m_ISBDZone7_4;
    public string ISBDZone7_4
    {
        get { return m_ISBDZone7_4; }
        set { if (value != m_ISBDZone7_4) { m_ISBDZone7_4 = value; OnPropertyChanged(nameof(ISBDZone7_4)); } }
    }

    private string m_HeaderBottomLeft;
    public string HeaderBottomLeft
    {
        get { return m_HeaderBottomLeft; }
        set { if (value != m_HeaderBottomLeft) { m_HeaderBottomLeft = value; OnPropertyChanged(nameof(HeaderBottomLeft)); } }
    }

    private string m_HeaderBottomRight;
    public string HeaderBottomRight
    {
        get { return m_HeaderBottomRight; }
        set { if (value != m_HeaderBottomRight) { m_HeaderBottomRight = value; OnPropertyChanged(nameof(HeaderBottomRight)); } }
    }

    public void Update(OeuvreData oeuvreData)
    {
        var instanceData = Refonte.ClientLayer.InstanceData.Instance;
        TitrailleCalculee = oeuvreData.OeuvreConstellation.TitrailleCalculee;
        ISBDZone7_4 = oeuvreData.OeuvreConstellation.ISBDZone7_4;
        // Whatever these lookups return is interpolated as is, and a null becomes an empty
        // segment.
        var categorie = instanceData.Oeuvre.GetCategorie(oeuvreData.OeuvreConstellation.IdCategorie);
        var type = instanceData.Oeuvre.GetType(oeuvreData.OeuvreConstellation.IdType);
        
        HeaderBottomLeft = $"Oeuvre - {categorie} - {type}";
        HeaderBottomRight = $"N°Calipse:{oeuvreData.NoCalipse}";
    }

    public void Update(int idOeuvreSupprimée)
    {
        TitrailleCalculee = "Œuvre supprimée";
        ISBDZone7_4 = "";
        HeaderBottomLeft = ""; 
        // Only this line still identifies the work, built from the id alone, since no work data is
        // available here.
        HeaderBottomRight =  Refonte.Constants.Oeuvre.Oeuvre.NoCalipse(idOeuvreSupprimée);
        
    }
}
