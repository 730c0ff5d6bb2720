/*
 * Reads the group entries of one fixed type (40007) for the connector's current Mandant from the
 * KHKGruppen table and turns each into an AccountingDistricts entry marked IndividualInvoice.
 * GetAll gets the rows through GetGroup, which runs a parameterized query via the connector's
 * GetDictionary extension, so each call opens and closes its own connection.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Database
{
    using Desk.AutomatischerRechnungslauf.Core.Extensions;
    using Desk.AutomatischerRechnungslauf.Core.Models;
    using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;

    using System;
    using System.Collections.Generic;

    public class AccountingTypeProvider
    {
        private readonly IBaseSageConnector _sageConnector;

        public AccountingTypeProvider(IBaseSageConnector sageConnector)
        {
            // A null connector is rejected here, so every later call can use _sageConnector
            // without checking it.
            _sageConnector = sageConnector ?? throw new ArgumentNullException(nameof(sageConnector));
        }

        public List<AccountingDistricts> GetAll()
        {
            Dictionary<string, string> data = GetGroup(40007, this._sageConnector.MandantId);

            List<AccountingDistricts> accountingDistricts = new List<AccountingDistricts>();
            foreach (KeyValuePair<string, string> item in data)
            {
                accountingDistricts.Add(new AccountingDistricts()
                {
                    Group = item.Key,
                    Designation = item.Value,
                    Type = AccountingDistrictTypes.IndividualInvoice
                });
            }

            return accountingDistricts;
        }

        /// <summary>
        /// Type and Mandant go in as SQL parameters rather than text, and the result maps Gruppe to
        /// the key and Bezeichnung to the value.
        /// </summary>
        private Dictionary<string, string> GetGroup(int type, short mandant)
        {
            string query = @"SELECT [Gruppe], [Bezeichnung] 
                    FROM [KHKGruppen] 
                    WHERE [Typ] = @Type AND [Mandant] = @Mandant
                    ORDER BY [Gruppe]";

            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("@Mandant", mandant);
            dictionary.Add("@Type", type);
            return this._sageConnector.GetDictionary<string, string>(query, dictionary);
        }
    }
}
