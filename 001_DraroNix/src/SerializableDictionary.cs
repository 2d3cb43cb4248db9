/*
 * Lets XmlSerializer read and write the dictionary, with each pair stored as one item element that
 * holds the key and then the value. WriteXml writes only the items, because the serializer writes
 * the outer element. ReadXml reads that outer element's start and end tags itself, so the reader
 * ends up after the whole dictionary.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DraroNix
{
    /// <summary>
    /// A Dictionary that XmlSerializer can read and write, as a list of
    /// &lt;item&gt;&lt;key&gt;...&lt;/key&gt;&lt;value&gt;...&lt;/value&gt;&lt;/item&gt; elements.
    /// </summary>
    [Serializable]
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        private static readonly XmlSerializer KeySerializer = new XmlSerializer(typeof(TKey), new XmlRootAttribute("key"));
        private static readonly XmlSerializer ValueSerializer = new XmlSerializer(typeof(TValue), new XmlRootAttribute("value"));

        public SerializableDictionary() { }

        protected SerializableDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // IsEmptyElement must be read before Read moves past the start tag; a <dictionary/>
            // has no end tag, so returning here keeps ReadEndElement from failing.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
                return;

            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                reader.ReadStartElement("item");
                TKey key = (TKey)KeySerializer.Deserialize(reader);
                TValue value = (TValue)ValueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                // The indexer is used rather than Add, so a key that appears twice keeps its later
                // value instead of throwing.
                this[key] = value;
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializerNamespaces noNamespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to no namespace stops each key and value element from
            // getting xmlns:xsi and xmlns:xsd attributes.
            noNamespaces.Add("", "");
            foreach (KeyValuePair<TKey, TValue> pair in this)
            {
                writer.WriteStartElement("item");
                KeySerializer.Serialize(writer, pair.Key, noNamespaces);
                ValueSerializer.Serialize(writer, pair.Value, noNamespaces);
                writer.WriteEndElement();
            }
        }
    }
}
