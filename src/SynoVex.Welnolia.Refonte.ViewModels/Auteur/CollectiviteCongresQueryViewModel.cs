/*
 * Base for the collectivité and congrès query forms. It exposes one IdGenre property that each
 * subclass maps onto its own genre filter through GetGenre and SetGenre, plus the matching
 * GenreList. Both reset overrides raise IdGenre after the base reset, so the bound genre
 * refreshes.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Search.Auteur;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public abstract class CollectiviteCongresQueryViewModel : AuteurQueryViewModel
    {
        #region Collectivite Query
        public byte IdGenre
        {
            get { return GetGenre(); }
            // The setter compares against the subclass's current genre and only then writes and
            // notifies, so an unchanged value raises nothing.
            set
            {
                if (value != GetGenre())
                {
                    SetGenre(value);
                    OnPropertyChanged("IdGenre");
                }
            }
        }

        public abstract System.Collections.Generic.IList<DataContracts.IdLibelle<byte>> GenreList { get; } 

        protected abstract byte GetGenre();
        protected abstract void SetGenre(byte idGenre);
        #endregion
        
        protected CollectiviteCongresQueryViewModel(AuteurQuery query) : base(query) { }

        protected override void ReinitInternal()
        {
            base.ReinitInternal();
            OnPropertyChanged("IdGenre");
        }

        protected override void ReinitInternal(AuteurQuery query)
        {
            base.ReinitInternal(query);
            OnPropertyChanged("IdGenre");
        }
    }
}
