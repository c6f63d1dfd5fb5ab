/*
 * Visitor with one Visit overload per grouping type plus a GroupingBase overload. Overloads
 * resolve on the argument's static type, so an argument typed as GroupingBase selects the
 * GroupingBase overload.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public interface IGroupingBaseVisitor
	{
		void Visit(AuteurGrouping auteurGrouping);
		void Visit(DateParutionGrouping dateParutionGrouping);
		void Visit(DeweyGrouping deweyGrouping);
		void Visit(DeweyLHGrouping deweyLHGrouping);
		void Visit(DisponibiliteGrouping disponibiliteGrouping);
		void Visit(GenreGrouping genreGrouping);
		void Visit(MarqueGrouping marqueGrouping);
		void Visit(OrderedList orderedList);
		void Visit(PublicGrouping publicGrouping);
		void Visit(ThemeGrouping themeGrouping);
		void Visit(TitreGrouping titreGrouping);
		void Visit(CollectionGrouping collectionGrouping);
		void Visit(GroupingBase groupingBase);
	}
}
