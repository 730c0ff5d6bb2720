using Desk.AutomatischerRechnungslauf.Core.Extensions;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Desk.AutomatischerRechnungslauf.Core.Database
{
  /// <summary>
  /// Provides methods to retrieve and manage delivery documents and document positions within the accounting process.
  /// </summary>
  /// <remarks>The DocumentProvider coordinates document retrieval and validation by leveraging the provided Sage
  /// connector and query generator services. It filters out documents without a known accounting district,
  /// duplicates and documents without open positions.</remarks>
  public class DocumentProvider
  {
    private readonly IBaseSageConnector _sageConnector;

    /// <summary>
    /// Loaded once in the constructor, so accounting districts added later are not seen by this
    /// instance.
    /// </summary>
    private List<AccountingDistricts> _types;

    public DocumentProvider(IBaseSageConnector sageConnector)
    {
      _sageConnector = sageConnector ?? throw new ArgumentNullException(nameof(sageConnector));

      _types = new AccountingTypeProvider(_sageConnector).GetAll();
    }

    /// <summary>
    /// Retrieves a list of unique, valid delivery documents associated with the specified invoice processes.
    /// </summary>
    /// <param name="processes">A list of invoice processes for which to search delivery documents.</param>
    /// <returns>A list of delivery documents associated with the specified invoice processes. The list contains only unique
    /// and valid documents for each process.</returns>
    public List<DeliveryDocument> GetDeliveryDocuments(List<InvoiceProcess> processes)
    {
      var collection = new List<DeliveryDocument>();

      // Processes run from highest to lowest Index. A document already claimed by an earlier
      // process is skipped, so its InvoiceProcessId stays with the highest-index process that
      // found it.
      foreach (var process in processes.OrderByDescending(k => k.Index))
      {
        var documents = GetDeliveryDocuments(process);
        foreach (var document in documents)
        {
          // Contains relies on DeliveryDocument equality. Each document also costs one database
          // round trip in IsValidDocument, so the cheap duplicate check runs first.
          if (!collection.Contains(document) && IsValidDocument(document))
          {
            collection.Add(document);
          }
        }
      }

      return collection;
    }

    /// <summary>
    /// Retrieves a list of delivery documents that match the specified invoice process criteria.
    /// </summary>
    /// <remarks>The method applies accounting district filters based on the supplied invoice process. Only
    /// delivery documents with a valid accounting district are included in the result.</remarks>
    /// <param name="process">The invoice process that defines the filtering and grouping criteria for which delivery documents are retrieved.
    /// Cannot be null.</param>
    /// <returns>A list of <see cref="DeliveryDocument"/> objects that satisfy the criteria defined by the specified invoice
    /// process. The list will be empty if no matching documents are found.</returns>
    private List<DeliveryDocument> GetDeliveryDocuments(InvoiceProcess process)
    {
      var queryGenerator = new QueryGeneratorProvider(_sageConnector, process);
      (var query, var parameters) = queryGenerator.GenerateDocumentQuery();

      var result = _sageConnector.GetList<DeliveryDocument>(query, parameters);
      // Stamped before filtering, so every returned document carries the process that selected it.
      result.ForEach(a => a.InvoiceProcessId = process.Id);

      // The district match ignores case and treats a null Rechnungskreis as matching only a
      // district whose Group is also null. An unmatched district becomes Undefined and is dropped
      // on the next line.
      result.ForEach(b => b.AccountingDisctrictTypes = _types.FirstOrDefault(f=>f.Group?.ToUpper() == b.Rechnungskreis?.ToUpper())?.Type ?? AccountingDistrictTypes.Undefined);

      return result.Where(c=>c.AccountingDisctrictTypes != AccountingDistrictTypes.Undefined).ToList();
    }

    /// <summary>
    /// Determines whether the specified delivery document contains at least one position with a delivered quantity
    /// that has not yet been billed.
    /// </summary>
    /// <remarks>A position counts as open if it is not marked as fulfilled and its delivered quantity exceeds its
    /// billed quantity.</remarks>
    /// <param name="document">The delivery document to evaluate. Cannot be null.</param>
    /// <returns>true if at least one open position exists in the document; otherwise, false.</returns>
    public bool IsValidDocument(DeliveryDocument document)
    {
      var parameters = new Dictionary<string, object?>
      {
        { "@Mandant", _sageConnector.MandantId },
        { "@BelId", document.BelID }
      };

      // Sage stores booleans as -1/0, so multiplying by -1 turns true into 1 before the bit
      // conversion. ISNULL keeps the decimal Field reads from failing on null quantities.
      var query = @"SELECT [VorPosID], ISNULL([GGGeliefert], 0) AS GGGeliefert, ISNULL([GGBerechnet], 0) AS GGBerechnet, CONVERT(bit, [GGErfuellt] * -1) AS GGErfuellt
                FROM [KHKVKVorgaengePositionen] WHERE [VorPosID] IN (
                  SELECT [VorPosID] FROM [KHKVKBelegePositionen] WHERE [BelID] = @BelId AND [Mandant] = @Mandant
                ) AND [Mandant] = @Mandant";

      var checkAllBelegePositionenArePositionen = false;

      using (var dt = _sageConnector.GetQueryData(query, parameters))
      {
        foreach (var row in dt.AsEnumerable())
        {
          // This value is read but not used in the check.
          var vorPosId = row.Field<int>("VorPosID");
          var ggGeliefert = row.Field<decimal>("GGGeliefert");
          var ggBerechnet = row.Field<decimal>("GGBerechnet");
          var ggErfuellt = row.Field<bool>("GGErfuellt");

          // A position counts as open only when it is not fulfilled and more was delivered than
          // billed. For example, 5 delivered and 3 billed leaves 2 open; 5 and 5 leaves none. A
          // document with no rows returns false.
          if (ggGeliefert > ggBerechnet && ggGeliefert - ggBerechnet > 0 && !ggErfuellt)
          {
            checkAllBelegePositionenArePositionen = true;
          }
        }
      }
      return checkAllBelegePositionenArePositionen;
    }

    /// <summary>
    /// Retrieves a list of document positions associated with the specified delivery documents, filtered by document
    /// status.
    /// </summary>
    /// <remarks>Only document positions that meet the following criteria are returned: the position is not
    /// fulfilled, it has a delivered quantity and its delivered quantity exceeds its billed quantity. This method is
    /// useful for identifying open positions that require invoicing.</remarks>
    /// <param name="documents">A list of <see cref="DeliveryDocument"/> objects representing the documents whose positions are to be
    /// retrieved. Cannot be null.</param>
    /// <returns>A list of <see cref="DocumentPosition"/> objects representing the open positions for the specified documents.
    /// The list is empty if no matching positions are found.</returns>
    public List<DocumentPosition> GetPositionen(List<DeliveryDocument> documents)
    {
      var docPositionsSql = @"
          SELECT 
          [BP].[BelID], 
          [BP].[BelPosID], 
          [VP].[VorID], 
          [BP].[VorPosID], 
          [BP].[Mandant],
          [B].[Belegjahr], 
          [B].[Belegnummer], 
          CONCAT([B].[Belegjahr], '-', [B].[Belegnummer]) AS BelegnummerText,
          [B].[A0Empfaenger], 
          [B].[A0Matchcode], 
          CONCAT([B].[A0Empfaenger], ' | ', [B].[A0Matchcode]) AS KundeText,  
          [BP].[Artikelnummer],
          [BP].[Bezeichnung1], 
          [BP].[Bezeichnung2], 
          [A].[Hersteller], 
          [BP].[Menge], 
          [BP].[Einzelpreis], 
          [BP].[Gesamtpreis], 
          [VP].[GGBestellt] , 
          [VP].[GGGeliefert] , 
          [VP].[GGBerechnet],
          CONVERT(bit, [VP].[GGErfuellt] * -1) AS GGErfuellt
          FROM KHKVKBelegePositionen [BP]
          LEFT JOIN [KHKVKBelege] [B] ON [BP].[BelID] = [B].[BelID] AND [BP].[Mandant] = [B].[Mandant]
          LEFT JOIN [KHKArtikel] [A] ON [BP].[Artikelnummer] = [A].[Artikelnummer] AND [BP].[Mandant] = [A].[Mandant]
          LEFT JOIN [KHKVKVorgaengePositionen] [VP] ON [BP].[VorPosID] = [VP].[VorPosID] AND [BP].[Mandant] = [VP].[Mandant]
          WHERE [BP].[Mandant] = @Mandant
          AND [BP].[BelID] IN (-1";
      // The mandant parameter is added first, so the later filter on the "@P" prefix picks up only
      // the document ids.
      var parameters = GetMandatorParameter();

      var index = 0;
      // Each BelID gets its own parameter, @P1, @P2 and so on, because an IN list cannot be passed
      // as a single parameter.
      foreach (var document in documents)
      {
        index++;
        var parameter = $"@P{index}";
        parameters.Add(parameter, document.BelID);
      }

      // The literal -1 that opens the IN list keeps the SQL valid when no documents are passed;
      // the query then returns no rows.
      docPositionsSql += string.Concat(parameters.Where(c => c.Key.StartsWith("@P")).Select(k => ", " + k.Key)) + ")";


      // These conditions compare against the joined VP columns, so any position without a matching
      // process position is removed even though the join is a LEFT JOIN.
      docPositionsSql += " AND ([VP].[GGErfuellt] = 0 AND [VP].[GGGeliefert] > 0 AND [VP].[GGGeliefert] - [VP].[GGBerechnet] > 0)";

      // This string is appended without a leading space and follows directly after the closing
      // parenthesis above.
      docPositionsSql += "ORDER BY BelPosID DESC";

      return _sageConnector.GetList<DocumentPosition>(docPositionsSql, parameters);
    }

    /// <summary>
    /// Retrieves the list of document positions associated with the specified delivery document.
    /// </summary>
    /// <param name="document">The delivery document for which to retrieve document positions. Cannot be null.</param>
    /// <returns>A list of <see cref="DocumentPosition"/> objects representing the positions in the specified delivery document.
    /// The list will be empty if the document contains no positions.</returns>
    public List<DocumentPosition> GetPositionen(DeliveryDocument document)
    {
      return GetPositionen(new List<DeliveryDocument> { document });
    }

    /// <summary>
    /// Creates and returns a dictionary containing the mandant parameter required for database operations.
    /// </summary>
    /// <returns>A dictionary with the mandant parameter set to the current Sage connector's mandant ID.</returns>
    private Dictionary<string, object?> GetMandatorParameter()
    {
      return new Dictionary<string, object?>
      {
        { "@Mandant", _sageConnector.MandantId }
      };
    }
  }
}
