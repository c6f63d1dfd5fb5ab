/*
 * Stores a set of small integers as the bits of one UInt32, bit n set meaning n is present, so
 * items come out in ascending order with no duplicates. Subclasses fix the allowed range in
 * ValidateArgument, which Add, Contains and Remove call before shifting. Read and Write move the
 * raw 32 bits and skip that check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public abstract class IntCollection32 : ICollection<int>
    {
        private UInt32 m_Bits;

        /// <summary>
        /// Must reject anything outside 0 to 31, because C# masks a uint shift count to its low
        /// five bits and 32 would land on bit 0.
        /// </summary>
        protected abstract void ValidateArgument(int item);

        /// <summary>
        /// Counts set bits by adding them in parallel in ever wider groups: 0b1011 gives 3.
        /// </summary>
        private static int CountBits(UInt32 x)
        {
            x = x - ((x >> 1) & 0x55555555);
            x = (x & 0x33333333) + ((x >> 2) & 0x33333333);
            x = (x + (x >> 4)) & 0x0F0F0F0F;
            x = x + (x >> 8);
            x = x + (x >> 16);
            return (int) x & 0x3F;
        }

        internal void Read(BinaryReader reader)
        {
            m_Bits = reader.ReadUInt32();
        }

        internal void Write(BinaryWriter writer)
        {
            writer.Write(m_Bits);
        }

        public void AddRange(IEnumerable<int> other)
        {
            foreach (int day in other)
                Add(day);
        }

        #region ICollection Implementation

        public void Add(int item)
        {
            ValidateArgument(item);
            m_Bits |= 1u << item;
        }

        public void Clear()
        {
            m_Bits = 0;
        }

        public bool Contains(int item)
        {
            ValidateArgument(item);
            return ((m_Bits & (1u << item)) != 0);
        }

        public void CopyTo(int[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");

            // Fails before writing anything when the items would run past the end of the array.
            if (arrayIndex + Count > array.Length)
                throw new ArgumentOutOfRangeException("arrayIndex");

            foreach (int day in this)
                array[arrayIndex++] = day;
        }

        public int Count
        {
            get { return CountBits(m_Bits); }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(int item)
        {
            ValidateArgument(item);
            UInt32 mask = 1u << item;
            // Reports whether the item was present before its bit is cleared.
            bool result = ((m_Bits & mask) != 0);
            m_Bits &= ~mask;
            return result;
        }

        public IEnumerator<int> GetEnumerator()
        {
            for (int day = 0; day < 32; ++day)
            {
                if ((m_Bits & (1u << day)) != 0)
                    yield return day;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
