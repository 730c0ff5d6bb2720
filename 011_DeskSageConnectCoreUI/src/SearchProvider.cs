/*
 * Shows a modal search dialog for customer or supplier accounts and returns the row the user
 * picks. Each public entry builds a SearchViewModel with column captions and a callback that takes
 * search text, builds a SQL query for one account kind within the framework's current Mandant,
 * turns the text into a LIKE pattern and loads the rows through the framework.
 */
namespace Desk.SageConnect.Core.UI
{
  using Desk.Essentials.Models;
  using Desk.SageConnect.Core.Contracts;
  using Desk.SageConnect.Core.Provider;
  using Desk.SageConnect.Core.UI.Models;
  using Desk.SageConnect.Core.UI.Views;
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;

  public class SearchProvider : FrameworkProvider
  {
    public SearchProvider(IFramework framework, ILogProvider log) : base(framework, log)
    {
    }

    /// <summary>
    /// zeigt den Kunden-Suchdialog an
    /// </summary>
    public SearchViewResult SearchCustomer()
    {
      // "Kunden" is both the dialog name and, with "nummer" appended, the key column caption.
      var model = GetBaseCustomerSupplierModel("Kunden", SearchCustomer);
      return this.Search(model);
    }

    public SearchViewResult SearchSupplier()
    {
      var model = GetBaseCustomerSupplierModel("Lieferanten", SearchSupplier);
      return this.Search(model);
    }

    /// <summary>
    /// Captions 1 to 5 line up with the query's Value1 to Value5 columns.
    /// </summary>
    private SearchViewModel GetBaseCustomerSupplierModel(string searchFor, Func<string, List<SearchViewResult>> action)
    {
      return new SearchViewModel
      {
        SearchFor = action,

        Name = searchFor,
        DesignationKey = searchFor + "nummer",
        Desgination1 = "Matchcode",
        Desgination2 = "Name",
        Desgination3 = "Straße",
        Desgination4 = "Land",
        Desgination5 = "Ort",
        Desgination2Visible = true,
        Desgination3Visible = true,
        Desgination4Visible = true,
        Desgination5Visible = true
      };
    }

    private List<SearchViewResult> SearchCustomer(string value)
    {
      // The account-kind code is bound to @KtoArt, so each dialog lists only its own kind of
      // account.
      var query = GetBaseCustomerSupplierQuery("D");
      return this.Search(query, value);
    }

    private List<SearchViewResult> SearchSupplier(string value)
    {
      var query = GetBaseCustomerSupplierQuery("K");
      return this.Search(query, value);
    }

    private SqlQuery GetBaseCustomerSupplierQuery(string ktoArt)
    {
      SqlQuery query = new SqlQuery();

      // Result rows are capped at 300, however broad the pattern.
      query.Append("SELECT TOP 300 ");
      query.Append("[K].[Kto] AS \"Key\", ");
      // An inactive account or address is marked by a trailing '*' on the matchcode.
      query.Append("CASE WHEN [A].[Aktiv] = 0 OR [K].[Aktiv] = 0 THEN [K].[Matchcode] + '*' ELSE [K].[Matchcode] END AS Value1,  ");
      // Name2 is appended after a comma only when it is non-empty.
      query.Append("CASE WHEN (ISNULL([A].[Name2], '') <> '') THEN CONCAT([A].[Name1], ', ', [A].[Name2]) ELSE [A].[Name1] END AS Value2,");
      query.Append("[A].[LieferStrasse] AS Value3, ");
      query.Append("CONCAT([A].[LieferLand], ' | ', [GL].[Bezeichnung]) AS Value4,  ");
      query.Append("CONCAT([A].[LieferPLZ], ' ', [A].[LieferOrt]) AS Value5 ");
      query.Append("FROM KHKKontokorrent K  ");
      query.Append("LEFT JOIN [KHKAdressen] [A] ON [K].[Adresse] = [A].[Adresse] AND [K].[Mandant] = [A].[Mandant] ");
      // The country description comes from type-6 groups of Mandant 0.
      query.Append("LEFT JOIN [KHKGruppen] [GL] ON [GL].[Gruppe] = [A].[LieferLand] AND [GL].[Mandant] = 0 AND [GL].[Typ] = 6 ");
      query.Append("WHERE [K].[Mandant] = @Mandant  ");

      // A blank kind skips the filter, so every account kind is searched.
      if (!string.IsNullOrWhiteSpace(ktoArt))
      {
        query.Append("AND [K].[KtoArt] = @KtoArt ");
        query.Append("@KtoArt", ktoArt);
      }

      query.Append("AND ( ");
      query.Append("[K].[Kto] LIKE @Value");
      query.Append("OR [K].[Matchcode] LIKE @Value");
      query.Append("OR [A].[Matchcode] LIKE @Value");
      query.Append("OR [A].[Name1] LIKE @Value");
      query.Append("OR [A].[Name2] LIKE @Value");
      query.Append("OR [A].[Lieferort] LIKE @Value");
      query.Append(")");

      return query;
    }

    /// <summary>
    /// Returns null when the dialog closes with anything other than OK; the dialog is disposed
    /// either way.
    /// </summary>
    private SearchViewResult Search(SearchViewModel model)
    {
      using (SearchView dialog = new SearchView(model))
      {
        if (dialog.ShowDialog() == DialogResult.OK)
        {
          return dialog.Result;
        }
      }

      return null;
    }

    private List<SearchViewResult> Search(SqlQuery query, string value)
    {
      // Example: " Mül*er " becomes "Mül%er" and then "Mül%er%", a prefix match with a wildcard;
      // blank input becomes "%", which matches every row.
      if (string.IsNullOrWhiteSpace(value))
      {
        value = "%";
      }

      else
      {
        value = value.Trim();
        value = value.Replace("*", "%");
      }

      if (!value.EndsWith("%"))
      {
        value += "%";
      }

      // @Value and @Mandant are bound only here, after the SQL text has been built.
      query.Append("@Value", value);
      query.Append("@Mandant", this.Framework.MandantId);

      return this.Framework.GetList<SearchViewResult>(query);
    }
  }
}
