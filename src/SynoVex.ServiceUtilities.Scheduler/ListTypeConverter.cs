/*
 * Converts between comma separated text and a collection of T, each item going through T's own
 * TypeConverter in the invariant culture. Subclasses pick the collection through CreateCollection;
 * ConvertFrom splits, trims and converts the items, and ConvertTo joins them with ", " so the
 * output reads back as the same items. Other source and target types fall back to the
 * TypeConverter base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace SynoVex.ServiceUtilities.Scheduler
{
    /// <summary>Converts a collection to and from a comma separated string ("1, 15" or "Monday, Friday").</summary>
    public abstract class ListTypeConverter<T> : TypeConverter
    {
        /// <summary>
        /// Receives the number of split items as a capacity hint.
        /// </summary>
        protected abstract ICollection<T> CreateCollection(int capacity);

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);

            // RemoveEmptyEntries drops empty pieces, so "1,,15," gives two items and empty text an
            // empty collection; a piece of spaces only still reaches the item converter, as empty
            // text.
            string[] items = text.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            TypeConverter itemConverter = TypeDescriptor.GetConverter(typeof(T));
            ICollection<T> collection = CreateCollection(items.Length);
            foreach (string item in items)
                collection.Add((T) itemConverter.ConvertFromString(context, CultureInfo.InvariantCulture, item.Trim()));
            return collection;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            IEnumerable<T> collection = value as IEnumerable<T>;
            if (destinationType != typeof(string) || collection == null)
                return base.ConvertTo(context, culture, value, destinationType);

            TypeConverter itemConverter = TypeDescriptor.GetConverter(typeof(T));
            // Items are written in the invariant culture, matching ConvertFrom, whatever culture
            // is passed in.
            return String.Join(", ", collection.Select(item => itemConverter.ConvertToString(context, CultureInfo.InvariantCulture, item)).ToArray());
        }
    }
}
