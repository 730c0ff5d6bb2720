/*
 * Turns one imported Buchung row into a posted stock movement. LoadTemplate gives the engine an
 * object whose Buchung table has every Cache.Fields column set to null. SaveObject reads the
 * filled row through MovementContainer, checks it against the database with DataProvider, saves a
 * LagerJob, then validates and saves a LagerplatzBuchung under that job. The outcome is a
 * CreationBasis whose SQLResult holds either the engine's OK value plus a summary line, or an
 * error text. ExecuteAction clears the shared job handle in Cache before each import.
 */
using desk.importer.engine;
using desk.importer.engine.Contracts;
using desk.importer.engine.Models;
using desk.importer.engine.Provider;
using desk.importer.engine.Provider.ObjectCreation;
using desk.importer.plugins.Lagerbewegungen.Models;
using desk.importer.plugins.Lagerbewegungen.Provider;
using Sagede.OfficeLine.Engine;
using Sagede.OfficeLine.Shared;
using Sagede.OfficeLine.Wawi.LagerEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace desk.importer.plugins.Lagerbewegungen
{
    public class MovementProvider : ObjectCreationProvider
    {
        public MovementProvider(Settings settings, IFramework framework) : base(settings, framework)
        {

        }

        /// <summary>
        /// primary is not read, so every call returns the same shape. Column names in Cache.Fields
        /// must stay unique, because Dictionary.Add throws on a repeated key.
        /// </summary>
        public override DataClass? LoadTemplate(Dictionary<string, object> primary)
        {
            var template = CreateBaseObject();

            template.GenericTables = new Dictionary<string, Dictionary<string, object>>();

            var buchung_fields = new Dictionary<string, object>();
            // A fresh MovementPlugin is built only to reach GetFields, which for Buchung returns
            // Cache.Fields.
            foreach (var field in new MovementPlugin().GetFields(Constanten.BUCHUNG, _settings.PluginSettings, _framework))
            {
                buchung_fields.Add(field.COLUMN_NAME, null!);
            }
            template.GenericTables.Add(Constanten.BUCHUNG, buchung_fields);

            return template;
        }

        /// <summary>
        /// Only OnBeforeImport is acted on here; every action type, that one included, still goes
        /// to the base implementation afterwards.
        /// </summary>
        public override void ExecuteAction(ActionType type, DataClass obj)
        {
            if (type == ActionType.OnBeforeImport)
            {
                Cache.CurrentJobId = null;
            }

            base.ExecuteAction(type, obj);
        }

        public override CreationBasis SaveObject(DataClass import)
        {
            // Every path below either returns early or replaces this value in the success branch.
            CreationBasis result = new CreationBasis(new SQLResult());
            try
            {
                // A missing GenericTables or Buchung key throws here, and the catch logs and
                // rethrows it.
                var movement = new MovementContainer(import.GenericTables![Constanten.BUCHUNG]);

                // The first two checks need no database; each failing check returns at once with
                // its message as the Result text, before any job or posting exists.
                if (string.IsNullOrWhiteSpace(movement.Artikelnummer))
                {
                    return new CreationBasis(new SQLResult()
                    {
                        Result = "Artikelnummer nicht gefüllt"
                    });
                }
                if (movement.Menge == null)
                {
                    return new CreationBasis(new SQLResult()
                    {
                        Result = "Menge nicht gefüllt"
                    });
                }

                var provider = new DataProvider(_framework);

                // Bewegungsart ist Pflicht
                if (string.IsNullOrWhiteSpace(movement.Bewegungsart))
                {
                    // The default ZM is written into the row and still has to pass
                    // BewegungsartExists below.
                    movement.Bewegungsart = "ZM";
                }

                // When PlatzID is missing, the article's PlatzID is taken; if that is null too,
                // the next check returns an error.
                if (movement.PlatzID == null)
                {
                    // Platz suchen
                    movement.PlatzID = provider.GetHauptLagerPlatz(movement.Artikelnummer);
                }
                if (movement.PlatzID == null)
                {
                    return new CreationBasis(new SQLResult()
                    {
                        Result = "PlatzID ist nicht gefüllt"
                    });
                }

                // A missing AuspraegungID is checked here as 0 and is later posted as 0.
                if (!provider.ArtikelExists(movement.Artikelnummer, movement.AuspraegungID ?? 0))
                {
                    return new CreationBasis(new SQLResult()
                    {
                        Result = string.Format("Der Artikel '{0}' wurde nicht gefunden", movement.Artikelnummer)
                    });
                }

                // PlatzID is non-null from here on, so the ?? 0 fallbacks in this and the next
                // checks are not taken.
                if (!provider.LagerplatzExists(movement.PlatzID ?? 0))
                {
                    return new CreationBasis(new SQLResult()
                    {
                        Result = string.Format("Der Lagerplatz '{0}' wurde nicht gefunden", movement.PlatzID)
                    });
                }

                if (!provider.BewegungsartExists(movement.Bewegungsart))
                {
                    return new CreationBasis(new SQLResult()
                    {
                        Result = string.Format("Die Bewegungsart '{0}' wurde nicht gefunden", movement.Bewegungsart)
                    });
                }

                if (provider.LagerIstGesperrt(movement.PlatzID ?? 0))
                {
                    return new CreationBasis(new SQLResult()
                    {
                        Result = string.Format("Der Lagerplatz '{0}' ist gesperrt", movement.PlatzID)
                    });
                }

                if (provider.LagerIstSperrlager(movement.PlatzID ?? 0))
                {
                    return new CreationBasis(new SQLResult()
                    {
                        Result = string.Format("Der Lagerplatz '{0}' ist ein Sperrlager", movement.PlatzID)
                    });
                }

                // Serial numbers are counted after splitting the stored string; with Menge 3 and
                // "S1, S2" the message ends (2/3). The int count is compared with the decimal
                // Menge, so a fractional Menge such as 2.5 never matches.
                if (provider.HatSeriennummernPflich(movement.Artikelnummer))
                {
                    if (movement.Seriennummern == null || movement.Seriennummern.Count == 0)
                    {
                        return new CreationBasis(new SQLResult() 
                        { 
                            Result = string.Format("Für den Seriennummernpflichtigen Artikel '{0}' sind keine Seriennummern angegeben", movement.Artikelnummer)
                        });
                    }

                    if (movement.Seriennummern.Count != movement.Menge)
                    {
                        return new CreationBasis(new SQLResult()
                        {
                            Result = string.Format("Für den Seriennummernpflichtigen Artikel '{0}' ist die falsche Anzahl an Seriennummern angegeben ({1}/{2})",
                                movement.Artikelnummer, movement.Seriennummern.Count, movement.Menge)
                        });
                    }
                }

                // Only the presence of a Charge is checked; its value is passed to the posting
                // unchanged.
                if (provider.HatChargenPflicht(movement.Artikelnummer))
                {
                    if(string.IsNullOrWhiteSpace(movement.Charge))
                    {
                        return new CreationBasis(new SQLResult()
                        {
                            Result = string.Format("Für den Chargenpflichtigen Artikel '{0}' ist keine Charge angegeben", movement.Artikelnummer)
                        });
                    }
                }
               
                // The posting is dated today with the current year as Int16; Bewegungsart is set
                // both on the posting and on its Lagerbewegungsart, whose IstZugang and IstAbgang
                // flags are read below to place the storage location.
                var buchung = new LagerplatzBuchung(_framework.Mandant, DateTime.Now.Date, Convert.ToInt16(DateTime.Now.Year))
                {
                    Bewegungsart = movement.Bewegungsart,
                    Lagerbewegungsart = { Bewegungsart = movement.Bewegungsart },
                };

                // These two flags decide whether the serial and batch collections are built below
                // and whether the summary lists them.
                if (provider.HatChargenPflicht(movement.Artikelnummer))
                {
                    buchung.ChargenPflichtigkeit = true;
                }
                if (provider.HatSeriennummernPflich(movement.Artikelnummer))
                {
                    buchung.SerienNummernPflichtigkeit = true;
                }

                buchung.Artikelnummer = movement.Artikelnummer;
                buchung.AuspraegungsHandle = movement.AuspraegungID ?? 0;
                buchung.Bewegungsdatum = DateTime.Now.Date;
                buchung.Eingangsdatum = DateTime.Now.Date;
                // Menge passed the null check above, so Value cannot throw; the same amount is
                // used for MengeBasis and MengeLager.
                buchung.MengeBasis = movement.Menge.Value;
                buchung.MengeLager = movement.Menge.Value;
                buchung.Referenz = movement.Referenz;
                buchung.Memo = movement.Memo;
                // A missing Preis posts as 0 for both prices.
                buchung.Einstandspreis = movement.Preis ?? 0;
                buchung.Einzelpreis = movement.Preis ?? 0;

                if (buchung.SerienNummernPflichtigkeit)
                {
                    buchung.SerienNummernCollection = new SeriennummernEintragCollection();
                    buchung.SerienNummernCollection.Clear();

                    // One entry per serial number, so the entry count equals Menge as checked
                    // above.
                    foreach (var seriennummer in movement.Seriennummern)
                    {
                        buchung.SerienNummernCollection.Add(new Sagede.OfficeLine.Wawi.LagerEngine.SeriennummernEintrag() 
                        {
                            Seriennummer = seriennummer
                        });
                    }
                }

                if (buchung.ChargenPflichtigkeit)
                {
                    buchung.ChargenCollection = new ChargenEintragCollection();
                    buchung.ChargenCollection.Clear();

                    // A single batch entry carries the whole quantity.
                    buchung.ChargenCollection.Add(new Sagede.OfficeLine.Wawi.LagerEngine.ChargenEintrag() 
                    {
                        Charge = movement.Charge,
                        Menge = movement.Menge ?? 0
                    });
                }

                // The job is saved before the posting because Save below takes it as an argument;
                // if SaveJob fails, its error and then warning descriptions are returned one per
                // line and no posting is attempted.
                var job = new LagerJob(_framework.Mandant, DateTime.Now.Date, Convert.ToInt16(DateTime.Now.Year));
                job.Erfassungsdatum = DateTime.Now.Date;
                job.Benutzer = _framework.Mandant.Benutzer.Name;

                if (!job.SaveJob())
                {
                    var errors = new List<string>();
                    if (job.Errors != null && job.Errors.Errors != null && job.Errors.Errors.Any())
                    {
                        foreach (var error in job.Errors.Errors)
                        {
                            errors.Add(error.Description);
                        }
                    }

                    if (job.Errors != null && job.Errors.Warnings != null && job.Errors.Warnings.Any())
                    {
                        foreach (var error in job.Errors.Warnings)
                        {
                            errors.Add(error.Description);
                        }
                    }

                    return new CreationBasis(new SQLResult() { Result = string.Join(Environment.NewLine, errors) });
                }

                // Stored after each successful job save, so it holds the last row's job until the
                // next OnBeforeImport.
                Cache.CurrentJobId = job.JobHandle;

                Sagede.OfficeLine.Wawi.LagerEngine.Lagerplatz destination = null;
                Sagede.OfficeLine.Wawi.LagerEngine.Lagerplatz sources = null;

                // One Lagerplatz for PlatzID serves as destination for an incoming movement type
                // and as source for an outgoing one; if the type is neither, both stay null.
                Sagede.OfficeLine.Wawi.LagerEngine.Lagerplatz tmp = new Lagerplatz(_framework.Mandant, DateTime.Now.Date) { AutoLoadProperties = true };
                tmp.PlatzHandle = movement.PlatzID.Value;

                if (buchung.Lagerbewegungsart.IstZugang)
                {
                    destination = tmp;
                }
                else if (buchung.Lagerbewegungsart.IstAbgang)
                {
                    sources = tmp;
                }

                bool raiseEvents = true;

                // Save runs only when Validate returns true, because of the short-circuit &&; both
                // receive sources and destination by ref.
                if (buchung.Validate(sources, destination, ref raiseEvents, false, true)
                    && buchung.Save(ref sources, ref destination, job, false, false, true, true, true))
                {
                    // Example summary: Artikelnummer A1, location name L, movement type name T,
                    // Menge 2 and serials S1 and S2 give "A1: L - T | 2 | (S1, S2)"; batch names
                    // follow in the same form.
                    var serials = string.Empty;
                    var charges = string.Empty;

                    if (buchung.SerienNummernPflichtigkeit)
                    {
                        serials = " | (" + string.Join(", ", buchung.SerienNummernCollection.Select(x => x.Seriennummer)) + ")";
                    }
                    if (buchung.ChargenPflichtigkeit)
                    {
                        charges = " | (" + string.Join(", ", buchung.ChargenCollection.Select(x => x.Charge)) + ")";
                    }

                    result = new CreationBasis(new SQLResult() { Result = desk.importer.engine.Constanten.OKVALUE }, string.Format(
                        "{0}: {1} - {2} | {3}{4}{5}",
                        movement.Artikelnummer,
                        tmp.PlatzBezeichnung,
                        buchung.Lagerbewegungsart.Bezeichnung,
                        movement.Menge,
                        serials, charges));
                }
                else
                {
                    // Errors are listed before warnings, one per line; if the posting reports
                    // neither, Result is an empty string.
                    var errors = new List<string>();
                    if (buchung.Errors != null && buchung.Errors.Errors != null && buchung.Errors.Errors.Any())
                    {
                        foreach (var error in buchung.Errors.Errors)
                        {
                            errors.Add(error.Description);
                        }
                    }

                    if (buchung.Errors != null && buchung.Errors.Warnings != null && buchung.Errors.Warnings.Any())
                    {
                        foreach (var error in buchung.Errors.Warnings)
                        {
                            errors.Add(error.Description);
                        }
                    }

                    return new CreationBasis(new SQLResult() { Result = string.Join(Environment.NewLine, errors) });
                }
            }
            catch (Exception ex)
            {
                // Logged and rethrown, so the caller gets the exception instead of a
                // CreationBasis.
                LogProvider.Error(ex);
                throw ex;
            }
            return result;
        }
    }
}
