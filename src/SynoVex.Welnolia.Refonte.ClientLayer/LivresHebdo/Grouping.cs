/*
 * Builds the grouping tree from the sort parameters. Process starts at level 0, and PrivateProcess
 * reads the group key at the current level and calls the matching grouping class's Process with
 * the next level. Each group created there runs this base constructor, which repeats the step for
 * its own records. When the level equals the number of keys, an OrderedList leaf is produced. With
 * keys [Genre, Auteur], genre groups each hold author groups, and each of those holds one
 * OrderedList. GroupingBase gives every node the Visit entry used by the formatter.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System.Diagnostics.CodeAnalysis;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    /// <summary>
    /// Children are built in the constructor, so the whole tree exists as soon as the top-level
    /// Process returns.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    // Generic grouping of EnregistrementISBD by a criteria
    // Grouping.Process(sortParams, enregistrements) => IEnumerable<GroupingBase> (AuteurGrouping, TitreGrouping...)
    public abstract class Grouping : GroupingBase
    {
        /// <summary>
        /// The next level below this group: subgroups, or a single OrderedList at the last level.
        /// </summary>
        public readonly IEnumerable<GroupingBase> Children;

        protected Grouping(SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
        {
            Children = PrivateProcess(sortParams, groupIndex, isbdDataEnumerable);
        }

        private static IEnumerable<GroupingBase> PrivateProcess(SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
        {
            // First, did we complete the grouping?
            if (sortParams.GroupKeys.Count == groupIndex)
                return new GroupingBase[] {
                    new OrderedList(sortParams, isbdDataEnumerable)
                };

            // The post-increment reads the key for this level and passes the next level on. With
            // two keys, level 0 reads key 0 and hands level 1 to the grouping class.
            Field groupKey = sortParams.GroupKeys[groupIndex++];
            switch (groupKey)
            {
                case Field.Theme:
                    return ThemeGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);
                
                case Field.Dewey:
                    return DeweyGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);
                
                case Field.DeweyLH:
                    return DeweyLHGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);
                
                case Field.Genre:
                    return GenreGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);

                case Field.Public:
                    return PublicGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);

                case Field.Auteur:
                    return AuteurGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);

                case Field.DateParution:
                    return DateParutionGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);

                case Field.Disponibilite:
                    return DisponibiliteGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);

                case Field.Marque:
                    return MarqueGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);

                case Field.TitreOuvrage:
                    return TitreGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);

                case Field.TitreCollection:
                    return CollectionGrouping.Process(sortParams, groupIndex, isbdDataEnumerable);

                // A Field value with no grouping class throws.
                default:
                    throw new NotImplementedException($"Group field {groupKey} not implemented");
            }
        }

        /// <summary>
        /// Entry point. With no group keys, the result is a single OrderedList holding every
        /// record.
        /// </summary>
        public static IEnumerable<GroupingBase> Process(SortParams sortParams, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
        {
            return PrivateProcess(sortParams, 0, isbdDataEnumerable);
        }
    }

    /// <summary>
    /// Common base of groups and ordered lists, so the visitor can walk any node through one Visit
    /// call.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    // Base type for direct children of a grouping or a formatter
    public abstract class GroupingBase
    {
        public abstract void Visit(IGroupingBaseVisitor visitor);
    }
}
