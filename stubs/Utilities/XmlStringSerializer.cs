/*
 * Stand-in for the add-in host's XML serializer, which cannot be had here: it turns an object into
 * XML text and back with XmlSerializer.
 */
namespace Evritra.VantageService.Utilities.SerializeUtil
{
    using System.IO;
    using System.Xml.Serialization;

    public static class XmlStringSerializer
    {
        public static string Serialize<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
