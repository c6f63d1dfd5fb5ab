#region

using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

#endregion

namespace SynoVex.Welnolia.Refonte.ClientLayer.LocalSearch
{
  /// <summary>
  ///   In memory string finder based on inverted index.
  /// </summary>
  /// <example>
  ///   Languages English, French, German
  ///   Library Of Babel Jorge Luis Borges
  ///   In the Beginning... there was Java
  /// </example>
  /// <seealso>
  ///   <a href="http://en.wikipedia.org/wiki/Inverted_index">http://en.wikipedia.org/wiki/Inverted_index</a>
  /// </seealso>
  /// <typeparam name="T"></typeparam>
  public class StringFinder<T>
  {
    private readonly WordContainer m_WordContainer;

    private readonly IDictionary<int, IDictionary<T, IList<WordPosition>>> m_WordIdToItemAndPositionListDict;

    /// <summary>
    ///   Length of the last label, used to calculate the length of a word, so æ and œ can be found by a as æ -> ae, œ -> oe.
    /// </summary>
    private int m_LastLabelLength;

    private const int AlternatePositionGap = 100;

    /// <summary>
    /// WordPosition Position gap to separate between main label and one or more alternate labels, so we can detects
    /// the difference since WordPosition's Start Index and Length will be the same.
    /// </summary>
    private int m_CurrentAlternatePositionGap;

    /// <summary>
    /// Inverted index: each normalized word maps to the items containing it and the positions where
    /// it occurs in their labels.
    /// </summary>
    [DebuggerDisplay("{Word}: {WordPosition}/{IsLastWord}")]
    private class WordToPositionInformation
    {
      public readonly string Word;
      public readonly bool IsLastWord;
      public readonly WordPosition WordPosition;

      public WordToPositionInformation(string word, WordPosition wordPosition, bool isLastWord)
      {
        Word = word;
        IsLastWord = isLastWord;
        WordPosition = wordPosition;
      }

      public override string ToString()
      {
        return string.Format("{0} Last:{1}", Word, IsLastWord);
      }
    }

    /// <summary>
    ///   UTF-8 letters and digits plus dot for dates in formats like .13/12/2013.
    /// </summary>
    /// <param name="c"></param>
    private static bool IsWordCharacter(char c)
    {
      return char.IsLetterOrDigit(c) || c == '.';
    }

    /// <summary>
    /// Yields each maximal run of letters, digits and dots with its start index, length and ordinal
    /// position; IsLastWord is true only when the word reaches the end of the label, so trailing
    /// punctuation clears it.
    /// </summary>
    private IEnumerable<WordToPositionInformation> SplitWords(string label)
    {
      if (string.IsNullOrEmpty(label))
      {
        yield break;
      }

      int position = 0;
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < label.Length; i++)
      {
        while (i < label.Length && !IsWordCharacter(label[i]))
        {
          i++;
        }

        if (i < label.Length && IsWordCharacter(label[i]))
        {
          int startIndex = i;
          do
          {
            // The post-increment leaves i on the first non-word character, which the outer loop's
            // i++ then skips, which is harmless because it is not a word character.
            sb.Append(label[i++]);
          } while (i < label.Length && IsWordCharacter(label[i]));

          string word = sb.ToString();
          yield return new WordToPositionInformation(word, new WordPosition(startIndex, i - startIndex, position++),
            i == label.Length);
          // The builder is reused across words, so it must be cleared before the next word is
          // collected.
          sb.Length = 0;
        }
      }
    }

    /// <summary>
    ///   Constructor
    /// </summary>
    public StringFinder()
    {
      m_WordContainer = new WordContainer();
      m_WordIdToItemAndPositionListDict = new Dictionary<int, IDictionary<T, IList<WordPosition>>>();
    }

