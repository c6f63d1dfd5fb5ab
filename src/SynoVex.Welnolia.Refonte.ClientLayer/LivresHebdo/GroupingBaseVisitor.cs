/*
 * Walks a tree of groupings down to its records. Visit on a sequence hands this visitor to each
 * element, and the typed overloads are the callbacks an element can call. Every grouping overload
 * by default just recurses into its Children. Ordered lists are the leaves: each of their records
 * goes to the abstract record Visit. A subclass therefore only has to implement that method, and
 * may override a grouping overload to act before or after the recursion.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public abstract class GroupingBaseVisitor : IGroupingBaseVisitor
    {
        protected abstract void Visit(EnregistrementISBDData enregistrement);

        public void Visit(IEnumerable<GroupingBase> list)
        {
            foreach (var g in list)
            {
                g.Visit(this);
            }
        }

        /// <summary>
        /// Shared recursion for all grouping kinds. An override of a typed overload that does not
        /// reach this method drops every record in that subtree.
        /// </summary>
        protected virtual void VisitGrouping(Grouping grouping)
        {
            Visit(grouping.Children);
        }

        public virtual void Visit(AuteurGrouping auteurGrouping)
        {
            VisitGrouping(auteurGrouping);
        }

        public virtual void Visit(DateParutionGrouping dateParutionGrouping)
        {
            VisitGrouping(dateParutionGrouping);
        }

        public virtual void Visit(DeweyGrouping deweyGrouping)
        {
            VisitGrouping(deweyGrouping);
        }

        public virtual void Visit(DeweyLHGrouping deweyLHGrouping)
        {
            VisitGrouping(deweyLHGrouping);
        }

        public virtual void Visit(DisponibiliteGrouping disponibiliteGrouping)
        {
            VisitGrouping(disponibiliteGrouping);
        }

        public virtual void Visit(GenreGrouping genreGrouping)
        {
            VisitGrouping(genreGrouping);
        }

        public virtual void Visit(MarqueGrouping marqueGrouping)
        {
            VisitGrouping(marqueGrouping);
        }

        public virtual void Visit(OrderedList orderedList)
        {
            foreach (var e in orderedList.Enregistrements)
            {
                Visit(e);
            }
        }

        public virtual void Visit(PublicGrouping publicGrouping)
        {
            VisitGrouping(publicGrouping);
        }

        public virtual void Visit(ThemeGrouping themeGrouping)
        {
            VisitGrouping(themeGrouping);
        }

        public virtual void Visit(TitreGrouping titreGrouping)
        {
            VisitGrouping(titreGrouping);
        }

        public virtual void Visit(CollectionGrouping collectionGrouping)
        {
            VisitGrouping(collectionGrouping);
        }

        /// <summary>
        /// Overload chosen when the argument's static type is only GroupingBase. It does not
        /// dispatch: it throws with the runtime type name, or with "null" for a null argument.
        /// </summary>
        public void Visit(GroupingBase groupingBase)
        {
            throw new NotImplementedException(string.Format("No visitor method for type {0}", groupingBase == null ? "null" : groupingBase.GetType().Name));
        }
    }
}
