/*
 * Extends the base connector with version, login, logout, database listing and document
 * transformation.
 */
using System;
using System.Collections.Generic;

namespace Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;

public interface ISageConnector : IBaseSageConnector
{
    string SageVersion { get; }

    /// <summary>
    /// Returns success as a bool and passes any message out through error.
    /// </summary>
    bool Login(string database, short mandantId, string user, string password, out string error, bool useThirdParty = true);

    void Logout();

    List<SageLoginDatabase> GetLoginDatabases();

    bool TransformBeleg(int belId, string belegkennzeichen, DateTime belegdatum, out string error, out int newBelId);
}