    /// <summary>
    /// Positions are appended per item, so an item whose label repeats a word keeps one entry per
    /// occurrence.
    /// </summary>
    private void Add(WordToPositionInformation wordInformation, T t)
    {
      int wordId = m_WordContainer.FindOrAddWord(wordInformation.Word);
      IDictionary<T, IList<WordPosition>> itemToPositionListDict;
      if (!m_WordIdToItemAndPositionListDict.TryGetValue(wordId, out itemToPositionListDict))
      {
        itemToPositionListDict = new Dictionary<T, IList<WordPosition>>();
        m_WordIdToItemAndPositionListDict.Add(wordId, itemToPositionListDict);
      }

      IList<WordPosition> positionList;
      if (!itemToPositionListDict.TryGetValue(t, out positionList))
      {
        positionList = new List<WordPosition>();
        itemToPositionListDict.Add(t, positionList);
      }

      positionList.Add(wordInformation.WordPosition);
    }

    /// <summary>
    ///   Add a label, a word seqence with a string and a position. No support for words in different labels since positions
    ///   are sparse. All labels should be added before Find() is called as lazy it will not support it.
    /// </summary>
    /// <remarks>
    ///   No worry about duplicate strings and comparisons, finder is designed to run only once with the strings in at
    ///   construction.
    /// </remarks>
    /// <param name="label"></param>
    /// <param name="t"></param>
    public void AddLabel(string label, T t)
    {
      foreach (WordToPositionInformation wordInformation in SplitWords(label))
      {
        Add(wordInformation, t);
      }

      // Throws on a null label even though SplitWords accepts it. Resetting the gap makes
      // alternates count from the label added just before them.
      m_LastLabelLength = label.Length;
      m_CurrentAlternatePositionGap = 0;
    }

    /// <summary>
    ///   Add a syonym, alternate word sequence with a string and a position that describes the label.
    /// </summary>
    /// <remarks>
    ///   Alternate word sequences:
    ///
    ///   a) Might not equal a word boundary but rather just take part of a word, e.g. the word "æ" can be found by the
    ///   alternate
    ///   word sequences "a" and "e" as they are part of "æ -> ae". Same holds if the alternate word sequence is the main
    ///   label and the main label word is the alternate label, e.g. "et c"¦t" to "etcoet".
    ///
    ///   b) Might overlap words as "æ" expands to "ae" therefor words ae are impacted as the position of e is effectively
    ///   moved. For this we introduced an alternatePositionGap to keep is separated but close to be able to detect it, e.g.
    ///   "et œngusto util" " translates to "<et >(<et oe>)(<ngusto> util)".
    /// </remarks>
    /// <param name="synonym"></param>
    /// <param name="t"></param>
    public void AddAlternateLabel(string synonym, T t)
    {
      // Each alternate of the same label gets a further 100 on its positions: the first
      // alternate's words sit at 100, 101..., the second at 200, 201..., keeping them apart from
      // the main label and from each other.
      m_CurrentAlternatePositionGap += AlternatePositionGap;
      foreach (WordToPositionInformation wordInformation in SplitWords(synonym))
      {
        // Length is label length to support overlaps and postions are sparse to find positions in between
        WordPosition position = new WordPosition(0, m_LastLabelLength, wordInformation.WordPosition.Position + m_CurrentAlternatePositionGap);
        WordToPositionInformation info = new WordToPositionInformation(wordInformation.Word, position, wordInformation.IsLastWord);
        Add(info, t);
      }
    }

    /// <summary>
    ///   Allows call for cleanups after AddLabel() is done and before Find() is started.
    /// </summary>
    /// <remarks>
    ///   As we do not allow to call AddLabel() after Find() method to be called we can clean up some lists to save
    ///   memory.
    /// </remarks>
    public void PostInitialization()
    {
      // Relies on every position list being a List created in Add; a different IList type would
      // make the cast throw. The word container is not compacted here, and that happens lazily on
      // the first search.
      foreach (var wordIdToItemToPosListPair in m_WordIdToItemAndPositionListDict)
      {
        foreach (var itemToPosListPair in wordIdToItemToPosListPair.Value)
        {
          ((List<WordPosition>)itemToPosListPair.Value).TrimExcess();
        }
      }
    }

