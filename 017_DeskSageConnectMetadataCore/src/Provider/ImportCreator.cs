using Desk.SageConnect.Metadata.Core.Contracts;
using Desk.SageConnect.Metadata.Core.Models;
using System.IO;

namespace Desk.SageConnect.Metadata.Core.Provider
{
    /// <summary>
    /// Liest eine Beispieldatei ein und erzeugt daraus die Felder des Containers. Der Parser
    /// richtet sich nach dem Format, mit dem der Creator erstellt wurde.
    /// </summary>
    public class ImportCreator
    {
        private readonly FormatType _format;

        public static ImportCreator Create(FormatType format)
        {
            return new ImportCreator(format);
        }

        protected ImportCreator(FormatType format)
        {
            _format = format;
        }

        /// <summary>
        /// Replaces settings.Data with the fields found in the file and returns the file's text,
        /// which the caller keeps as the container's FileContent.
        /// </summary>
        public string Parse(MetadataContainer settings, string filename)
        {
            var content = File.ReadAllText(filename);

            switch (_format)
            {
                case FormatType.XML:
                    XMLImportExportCreator.Create().Parse(settings, content);
                    break;
                case FormatType.JSON:
                    JsonImportCreator.Create().Parse(settings, content);
                    break;
            }

            return content;
        }
    }
}
