using Sagede.OfficeLine.Engine;
using System.Data;

namespace desk.importer.engine.Contracts
{
    /// <summary>
    /// Was die Engine den PlugIns vom angemeldeten Mandanten bereitstellt.
    /// </summary>
    public interface IFramework
    {
        Mandant Mandant { get; }

        /// <summary>
        /// Liefert eine neue Verbindung zur Mandantendatenbank; der Aufrufer gibt sie frei.
        /// </summary>
        IDbConnection CreateConnection();
    }
}
