/*
 * Abstract base for search criteria: every query owns a GestionQuery, empty from the default
 * constructor or copied from another query, and each derived type supplies Clone.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search
{
    [DataContract]
    public abstract class QueryBase : IQueryBase
    {
        public abstract IQueryBase Clone();

        /// <summary>
        /// Paramétrage de la recherche sur les informations de gestion.
        /// </summary>
        [DataMember]
        public GestionQuery Gestion { get; private set; }

        public QueryBase()
        {
            Gestion = new GestionQuery();
        }

        public QueryBase(QueryBase original)
        {
            if (original == null)
            {
                throw new ArgumentNullException("original");
            }
            // The GestionQuery copy builds new hash sets, so editing the clone's filters leaves
            // the original's untouched.
            Gestion = new GestionQuery(original.Gestion);
        }
    }
}
