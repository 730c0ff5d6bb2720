/*
 * Supplies column descriptions (name, data type, maximum length and table) of the order import
 * tables, read from INFORMATION_SCHEMA and cached per process. Each public getter names one import
 * table and passes its own static field by reference to LoadFields. LoadFields looks the list up
 * in a shared dictionary keyed by table name, allFields flag and entry type, and loads it on a
 * miss. The order and order position tables also get virtual user fields from local settings
 * appended. The static field passed in is overwritten with whatever list LoadFields returns.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Desk.SageConnect.Core.Logging;

namespace Desk.SageConnect.Core.Provider
{
    public class DBImportFieldProvider : FrameworkProvider
    {
        /// <summary>
        /// Static caches, each filled once per process for each table, allFields and entrytype.
        /// The single fields hold the list last returned for their table.
        /// </summary>
        private static List<DBField> OrderFields;
        private static List<DBField> OrderAddressFields;
        private static List<DBField> OrderAddressBillingFields;
        private static List<DBField> OrderAddressDeliveryFields;
        private static List<DBField> OrderCustomerFields;
        private static List<DBField> OrderPositionFields;
        /// <summary>
        /// Shared by all instances. Two threads that miss the same key at the same time can both
        /// load; the indexer assignment in LoadFields keeps the later list.
        /// </summary>
        private static readonly ConcurrentDictionary<string, List<DBField>> FieldCache = new ConcurrentDictionary<string, List<DBField>>();

        public DBImportFieldProvider(IFramework framework, ILogProvider log)
            : base(framework, log)
        {
        }

        /// <summary>
        /// Loads only while no list is cached for these arguments, so an empty list stays cached. Virtual user fields
        /// are appended only for the order and order position tables. They come from the purchase
        /// (EK) or sales (VK) document table depending on entrytype, and EntryType.None appends
        /// none.
        /// </summary>
        private List<DBField> LoadFields(string name, ref List<DBField> dBFields, bool allFields = false, EntryType entrytype = EntryType.None)
        {
            // Built from the bool and enum names, e.g. "DDGSC_Import_Order|False|Verkauf", so the
            // same table is cached separately for each flag and entry type.
            var key = name + "|" + allFields + "|" + entrytype;
            // On a miss, TryGetValue sets the out argument to null before the load below replaces
            // it.
            if (!FieldCache.TryGetValue(key, out dBFields))
            {
                this.Log.Debug("[DBFieldProvider]: Load " + name);
                // GetDBFields leaves out a fixed set of bookkeeping columns, while GetAllDBFields
                // returns every column of the table.
                dBFields = allFields ? this.GetAllDBFields(name) : this.GetDBFields(name);

                switch (name)
                {
                    case "DDGSC_Import_Order":
                        if (entrytype == EntryType.Einkauf)
                        {
                            // The user fields are appended to the loaded list itself, so the
                            // cached entry already contains them and later hits do not append them
                            // again.
                            dBFields.AddRange(LoadUserFields("KHKEKBelege"));
                        }
                        else if (entrytype == EntryType.Verkauf)
                        {
                            dBFields.AddRange(LoadUserFields("KHKVKBelege"));
                        }

                        break;
                    case "DDGSC_Import_Order_Position":
                        if (entrytype == EntryType.Einkauf)
                        {
                            dBFields.AddRange(LoadUserFields("KHKEKBelegePositionen"));
                        }
                        else if (entrytype == EntryType.Verkauf)
                        {
                            dBFields.AddRange(LoadUserFields("KHKVKBelegePositionen"));
                        }

                        break;
                }

                FieldCache[key] = dBFields;
            }

            return dBFields;
        }

        private List<DBField> LoadUserFields(string table)
        {
            // LocalSettings is created again on every cache miss. Only entries whose Table equals
            // the given name exactly are kept.
            var uf = LocalSettings.Create().VirtualUserFields.Where(u => u.Table == table).ToList();

            return uf;
        }

        /// <summary>
        /// The entry type selects whether purchase or sales document user fields are appended, and
        /// it is part of the cache key.
        /// </summary>
        public List<DBField> GetOrderField(EntryType entrytype, bool allFields = false)
        {
            return this.LoadFields("DDGSC_Import_Order", ref OrderFields, allFields, entrytype);
        }

        /// <summary>
        /// The address and customer getters pass no entry type, so their key always ends in "None"
        /// and no user fields are added.
        /// </summary>
        public List<DBField> GetOrderAddressField(bool allFields = false)
        {
            return this.LoadFields("DDGSC_Import_Order_Address", ref OrderAddressFields, allFields);
        }

        public List<DBField> GetOrderAddressBillingField(bool allFields = false)
        {
            return this.LoadFields("DDGSC_Import_Order_AddressBilling", ref OrderAddressBillingFields, allFields);
        }

        public List<DBField> GetOrderAddressDeliveryField(bool allFields = false)
        {
            return this.LoadFields("DDGSC_Import_Order_AddressDelivery", ref OrderAddressDeliveryFields, allFields);
        }

        public List<DBField> GetOrderCustomerField(bool allFields = false)
        {
            return this.LoadFields("DDGSC_Import_Order_Customer", ref OrderCustomerFields, allFields);
        }

        public List<DBField> GetOrderPositionField(EntryType entrytype, bool allFields = false)
        {
            return this.LoadFields("DDGSC_Import_Order_Position", ref OrderPositionFields, allFields, entrytype);
        }

        /// <summary>
        /// Runs against the UI connection. The table name is placed into the query as a string
        /// literal, and the listed ID, client, link and entry columns are excluded.
        /// </summary>
        private List<DBField> GetDBFields(string tablename)
        {
            return Framework.UIConnection.GetList<DBField>(
                @"
        SELECT  COLUMN_NAME               [Column], 
                DATA_TYPE                 [Type], 
                CHARACTER_MAXIMUM_LENGTH  [MaxLength], 
                TABLE_NAME                [Table] 
        FROM INFORMATION_SCHEMA.COLUMNS 
        WHERE TABLE_NAME = '" + tablename + @"' AND COLUMN_NAME NOT IN 
      ( 'ID', 'Mandant', 'OrderID', 'SageKto', 'LieferanschriftID', 'AnschriftID',
        'RechnungsanschriftID', 'AnlageDatum', 'Kunde', 'Bearbeiter',
        'Erfassungsart', 'TaskId')");
        }

        private List<DBField> GetAllDBFields(string tablename)
        {
            return Framework.UIConnection.GetList<DBField>(
                @"
        SELECT  COLUMN_NAME               [Column], 
                DATA_TYPE                 [Type], 
                CHARACTER_MAXIMUM_LENGTH  [MaxLength], 
                TABLE_NAME                [Table] 
        FROM INFORMATION_SCHEMA.COLUMNS 
        WHERE TABLE_NAME = '" + tablename + @"'");
        }
    }
}
