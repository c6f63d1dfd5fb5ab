/*
 * Wraps an AuteurQuery as a bindable author search form. Each criterion property reads and writes
 * the base class's Model and raises OnPropertyChanged only when the value really changes.
 * Single-choice lookups go through Undefined.GetSingleValue/SetSingleValue on model collections.
 * Checkbox groups change membership of ids or Source values in model collections through
 * CollectionUtils.Update. GetSearchExpressionText turns the current criteria into a readable
 * summary, and the two ReinitInternal overloads either reset every criterion or copy a saved query
 * back through the same setters so bound views are notified. The base constructor must run before
 * any collection that reads Model is built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur {

 public class AuteurQueryViewModel : CommonQueryViewModel<AuteurQuery> {
  /// <summary>
  /// Categories offered by CategorieCollection; the one-argument constructor fills it from the
  /// global author category list without the entry whose Id is 0.
  /// </summary>
  public IList<IdLibelle<byte>> CategorieList{get;set;}
  /// <summary>
  /// Delegates to the two-argument constructor with the filtered global list: a global list with
  /// ids 0, 1 and 2 reaches CategorieCollection as 1 and 2 only.
  /// </summary>
  public AuteurQueryViewModel ( AuteurQuery query ) : this ( query,InstanceData.Instance.Auteur.CategorieList.Where( c => c.Id != 0 ).ToList () ) {
  }
  /// <summary>
  /// base(query,false) runs first and sets Model, which the property getters and the
  /// NiveauLiaisonObvoLio collection below depend on.
  /// </summary>
  public AuteurQueryViewModel ( AuteurQuery query,IList<IdLibelle<byte>> categorieList ) : base ( query,false ) {
   // Three-state choices for HasEnregistrements: the null entry with an empty label means no
   // filter, while true and false restrict to authors with or without recordings.
   m_HasEnregistrementsList=new List<IdLibelle<bool?>> () {
                                                           new IdLibelle<bool?> ( null,string.Empty ),
                                                           new IdLibelle<bool?> ( true,"auteurs avec enregistrements" ),
                                                           new IdLibelle<bool?> ( false,"auteurs sans enregistrements" ),
   };
   #region Constructor code that optionally depends on a model property initialized in base constructor
   CategorieList=categorieList;
   // The checked-id view works over query.IdCategorie, which is the same collection shape that
   // IdCategorie reads as a single value through Undefined.GetSingleValue.
   CategorieCollection=new CheckedIdCollectionViewModel<byte> ( query.IdCategorie,CategorieList,false );
   {
    // Supplier options shown in the checked list; each global supplier Id is cast to the
    // Fournisseur enum and keeps its label.
    IList<IdLibelle<Fournisseur>> FF=new List<IdLibelle<Fournisseur>> ();
    var PreferredFournisseur=new Collection<Fournisseur> ();
    // Only clients holding the multi-supplier role see the full supplier list; everyone else gets
    // ObvoLio_Agence as the only choice.
    if ( CustomPrincipal.ClientIsInRole ( "Enregistrement.FournisseurMulti" ) )
     InstanceData.Instance.Global.FournisseurList.ToList ().ForEach (  Elem => FF.Add ( new IdLibelle<Fournisseur> ( (Fournisseur)Elem.Id,Elem.Libelle ) ) );
    else FF.Add ( new IdLibelle<Fournisseur> ( Fournisseur.Welnolia,Fournisseur.Welnolia.ToString () ) );
    // ObvoLio_Agence is always checked at start, whatever query.FournisseurCollection held.
    // ReinitInternal() repeats this default.
    PreferredFournisseur.Add ( Fournisseur.Welnolia );
    // The supplier collection is built only when the query has one. Otherwise
    // m_FournisseurCollection stays null, which GetSearchExpressionText and both ReinitInternal
    // overloads skip.
    if ( query.FournisseurCollection!=null )
    {
     // The checked-id view is built over the query's own supplier collection, with FF as the
     // selectable options.
     m_FournisseurCollection=new CheckedIdCollectionViewModel<Fournisseur> ( query.FournisseurCollection,FF,false );
     // PreferredFournisseur holds Fournisseur.Welnolia at this point, so the default check is
     // applied whenever the collection exists.
     if ( PreferredFournisseur.Count>0 )
      m_FournisseurCollection.SetCheckedIds ( PreferredFournisseur );
    }
   }
   // This comes after base(query,false) so that Model is already set when its NiveauLiaisonObvoLioSet
   // is read.
   NiveauLiaisonObvoLioCollection=new CheckedIdCollectionViewModel<NiveauLiaisonObvoLio> ( Model.NiveauLiaisonObvoLioSet,InstanceData.Instance.Global.NiveauLiaisonObvoLioList.Select ( idLibelle => IdLibelle.New<NiveauLiaisonObvoLio> ( (NiveauLiaisonObvoLio)idLibelle.Id,idLibelle.Libelle )  ).ToList (), false );
   #endregion
  }

  #region Fields
  /// <summary>
  /// Set once in the constructor and only exposed read-only through HasEnregistrementsList.
  /// </summary>
  List<IdLibelle<bool?>> m_HasEnregistrementsList;
  #endregion
  #region Properties
  /// <summary>
  /// Plain criteria follow one pattern: compare with the model value, write it, then notify;
  /// assigning an equal value leaves the model untouched and raises nothing.
  /// </summary>
  public string ElementForme { get { return Model.ElementForme;} set {
   if ( value!=Model.ElementForme ) { Model.ElementForme=value; OnPropertyChanged ( "ElementForme" );} } }
  /// <summary>
  /// null means no filter; GetSearchExpressionText shows the option only when this is true or
  /// false.
  /// </summary>
  public bool? HasEnregistrements { get { return Model.HasEnregistrements;} set {
   if ( value!=Model.HasEnregistrements ) { Model.HasEnregistrements=value; OnPropertyChanged ( "HasEnregistrements" );} } }
  public List<IdLibelle<bool?>> HasEnregistrementsList { get { return m_HasEnregistrementsList;} }
  public CheckedIdCollectionViewModel<NiveauLiaisonObvoLio> NiveauLiaisonObvoLioCollection { get; private set; }
  public CheckedIdCollectionViewModel<byte> CategorieCollection { get; private set; }
  /// <summary>
  /// Read by GetSearchExpressionText for the supplier part of the summary and reset by both
  /// ReinitInternal overloads.
  /// </summary>
  public CheckedIdCollectionViewModel<Fournisseur> m_FournisseurCollection { get;private set; }
  /// <summary>
  /// Exposes the model's category collection as one byte; ReinitInternal() writes Byte.MaxValue
  /// when clearing it, and the getter is compared first so an unchanged value raises no
  /// notification.
  /// </summary>
  public byte IdCategorie {
   get { return Undefined.GetSingleValue( Model.IdCategorie );}
   set {
    if ( value != IdCategorie )
    {
     Undefined.SetSingleValue( Model.IdCategorie,value );
     OnPropertyChanged ( "IdCategorie" );
    }
   }
  }
  /// <summary>
  /// Id 1 in Model.IdTypeForme stands for the Autorité type form; the setter passes the id and the
  /// flag to CollectionUtils.Update and the getter reads the result back with Contains.
  /// </summary>
  public bool TypeFormeAutorite {
   get { return Model.IdTypeForme.Contains ( 1 );}
   set {
    if ( value != TypeFormeAutorite )
    {
     CollectionUtils.Update<byte> ( Model.IdTypeForme,1,value );
     OnPropertyChanged ( "TypeFormeAutorite" );
    }
   }
  }
  /// <summary>
  /// Same scheme as TypeFormeAutorite with id 2.
  /// </summary>
  public bool TypeFormeRejetee {
   get { return Model.IdTypeForme.Contains ( 2 );}
   set {
    if ( value != TypeFormeRejetee )
    {
     CollectionUtils.Update<byte> ( Model.IdTypeForme,2,value );
     OnPropertyChanged ( "TypeFormeRejetee" );
    }
   }
  }
  /// <summary>
  /// Same scheme with id 3; ReinitInternal(query) reads ids 1, 3 and 2 in the same sense.
  /// </summary>
  public bool TypeFormeParallele {
   get { return Model.IdTypeForme.Contains ( 3 );}
   set {
    if ( value != TypeFormeParallele )
    {
     CollectionUtils.Update<byte> ( Model.IdTypeForme,3,value );
     OnPropertyChanged ( "TypeFormeParallele" );
    }
   }
  }
  /// <summary>
  /// Source flags store the numeric id from GetId in Model.IdSource, while the SourceFormeAutorité
  /// flags below store the Source values themselves in a separate collection.
  /// </summary>
  public bool SourceObvoLio {
   get { return Model.IdSource.Contains ( Source.ObvoLio.GetId () );}
   set {
    if ( value != SourceObvoLio )
    {
     CollectionUtils.Update ( Model.IdSource,Source.ObvoLio.GetId (),value );
     OnPropertyChanged ( "SourceObvoLio" );
    }
   }
  }
  public bool SourceWelnolia {
   get { return Model.IdSource.Contains ( Source.Welnolia.GetId () );}
   set {
    if ( value != SourceWelnolia )
    {
     CollectionUtils.Update ( Model.IdSource,Source.Welnolia.GetId (),value );
     OnPropertyChanged ( "SourceWelnolia" );
    }
   }
  }
  public bool SourceFluxAuto {
   get { return Model.IdSource.Contains ( Source.FluxAuto.GetId () );}
   set {
    if ( value != SourceFluxAuto )
    {
     CollectionUtils.Update ( Model.IdSource,Source.FluxAuto.GetId (),value );
     OnPropertyChanged ( "SourceFluxAuto" );
    }
   }
  }
  /// <summary>
  /// Backed by Source.ObvoLio in SourceFormeAutoritéCollection, not by a separate BnF value.
  /// </summary>
  public bool SourceFormeAutoritéBnF {
   get { return Model.SourceFormeAutoritéCollection.Contains ( Source.ObvoLio );}
   set {
    if ( value != SourceFormeAutoritéBnF )
    {
     CollectionUtils.Update ( Model.SourceFormeAutoritéCollection,Source.ObvoLio,value );
     OnPropertyChanged ( "SourceFormeAutoritéBnF" );
    }
   }
  }
  public bool SourceFormeAutoritéWelnolia {
   get { return Model.SourceFormeAutoritéCollection.Contains ( Source.Welnolia );}
   set {
    if ( value != SourceFormeAutoritéWelnolia )
    {
     CollectionUtils.Update ( Model.SourceFormeAutoritéCollection,Source.Welnolia,value );
     OnPropertyChanged ( "SourceFormeAutoritéWelnolia" );
    }
   }
  }
  /// <summary>
  /// Rapproche and NonRapproche are independent flags; the summary mentions them only when exactly
  /// one is set.
  /// </summary>
  public bool Rapproche { get { return Model.Rapproche;} set {
   if ( value!=Model.Rapproche ) { Model.Rapproche=value; OnPropertyChanged ( "Rapproche" );
   } } }
  public bool NonRapproche { get { return Model.NonRapproche;} set {
   if ( value!=Model.NonRapproche ) { Model.NonRapproche=value; OnPropertyChanged ( "NonRapproche" );
   } } }
  public bool LimiterNomDirect { get { return Model.LimiterNomDirect;} set {
   if ( value!=Model.LimiterNomDirect ) { Model.LimiterNomDirect=value; OnPropertyChanged ( "LimiterNomDirect" );
   } } }
  public bool LimiterPatronyme { get { return Model.LimiterPatronyme;} set {
   if ( value!=Model.LimiterPatronyme ) { Model.LimiterPatronyme=value; OnPropertyChanged ( "LimiterPatronyme" );
   } } }
  public bool AuteursLies { get { return Model.AuteursLies;} set {
   if ( value!=Model.AuteursLies ) { Model.AuteursLies=value; OnPropertyChanged ( "AuteursLies" );
   } } }
  public byte IdTypeNom {
   get { return Undefined.GetSingleValue( Model.IdTypeNom );}
   set {
    if ( value != IdTypeNom )
    {
     Undefined.SetSingleValue( Model.IdTypeNom,value );
     OnPropertyChanged ( "IdTypeNom" );
    }
   }
  }
  /// <summary>
  /// Lookup lists are read from InstanceData.Instance on each get and are not cached in this view
  /// model.
  /// </summary>
  public IList<IdLibelle<byte>> TypeNomList { get { return InstanceData.Instance.Personne.TypeNomList;} }
  public byte IdFormeNom {
   get { return Undefined.GetSingleValue( Model.IdFormeNom );}
   set {
    if ( value != IdFormeNom )
    {
     Undefined.SetSingleValue( Model.IdFormeNom,value );
     OnPropertyChanged ( "IdFormeNom" );
    }
   }
  }
  public IList<IdLibelle<byte>> FormeNomList { get { return InstanceData.Instance.Personne.FormeNomList;} }
  /// <summary>
  /// Short-valued lookups such as this one are cleared to -1 by ReinitInternal(), unlike the byte
  /// ones, which use Byte.MaxValue.
  /// </summary>
  public short IdCodeContribution {
   get { return Undefined.GetSingleValue( Model.IdCodeContribution );}
   set {
    if ( value != IdCodeContribution )
    {
     Undefined.SetSingleValue( Model.IdCodeContribution,value );
     OnPropertyChanged ( "IdCodeContribution" );
    }
   }
  }
  public IList<IdCodeLibelleAbbrev<short>> ContributionLibelleList { get { return InstanceData.Instance.Auteur.CodeContribution.List;} }
  public short IdLangueEcriture {
   get { return Undefined.GetSingleValue( Model.IdLangueEcriture );}
   set {
    if ( value != IdLangueEcriture )
    {
     Undefined.SetSingleValue( Model.IdLangueEcriture,value );
     OnPropertyChanged ( "IdLangueEcriture" );
    }
   }
  }
  public short IdLangueTraduction {
   get { return Undefined.GetSingleValue( Model.IdLangueTraduction );}
   set {
    if ( value != IdLangueTraduction )
    {
     Undefined.SetSingleValue( Model.IdLangueTraduction,value );
     OnPropertyChanged ( "IdLangueTraduction" );
    }
   }
  }
  public IList<IdLibelle<short>> LangueList { get { return InstanceData.Instance.Global.LangueList;} }
  /// <summary>
  /// The meaning of the two date strings follows the category: birth and death for a natural
  /// person, start and end otherwise, as GetSearchExpressionText labels them.
  /// </summary>
  public string DateDebutNaissance { get { return Model.DateDebutNaissance;} set {
   if ( value!=Model.DateDebutNaissance ) { Model.DateDebutNaissance=value; OnPropertyChanged ( "DateDebutNaissance" );} } }
  public string DateFinMort { get { return Model.DateFinMort;} set {
   if ( value!=Model.DateFinMort ) { Model.DateFinMort=value; OnPropertyChanged ( "DateFinMort" );} } }
  /// <summary>
  /// Cleared to -1 like the short ids; the summary turns it into text through GetLocalite.
  /// </summary>
  public int IdNationalite {
   get { return Undefined.GetSingleValue( Model.IdNationalite );}
   set {
    if ( value != IdNationalite )
    {
     Undefined.SetSingleValue( Model.IdNationalite,value );
     OnPropertyChanged ( "IdNationalite" );
    }
   }
  }
  public IList<IdLibelle<int>> NationaliteList { get { return InstanceData.Instance.Global.NationaliteList;} }
  public byte IdSexe {
   get { return Undefined.GetSingleValue( Model.IdSexe );}
   set {
    if ( value != IdSexe )
    {
     Undefined.SetSingleValue( Model.IdSexe,value );
     OnPropertyChanged ( "IdSexe" );
    }
   }
  }
  public IList<IdLibelle<byte>> SexeList { get { return InstanceData.Instance.Global.SexeList;} }
  public short IdDistinctionObtenue {
   get { return Undefined.GetSingleValue( Model.IdDistinctionObtenue );}
   set { if ( value != IdDistinctionObtenue )
   {
    Undefined.SetSingleValue( Model.IdDistinctionObtenue,value );
    OnPropertyChanged ( "IdDistinctionObtenue" );
   } }
  }
  public IList<IdLibelle<short>> DistinctionHonorifiqueList { get { return InstanceData.Instance.Auteur.DistinctionHonorifiqueList;} }
  public short IdPrixLitteraireObtenu {
   get { return Undefined.GetSingleValue( Model.IdPrixLitteraireObtenu );}
   set {
    if ( value != IdPrixLitteraireObtenu )
    {
     Undefined.SetSingleValue( Model.IdPrixLitteraireObtenu,value );
     OnPropertyChanged ( "IdPrixLitteraireObtenu" );
    }
   }
  }
  public IList<IdLibelle<short>> PrixLitteraireList { get { return InstanceData.Instance.Global.PrixLitteraireList;} }
  public string IdNoticeObvoLio { get { return Model.IdNoticeObvoLio;} set {
   if ( value!=Model.IdNoticeObvoLio ) { Model.IdNoticeObvoLio=value; OnPropertyChanged ( "IdNoticeObvoLio" );} } }
  public string ISNI { get { return Model.ISNI;} set {
   if ( value!=Model.ISNI ) { Model.ISNI=value; OnPropertyChanged ( "ISNI" );} } }
  public string NoCalipse { get { return Model.NoCalipse;} set { if ( value!=Model.NoCalipse ) { Model.NoCalipse=value; OnPropertyChanged ( "NoCalipse" );} } }
  public byte IdGenreCollectivite {
   get { return Undefined.GetSingleValue( Model.IdGenreCollectivite );}
   set {
    if ( value != IdGenreCollectivite )
    {
     Undefined.SetSingleValue( Model.IdGenreCollectivite,value );
     OnPropertyChanged ( "IdGenreCollectivite" );
    }
   }
  }
  public IList<IdLibelle<byte>> GenreCollectiviteList { get { return InstanceData.Instance.Collectivite.GenreList;} }
  public byte IdGenreCongres {
   get { return Undefined.GetSingleValue( Model.IdGenreCongres );}
   set { if ( value != IdGenreCongres )
   {
    Undefined.SetSingleValue( Model.IdGenreCongres,value );
    OnPropertyChanged ( "IdGenreCongres" );
   } }
  }
  public IList<IdLibelle<byte>> GenreCongresList { get { return InstanceData.Instance.Congres.GenreList;} }
  #endregion

  /// <summary>
  /// Appends the criteria to rootSpan in a fixed order; lookup ids are turned into labels through
  /// InstanceData.Instance before being handed to the rootSpan extension methods.
  /// </summary>
  protected override void GetSearchExpressionText ( StringBuilder rootSpan ) {
   rootSpan.AddQuotedValueIf ( ElementForme );
   // Only the natural-person category gets birth and death labels; every other category, including
   // an unset one, uses Début and Fin.
   if ( IdCategorie==Constants.Auteur.Categorie.IdPersonnePhysique )
   {
    rootSpan.AddNameDateIf ( "Née en ",DateDebutNaissance );
    rootSpan.AddNameDateIf ( "Mort en ",DateFinMort );
   }
   else
   {
    rootSpan.AddNameDateIf ( "Début ",DateDebutNaissance );
    rootSpan.AddNameDateIf ( "Fin ",DateFinMort );
   }
   rootSpan.AddNameValueIf ( "N°ObvoLio ",IdNoticeObvoLio );
   rootSpan.AddNameValueIf ( "ISNI ",ISNI );
   rootSpan.AddNameValueIf ( "N°Calipse ",NoCalipse );
   rootSpan.AddValueIf ( InstanceData.Instance.Auteur.CodeContribution.GetCodeLibelle ( IdCodeContribution ) );
   rootSpan.AddValueIf ( InstanceData.Instance.Auteur.GetDistinctionHonorifique ( IdDistinctionObtenue ) );
   rootSpan.AddValueIf ( InstanceData.Instance.Personne.GetFormeNom ( IdFormeNom ) );
   if ( AuteursLies ) rootSpan.AddValue ( "Include auteurs liées" );
   rootSpan.AddNameValueIf ( "Langue écriture ",InstanceData.Instance.Global.GetLangue ( IdLangueEcriture ) );
   rootSpan.AddNameValueIf ( "Langue traduction ",InstanceData.Instance.Global.GetLangue ( IdLangueTraduction ) );
   // The options group is built only when at least one option is set, so the brace swap below
   // always has a first character.
   if ( HasEnregistrements!=null||LimiterPatronyme||LimiterNomDirect )
   {
    StringBuilder Options=new StringBuilder ();
    if ( HasEnregistrements!=null )
    {
     if ( ( bool )HasEnregistrements ) Options.Append ( ",avec enregistrements" );
     else Options.Append ( ",sans enregistrements" );
    }
    if ( LimiterPatronyme ) Options.Append ( ",à l'élément d'entrée" );
    if ( LimiterNomDirect ) Options.Append ( ",au nom direct" );
    // Each option was appended with a leading comma, and that first comma becomes the opening
    // brace: HasEnregistrements false with LimiterNomDirect gives ",sans enregistrements,au nom
    // direct", then "{sans enregistrements,au nom direct}".
    Options[0]='{';
    Options.Append ( "}" );
    rootSpan.AddNameValue ( "Limiter: ",Options.ToString () );
   }
   // Exclusive or: when both flags or neither are set, nothing about matching is appended.
   if ( Rapproche^NonRapproche )
   {
    if ( Rapproche ) rootSpan.Append ( "Rapproché" );
    if ( NonRapproche ) rootSpan.Append ( "Non rapproché" );
   }
   // Lists every checked NiveauLiaisonObvoLio value from the model, each turned into its label
   // through its numeric id.
   SearchExpressionUtils.AddNameValuesIf ( rootSpan,"Niveau liaison ObvoLio: ",Model.NiveauLiaisonObvoLioSet,niveauLiaisonObvoLio => InstanceData.Instance.Global.GetNiveauLiaisonObvoLio ( niveauLiaisonObvoLio.GetId () ) );
   // The nationality id is shown through the locality lookup.
   rootSpan.AddValueIf ( InstanceData.Instance.Global.GetLocalite ( IdNationalite ) );
   rootSpan.AddValueIf ( InstanceData.Instance.Global.GetPrixLitteraire ( IdPrixLitteraireObtenu ) );
   rootSpan.AddValueIf ( InstanceData.Instance.Global.GetSexe ( IdSexe ) );
   if ( SourceObvoLio||SourceWelnolia||SourceFluxAuto )
   {
    StringBuilder Source=new StringBuilder ();
    if ( SourceWelnolia ) Source.Append ( ",Welnolia" );
    if ( SourceObvoLio ) Source.Append ( ",ObvoLio" );
    if ( SourceFluxAuto ) Source.Append ( ",FluxAuto" );
    // Same leading-comma swap as for the options: at least one source is set inside this branch,
    // so index 0 exists. For example, Welnolia and FluxAuto checked gives "{Welnolia,FluxAuto}".
    Source[0]='{';
    Source.Append ( '}' );
    rootSpan.AddNameValue ( "Source: ",Source.ToString () );
   }
   if ( SourceFormeAutoritéBnF||SourceFormeAutoritéWelnolia )
   {
    // The order is Welnolia then ObvoLio, so both checked gives "{Welnolia,ObvoLio}".
    StringBuilder Source=new StringBuilder ();
    if ( SourceFormeAutoritéWelnolia ) Source.Append ( ",Welnolia" );
    if ( SourceFormeAutoritéBnF ) Source.Append ( ",ObvoLio" );
    Source[0]='{';
    Source.Append ( '}' );
    rootSpan.AddNameValue ( "Source forme autorité: ",Source.ToString () );
   }
   if ( TypeFormeAutorite||TypeFormeParallele||TypeFormeRejetee )
   {
    // Labels follow Autorité, Parallèle, Rejetée, which is not the id order 1, 2, 3; Autorité and
    // Rejetée checked give "{Autorité,Rejetée}".
    StringBuilder TypeForme=new StringBuilder ();
    if ( TypeFormeAutorite ) TypeForme.Append ( ",Autorité" );
    if ( TypeFormeParallele ) TypeForme.Append ( ",Parallèle" );
    if ( TypeFormeRejetee ) TypeForme.Append ( ",Rejetée" );
    TypeForme[0]='{';
    TypeForme.Append ( '}' );
    rootSpan.AddNameValue ( "Type forme: ",TypeForme.ToString () );
   }
   rootSpan.AddValueIf ( InstanceData.Instance.Personne.GetTypeNom ( IdTypeNom ) );
   rootSpan.AddValueIf ( InstanceData.Instance.Collectivite.GetGenre ( IdGenreCollectivite ) );
   rootSpan.AddValueIf ( InstanceData.Instance.Congres.GetGenre ( IdGenreCongres ) );
   // An empty string is passed when there is no supplier collection or it has no value; otherwise
   // its Content is rendered with ToString.
   rootSpan.AddNameValueIf ( "Fournisseur ",m_FournisseurCollection==null||!m_FournisseurCollection.HasValue?string.Empty:m_FournisseurCollection.Content.ToString () );
  }
  /// <summary>
  /// Only the six free-text criteria count here; checkboxes, lookups and checked collections do not
  /// make this true on their own.
  /// </summary>
  protected override bool HasValueInternal { get { return !DateDebutNaissance.IsNullOrWhiteSpace ()||!DateFinMort.IsNullOrWhiteSpace ()||!ElementForme.IsNullOrWhiteSpace ()||!IdNoticeObvoLio.IsNullOrWhiteSpace ()||!ISNI.IsNullOrWhiteSpace ()||!NoCalipse.IsNullOrWhiteSpace ();} }
  /// <summary>
  /// Clears the criteria back to their unset values, then checks ObvoLio_Agence as the default supplier
  /// again, in the same way as the constructor.
  /// </summary>
  protected override void ReinitInternal () {
   // Every reset goes through the property setters, so bound views get a notification for each
   // value that actually changes: strings become empty, byte ids Byte.MaxValue, short and int ids
   // -1, flags false and HasEnregistrements null.
   AuteursLies=false;
   DateDebutNaissance=string.Empty;
   DateFinMort=string.Empty;
   ElementForme=string.Empty;
   IdCategorie=Byte.MaxValue;
   IdCodeContribution=-1;
   IdDistinctionObtenue=-1;
   IdFormeNom=Byte.MaxValue;
   IdGenreCollectivite=Byte.MaxValue;
   IdGenreCongres=Byte.MaxValue;
   IdLangueEcriture=-1;
   IdLangueTraduction=-1;
   IdNationalite=-1;
   IdNoticeObvoLio=string.Empty;
   ISNI=string.Empty;
   IdPrixLitteraireObtenu=-1;
   IdSexe=Byte.MaxValue;
   IdTypeNom=Byte.MaxValue;
   HasEnregistrements=null;
   // The NiveauLiaisonObvoLio checked collection is cleared through its view model rather than
   // through the model set directly.
   NiveauLiaisonObvoLioCollection.Clear ();
   LimiterPatronyme=false;
   LimiterNomDirect=false;
   NoCalipse=string.Empty;
   NonRapproche=false;
   Rapproche=false;
   SourceObvoLio=false;
   SourceWelnolia=false;
   SourceFluxAuto=false;
   SourceFormeAutoritéBnF=false;
   SourceFormeAutoritéWelnolia=false;
   TypeFormeAutorite=false;
   TypeFormeParallele=false;
   TypeFormeRejetee=false;
   // m_FournisseurCollection is null when the query had no supplier collection at construction;
   // such a form has no supplier default to put back.
   if ( m_FournisseurCollection==null ) return;
   // The supplier list is cleared before Fournisseur.Welnolia is checked again.
   m_FournisseurCollection.Clear ();
   Collection<Fournisseur> PreferredFournisseur=new Collection<Fournisseur> ();
   PreferredFournisseur.Add ( Fournisseur.Welnolia );
   m_FournisseurCollection.SetCheckedIds ( PreferredFournisseur );
  }
  /// <summary>
  /// Copies a saved query into the current form through the setters, so each copied value that
  /// differs from the current one raises its notification; single-value lookups are taken from the
  /// query collections with Undefined.GetSingleValue.
  /// </summary>
  protected override void ReinitInternal ( AuteurQuery query )
  {
  //***** Initialisation
  AuteursLies=query.AuteursLies;
  DateDebutNaissance=query.DateDebutNaissance;
  DateFinMort=query.DateFinMort;
  ElementForme=query.ElementForme;
  IdCategorie=Undefined.GetSingleValue ( query.IdCategorie );
  IdCodeContribution=Undefined.GetSingleValue ( query.IdCodeContribution );
  IdDistinctionObtenue=Undefined.GetSingleValue ( query.IdDistinctionObtenue );
  IdFormeNom=Undefined.GetSingleValue ( query.IdFormeNom );
  IdGenreCollectivite=Undefined.GetSingleValue ( query.IdGenreCollectivite );
  IdGenreCongres=Undefined.GetSingleValue ( query.IdGenreCongres );
  IdLangueEcriture=Undefined.GetSingleValue ( query.IdLangueEcriture );
  IdLangueTraduction=Undefined.GetSingleValue ( query.IdLangueTraduction );
  IdNationalite=Undefined.GetSingleValue ( query.IdNationalite );
  IdNoticeObvoLio=query.IdNoticeObvoLio;
  ISNI=query.ISNI;
  IdPrixLitteraireObtenu=Undefined.GetSingleValue ( query.IdPrixLitteraireObtenu );
  IdSexe=Undefined.GetSingleValue ( query.IdSexe );
  IdTypeNom=Undefined.GetSingleValue ( query.IdTypeNom );
  HasEnregistrements=query.HasEnregistrements;
  // Checks exactly the NiveauLiaisonObvoLio values stored in the saved query.
  NiveauLiaisonObvoLioCollection.SetCheckedIds ( query.NiveauLiaisonObvoLioSet );
  LimiterPatronyme=query.LimiterPatronyme;
  LimiterNomDirect=query.LimiterNomDirect;
  NoCalipse=query.NoCalipse;
  NonRapproche=query.NonRapproche;
  Rapproche=query.Rapproche;
  // Uses the same GetId mapping as the Source getters, so a saved query and a live form agree on
  // the ids.
  SourceObvoLio=query.IdSource.Contains ( Constants.Extensions.GlobalExtensions.GetId ( Constants.Global.Source.ObvoLio ) );
  SourceWelnolia=query.IdSource.Contains ( Constants.Extensions.GlobalExtensions.GetId ( Constants.Global.Source.Welnolia ) );
  SourceFluxAuto=query.IdSource.Contains ( Constants.Extensions.GlobalExtensions.GetId ( Constants.Global.Source.FluxAuto ) );
  SourceFormeAutoritéBnF=query.SourceFormeAutoritéCollection.Contains ( Constants.Global.Source.ObvoLio );
  SourceFormeAutoritéWelnolia=query.SourceFormeAutoritéCollection.Contains ( Constants.Global.Source.Welnolia );
  // Ids 1, 3 and 2 map to Autorité, Parallèle and Rejetée, matching the TypeForme getters.
  TypeFormeAutorite=query.IdTypeForme.Contains ( 1 );
  TypeFormeParallele=query.IdTypeForme.Contains ( 3 );
  TypeFormeRejetee=query.IdTypeForme.Contains ( 2 );
  // These three values have no property on this view model, so they are written straight to Model
  // and raise no notification.
  Model.IdCollectivite=query.IdCollectivite;
  Model.IdCongres=query.IdCongres;
  Model.IdPersonne=query.IdPersonne;
  Model.LimiterPatronyme=query.LimiterPatronyme;
  // A form built without a supplier collection has nowhere to show the saved suppliers and skips them.
  if ( query.FournisseurCollection!=null&&m_FournisseurCollection!=null ) m_FournisseurCollection.SetCheckedIds ( query.FournisseurCollection );
  }
 }
}
