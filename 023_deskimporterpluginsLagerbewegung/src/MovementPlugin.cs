/*
 * Registers the stock-movement import with the engine: it exposes the single table Buchung, whose
 * columns come from Cache.Fields, checks the column mapping in the settings before an import, and
 * hands record creation to a new MovementProvider.
 */
using desk.importer.engine;
using desk.importer.engine.Contracts;
using desk.importer.engine.Models;
using desk.importer.engine.Plugins;
using desk.importer.engine.Provider.ObjectCreation;
using desk.importer.plugins.Lagerbewegungen.Properties;
using Sagede.OfficeLine.Engine;
using Sagede.OfficeLine.Wawi.LagerEngine;
using System;
using System.Collections.Generic;

namespace desk.importer.plugins.Lagerbewegungen
{
    public class MovementPlugin : PluginBase
    {
        public override string[] TableNames => new string[]
        {
            Constanten.BUCHUNG
        };

        public override Guid Id => Constanten.IDMOVEMENT;

        public override string Name => "Lagerbuchungen";

        public override string Description => "Import für Lager- Zu / Abgänge";

        public override string LicenseKey => desk.importer.engine.Constanten.LICENSEKEY2;

        public override object? SVGImage => global::desk.importer.plugins.Lagerbewegungen.Properties.Resources.shopping_sales;

        public override IObjectCreationProvider? CreateProvider(Settings settings, IFramework framework)
        {
            return new MovementProvider(settings, framework);
        }

        /// <summary>
        /// Artikelnummer and Menge get CheckMandatoryField and PlatzID only the warning variant; a
        /// missing PlatzID can still be filled in SaveObject from the article's PlatzID column.
        /// </summary>
        public override List<(bool, bool, bool, string, string, string)> ValidateSettings(Settings settings, IFramework framework)
        {
            var result = new List<(bool, bool, bool, string, string, string)>();

            CheckMandatoryField(settings, framework, Constanten.BUCHUNG, "Artikelnummer", ref result);
            CheckMandatoryFieldWarning(settings, framework, Constanten.BUCHUNG, "PlatzID", ref result);
            CheckMandatoryField(settings, framework, Constanten.BUCHUNG, "Menge", ref result);

            return result;
        }

        /// <summary>
        /// Only Buchung is answered here, with the shared cached list rather than a copy; any other
        /// table name goes to the base implementation.
        /// </summary>
        public override List<DatabaseField> GetFields(string table, string pluginSettings, IFramework framework)
        {
            if (table == Constanten.BUCHUNG)
            {
                return Cache.Fields;
            }

            return base.GetFields(table, pluginSettings, framework);
        }
    }
}
