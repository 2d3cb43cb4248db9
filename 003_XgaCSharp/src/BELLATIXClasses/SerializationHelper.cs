using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Data.SqlTypes;

namespace XgaCSharp.BELLATIXClasses
{
    /// <summary>
    /// XmlSerializerCache class
    /// - Purpose of this class is to cache the serializers
    /// </summary>
    public static class XmlSerializerCache
    {
        /// <summary>
        /// Dictionary used to cache the serializers
        /// </summary>
        private static Dictionary<Type,XmlSerializer> cachedSerializers;
        /// <summary>
        /// Static constructor to create cached serializers
        /// </summary>
        static XmlSerializerCache()
        {
            // The dictionary has no locking, so GetXmlSerializer is not meant for concurrent calls
            // from several threads.
            cachedSerializers = new Dictionary<Type, XmlSerializer>();
        }
        /// <summary>
        /// Returns a serializer from the cached Serializers Dictionary object
        /// - If the serializer exists return it otherwise create it
        /// </summary>
        /// <param name="type">Type of the serializer</param>
        /// <returns>A XmlSerializer</returns>
        public static XmlSerializer GetXmlSerializer(Type type)
        {
            // Caching matters because each new XmlSerializer(Type) builds a serialization assembly
            // that is not unloaded.
            if (!cachedSerializers.ContainsKey(type))
            {
                XmlSerializer newSerializer = new XmlSerializer(type);
                cachedSerializers.Add(type, newSerializer);
            }
            return cachedSerializers[type];
        }
    }
    /// <summary>
    /// SerializationHelper class
    /// - Purpose is to serialize and deserialize xml to objects
    /// - Also to read and write text from files
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// Method to return serialized XML
        /// </summary>
        /// <param name="o">object to serialize into XML</param>
        public static string GetSerializedXML(object o)
        {
            //If object to serialize is null return an emtpy string
            if (o == null)
                return "";
            // A null object returns an empty string, which DeSerialize cannot read back.
            string xml;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            StringWriter s = new StringWriter(sb);
            //Generate xml and store in string variable 
            XmlSerializerCache.GetXmlSerializer(o.GetType()).Serialize(s, o);
            xml = sb.ToString();
            //Close xml text stream
            s.Close();
            //Return finished results
            return xml;
        }
        /// <summary>
        /// Method to Deserialize XML to an object 
        /// </summary>
        /// <returns>Object</returns>
        public static object DeSerialize(Type objType, string xml)
        {
            StringReader sr = new StringReader(xml);
            return XmlSerializerCache.GetXmlSerializer(objType).Deserialize(sr);
        }
        /// <summary>
        /// Method to read all of the text inside of a file
        /// - Returns string
        /// </summary>
        /// <param name="file">Full path to the file to read</param>
        /// <returns>Text inside of the file</returns>
        public static string ReadAllText(string file)
        {
            // A missing file yields an empty string rather than an exception.
            string XMLdata = string.Empty;
            if (File.Exists(file))
            {
                StreamReader sr = File.OpenText(file);
                XMLdata = sr.ReadToEnd();
                sr.Close();
            }
            return XMLdata;
        }
        /// <summary>
        /// Method to write a string to the Filesystem
        /// </summary>
        /// <param name="file">The full path of where to save the file</param>
        /// <param name="text">The text to write to the file</param>
        public static void WriteAllText(string file, string text)
        {
            // This StreamWriter overwrites an existing file and writes UTF-8.
            StreamWriter sw = new StreamWriter(file);
            sw.Write(text);
            sw.Close();
        }
    }
}
