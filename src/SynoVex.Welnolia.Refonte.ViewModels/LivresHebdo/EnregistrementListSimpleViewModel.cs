/*
 * Base class for read-only record lists tied to a planning line. Adding, deleting, counting and
 * both search actions throw NotSupportedException, and both search abilities report false. The
 * handlers and abilities are sealed, so subclasses cannot turn them back on. Export is reported as
 * available.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public abstract class EnregistrementListSimpleViewModel<T> : EnregistrementListViewModelBase<T>
        where T : PlanningLineViewModelBase
    {
        protected EnregistrementListSimpleViewModel(PlanningLineViewModelBase line)
            : base(line)
        {
        }

        /// <summary>
        /// Unlike the members below, this one is not sealed, so a subclass may still supply an add
        /// query.
        /// </summary>
        protected override EnregistrementQuery GetAddEnregistrementBaseQuery()
        {
            throw new NotSupportedException();
        }

        protected sealed override void AddEnregistrements(ICollection<int> idEnregistrementList)
        {
            throw new NotSupportedException();
        }

        protected sealed override void DeleteEnregistrements(ICollection<int> idsEnregistrement, bool permanently)
        {
            throw new NotSupportedException();
        }

        protected sealed override int GetEnregistrementCount()
        {
            throw new NotSupportedException();
        }

        protected sealed override void OnModifySearch()
        {
            throw new NotSupportedException();
        }

        public sealed override bool CanModifySearch
        {
            get
            {
                return false;
            }
        }

        protected sealed override void OnValidateSearch()
        {
            throw new NotSupportedException();
        }

        public sealed override bool CanValidateSearch
        {
            get
            {
                return false;
            }
        }

        public override bool CanExport
        {
            get
            {
                return true;
            }
        }
    }
}
