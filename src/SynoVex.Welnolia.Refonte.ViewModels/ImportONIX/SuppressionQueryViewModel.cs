/*
 * Backs the suppression search form: each bindable property reads and writes straight into the
 * wrapped query held in m_Query, and raises PropertyChanged only when the value really changes.
 * The supplier, availability and file-format filters are checked-id collections built over the
 * lists in InstanceData and handed m_Query's own id collections. The record-number field keeps the
 * typed text and stores only the parsed number in the query. The base class drives the rest
 * through GetSearchExpressionText for the summary text, HasValueInternal for the empty test, and
 * the two ReinitInternal overloads that either clear the form or copy another query into it.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
  /// <summary>
  /// Binds the search form fields straight onto the wrapped SuppressionQuery.
  /// </summary>
  public class SuppressionQueryViewModel : CommonQueryViewModel<SuppressionQuery>
  {
    /// <summary>
    /// Bound to the Enter key in the view; runs Enter, which only forwards to RequestSearch.
    /// </summary>
    public ICommand EnterCommand { get; private set; }
    /// <summary>
    /// Set by the owning screen; pressing Enter does nothing while it is null.
    /// </summary>
    public Action RequestSearch { get; set; }

    public SuppressionQueryViewModel(SuppressionQuery query)
      : base(query, false)
    {
      // No can-execute predicate is given, so the command is always enabled even when
      // RequestSearch is null.
      EnterCommand = new DelegateCommand(Enter);

      // Only suppliers flagged ONIX can be chosen.
      this.FournisseurCollection = new CheckedIdCollectionViewModel<Fournisseur>(m_Query.FournisseurCollection,
        InstanceData.Instance.Systeme.Fournisseur.List
          .Where(fil => fil.ONIX)
          .Select(fil => IdLibelle.New(fil.Id, fil.Libelle))
          .ToList(),
        false)
        {
          // Every selected label is shown, never shortened to a count.
          MaxContentLibelles = int.MaxValue,
        };
      // Availability offers the whole DisponibiliteList without filtering; its ids are bytes.
      this.DisponibiliteCollection = new CheckedIdCollectionViewModel<byte>(m_Query.IdDisponibiliteCollection,
        InstanceData.Instance.Enregistrement.DisponibiliteList,
        false)
      {
        MaxContentLibelles = int.MaxValue,
      };
      // File formats use short ids and, like the others, show every selected label.
      this.FormatFichierCollection = new CheckedIdCollectionViewModel<short>(m_Query.IdFormatFichierCollection, InstanceData.Instance.DescriptionPhysique.FormatFichier.List, false)
      {
        MaxContentLibelles = int.MaxValue,
      };
    }

    /// <summary>
    /// A view-only focus flag; it lives on this view model and never reaches the query.
    /// </summary>
    public bool IsEnregistrementTextBoxFocused
    {
      get
      {
        return m_IsEnregistrementTextBoxFocused;
      }
      set
      {
        // Setting the same value twice raises nothing, so the view sees a notification only when
        // the flag really flips.
        if (m_IsEnregistrementTextBoxFocused != value)
        {
          m_IsEnregistrementTextBoxFocused = value;
          OnPropertyChanged("IsEnregistrementTextBoxFocused");
        }
      }
    }
    bool m_IsEnregistrementTextBoxFocused;

    /// <summary>
    /// Keeps the raw text the user typed while the query holds the parsed number.
    /// </summary>
    public string IdEnregistrement
    {
      get
      {
        return m_IdEnregistrement;
      }
      set
      {
        // Compares the raw text, so "e5" then "5" counts as a change and reparses, even though the
        // query ends up holding 5 both times.
        if (value != m_IdEnregistrement)
        {
          m_IdEnregistrement = value;
          int idHule;
          // Lowercases and drops leading 'e' characters before parsing, so "E123" and "123" both
          // give 123; anything unparsable clears the filter instead of raising an error. A null
          // value would throw here.
          if (int.TryParse(m_IdEnregistrement.ToLower().TrimStart("e".ToArray()), out idHule))
            m_Query.IdEnregistrement = idHule;
          else
            m_Query.IdEnregistrement = null;

          // Raised after m_Query is updated, so listeners reading the query see the new id.
          OnPropertyChanged("IdEnregistrement");
        }
      }
    }
    string m_IdEnregistrement;

    public string Marque
    {
      get { return m_Query.Marque; }
      set
      {
        // Plain string comparison treats null and empty as different, so replacing null with ""
        // still writes the query and notifies.
        if (value != m_Query.Marque)
        {
          m_Query.Marque = value;
          OnPropertyChanged("Marque");
        }
      }
    }

    public string Titraille
    {
      get { return m_Query.Titraille; }
      set
      {
        if (value != m_Query.Titraille)
        {
          m_Query.Titraille = value;
          OnPropertyChanged("Titraille");
        }
      }
    }

    public CheckedIdCollectionViewModel<Fournisseur> FournisseurCollection { get; private set; }

    public CheckedIdCollectionViewModel<byte> DisponibiliteCollection { get; private set; }

    public DateTime? MinDateParution
    {
      get { return m_Query.DateParution.Min; }
      set
      {
        // Nullable comparison: null against a date is a change, and two equal dates are not.
        // Nothing here forces Min to stay at or below Max.
        if (value != m_Query.DateParution.Min)
        {
          m_Query.DateParution.Min = value;
          OnPropertyChanged("MinDateParution");
        }
      }
    }

    public DateTime? MaxDateParution
    {
      get { return m_Query.DateParution.Max; }
      set
      {
        if (value != m_Query.DateParution.Max)
        {
          m_Query.DateParution.Max = value;
          OnPropertyChanged("MaxDateParution");
        }
      }
    }

    public DateTime? MinQuandCreation
    {
      get { return m_Query.QuandCreation.Min; }
      set
      {
        if (value != m_Query.QuandCreation.Min)
        {
          m_Query.QuandCreation.Min = value;
          OnPropertyChanged("MinQuandCreation");
        }
      }
    }

    public DateTime? MaxQuandCreation
    {
      get { return m_Query.QuandCreation.Max; }
      set
      {
        if (value != m_Query.QuandCreation.Max)
        {
          m_Query.QuandCreation.Max = value;
          OnPropertyChanged("MaxQuandCreation");
        }
      }
    }

    public DateTime? MinQuandSuppression
    {
      get { return m_Query.QuandSuppression.Min; }
      set
      {
        if (value != m_Query.QuandSuppression.Min)
        {
          m_Query.QuandSuppression.Min = value;
          OnPropertyChanged("MinQuandSuppression");
        }
      }
    }

    public DateTime? MaxQuandSuppression
    {
      get { return m_Query.QuandSuppression.Max; }
      set
      {
        if (value != m_Query.QuandSuppression.Max)
        {
          m_Query.QuandSuppression.Max = value;
          OnPropertyChanged("MaxQuandSuppression");
        }
      }
    }

    public string EANNumerique
    {
      get { return m_Query.EANNumerique; }
      set
      {
        if (value != m_Query.EANNumerique)
        {
          m_Query.EANNumerique = value;
          OnPropertyChanged("EANNumerique");
        }
      }
    }

    public string EANPapier
    {
      get { return m_Query.EANPapier; }
      set
      {
        if (value != m_Query.EANPapier)
        {
          m_Query.EANPapier = value;
          OnPropertyChanged("EANPapier");
        }
      }
    }

    public CheckedIdCollectionViewModel<short> FormatFichierCollection { get; private set; }

    /// <summary>
    /// Called by EnterCommand; with no RequestSearch assigned, pressing Enter is ignored.
    /// </summary>
    void Enter()
    {
      if (this.RequestSearch != null)
        this.RequestSearch();
    }

    /// <summary>
    /// Builds the readable summary of active filters; each entry is added only when it has a value.
    /// </summary>
    protected override void GetSearchExpressionText(StringBuilder sb)
    {
      // Passes the raw typed text, while HasValueInternal tests the parsed id, so text such as
      // "abc" is handed to the summary even though the query holds no record id.
      sb.AddNameValueIf("Enregistrement ", this.IdEnregistrement);
      // The order of these calls sets the order of the summary; availability comes last although
      // its collection is built second.
      sb.AddNameQuotedValueIf<Fournisseur>("Fournisseur ", this.FournisseurCollection);
      sb.AddNameValueIf("Marque ", this.Marque);
      sb.AddNameValueIf("Titraille ", this.Titraille);
      // Each range gets both bounds, so a single bound such as only a minimum is passed along with
      // a null maximum.
      sb.AddNameDateRangeIf("Date parution", this.MinDateParution, this.MaxDateParution);
      sb.AddNameDateRangeIf("Date création", this.MinQuandCreation, this.MaxQuandCreation);
      sb.AddNameDateRangeIf("Date suppression", this.MinQuandSuppression, this.MaxQuandSuppression);
      sb.AddNameValueIf("EAN Numerique ", this.EANNumerique);
      sb.AddNameValueIf("EAN Papier ", this.EANPapier);
      sb.AddNameQuotedValueIf<short>("Format ", this.FormatFichierCollection);
      sb.AddNameQuotedValueIf<byte>("Disponibilité ", this.DisponibiliteCollection);
    }

    /// <summary>
    /// True when at least one filter is set; the record filter is checked on the parsed id, so
    /// unparsable text counts as empty.
    /// </summary>
    protected override bool HasValueInternal
    {
      get
      {
        // The negated conjunction is true as soon as any filter is set. For example, with only
        // MaxQuandSuppression filled, every other term is true, that one is false, the conjunction
        // is false, and the result is true.
        return !(!m_Query.IdEnregistrement.HasValue
          && !this.FournisseurCollection.HasValue
          && String.IsNullOrEmpty(this.Marque)
          && String.IsNullOrEmpty(this.Titraille)
          && !this.MinDateParution.HasValue
          && !this.MaxDateParution.HasValue
          && !this.MinQuandCreation.HasValue
          && !this.MaxQuandCreation.HasValue
          && !this.MinQuandSuppression.HasValue
          && !this.MaxQuandSuppression.HasValue
          && String.IsNullOrEmpty(this.EANNumerique)
          && String.IsNullOrEmpty(this.EANPapier)
          && !this.FormatFichierCollection.HasValue
          && !this.DisponibiliteCollection.HasValue
          );
      }
    }

    /// <summary>
    /// Each date is first set to now and then to null so its setter sees a change and raises
    /// PropertyChanged even when the query already holds null.
    /// </summary>
    protected override void ReinitInternal()
    {
      // Empty text fails the parse, so this also sets the query's record id to null.
      this.IdEnregistrement = string.Empty;
      // Clearing goes through the checked collections rather than the query, so any view bound to
      // them updates too.
      this.FournisseurCollection.Clear();
      this.Marque = string.Empty;
      this.Titraille = string.Empty;
      this.MinDateParution = DateTime.Now;
      this.MaxDateParution = DateTime.Now;
      this.MinDateParution = null;
      this.MaxDateParution = null;
      this.MinQuandCreation = DateTime.Now;
      this.MaxQuandCreation = DateTime.Now;
      this.MinQuandCreation = null;
      this.MaxQuandCreation = null;
      this.MinQuandSuppression = DateTime.Now;
      this.MaxQuandSuppression = DateTime.Now;
      this.MinQuandSuppression = null;
      this.MaxQuandSuppression = null;
      this.EANNumerique = string.Empty;
      this.EANPapier = string.Empty;
      // Format and availability are cleared last, after the text and date fields.
      this.FormatFichierCollection.Clear();
      this.DisponibiliteCollection.Clear();
    }

    /// <summary>
    /// Copies another query into this form through the property setters, so each changed field
    /// raises PropertyChanged while the query object held by this view model stays the same.
    /// </summary>
    protected override void ReinitInternal(SuppressionQuery query)
    {
      // Shows the record id in its display form; a null id goes through NoCalipseIf too.
      this.IdEnregistrement = SynoVex.Welnolia.Refonte.Constants.Enregistrement.Enregistrement.NoCalipseIf(query.IdEnregistrement, false);

      // Collections are copied into the existing checked collections so the bound views stay
      // attached.
      query.FournisseurCollection.AssignTo(this.FournisseurCollection.IdCollection);
      // Null values are copied as they are; a null Marque differs from an empty one, so the setter
      // still notifies.
      this.Marque = query.Marque;
      this.Titraille = query.Titraille;
      this.MinDateParution = query.DateParution.Min;
      this.MaxDateParution = query.DateParution.Max;
      this.MinQuandCreation = query.QuandCreation.Min;
      this.MaxQuandCreation = query.QuandCreation.Max;
      this.MinQuandSuppression = query.QuandSuppression.Min;
      this.MaxQuandSuppression = query.QuandSuppression.Max;
      this.EANNumerique = query.EANNumerique;
      this.EANPapier = query.EANPapier;
      // AssignTo fills the existing IdCollection, so the checked collection built in the
      // constructor is kept rather than replaced.
      query.IdFormatFichierCollection.AssignTo(this.FormatFichierCollection.IdCollection);
      query.IdDisponibiliteCollection.AssignTo(this.DisponibiliteCollection.IdCollection);
    }
  } // class
} // namespace
