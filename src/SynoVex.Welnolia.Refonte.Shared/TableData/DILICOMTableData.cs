/*
 * Holds twelve string-keyed label tables behind read-only properties, each backed by one protected
 * volatile field that only a derived class can assign. Callers read the tables through the
 * properties, which return the field's current reference without loading anything, so a caller
 * must handle null until the derived class has assigned it.
 */
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    /// <summary>
    /// Labels for the distributor EDI code lists, all keyed by string codes. The fields stay null
    /// until a derived class fills them.
    /// </summary>
    public abstract class DILICOMTableData
    {
        /// <summary>
        /// Volatile means a table reference assigned by a derived class on one thread is read fresh
        /// by the getters on other threads, with no lock taken here.
        /// </summary>
        protected volatile LibelleData<string> mouvement = null;
        
        protected volatile LibelleData<string> disponibilite = null;
        
        protected volatile LibelleData<string> typePrix = null;
        
        protected volatile LibelleData<string> retour = null;
        
        protected volatile LibelleData<string> typeProduit = null;
        
        protected volatile LibelleData<string> presentationMagasin = null;
        
        protected volatile LibelleData<string> presentationEditeur = null;
        
        protected volatile LibelleData<string> produitLie = null;
        
        protected volatile LibelleData<string> symbolisation = null;
        
        protected volatile LibelleData<string> diffusion = null;
        
        /// <summary>
        /// Prefixed with an underscore because "public" is a C# keyword.
        /// </summary>
        protected volatile LibelleData<string> _public = null;
        
        protected volatile LibelleData<string> motifSuppression = null;

        /// <summary>
        /// Like every getter below, this returns the field as it is at the moment of the call, so
        /// two reads can give different tables if a derived class reassigns the field in between.
        /// </summary>
        public LibelleData<string> Mouvement
        {
            get { return mouvement; }
        }

        public LibelleData<string> Disponibilite
        {
            get { return disponibilite; }
        }

        public LibelleData<string> TypePrix
        {
            get { return typePrix; }
        }

        public LibelleData<string> Retour
        {
            get { return retour; }
        }

        public LibelleData<string> TypeProduit
        {
            get { return typeProduit; }
        }

        public LibelleData<string> PresentationMagasin
        {
            get { return presentationMagasin; }
        }

        public LibelleData<string> PresentationEditeur
        {
            get { return presentationEditeur; }
        }

        public LibelleData<string> ProduitLie
        {
            get { return produitLie; }
        }

        public LibelleData<string> Symbolisation
        {
            get { return symbolisation; }
        }

        public LibelleData<string> Diffusion
        {
            get { return diffusion; }
        }

        /// <summary>
        /// Exposes _public under the name Public, the only property whose name differs from its
        /// field by more than capitalisation.
        /// </summary>
        public LibelleData<string> Public
        {
            get { return _public; }
        }

        public LibelleData<string> MotifSuppression
        {
            get { return motifSuppression; }
        }
    }
}
