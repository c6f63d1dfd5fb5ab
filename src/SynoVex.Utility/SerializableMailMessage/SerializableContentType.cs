/*
 * Captures a ContentType's boundary, charset, media type, name and parameters into serializable
 * private fields, and rebuilds a new ContentType from them.
 */
using System;
using System.Net.Mime;

namespace SynoVex.Utility.SerializableMailMessage
{
    [Serializable]
    internal class SerializableContentType
    {
        public static SerializableContentType GetSerializeableContentType(ContentType ct)
        {
            if (ct == null)
            {
                return null;
            }
            SerializableContentType sct = new SerializableContentType();
            sct.Boundary = ct.Boundary;
            sct.CharSet = ct.CharSet;
            sct.MediaType = ct.MediaType;
            sct.Name = ct.Name;
            sct.Parameters = SerializableCollection.GetSerializeableCollection(ct.Parameters);
            return sct;
        }

        public ContentType GetContentType()
        {
            ContentType ct = new ContentType();
            ct.Boundary = this.Boundary;
            ct.CharSet = this.CharSet;
            ct.MediaType = this.MediaType;
            ct.Name = this.Name;
            // Parameters are copied after the named properties. ContentType keeps boundary,
            // charset and name among its Parameters, so those keys can already be present, and the
            // StringDictionary overload of SetColletion overwrites them.
            this.Parameters.SetColletion(ct.Parameters);
            return ct;
        }

        private string Boundary;
        private string CharSet;
        private string MediaType;
        private string Name;
        private SerializableCollection Parameters;
    }
}
