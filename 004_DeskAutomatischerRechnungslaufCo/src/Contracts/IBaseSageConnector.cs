/*
 * Declares a connector's SQL connection accessor and its read-only mandant, user and dataset
 * identity.
 */
using System.Data.SqlClient;

namespace Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;

public interface IBaseSageConnector
{
    SqlConnection GetSqlConnection();
    short MandantId { get; }

    string Benutzername { get; }

    string DatasetName { get; }
}