    /// <summary>
    /// Keeps positions of the second list that directly follow one in the first (Position + 1) and
    /// widens the span from the first word's start to the end of the second word. Example: start 0
    /// length 3 at position 0, and start 4 length 5 at position 1, give start 0, length 9, position
    /// 1.
    /// </summary>
    private static IList<WordPosition> MergeWordPositions(IList<WordPosition> wordPositions1, IList<WordPosition> wordPositions2)
    {
      List<WordPosition> mergedWordPositions = new List<WordPosition>();
      // Both branches produce the same pairs; only the loop nesting differs, and at most one match
      // is recorded per outer element.
      if (wordPositions1.Count < wordPositions2.Count)
      {
        foreach (WordPosition word2 in wordPositions2)
        {
          foreach (WordPosition word1 in wordPositions1)
          {
            if (word1.Position + 1 == word2.Position)
            {
              // Not contains, might be a different position
              mergedWordPositions.Add(new WordPosition(word1.StartIndex, word2.StartIndex - word1.StartIndex + word2.Length, word2.Position));
              break;
            }
          }
        }
      }
      else
      {
        foreach (WordPosition word1 in wordPositions1)
        {
          foreach (WordPosition word2 in wordPositions2)
          {
            if (word1.Position + 1 == word2.Position)
            {
              // Not contains, might be a different position
              mergedWordPositions.Add(new WordPosition(word1.StartIndex, word2.StartIndex - word1.StartIndex + word2.Length, word2.Position));
              break;
            }
          }
        }
      }
      return mergedWordPositions;
    }

    /// <summary>
    ///   Find item to position in string
    /// </summary>
    /// <param name="label"></param>
    /// <param name="respectWordOrder">
    ///   false for unordered search, returns a union of all items, true for ordered search, returns an intersection
    /// </param>
    /// <returns></returns>
    public IDictionary<T, IList<WordPosition>> Find(string label, bool respectWordOrder)
    {
      IDictionary<T, IList<WordPosition>> itemAndPositionListDict = null;
      foreach (WordToPositionInformation wordInformation in SplitWords(label))
      {
        // Single word means last word
        bool prefix = wordInformation.IsLastWord;
        ICollection<int> wordIds = m_WordContainer.GetMatchingWordIds(wordInformation.Word, prefix);
        if (wordIds.Count == 0)
        {
          // No word found, nothing to return
          return null;
        }
        IDictionary<T, IList<WordPosition>> itemAndPositionListWordFoundDict = new Dictionary<T, IList<WordPosition>>();
        foreach (int id in wordIds)
        {
          IDictionary<T, IList<WordPosition>> itemToPositionListDict;
          if (m_WordIdToItemAndPositionListDict.TryGetValue(id, out itemToPositionListDict))
          {
            // Add to existing positions, writable but we have copy(s)
            foreach (KeyValuePair<T, IList<WordPosition>> itemAndPositionList in itemToPositionListDict)
            {
              IList<WordPosition> positionList;
              if (itemAndPositionListWordFoundDict.TryGetValue(itemAndPositionList.Key,
                out positionList))
              {
                foreach (WordPosition position in itemAndPositionList.Value)
                {
                  positionList.Add(position);
                }
                continue;
              }
              // No need to add to existing list as the object was not added to the container
              itemAndPositionListWordFoundDict.Add(itemAndPositionList.Key, new List<WordPosition>(itemAndPositionList.Value));
            }
          }
        }
        if (itemAndPositionListDict == null)
        {
          // First word, the triggers next if clause
          itemAndPositionListDict = itemAndPositionListWordFoundDict;
        }
        else
        {
          // Intersection with more words
          IDictionary<T, IList<WordPosition>> iteratorItemAndPositionListDict =
            new Dictionary<T, IList<WordPosition>>(
              System.Math.Min(itemAndPositionListDict.Count, itemAndPositionListWordFoundDict.Count));
          // Iterates over the smaller dictionary and looks up in the larger one to reduce lookups.
          if (itemAndPositionListDict.Count < itemAndPositionListWordFoundDict.Count)
          {
            foreach (KeyValuePair<T, IList<WordPosition>> itemAndPositionList in itemAndPositionListDict)
            {
              IList<WordPosition> positionList;
              if (itemAndPositionListWordFoundDict.TryGetValue(itemAndPositionList.Key, out positionList))
              {
                if (respectWordOrder)
                {
                  // Contains only words that are in the correct order, e.a. parenthesis search for "cici cela"
                  IList<WordPosition> positionListCommon = MergeWordPositions(itemAndPositionList.Value, positionList);
                  if (positionListCommon.Count > 0)
                  {
                    iteratorItemAndPositionListDict.Add(itemAndPositionList.Key, positionListCommon);
                  }
                }
                else
                {
                  // Adding common elements is undefined if words do not respect order but required for max hits
                  foreach (WordPosition position in positionList)
                  {
                    // Appends into the search's own copy of the item's positions, leaving the
                    // index's stored entries untouched.
                    itemAndPositionList.Value.Add(position);
                  }
                  iteratorItemAndPositionListDict.Add(itemAndPositionList);
                }
              }
            }
          }
          else
          {
            foreach (KeyValuePair<T, IList<WordPosition>> itemAndPositionListWordFound in
              itemAndPositionListWordFoundDict)
            {
              IList<WordPosition> positionListCommon;
              if (itemAndPositionListDict.TryGetValue(itemAndPositionListWordFound.Key,
                out positionListCommon))
              {
                if (respectWordOrder)
                {
                  IList<WordPosition> positionList = MergeWordPositions(positionListCommon,
                    itemAndPositionListWordFound.Value);
                  if (positionList.Count > 0)
                  {
                    iteratorItemAndPositionListDict.Add(itemAndPositionListWordFound.Key, positionList);
                  }
                }
                else
                {
                  // Adding common elements is undefined if words do not respect order but required for max hits
                  foreach (WordPosition position in positionListCommon)
                  {
                    itemAndPositionListWordFound.Value.Add(position);
                  }
                  iteratorItemAndPositionListDict.Add(itemAndPositionListWordFound);
                }
              }
            }
          }
          // Stopping early on an empty intersection spares matching the remaining words.
          if (iteratorItemAndPositionListDict.Count == 0)
          {
            // No need to continue as no common item
            return null;
          }
          itemAndPositionListDict = iteratorItemAndPositionListDict;
        }
      }
      return itemAndPositionListDict;
    }

