/*
 * Reads the embedded Subversion.config resource that an assembly may carry and aggregates its
 * working-copy attributes across loaded assemblies. GetVersionResource returns the raw document
 * for one assembly. GetApplicationVersion walks every non-dynamic assembly in the current
 * AppDomain and records one AssemblyVersion per assembly whose resource has a Subversion root
 * element. It folds revisions, dates, ranges and the modification and mixed flags into a single
 * ApplicationVersion. The numeric and date aggregates stay null when no assembly supplied a usable
 * value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace SynoVex.Utility
{
    public static class Subversion
    {
        public const string VersionAttribute = "Version";

        #region VersionResource from an assembly

        /// <summary>
        /// The resource name is the assembly's simple name followed by
        /// ".Resources.Subversion.config", so an assembly named Foo is looked up as
        /// "Foo.Resources.Subversion.config". Null is returned when no such resource exists, and
        /// malformed XML throws from Load.
        /// </summary>
        public static XmlDocument GetVersionResource(Assembly assembly)
        {
            var a = assembly.GetName().Name;
            using (var stream = assembly.GetManifestResourceStream(a + ".Resources.Subversion.config"))
            {
                if (null == stream)
                    return null;
                var doc = new XmlDocument();
                using (var reader = XmlReader.Create(stream))
                {
                    doc.Load(reader);
                }
                return doc;
            }
        }

        public static XmlDocument GetVersionResource()
        {
            // Resolves the assembly containing the method that called this overload, rather than
            // this utility assembly.
            return GetVersionResource(Assembly.GetCallingAssembly());
        }

        #endregion

        /// <summary>
        /// Returns the product version for all applications.
        /// </summary>
        public static ApplicationVersion GetApplicationVersion()
        {
            var result = new ApplicationVersion();
            var versionList = new List<AssemblyVersion>();
            // Sentinel starting values that any real value replaces; they are checked after the
            // loop to tell whether anything was found.
            var maxRevision = int.MinValue;
            var maxDate = DateTime.MinValue;
            var minRange = int.MaxValue;
            var maxRange = int.MinValue;
            // These start at false rather than null, so the result's Modifications and Mixed are
            // always true or false.
            bool? modifications = false;
            bool? mixed = false;

            var assemblyArray = AppDomain.CurrentDomain.GetAssemblies();
            // Ordering by full name keeps the order of AssemblyVersionList the same across runs,
            // whatever the load order.
            foreach (var assembly in assemblyArray.OrderBy(a => a.FullName))
            {
                // Dynamic assemblies have no manifest resources to read, and calling
                // GetManifestResourceStream on them throws NotSupportedException.
                if (assembly.IsDynamic)
                    continue;

                var name = assembly.GetName().Name;
                XDocument doc = null;
                using (var stream = assembly.GetManifestResourceStream(name + ".Resources.Subversion.config"))
                {
                    if (stream != null)
                        doc = XDocument.Load(stream);
                }

                if (doc == null)
                    continue;

                // Element on the document matches only the root, so the attributes must sit on a
                // root element named Subversion; other documents are ignored.
                var elt = doc.Element("Subversion");
                if (elt == null)
                    continue;

                // Attributes that are absent or not parsed leave the defaults: null strings,
                // default DateTime and false flags.
                var assemblyVersion = new AssemblyVersion { AssemblyName = name };
                foreach (var att in elt.Attributes())
                {
                    var value = att.Value;
                    var attName = att.Name.LocalName;

                    switch (attName)
                    {
                        // WcRev [int]
                        case "WcRev":
                            assemblyVersion.WorkingCopyRevision = value;
                            int revision;
                            // The raw text is kept even when it is not an integer; only values
                            // that parse take part in the maximum.
                            if (int.TryParse(value, out revision) && (maxRevision < revision))
                                maxRevision = revision;
                            break;

                        // WcDate[DateTime]
                        case "WcDate":
                            DateTime date;
                            // Parsing uses the current culture. An unparsable date is skipped
                            // without touching the entry or the maximum.
                            if (!DateTime.TryParse(value, out date))
                                break;

                            assemblyVersion.WorkingCopyDate = date;
                            if (maxDate < date)
                                maxDate = date;
                            break;

                        // WcRange [int]:[int] or [int]
                        case "WcRange":
                            assemblyVersion.WorkingCopyRange = value;
                            // "100:120" splits at index 3 and offers 100 to the minimum and 120 to
                            // the maximum, while a single number such as "120" is offered to both.
                            // Because the colon must come after at least one character, ":5" falls
                            // to the single-number branch, fails to parse and is ignored.
                            var i = value.IndexOf(':');
                            int z;
                            if (i > 0)
                            {
                                if (int.TryParse(value.Substring(0, i), out z) && (minRange > z))
                                    minRange = z;
                                if (int.TryParse(value.Substring(i + 1), out z) && (maxRange < z))
                                    maxRange = z;
                            }
                            else if (int.TryParse(value, out z))
                            {
                                if (minRange > z)
                                    minRange = z;
                                if (maxRange < z)
                                    maxRange = z;
                            }
                            break;

                        // WcUrl[string]
                        case "WcUrl":
                            assemblyVersion.WorkingCopyUrl = value;
                            break;

                        // WcMods[string]
                        case "WcMods":
                            // Any value other than "0", including an empty one, counts as true.
                            // The aggregate is an OR over all assemblies seen so far.
                            assemblyVersion.WorkingCopyModifications = (value != "0");
                            modifications = modifications.GetValueOrDefault() || assemblyVersion.WorkingCopyModifications;
                            break;

                        // WcMixed[string]
                        case "WcMixed":
                            assemblyVersion.WorkingCopyMixed = (value != "0");
                            mixed = mixed.GetValueOrDefault() || assemblyVersion.WorkingCopyMixed;
                            break;
                    }
                }

                versionList.Add(assemblyVersion);
            }

            result.AssemblyVersionList = versionList.ToArray();
            // A sentinel still in place means no assembly supplied a parsable value, so the
            // nullable result property stays null.
            if (maxRevision != int.MinValue)
                result.MaxRevision = maxRevision;
            if (maxDate != DateTime.MinValue)
                result.MaxDate = maxDate;
            if (minRange != int.MaxValue)
                result.MinRange = minRange;
            if (maxRange != int.MinValue)
                result.MaxRange = maxRange;
            result.Modifications = modifications;
            result.Mixed = mixed;

            return result;
        }

        /// <summary>
        /// Extracts the working copy version from an assembly.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("WCREV={WorkingCopyRevision}, WCRANGE={WorkingCopyRange}, WCMODS={WorkingCopyModifications}, WCMIXED={WorkingCopyMixed}, {AssemblyName}")]
        [System.Runtime.Serialization.DataContract]
        public class AssemblyVersion
        {
            [System.Runtime.Serialization.DataMember]
            public string AssemblyName     { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string WorkingCopyRevision   { get; set; }
            /// <summary>
            /// Left at default(DateTime) when WcDate is absent or not parsable.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public DateTime WorkingCopyDate     { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string WorkingCopyRange      { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string WorkingCopyUrl        { get; set; }
            [System.Runtime.Serialization.DataMember]
            public bool WorkingCopyModifications { get; set; }
            [System.Runtime.Serialization.DataMember]
            public bool WorkingCopyMixed        { get; set; }
        }

        /// <summary>
        /// Aggregate over all assemblies that carried a Subversion resource; AssemblyVersionList is
        /// empty rather than null when none did.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class ApplicationVersion
        {
            /// <summary>
            /// Assemblies' version list
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public AssemblyVersion [] AssemblyVersionList { get; set; }
            /// <summary>
            /// Max revision of all files
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public int? MaxRevision      { get; set; }
            /// <summary>
            /// Max date of all working copies.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public DateTime? MaxDate     { get; set; }
            /// <summary>
            /// min range of all files.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public int? MinRange         { get; set; }
            /// <summary>
            /// max range of all files.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public int? MaxRange         { get; set; }
            /// <summary>
            /// Are files modified (in one of the working copies) ?
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public bool? Modifications   { get; set; }
            /// <summary>
            /// Are working copies mixed (in one of the working copies) ?
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public bool? Mixed           { get; set; }
        }
    }
}
