/*
 * Builds models for domain data objects through two hooks that derived classes implement: Get
 * returns the model for a data object, building it with the given lambda when needed, and Put
 * records a newly built model against its data. Each GetModel overload only supplies the
 * constructor lambda, and many hand this factory to the model they build. The New...Model methods
 * create a fresh data object, give it empty lists where needed and register the model with Put.
 * Because the constructor is internal, only types in this assembly can derive from it.
 */
using System;
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Models.Contact;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using SynoVex.Welnolia.Refonte.Models.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Models.Societe;
using JetBrains.Annotations;


namespace SynoVex.Welnolia.Refonte.Models
{
  public abstract class ModelFactory
  {
    /// <summary>
    /// Returns the model for data, calling newModel when none is recorded yet; in
    /// StrongReferenceModelFactory null data gives null and a known data object gives its stored
    /// model.
    /// </summary>
    protected abstract TModel Get<TModel, TData>(TData data, Func<TData, TModel> newModel)
      where TModel : class
      where TData : class;


    /// <summary>
    /// Records model as the model of data and returns it, so a later Get on the same data object
    /// can return this same instance.
    /// </summary>
    protected abstract TModel Put<TModel, TData>(TData data, TModel model)
      where TModel : class
      where TData : class;


    public EntiteGestionModel GetModel([NotNull] EntiteGestion entiteGestion)
    {
      return Get(entiteGestion, data => new EntiteGestionModel(data));
    }


    // Lien Contact

    public ContactContactableLienModel GetModel([NotNull] LienWithContactable contactContactableLien)
    {
      // The model receives this factory, so whatever models it creates from its nested data come
      // through the same Get and Put.
      return Get(contactContactableLien, data => new ContactContactableLienModel(data, this));
    }


    public ContactContactableLienModel NewContactableLienContactModel()
    {
      var dataModel = new LienWithContactable();
      // Lien comes from the LienWithContactable constructor; both lists start empty rather than
      // null.
      dataModel.Lien.IdRoleCollection    = new List<short>();
      dataModel.Lien.TelecoordonneeList = new List<Telecoordonnee>();
      // Put rather than Get because the data object is brand new; in the dictionary-based
      // factories a second Put for the same data object throws.
      return Put(dataModel, new ContactContactableLienModel(dataModel, this));
    }


    public ContactLienContactableCollectionModel GetModel(
      ContactLienAndContactableCollection contactLienContactableCollection)
    {
      return Get(contactLienContactableCollection, data => new ContactLienContactableCollectionModel(data, this));
    }


    public ContactLienContactModel GetModel(ContactLienContact contactLienContact)
    {
      return Get(contactLienContact, data => new ContactLienContactModel(data));
    }


    public ContactLienContactModel NewContactLienContactModel()
    {
      var dataModel  = new ContactLienContact();
      return Put(dataModel, new ContactLienContactModel(dataModel));
    }


    public ContactLienContactCollectionModel GetModel(ContactLienContactCollection contactLienContactCollection)
    {
      return Get(contactLienContactCollection, data => new ContactLienContactCollectionModel(data, this));
    }


    public ContactLienModel GetModel(Lien contactLien)
    {
      return Get(contactLien, data => new ContactLienModel(data, this));
    }


    // Contact

    public ContactSignaletiqueModel GetModel(ContactSignaletique contactSignaletique)
    {
      return Get(contactSignaletique, data => new ContactSignaletiqueModel(data));
    }


    // Enregistrement

    public EnregistrementGestionModel GetModel(EnregistrementGestion enregistrementGestion)
    {
      return Get(enregistrementGestion, data => new EnregistrementGestionModel(data));
    }


    public IsuValidationModel GetModel(IsuValidation isuValidation)
    {
      return Get(isuValidation, data => new IsuValidationModel(data));
    }


    // MoyenDeLiaison

    public AdresseModel GetModel(Adresse adresse)
    {
      return Get(adresse, data => new AdresseModel(data, this));
    }


    public AdresseModel NewAdresseModel()
    {
      var dataModel = new Adresse();
      // As for a new link, the type id and telecoordonnee lists start empty rather than null.
      dataModel.IdTypeAdresse = new List<short>();
      dataModel.TelecoordonneeList = new List<Telecoordonnee>();
      return Put(dataModel, new AdresseModel(dataModel, this));
    }


    public TelecoordonneeModel GetModel(Telecoordonnee telecoordonnee)
    {
      return Get(telecoordonnee, data => new TelecoordonneeModel(data));
    }


        public TelecoordonneeModel NewTelecoordonneeModel()
    {
      var dataModel  = new Telecoordonnee();
      return Put(dataModel, new TelecoordonneeModel(dataModel));
    }


    // Societe

    public FondsActeurJuridiqueModel GetModel(FondsActeurJuridiqueData fondsActeurJuridiqueData, int idActeurJuridique)
    {
      // The lambda captures idActeurJuridique and runs only when no model exists yet, so a stored
      // model keeps the id it was first built with, e.g. a later call with 7 still returns the
      // model built with 3.
      return Get(fondsActeurJuridiqueData,
        data => new FondsActeurJuridiqueModel(data, idActeurJuridique, this));
    }


    public FondsSerieModel GetModel(FondsSerieData fondsSerieData, int idActeurJuridique)
    {
      return Get(fondsSerieData,
        data => new FondsSerieModel(data, idActeurJuridique, this));
    }


    public FondsMarqueModel GetModel(FondsMarqueData fondsMarqueData, int idActeurJuridique)
    {
      return Get(fondsMarqueData,
        data => new FondsMarqueModel(data, idActeurJuridique, this));
    }


    public FondsEnregistrementModel GetModel(FondsEnregistrementData fondsEnregistrementData, int idActeurJuridique)
    {
      // Unlike the other Fonds models, this one is not given the factory.
      return Get(fondsEnregistrementData,
        data => new FondsEnregistrementModel(data, idActeurJuridique));
    }


    internal ModelFactory()
    {
    }
  }
}
