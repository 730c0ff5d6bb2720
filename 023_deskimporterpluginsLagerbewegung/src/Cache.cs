/*
 * Keeps static state shared by every provider instance in the stock-movement import: the Buchung
 * column schema, built once on first access, and the handle of the last job SaveObject saved,
 * which ExecuteAction clears on OnBeforeImport.
 */
using desk.importer.engine;
using desk.importer.engine.Models;
using System;
using System.Collections.Generic;

namespace desk.importer.plugins.Lagerbewegungen
{
    internal class Cache
    {
        private static List<DatabaseField> InitializeFieldList()
        {
            // The list order is the order in which LoadTemplate adds keys to the Buchung template.
            return new List<DatabaseField>()
            {
                new DatabaseField("Artikelnummer", DataType.String, false, 31),
                new DatabaseField("AuspraegungID", DataType.Int32, true),
                new DatabaseField("Bewegungsart", DataType.String, false, 2),
                new DatabaseField("Menge", DataType.Decimal, false),
                new DatabaseField("Preis", DataType.Decimal, false),
                new DatabaseField("JobID", DataType.Int32, true),
                new DatabaseField("PlatzID", DataType.Int32, true),
                new DatabaseField("Referenz", DataType.String, false, 31),
                new DatabaseField("Memo", DataType.String, false),
                new DatabaseField("Seriennummern", DataType.String, false),
                new DatabaseField("Charge", DataType.String, false)
            };
        }

        /// <summary>
        /// Every caller gets the same list instance, so changing it changes the schema for all
        /// later calls.
        /// </summary>
        public static List<DatabaseField> Fields => _fields.Value;

        public static int? CurrentJobId { get; set; } = null;

        private static Lazy<List<DatabaseField>> _fields = new Lazy<List<DatabaseField>>(() =>
        {
            return InitializeFieldList();
        });
    }
}
