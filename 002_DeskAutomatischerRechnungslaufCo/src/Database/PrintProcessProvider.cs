using Desk.AutomatischerRechnungslauf.Core.Extensions;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace Desk.AutomatischerRechnungslauf.Core.Database
{
  /// <summary>
  /// Provides methods for managing PrintProcess.
  /// </summary>
  public class PrintProcessProvider : ValueTableProvider<PrintProcess>
  {
    private readonly ISageConnector _sageConnector;
    /// <summary>
    /// Initializes a new instance of the PrintProcessProvider class.
    /// </summary>
    /// <param name="sageConnector">The SageConnector instance used to connect to the database.</param>
    public PrintProcessProvider(ISageConnector sageConnector) : base(sageConnector)
    {
      _sageConnector = sageConnector ?? throw new ArgumentNullException(nameof(sageConnector));
    }
    protected override string TABLENAME => @"BRAVOVELAutomatischerRechnungslaufPrintProcesses";

    /// <summary>
    /// Retrieves the application user.
    /// </summary>
    public List<string?> GetApplicationUser()
    {
      // This lists all users, with no mandant filter.
      var query = "SELECT UserName FROM USysSecurityUser";

      return _sageConnector.GetSimpleList<string?>(query, @params: null);
    }

    /// <summary>
    /// Returns the available printer
    /// </summary>
    public IEnumerable<string> GetAvailablePrinter()
    {
      // These are the printers installed on the machine that runs this code, not those on the
      // database server.
      foreach (string printer in PrinterSettings.InstalledPrinters)
        yield return printer;
    }
  }
}
