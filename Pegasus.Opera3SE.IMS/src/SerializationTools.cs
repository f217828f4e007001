/*
 * Converts objects to and from bytes with BinaryFormatter and to and from XML text with
 * XmlSerializer. Each pair is symmetric, so bytes from ToByteArray go back through FromByteArray
 * and text from ToXml goes back through FromXml.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel.Description;
using System.Xml;
using System.Xml.Serialization;

namespace Pegasus.Opera3SE.IMS
{
    public static class SerializationTools
    {
        /// <summary>
        /// BinaryFormatter needs every object in the graph to be marked serializable; otherwise it
        /// throws.
        /// </summary>
        public static byte[] ToByteArray<T>(T sourceObject)
        {
            byte[] data;
            using (var memory = new MemoryStream())
            {
                var serialiser = new BinaryFormatter();
                serialiser.Serialize(memory, sourceObject);
                data = memory.ToArray();
            }

            return data;
        }

        public static string ToXml<T>(T sourceObject)
        {
            string xml = null;
            // A null object gives null XML rather than an exception.
            if (sourceObject != null)
            {
                // Built for T, not for the object's runtime type, so pass the concrete type as T.
                var serializer = new XmlSerializer(typeof(T));
                var builder = new System.Text.StringBuilder();
                using (var xmlWriter = XmlWriter.Create(new StringWriter(builder)))
                {
                    serializer.Serialize(xmlWriter, sourceObject);
                    xml = builder.ToString();
                }
            }

            return xml;
        }

        public static T FromByteArray<T>(byte[] data)
        {
            T result;
            var serialiser = new BinaryFormatter();
            using (var memory = new MemoryStream(data))
            {
                // The cast throws if the bytes hold a type other than T.
                result = (T)serialiser.Deserialize(memory);
            }
            return result;
        }

        public static T FromXml<T>(string xml) where T : class, new()
        {
            T result;
            var deserializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            {
                result = (T)deserializer.Deserialize(reader);
            }
            return result;
        }
    }
}