    /// <summary>
    ///   Value type WordId class that supports binary search to find matching wordIds (words)
    /// </summary>
    private class WordContainer
    {
      /// <summary>
      ///   Not very memory optimized, but not performance optimized either rather memory optimized. Could be optimized if
      ///   required by switching to derived classes, see <seealso cref="WordContainer.WordId" />.
      ///
      ///   Notes:
      ///
      ///   word to wordId and wordId to word id could be one dictionary as id could collide (unique =>
      ///   different category).
      ///   wordId to positions could be optimized based on different indexes
      /// </summary>
      private IDictionary<string, int> m_WordToIdDict;

      /// <summary>
      ///   Set at PostInitialization() and used afterwards for finding and pessimistic case as in Java if(list == null)
      ///   m_WordToIdDict = new....
      /// </summary>
      private List<WordId> m_WordIdList;

      /// <summary>
      ///   Id reserved for each word
      /// </summary>
      private int m_NextWordId;

      /// <summary>
      ///   Is encapsulated within the finder class IndexOnlyPositions, allow bigger collection
      /// </summary>
      public WordContainer()
      {
        m_WordToIdDict = new Dictionary<string, int>();
      }

      public void PostInitialization()
      {
        if (m_WordIdList == null)
        {
          m_WordIdList = new List<WordId>(m_WordToIdDict.Count);
          foreach (var wordIdPair in m_WordToIdDict)
          {
            m_WordIdList.Add(new WordId { Word = wordIdPair.Key, Id = wordIdPair.Value });
          }
          m_WordToIdDict = null;
          // Sorted descending by ordinal order, since the comparator passes item2 against item1;
          // the bound searches rely on this order.
          m_WordIdList.Sort((item1, item2) => item2.Compare(item1.Word, false));
        }
      }

      private static string Normalize(string word)
      {
        return Utility.StringUtils.Normalize(word).ToLowerInvariant();
      }

