/*
 * Reads and writes objects of type T as XML files through XmlSerializer, behind the ISerializer<T>
 * interface. Deserialize opens the file read-only and parses it with an XmlReader that prohibits
 * DTDs and has no resolver, so a document with a DTD fails to load instead of being processed.
 * Serialize creates or replaces the file and writes the object into it. Each call builds its own
 * serializer and stream, so calls share no state.
 */
namespace LogCutter.Core.ConfigStorage
{
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    public class XmlSerializerWrapper<T> : ISerializer<T>
    {
        #region Properties (1)

        public string Extension
        {
            // The extension is returned without a leading dot.
            get { return "xml"; }
        }

        #endregion Properties

        #region Methods (2)

        /// <summary>
        /// Deserializes the specified file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>The deserailized object.</returns>
        public T Deserialize(string fileName)
        {
            T deserializedObject;
            var serializer = new XmlSerializer(typeof(T));
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };

            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (var reader = XmlReader.Create(fs, settings))
            {
                deserializedObject = (T)serializer.Deserialize(reader);
            }

            return deserializedObject;
        }

        /// <summary>
        /// Serializes the specified file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="source">The data to serialize.</param>
        public void Serialize(string fileName, object source)
        {
            var serializer = new XmlSerializer(typeof(T));

            // FileMode.Create replaces any existing file of that name rather than appending to it.
            using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(fs, source);
            }
        }

        #endregion Methods
    }
}
