/*
 * Turns objects into JSON or XML text and back, and writes or reads JSON files. The file methods
 * wrap the text methods: SerializeFileJson writes exactly what SerializeJson returns, and
 * DeserializeFileJson parses through DeserializeJson. Deserialize picks the reader by
 * SerializationFormat and reaches the JSON path. The reading methods return default(T) for null or
 * blank input instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Desk.Essentials
{
    /// <summary>
    /// JSON (Newtonsoft.Json, compact) and XML (XmlSerializer) text and files.
    /// </summary>
    public static class SerializeExtensions
    {
        #region JSON

        public static string SerializeJson<T>(this T value)
        {
            // Formatting.None writes no indentation or line breaks, so the whole object comes out
            // on one line.
            return JsonConvert.SerializeObject(value, Newtonsoft.Json.Formatting.None);
        }

        public static T DeserializeJson<T>(this string json)
        {
            if (json == null)
                return default(T);

            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// Writes the object as compact JSON (UTF-8) to <paramref name="path"/>, replacing the file.
        /// </summary>
        public static void SerializeFileJson<T>(this T value, string path)
        {
            // UTF8Encoding(false) writes no byte order mark, and an existing file at the path is
            // overwritten.
            File.WriteAllText(path, value.SerializeJson(), new UTF8Encoding(false));
        }

        /// <summary>
        /// Reads a JSON file; a missing file gives null (default).
        /// </summary>
        public static T DeserializeFileJson<T>(this string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                return default(T);

            return File.ReadAllText(path).DeserializeJson<T>();
        }

        #endregion

        #region XML

        public static string SerializeXML<T>(this T value)
        {
            if (value == null)
                return null;

            // The runtime type is serialized rather than T, so a derived object passed as its base
            // type keeps its own members.
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                // StringWriter is UTF-16, so the XML declaration in the returned text names
                // utf-16.
                return writer.ToString();
            }
        }

        public static T DeserializeXML<T>(this string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return default(T);

            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        #endregion

        #region Format

        public static T Deserialize<T>(this string text, SerializationFormat format)
        {
            switch (format)
            {
                case SerializationFormat.Json: return text.DeserializeJson<T>();
                // Any format other than Json ends here, including a value cast from an undefined
                // number.
                default: throw new ArgumentOutOfRangeException(nameof(format));
            }
        }

        #endregion
    }
}
