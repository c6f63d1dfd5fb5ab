/*
 * Backs the quick series search form by exposing the fields of a SerieQuery as bindable
 * properties. The scalar setters write straight into the query and raise PropertyChanged only when
 * the value differs. The constructor wraps the query's sub-objects in picker-box,
 * checked-collection and physical-description child view models, which edit them in place.
 * GetSearchExpressionText renders the current criteria as a readable summary, and HasValueInternal
 * tells whether any counted criterion is set. The two ReinitInternal overloads reset the form to
 * blank or load it from another query, both through the same setters, so the view hears of every
 * change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search.Serie;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique;
using NiveauLiaisonObvoLio = SynoVex.Welnolia.Refonte.Constants.Global.NiveauLiaisonObvoLio;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie;

public class RapideQueryViewModel : CommonQueryViewModel<SerieQuery> {
   public RapideQueryViewModel() : this(new SerieQuery()) { }

   public RapideQueryViewModel(SerieQuery query) : base(query,false) {
      // Options for the records filter: the null entry with an empty label stands for no
      // restriction, while true and false keep only series with or without records.
      // HasEnregistrements holds the id of the chosen entry.
      m_HasEnregistrementsList = new() {
         new(null, String.Empty),
         new(true, "Séries avec enregistrements"),
         new(false, "Séries sans enregistrements"),
      };
      // Edits query.IdTypeNumerotation against the shared numbering-type list. As for the other
      // checked collection, the last argument is false.
      this.IdTypeNumerotation = new(query.IdTypeNumerotation, InstanceData.Instance.Serie.TypeNumerotationList, false);
      // Each picker box gets the matching sub-object of the query, so picks made in the form land
      // in that query. ReinitInternal later refills these boxes with CopyFrom instead of replacing
      // them.
      this.Marque = new MarquePickerBoxViewModel(query.Marque);
      this.Dewey = new DeweyPickerBoxViewModel(query.Dewey);
      this.Theme = new ThemePickerBoxViewModel(query.Theme);
      this.Genre = new GenrePickerBoxViewModel(query.Genre);
      this.Public = new PublicPickerBoxViewModel(query.Public);
      this.Auteur = new AuteurPickerBoxViewModel(query.Auteur);
      // Dewey, Theme, Genre and Public pick by id, while Marque and Auteur keep their default.
      // ReinitInternal sets the flag again after clearing these boxes.
      this.Dewey.UseIds = this.Theme.UseIds = this.Genre.UseIds = this.Public.UseIds = true;
      // Builds a fresh list of typed pairs, casting each id to NiveauLiaisonObvoLio, so the shared
      // list is not handed to the checked collection.
      var niveauLiaisonObvoLioListCopy = InstanceData.Instance.Global.NiveauLiaisonObvoLioList.Select(idLibelle => IdLibelle.New((NiveauLiaisonObvoLio) idLibelle.Id, idLibelle.Libelle)).ToList();
      // Bound to m_Query's NiveauLiaisonObvoLioSet, so checking a level changes the query's set
      // directly. ReinitInternal(SerieQuery) refreshes it with SetCheckedIds.
      this.NiveauLiaisonObvoLioCollection = new CheckedIdCollectionViewModel<NiveauLiaisonObvoLio>(m_Query.NiveauLiaisonObvoLioSet, niveauLiaisonObvoLioListCopy, false);
      // Takes the family and category ids from the query and null for the last two arguments.
      // ReinitInternal(SerieQuery) passes the same shape to Reinit.
      this.DescriptionPhysiqueFamilleCatégorie = new DescriptionPhysiqueFamilleCatégorieQueryViewModel(query.IdFamillePhysique, query.IdCategoriePhysique, null, null);
   }

   public string Titre {
      get => m_Query.Titre;
      set {
         if (value != m_Query.Titre) {
            m_Query.Titre = value;
            OnPropertyChanged(nameof(Titre));
         }
      }
   }

   /// <summary>
   /// Null means no restriction, and GetSearchExpressionText then writes nothing for it. Unlike
   /// most properties here, this one reads and writes this.Model instead of m_Query.
   /// </summary>
   public bool? HasEnregistrements {
      get => this.Model.HasEnregistrements;
      set {
         if (value != this.Model.HasEnregistrements) {
            this.Model.HasEnregistrements = value;
            this.OnPropertyChanged(nameof(HasEnregistrements));
         }
      }
   }

   private readonly List<IdLibelle<bool?>> m_HasEnregistrementsList;

   public List<IdLibelle<bool?>> HasEnregistrementsList => m_HasEnregistrementsList;

   public bool FindInTitre {
      get => m_Query.FindInTitre;
      set {
         if (value != m_Query.FindInTitre) {
            m_Query.FindInTitre = value;
            OnPropertyChanged(nameof(FindInTitre));
         }
      }
   }

   public bool FindInTitreCle {
      get => m_Query.FindInTitreCle;
      set {
         if (value != m_Query.FindInTitreCle) {
            m_Query.FindInTitreCle = value;
            this.OnPropertyChanged(nameof(FindInTitreCle));
         }
      }
   }

   public bool FindInVariantes {
      get => m_Query.FindInVariantes;
      set {
         if (value != m_Query.FindInVariantes) {
            m_Query.FindInVariantes = value;
            OnPropertyChanged(nameof(FindInVariantes));
         }
      }
   }

   public PickerBoxViewModel<int> Marque { get; private set; }

   /// <summary>
   /// Checked when the Welnolia id is in the query's IdSource set. The setter compares with the
   /// getter, so Update is called only when membership must change, and it receives the id and the
   /// wanted state.
   /// </summary>
   public bool SourceWelnolia {
      get => m_Query.IdSource.Contains(Constants.Global.Source.Welnolia.GetId());
      set {
         if (value != this.SourceWelnolia) {
            m_Query.IdSource.Update(Constants.Global.Source.Welnolia.GetId(), value);
            OnPropertyChanged(nameof(SourceWelnolia));
         }
      }
   }

   /// <summary>
   /// Same pattern as SourceWelnolia but with the ObvoLio id. Both flags can be on at once, and the
   /// summary then lists both.
   /// </summary>
   public bool SourceObvoLio {
      get => m_Query.IdSource.Contains(Constants.Global.Source.ObvoLio.GetId());
      set {
         if (value != this.SourceObvoLio) {
            m_Query.IdSource.Update(Constants.Global.Source.ObvoLio.GetId(), value);
            OnPropertyChanged(nameof(SourceObvoLio));
         }
      }
   }

   /// <summary>
   /// Tests SourceTitreAutoritéCollection for the ObvoLio source value itself, not its GetId() as
   /// IdSource does. The BnF-named flag and the ObvoLio source are the same member here.
   /// </summary>
   public bool SourceTitreAutoritéBnF {
      get => this.Model.SourceTitreAutoritéCollection.Contains(Constants.Global.Source.ObvoLio);
      set {
         if (value != this.SourceTitreAutoritéBnF) {
            this.Model.SourceTitreAutoritéCollection.Update(Constants.Global.Source.ObvoLio, value);
            this.OnPropertyChanged(nameof(SourceTitreAutoritéBnF));
         }
      }
   }

   public bool SourceTitreAutoritéWelnolia {
      get => this.Model.SourceTitreAutoritéCollection.Contains(Constants.Global.Source.Welnolia);
      set {
         if (value != this.SourceTitreAutoritéWelnolia) {
            this.Model.SourceTitreAutoritéCollection.Update(Constants.Global.Source.Welnolia, value);
            this.OnPropertyChanged(nameof(SourceTitreAutoritéWelnolia));
         }
      }
   }

   /// <summary>
   /// Mirrors the title-authority pair on SourceTitreCléCollection: the BnF flag maps to the
   /// ObvoLio source and the Welnolia flag to Welnolia.
   /// </summary>
   public bool SourceTitreCléBnF {
      get => this.Model.SourceTitreCléCollection.Contains(Constants.Global.Source.ObvoLio);
      set {
         if (value != this.SourceTitreCléBnF) {
            this.Model.SourceTitreCléCollection.Update(Constants.Global.Source.ObvoLio, value);
            this.OnPropertyChanged(nameof(SourceTitreCléBnF));
         }
      }
   }

   public bool SourceTitreCléWelnolia {
      get => this.Model.SourceTitreCléCollection.Contains(Constants.Global.Source.Welnolia);
      set {
         if (value != this.SourceTitreCléWelnolia) {
            this.Model.SourceTitreCléCollection.Update(global::SynoVex.Welnolia.Refonte.Constants.Global.Source.Welnolia, value);
            this.OnPropertyChanged(nameof(SourceTitreCléWelnolia));
         }
      }
   }

   public CheckedIdCollectionViewModel<NiveauLiaisonObvoLio> NiveauLiaisonObvoLioCollection { get; private set; }

   public CheckedIdCollectionViewModelByte IdTypeNumerotation { get; private set; }

   public PickerBoxViewModel<int> Theme { get; private set; }

   public PickerBoxViewModel<int> Genre { get; private set; }

   public PickerBoxViewModel<LienDewey> Dewey { get; private set; }

   public PickerBoxViewModel<int> Public { get; private set; }

   public PickerBoxViewModel<int> Auteur { get; private set; }

   public IList<IdLibelle<short>> LangueList => InstanceData.Instance.Global.LangueList;

   /// <summary>
   /// Reads the single language id held in m_Query.IdLangue through Undefined.GetSingleValue and
   /// writes it back with SetSingleValue. ReinitInternal resets it by writing -1, and
   /// HasValueInternal counts it only when Undefined.IsUndefined does not flag it.
   /// </summary>
   public short IdLangue {
      get => Undefined.GetSingleValue(m_Query.IdLangue);
      set {
         if (value != this.IdLangue) {
            Undefined.SetSingleValue(m_Query.IdLangue, value);
            OnPropertyChanged(nameof(IdLangue));
         }
      }
   }

   public IList<IdLibelle<byte>> CategorieList => InstanceData.Instance.Serie.CategorieList;

   /// <summary>
   /// Same single-value pattern as IdLangue but on a byte, which ReinitInternal resets by writing
   /// 255.
   /// </summary>
   public byte IdCategorie {
      get => Undefined.GetSingleValue(m_Query.IdCategorie);
      set {
         if (value != this.IdCategorie) {
            Undefined.SetSingleValue(m_Query.IdCategorie, value);
            this.OnPropertyChanged(nameof(IdCategorie));
         }
      }
   }

   public IList<IdLibelle<short>> PeriodiciteList => InstanceData.Instance.Serie.PeriodiciteList;

   /// <summary>
   /// Same single-value pattern as IdLangue, which ReinitInternal resets by writing -1.
   /// </summary>
   public short IdPeriodicite {
      get => Undefined.GetSingleValue(m_Query.IdPeriodicite);
      set {
         if (value != this.IdPeriodicite) {
            Undefined.SetSingleValue(m_Query.IdPeriodicite, value);
            OnPropertyChanged(nameof(IdPeriodicite));
         }
      }
   }

   /// <summary>
   /// Kept as raw text. The summary writes it through AddNameDateIf, and HasValueInternal counts it
   /// once it holds non-blank text.
   /// </summary>
   public string DateDebut {
      get => m_Query.DateDebut;
      set {
         if (value != m_Query.DateDebut) {
            m_Query.DateDebut = value;
            this.OnPropertyChanged(nameof(DateDebut));
         }
      }
   }

   public string DateFin {
      get => m_Query.DateFin;
      set {
         if (value != m_Query.DateFin) {
            m_Query.DateFin = value;
            this.OnPropertyChanged(nameof(DateFin));
         }
      }
   }

   /// <summary>
   /// Text view of m_Query.IdSerie: the getter prints the bare number, or an empty string when no
   /// id is set. The setter accepts an optional SER prefix in any case, so "ser123" and "123" both
   /// store 123, while text that does not parse, such as "SERabc", clears IdSerie. Because the
   /// getter drops the prefix, setting "SER5" when the id is already 5 still writes 5 again and
   /// raises PropertyChanged.
   /// </summary>
   public string NoCalipse {
      get => m_Query.IdSerie.HasValue ? m_Query.IdSerie.Value.ToString() : String.Empty;
      set {
         if (value != this.NoCalipse) {
            int tempValue;
            // Blank input skips the prefix test and goes straight to TryParse, which fails and
            // leaves IdSerie null.
            var txt = !value.IsNullOrWhiteSpace() && value.StartsWith("SER", StringComparison.InvariantCultureIgnoreCase) ? value.Substring(3) : value;
            if (Int32.TryParse(txt, out tempValue))
               m_Query.IdSerie = tempValue;
            else
               m_Query.IdSerie = null;
            OnPropertyChanged(nameof(NoCalipse));
         }
      }
   }

   public string ISSN {
      get => m_Query.ISSN;
      set {
         if (value != m_Query.ISSN) {
            m_Query.ISSN = value;
            OnPropertyChanged(nameof(ISSN));
         }
      }
   }

   public string IdNoticeObvoLio {
      get => m_Query.IdNoticeObvoLio;
      set {
         if (value != m_Query.IdNoticeObvoLio) {
            m_Query.IdNoticeObvoLio = value;
            OnPropertyChanged(nameof(IdNoticeObvoLio));
         }
      }
   }

   /// <summary>
   /// Rapproche and NonRapproche are separate flags and both can be true. HasValueInternal does not
   /// count either of them, and the summary does not show them.
   /// </summary>
   public bool Rapproche {
      get => m_Query.Rapproche;
      set {
         if (value != m_Query.Rapproche) {
            m_Query.Rapproche = value;
            OnPropertyChanged(nameof(Rapproche));
         }
      }
   }

   public bool NonRapproche {
      get => m_Query.NonRapproche;
      set {
         if (value != m_Query.NonRapproche) {
            m_Query.NonRapproche = value;
            OnPropertyChanged(nameof(NonRapproche));
         }
      }
   }

   public DescriptionPhysiqueFamilleCatégorieQueryViewModel DescriptionPhysiqueFamilleCatégorie { get; private set; }

   /// <summary>
   /// Appends a readable summary of the criteria to rootSpan, in a fixed order that ends with the
   /// physical description. Each multi-choice group is first built as ",a,b". Its leading comma is
   /// then replaced by '{' and a '}' is appended. For example, searching the authority title and
   /// the variants gives "Dans: {Titre autorité,Variantes}".
   /// </summary>
   protected override void GetSearchExpressionText(StringBuilder rootSpan) {
      if (!String.IsNullOrEmpty(this.Titre)) {
         rootSpan.AddQuotedValueIf(this.Titre);

         // Search scopes are listed only when the title is not empty. This guard also ensures at
         // least one entry was appended before index 0 is overwritten.
         if (this.FindInTitre || this.FindInTitreCle || this.FindInVariantes) {
            var inSpan = new StringBuilder();

            if (this.FindInTitre)
               inSpan.Append(",Titre autorité");
            if (this.FindInTitreCle)
               inSpan.Append(",Titre cle");
            if (this.FindInVariantes)
               inSpan.Append(",Variantes");

            inSpan[0] = '{';
            inSpan.Append('}');

            rootSpan.AddNameValue("Dans: ", inSpan.ToString());
         }
      }

      // A true value gives "Limiter aux: {Séries avec enregistrements}", false gives the "sans"
      // label, and null adds nothing.
      if (this.HasEnregistrements != null) {
         var hasEnregSpan = new StringBuilder();

         if (HasEnregistrements != null)
            if ((bool) HasEnregistrements)
               hasEnregSpan.Append(",Séries avec enregistrements");
            else
               hasEnregSpan.Append(",Séries sans enregistrements");

         hasEnregSpan[0] = '{';
         hasEnregSpan.Append('}');

         rootSpan.AddNameValue("Limiter aux: ", hasEnregSpan.ToString());
      }

      rootSpan.AddNameQuotedValueIf("Marque", this.Marque);
      rootSpan.AddNameQuotedValueIf("Auteur", this.Auteur);

      // Welnolia is always listed before ObvoLio, whatever order the flags were ticked in.
      if (this.SourceObvoLio || this.SourceWelnolia) {
         var sourceSpan = new StringBuilder();

         if (SourceWelnolia)
            sourceSpan.Append(",Welnolia");
         if (SourceObvoLio)
            sourceSpan.Append(",ObvoLio");

         sourceSpan[0] = '{';
         sourceSpan.Append('}');
         rootSpan.AddNameValue("Source: ", sourceSpan.ToString());
      }

      // The BnF-named flags print as ObvoLio, matching the source they test.
      if (this.SourceTitreAutoritéBnF || this.SourceTitreAutoritéWelnolia) {
         var sourceTitreAutoritéSpan = new StringBuilder();

         if (SourceTitreAutoritéWelnolia)
            sourceTitreAutoritéSpan.Append(",Welnolia");
         if (SourceTitreAutoritéBnF)
            sourceTitreAutoritéSpan.Append(",ObvoLio");

         sourceTitreAutoritéSpan[0] = '{';
         sourceTitreAutoritéSpan.Append('}');
         rootSpan.AddNameValue("Source titre autorité: ", sourceTitreAutoritéSpan.ToString());
      }

      if (this.SourceTitreCléBnF || this.SourceTitreCléWelnolia) {
         var sourceTitreCléSpan = new StringBuilder();

         if (SourceTitreCléWelnolia)
            sourceTitreCléSpan.Append(",Welnolia");
         if (SourceTitreCléBnF)
            sourceTitreCléSpan.Append(",ObvoLio");

         sourceTitreCléSpan[0] = '{';
         sourceTitreCléSpan.Append('}');
         rootSpan.AddNameValue("Source titre clé: ", sourceTitreCléSpan.ToString());
      }

      // Each checked level is written with the label that GetNiveauLiaisonObvoLio returns for its
      // id.
      rootSpan.AddNameValuesIf("Niveau liaison ObvoLio: ", this.Model.NiveauLiaisonObvoLioSet, niveauLiaisonObvoLio => InstanceData.Instance.Global.GetNiveauLiaisonObvoLio(niveauLiaisonObvoLio.GetId()));
      rootSpan.AddNameQuotedValueIf("Theme", this.Theme);
      rootSpan.AddNameQuotedValueIf("Genre", this.Genre);
      rootSpan.AddNameQuotedValueIf("Dewey", this.Dewey);
      rootSpan.AddNameQuotedValueIf("Public", this.Public);
      rootSpan.AddNameQuotedValueIf("Numérotation", this.IdTypeNumerotation);
      // Language, category and periodicity are written as labels looked up from their ids, with no
      // name in front.
      rootSpan.AddValueIf(InstanceData.Instance.Global.GetLangue(this.IdLangue));
      rootSpan.AddValueIf(InstanceData.Instance.Serie.GetCategorie(this.IdCategorie));
      rootSpan.AddValueIf(InstanceData.Instance.Serie.GetPeriodicite(this.IdPeriodicite));
      rootSpan.AddNameDateIf("Début ", this.DateDebut);
      rootSpan.AddNameDateIf("Fin ", this.DateFin);
      rootSpan.AddNameValueIf("N°ObvoLio ", this.IdNoticeObvoLio);
      // Uses the NoCalipse getter, so the number is shown without the SER prefix even if the user
      // typed one.
      rootSpan.AddNameValueIf("N°Calipse ", this.NoCalipse);
      rootSpan.AddNameValueIf("ISSN ", this.ISSN);

      // The physical-description child appends its own criteria to the same builder, last.
      this.DescriptionPhysiqueFamilleCatégorie.GetSearchExpressionText(rootSpan);
   }

   /// <summary>
   /// True as soon as one counted criterion is set: a text field with non-blank text, a single id
   /// that Undefined.IsUndefined does not flag, a picker box or the numbering collection with a
   /// value, or a physical-description criterion. The search-scope flags, every source flag,
   /// Rapproche, NonRapproche, HasEnregistrements and the link-level collection are not tested, so
   /// on their own they leave this false.
   /// </summary>
   protected override bool HasValueInternal => !this.DateDebut.IsNullOrWhiteSpace() || !this.DateFin.IsNullOrWhiteSpace() || !this.Titre.IsNullOrWhiteSpace() || !Undefined.IsUndefined(this.IdCategorie)
                                               || !this.IdNoticeObvoLio.IsNullOrWhiteSpace() || !Undefined.IsUndefined(this.IdLangue) || !Undefined.IsUndefined(this.IdPeriodicite) || !this.ISSN.IsNullOrWhiteSpace()
                                               || this.Marque.HasValue || this.Theme.HasValue || this.Genre.HasValue || this.Dewey.HasValue || this.Public.HasValue || this.Auteur.HasValue || this.IdTypeNumerotation.HasValue
                                               || !this.NoCalipse.IsNullOrWhiteSpace() || this.DescriptionPhysiqueFamilleCatégorie.HasValue;

   /// <summary>
   /// Resets every criterion through its property, so each real change raises PropertyChanged.
   /// Clearing NoCalipse sets IdSerie to null.
   /// </summary>
   protected override void ReinitInternal() {
      this.DateDebut = String.Empty;
      this.DateFin = String.Empty;
      this.Titre = String.Empty;
      this.FindInTitre = false;
      this.FindInTitreCle = false;
      this.FindInVariantes = false;
      this.IdCategorie = 255;
      this.IdNoticeObvoLio = String.Empty;
      this.IdLangue = -1;
      this.IdPeriodicite = -1;
      this.ISSN = String.Empty;
      this.Marque.Clear();
      this.NoCalipse = String.Empty;
      this.NonRapproche = false;
      this.Rapproche = false;
      this.SourceObvoLio = false;
      this.SourceWelnolia = false;
      this.SourceTitreAutoritéBnF = false;
      this.SourceTitreAutoritéWelnolia = false;
      this.SourceTitreCléBnF = false;
      this.SourceTitreCléWelnolia = false;
      this.HasEnregistrements = null;
      this.NiveauLiaisonObvoLioCollection.Clear();
      this.Theme.Clear();
      this.Genre.Clear();
      this.Dewey.Clear();
      this.Public.Clear();
      this.Auteur.Clear();
      // Restores id-based picking for these four boxes after they were cleared, as the constructor
      // does.
      this.Dewey.UseIds = this.Theme.UseIds = this.Genre.UseIds = this.Public.UseIds = true;
      this.IdTypeNumerotation.Clear();
      this.DescriptionPhysiqueFamilleCatégorie.Reinit();
   }

   /// <summary>
   /// Loads the form from another query without replacing m_Query. Scalars go through their
   /// setters, picker boxes copy with CopyFrom, and the checked collections take the query's ids.
   /// The series id is turned into text and then parsed back by the NoCalipse setter.
   /// </summary>
   protected override void ReinitInternal(SerieQuery query) {
      DateDebut = query.DateDebut;
      DateFin = query.DateFin;
      Titre = query.Titre;
      FindInTitre = query.FindInTitre;
      FindInTitreCle = query.FindInTitreCle;
      FindInVariantes = query.FindInVariantes;
      IdCategorie = Undefined.GetSingleValue(query.IdCategorie);
      IdNoticeObvoLio = query.IdNoticeObvoLio;
      IdLangue = Undefined.GetSingleValue(query.IdLangue);
      IdPeriodicite = Undefined.GetSingleValue(query.IdPeriodicite);
      ISSN = query.ISSN;
      Marque.CopyFrom(query.Marque);
      NoCalipse = query.IdSerie.HasValue ? query.IdSerie.Value.ToString() : String.Empty;
      NonRapproche = query.NonRapproche;
      Rapproche = query.Rapproche;
      SourceObvoLio = query.IdSource.Contains(Constants.Global.Source.ObvoLio.GetId());
      SourceWelnolia = query.IdSource.Contains(Constants.Global.Source.Welnolia.GetId());
      SourceTitreAutoritéBnF = query.SourceTitreAutoritéCollection.Contains(Constants.Global.Source.ObvoLio);
      SourceTitreAutoritéWelnolia = query.SourceTitreAutoritéCollection.Contains(Constants.Global.Source.Welnolia);
      SourceTitreCléBnF = query.SourceTitreCléCollection.Contains(Constants.Global.Source.ObvoLio);
      SourceTitreCléWelnolia = query.SourceTitreCléCollection.Contains(Constants.Global.Source.Welnolia);
      HasEnregistrements = query.HasEnregistrements;
      NiveauLiaisonObvoLioCollection.SetCheckedIds(query.NiveauLiaisonObvoLioSet);
      // VentilationIdMarque is cleared on the current query rather than copied from the given one,
      // so a value there never carries over from query.
      m_Query.VentilationIdMarque.Clear();
      Theme.CopyFrom(query.Theme);
      Genre.CopyFrom(query.Genre);
      Dewey.CopyFrom(query.Dewey);
      Public.CopyFrom(query.Public);
      Auteur.CopyFrom(query.Auteur);
      // The copy runs from query into IdTypeNumerotation.IdCollection through AssignTo, the
      // reverse direction to the surrounding lines.
      query.IdTypeNumerotation.AssignTo(IdTypeNumerotation.IdCollection);
      DescriptionPhysiqueFamilleCatégorie.Reinit(query.IdFamillePhysique, query.IdCategoriePhysique, null, null);
   }
}
