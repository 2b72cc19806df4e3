using System;
using System.Runtime.Serialization;
using System.Xml;

namespace PC600.Infrastructure.Utilities
{
    /// <summary>
    /// Writes an address header's value as plain element text (the serial number header), and reads
    /// it back as a string.
    /// </summary>
    public class DBSerializer : XmlObjectSerializer
    {
        public override void WriteStartObject(XmlDictionaryWriter writer, object graph)
        {
        }

        public override void WriteObjectContent(XmlDictionaryWriter writer, object graph)
        {
            writer.WriteString(Convert.ToString(graph));
        }

        public override void WriteEndObject(XmlDictionaryWriter writer)
        {
        }

        public override bool IsStartObject(XmlDictionaryReader reader)
        {
            return reader.IsStartElement();
        }

        public override object ReadObject(XmlDictionaryReader reader, bool verifyObjectName)
        {
            return reader.ReadElementContentAsString();
        }
    }
}
