using Desk.AutomatischerRechnungslauf.Core.Extensions;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using System;
using System.Collections.Generic;

namespace Desk.AutomatischerRechnungslauf.Core.Database
{
  /// <summary>
  /// Provides data access methods for managing invoice processes.
  /// </summary>
  public class InvoiceProcessProvider : ValueTableProvider<InvoiceProcess>
  {
    private readonly IBaseSageConnector _sageConnector;

    protected override string TABLENAME => @"BRAVOVELAutomatischerRechnungslaufProcesses";
    /// <summary>
    /// Initializes a new instance of the InvoiceProcessProvider class.
    /// </summary>
    /// <param name="sageConnector">The SageConnector instance used to connect to the database.</param>
    public InvoiceProcessProvider(IBaseSageConnector sageConnector) : base(sageConnector)
    {
      _sageConnector = sageConnector ?? throw new ArgumentNullException(nameof(sageConnector));
    }

    /// <summary>
    /// Disables all invoice processes in the database.
    /// </summary>
    public void DisableAll()
    {
      // Only processes of the current mandant are affected.
      var query = $@"UPDATE [{TABLENAME}] SET [Active] = 0 WHERE [Mandant] = @Mandant";
      _sageConnector.ExecuteNonQuery(query, GetMandatorParameter());
    }

    /// <summary>
    /// Enables all invoice processes in the database.
    /// </summary>
    public void EnableAll()
    {
      var query = $@"UPDATE [{TABLENAME}] SET [Active] = 1 WHERE [Mandant] = @Mandant";
      _sageConnector.ExecuteNonQuery(query, GetMandatorParameter());
    }

    /// <summary>
    /// Gets a dictionary containing all available destination document types
    /// </summary>
    /// <returns>A dictionary containing the document types</returns>
    public Dictionary<string, string> GetDestinationDocumentTypes()
    {
      var query = @"
        SELECT [Kennzeichen], [Bezeichnung]
        FROM [KHKVKBelegarten] 
        WHERE  [GGBerechnet] = -1
        AND [GGBerechnetWirkung] = 1
        AND [GGGeliefert] = 0
        AND [GGBestellt] = 0
        AND [GGRetour] = 0
        AND [IstSammelbeleg] = 0
        ORDER BY [AnzeigeIndex] ASC";

      return _sageConnector.GetDictionary<string, string>(query);
    }

    /// <summary>
    /// Gets a dictionary containing all available source document types
    /// </summary>
    /// <returns>A dictionary containing the document types</returns>
    public Dictionary<string, string> GetSourceDocumentTypes()
    {
      var query = @"
        SELECT [Kennzeichen], [Bezeichnung]
        FROM [KHKVKBelegarten] 
        WHERE [GGBerechnet] = 0
        AND [GGGeliefert] = -1
        AND [GGGeliefertWirkung] = 1
        AND [GGRetour] = 0
        ORDER BY [AnzeigeIndex] ASC";

      return _sageConnector.GetDictionary<string, string>(query);
    }

    /// <summary>
    /// Gets a dictionary containing all available customer groups
    /// </summary>
    /// <returns>A dictionary containing the customer groups</returns>
    public Dictionary<string, string> GetCustomerGroups()
    {
      var query = @"
        SELECT [Gruppe], [Bezeichnung]
        FROM [KHKGruppen] 
        WHERE [Typ] = 11
        AND [Mandant] = @Mandant
        ORDER BY [Gruppe] ASC";

      return _sageConnector.GetDictionary<string, string>(query, GetMandatorParameter());
    }

    /// <summary>
    /// Gets a dictionary containing all available ccost centers
    /// </summary>
    /// <returns>A dictionary containing the cost centers</returns>
    public Dictionary<string, string> GetCostCenters()
    {
      var query = @"
        SELECT [Kststelle], [Bezeichnung] 
        FROM KHKKostenstellen 
        WHERE [Mandant] = @Mandant
        AND [KstPreset] = 'T'
        AND [Aktiv] = -1
        AND [Verdichtung] = 0 
        ORDER BY [Bezeichnung] ";

      return _sageConnector.GetDictionary<string, string>(query, GetMandatorParameter());
    }

    /// <summary>
    /// Gets a dictionary containing all available payment conditions
    /// </summary>
    /// <returns>A dictionary containing the payment conditions</returns>
    public Dictionary<string, string> GetPayentConditions()
    {
      // This query has no mandant filter.
      var query = @"
        SELECT [Zahlungskond], [Bezeichnung] 
        FROM [KHKZahlungskonditionen] 
        ORDER BY [Bezeichnung] ASC";

      return _sageConnector.GetDictionary<string, string>(query);
    }
  }
}
