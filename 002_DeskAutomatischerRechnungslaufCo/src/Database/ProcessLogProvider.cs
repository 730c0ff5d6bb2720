/*
 * Writes one log row per entry and deletes old rows through the connector; both statements are
 * bound to the connector's current mandant.
 */
using Desk.AutomatischerRechnungslauf.Core.Extensions;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using System;
using System.Collections.Generic;

namespace Desk.AutomatischerRechnungslauf.Core.Database
{
  /// <summary>
  /// Writes and prunes the process log of the invoicing run (one row per step and document).
  /// </summary>
  public class ProcessLogProvider
  {
    private const string TABLENAME = "BRAVOVELAutomatischerRechnungslaufLog";

    private readonly ISageConnector _sageConnector;

    public ProcessLogProvider(ISageConnector sageConnector)
    {
      _sageConnector = sageConnector ?? throw new ArgumentNullException(nameof(sageConnector));
    }

    public void Write(LogSource entry)
    {
      // Id is not listed, so the table fills it in. A null BelId, Beleg or Message is stored as
      // DBNull, and Typ is stored as the enum's number.
      var query = $@"INSERT INTO [{TABLENAME}] ([Mandant], [GroupId], [Datum], [Typ], [BelID], [Beleg], [Nachricht])
                VALUES (@Mandant, @GroupId, @Datum, @Typ, @BelId, @Beleg, @Nachricht)";

      _sageConnector.ExecuteNonQuery(query, new Dictionary<string, object>
      {
        { "@Mandant", _sageConnector.MandantId },
        { "@GroupId", entry.GroupId },
        { "@Datum", entry.Timestamp },
        { "@Typ", (int)entry.Type },
        { "@BelId", (object)entry.BelId ?? DBNull.Value },
        { "@Beleg", (object)entry.Beleg ?? DBNull.Value },
        { "@Nachricht", (object)entry.Message ?? DBNull.Value }
      });
    }

    public void DeleteLogEntriesOlderThan(int days)
    {
      // The cutoff is today at 00:00 minus days. With days = 7 on the 10th, rows before the 3rd at
      // 00:00 are deleted, and a row exactly at the cutoff stays.
      var query = $@"DELETE FROM [{TABLENAME}] WHERE [Mandant] = @Mandant AND [Datum] < @Datum";

      _sageConnector.ExecuteNonQuery(query, new Dictionary<string, object>
      {
        { "@Mandant", _sageConnector.MandantId },
        { "@Datum", DateTime.Today.AddDays(-days) }
      });
    }
  }
}
