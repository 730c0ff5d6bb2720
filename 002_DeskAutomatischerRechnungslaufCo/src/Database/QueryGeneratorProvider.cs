using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Desk.AutomatischerRechnungslauf.Core.Database
{
  /// <summary>
  /// Builds the query for the delivery notes of one invoice process; every value goes in as a parameter.
  /// </summary>
  public class QueryGeneratorProvider
  {
    private readonly IBaseSageConnector _sageConnector;
    private readonly InvoiceProcess _process;

    public QueryGeneratorProvider(IBaseSageConnector sageConnector, InvoiceProcess process)
    {
      _sageConnector = sageConnector ?? throw new ArgumentNullException(nameof(sageConnector));
      _process = process ?? throw new ArgumentNullException(nameof(process));
    }

    /// <summary>
    /// Delivery note headers (BelID, Rechnungskreis of the customer) of the process's source document types,
    /// filtered by customer group, cost centre, payment condition and document date.
    /// </summary>
    public (string query, Dictionary<string, object> parameters) GenerateDocumentQuery()
    {
      var parameters = new Dictionary<string, object>
      {
        { "@Mandant", _sageConnector.MandantId }
      };

      var query = new StringBuilder(@"SELECT [B].[BelID], [K].[Rechnungskreis]
          FROM [KHKVKBelege] [B]
          LEFT JOIN [KHKKontokorrent] [K] ON [K].[Kto] = [B].[A0Empfaenger] AND [K].[KtoArt] = 'D' AND [K].[Mandant] = [B].[Mandant]
          WHERE [B].[Mandant] = @Mandant");

      // A process without source document types selects nothing.
      query.Append(GetInCondition("[B].[Belegkennzeichen]", "@S", _process.SourceDocumentTypes, parameters, true));
      query.Append(GetInCondition("[K].[Gruppe]", "@G", _process.CustomerGroups, parameters, false));
      query.Append(GetInCondition("[B].[Kostenstelle]", "@K", _process.CostCenters, parameters, false));
      query.Append(GetInCondition("[B].[Zahlungskond]", "@Z", _process.PaymentConditions, parameters, false));

      (DateTime? from, DateTime to) = GetDocumentDateRange(_process.DeliveryNoteDetermination, _process.DeliveryDays, DateTime.Today);
      if (from.HasValue)
      {
        query.Append(" AND [B].[Belegdatum] >= @DateFrom");
        parameters.Add("@DateFrom", from.Value);
      }
      query.Append(" AND [B].[Belegdatum] < @DateTo");
      parameters.Add("@DateTo", to);

      query.Append(" ORDER BY [B].[BelID]");
      return (query.ToString(), parameters);
    }

    /// <summary>
    /// Date range [from, to) of the delivery notes to take, by the way the process determines them.
    /// </summary>
    internal static (DateTime? from, DateTime to) GetDocumentDateRange(DeliveryNoteDetermination determination, int deliveryDays, DateTime today)
    {
      var firstOfMonth = new DateTime(today.Year, today.Month, 1);
      switch (determination)
      {
        case DeliveryNoteDetermination.DeliveryDays:
          // Delivery notes at least deliveryDays old.
          return (null, today.AddDays(1 - deliveryDays));
        case DeliveryNoteDetermination.CurrentMonth:
          return (firstOfMonth, firstOfMonth.AddMonths(1));
        case DeliveryNoteDetermination.LastMonth:
          return (firstOfMonth.AddMonths(-1), firstOfMonth);
        default:
          return (null, today);
      }
    }

    private static string GetInCondition(string column, string prefix, List<string> values, Dictionary<string, object> parameters, bool required)
    {
      var list = values?.Where(v => !string.IsNullOrWhiteSpace(v)).ToList() ?? new List<string>();
      if (!list.Any())
      {
        return required ? " AND 1 = 0" : string.Empty;
      }

      var names = new List<string>();
      for (var i = 0; i < list.Count; i++)
      {
        names.Add($"{prefix}{i}");
        parameters.Add($"{prefix}{i}", list[i]);
      }
      return $" AND {column} IN ({string.Join(", ", names)})";
    }
  }
}