      public int FindOrAddWord(string word)
      {
        if (m_WordToIdDict == null)
        {
          // Raised once the first search has compacted the dictionary into the sorted list.
          throw new System.Exception("Can't add words after PostInitialization()");
        }
        // Normalize only
        word = Normalize(word);
        int wordId;
        if (!m_WordToIdDict.TryGetValue(word, out wordId))
        {
          // Ids start at 1 and increase per distinct normalized word.
          m_WordToIdDict.Add(word, wordId = ++m_NextWordId);
        }
        return wordId;
      }

      /// <remarks>
      ///   This algorithm find the next greater item to the given item or the index of the item given.
      ///   E.g. Array{-1, 5, 5, 10, 20} where 10 returns 3 as lower bound and 5 returns 1 as lower bound meaning the first
      ///   element greater or equal to 5 is at index position 1.
      /// </remarks>
      /// <returns></returns>
      private int GetLowerBound(string word, bool prefix)
      {
        int left = 0;
        int right = m_WordIdList.Count - 1;
        // left collides right by << decreases the right index
        while (left <= right)
        {
          int mid = left + (right - left) / 2;
          if (m_WordIdList[mid].Compare(word, prefix) > 0)
          {
            // Binary search as values is sorted
            left = mid + 1;
          }
          else
          {
            right = mid - 1;
          }
        }

        return left;
      }

      /// <summary>
      ///   This algorithm is straight forward to the lower bound algorithm.
      /// </summary>
      /// <param name="word"></param>
      /// <param name="prefix"></param>
      /// <returns></returns>
      private int GetUpperBound(string word, bool prefix)
      {
        int left = 0;
        int right = m_WordIdList.Count - 1;
        // left collides right by >> increases the left index
        while (left <= right)
        {
          int mid = left + (right - left) / 2;
          if (m_WordIdList[mid].Compare(word, prefix) < 0)
          {
            // Binary search as values is sorted
            right = mid - 1;
          }
          else
          {
            left = mid + 1;
          }
        }

        return left;
      }

      [DebuggerDisplay("{Word}: {Id}")]
      private struct WordId
      {
        public string Word;
        public int Id;

        /// <summary>
        ///   Support prefix matches, return 0 for match
        /// </summary>
        public int Compare(string value, bool prefix)
        {
          // Values smaller than the container value and prefix search
          return prefix && value.Length < Word.Length
            ? string.CompareOrdinal(value, 0, Word, 0, value.Length)
            : string.CompareOrdinal(value, Word);
        }
      }

      static readonly ICollection<int> EmptyWordIds = new int[0];

      /// <summary>
      ///   Search all matching words using order(n) where n is result set.
      ///   Pessimistic case to find all matching Values.
      /// </summary>
      /// <param name="word"></param>
      /// <param name="prefix">Is used for prefixMatches "w" as in "word", all matches are the same as the last match</param>
      /// <returns></returns>
      public ICollection<int> GetMatchingWordIds(string word, bool prefix)
      {
        List<int> wordIdList;
        // The first search builds the sorted list, and after that no further words can be added.
        if (m_WordIdList == null)
        {
          // Ensure construction of container
          PostInitialization();
        }
        word = Normalize(word);
        int left = GetLowerBound(word, prefix);


        if (left >= m_WordIdList.Count)
        {
          // Out of range
          return EmptyWordIds;
        }
        // An exact search takes at most one slot, since normalized words are unique in the list.
        int right = prefix ? GetUpperBound(word, prefix) : left + 1;


        // Index positions are not sparse
        wordIdList = new List<int>(right - left);
        for (; left < right; left++)
        {
          if (m_WordIdList[left].Compare(word, prefix) != 0)
          {
            // * doesn't match anymore
            break;
          }
          wordIdList.Add(m_WordIdList[left].Id);
          if (!prefix)
          {
            break;
          }
        }

        return wordIdList;
      }
    }
  }

  public class WordPosition
  {
    public readonly int StartIndex, Length;

    public readonly int Position;

    public WordPosition(int startIndex, int length, int position)
    {
      StartIndex = startIndex;
      Length = length;
      Position = position;
    }

    public override string ToString()
    {
      return string.Format("Start:{0}, Lenght:{1}, Position:{2}", StartIndex, Length, Position);
    }
  }
}
