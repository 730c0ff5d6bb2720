/*
 * Updates an existing address row, or copies one into a new row, in the KHKAdressen table of the
 * current Mandant. The row is loaded as a column-to-value dictionary, the fields from the caller
 * are laid over it, and it is written back with one generated SQL statement. UpdateAdresse and
 * CopyAdresse both route into ExecuteAdresse. That method checks that the row exists, loads it
 * through LoadTemplate, applies the fields, and then builds an INSERT for copies or an UPDATE
 * limited to changed columns. The Adresse and Mandant columns identify the row and are never taken
 * from the caller.
 */
using Desk.Essentials.Models;
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Sagede.OfficeLine.Data.Entities.Main;
using Sagede.OfficeLine.Engine.Entities.Main;
using Sagede.OfficeLine.Engine.Types;
using Sagede.OfficeLine.Wawi.BelegEngine;
using Sagede.OfficeLine.Wawi.Datastructure;
using Sagede.OfficeLine.Wawi.Tools;
using Sagede.OfficeLine.Wawi.Tools.Services.Dokumente;
using Sagede.Shared.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Desk.SageConnect.Functions.Provider
{
    /// <summary>
    /// Adressanlage
    /// </summary>
    public class AdressanlageProvider : AnlageProvider
    {
        public static AdressanlageProvider Create(IFramework framework, ILogProvider log )
        {
            return new AdressanlageProvider( framework, log );
        }


        private readonly String TABLE_KHKADRESSEN = "KHKAdressen";
        private readonly String FIELD_ADRESSE = "Adresse";
        private readonly String FIELD_MANDANT = "Mandant";
        /// <summary>
        /// Column list handed to LoadTemplate with every template load, together with the Adresse
        /// and Mandant filter; Timestamp is its only entry.
        /// </summary>
        private readonly List<String> _badfields = new List<string>() { "Timestamp" };


        public AdressanlageProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {

        }

        public Int32 UpdateAdresse( 
            Int32 adressId,
            Dictionary<String, Object> fields
            )
        {
            return this.ExecuteAdresse(adressId, false, fields);
        }

        public Int32 CopyAdresse(
            Int32 tempalteId,
            Dictionary<String, Object> fields
            )
        {
            // Here the id names the template row. The value returned is the newly allocated id,
            // not the template's.
            return this.ExecuteAdresse(tempalteId, true, fields);
        }

        public Int32 ExecuteAdresse(Int32 adressId, Boolean isnew, Dictionary<String, Object> fields)
        {
            if(isnew == true)
            {
                Log.Info($"Kopiere Adresse '{adressId}'");
            }
            else
            {
                Log.Info($"Aktualisiere Adresse '{ adressId }'");
            }

            /// check adresse ( exists with mandant )
            ///
            Boolean exists = this.Exists(TABLE_KHKADRESSEN, new Dictionary<string, object>() {
                {  FIELD_ADRESSE, adressId },
                {  FIELD_MANDANT, this.Framework.MandantId  }
            } );


            // Both paths require the source row to exist under the current Mandant; the two
            // messages differ only in calling it a template.
            if (exists == false)
            {
                if (isnew == true)
                {
                    throw new Exception("Template Adresse ist nicht vorhanden.");
                } 
                throw new Exception("Adresse ist nicht vorhanden.");
            }

            /// load template record
            ///

            Dictionary<String, Object> record = LoadTemplate(TABLE_KHKADRESSEN, new Dictionary<String, Object>() {
                { FIELD_ADRESSE, adressId },
                { FIELD_MANDANT, this.Framework.MandantId }
            },
            _badfields);

            if (isnew == true )
            {
                base.Log.Debug("Erstelle neue Adress-Id");

                // A copy gets its id from the Mandant's GetTan for this table. It is then set to
                // the current Mandant with Aktiv set to -1, replacing the template's key values
                // before the INSERT.
                adressId = this.Framework.Mandant.GetTan( TABLE_KHKADRESSEN );

                base.Log.Debug($"Neue Tan: {adressId}");

                record[this.FIELD_ADRESSE] = adressId;
                record[this.FIELD_MANDANT] = this.Framework.MandantId;
                record["Aktiv"] = (Int16)(-1);
            }

            base.Log.Debug("Überschreibe Adress-Felder");
            
            var badfields = new List<String>();

            // The Adresse and Mandant keys are compared case-insensitively through ToLower. Fields
            // that are not present in the loaded record are logged as errors and otherwise
            // ignored.
            foreach (KeyValuePair<String, Object> field in fields)
            {
                // skip adress or mandant
                if(field.Key.ToLower() == FIELD_ADRESSE.ToLower() ||
                   field.Key.ToLower() == FIELD_MANDANT.ToLower())
                {
                    base.Log.Warning(field.Key + " kann nicht überschrieben werden und wird überprungen.");
                    continue;
                }

                // check if value is updateable
                if(record.KeyExists(field.Key))
                {
                    // if new, write all
                    if (isnew == true)
                    {
                        // For a copy, every matching field is written whether it changed or not.
                        // The three-argument SetValue replaces the value and only acts because the
                        // key was just confirmed to exist.
                        if(field.Value != null && field.Value.Equals(DBNull.Value) == false)
                        {
                            base.Log.Debug($"Feld: [{field.Key}] Wert: '{field.Value}'");
                        } else
                        {
                            base.Log.Debug("Feld: [" + field.Key + "] Wert: 'null'");
                        }
                        record.SetValue( field.Key, field.Value);
                        continue;
                    }

                    // check record has changed value to original record
                    if(HasValueChanged(field.Key, record, fields) == true)
                    {
                        // Reached only for updates where HasValueChanged reports a difference. A
                        // real value is logged at Info level, null or DBNull at Debug level.
                        if (field.Value != null && field.Value.Equals(DBNull.Value) == false)
                        {
                            base.Log.Info($"Feld: [{field.Key}] neuer Wert: '{field.Value}'");
                        }
                        else
                        {
                            base.Log.Debug("Feld: [" + field.Key + "] neuer Wert: 'null'");
                        }
                        record.SetValue(field.Key, field.Value);
                        continue;
                    } else
                    {
                        // Unchanged fields are queued for removal under the record's own key
                        // spelling, found by a case-insensitive match, so the later Remove hits
                        // the exact key.
                        if (field.Value != null && field.Value.Equals(DBNull.Value) == false)
                        {
                            base.Log.Debug($"Feld übersprungen: [{field.Key}] Wert: '{field.Value}'");

                        }
                        else
                        {
                            base.Log.Debug("Feld übersprungen: [" + field.Key + "] Wert: 'null'");
                        }

                        /// bad field
                        ///
                        badfields.Add( record.First(a => a.Key.ToLower() == field.Key.ToLower()).Key );
                        continue;
                    }
                } else
                {
                    base.Log.Error("Feld: [" +field.Key + "] wurde nicht gefunden.");
                }

            }

            SqlQuery query = new SqlQuery();

            // Matchcode is read only for the log messages below.
            var matchcode = GetFieldObjectAsString( record, "Matchcode");

            if (isnew == true)
            {
                base.Log.Info($"Speichere neue Adresse: { matchcode } (Id: { adressId })");

                // The INSERT lists every record column, Adresse and Mandant included, each paired
                // with a parameter named "@" plus the column name.
                query.Append("INSERT INTO [" + TABLE_KHKADRESSEN + "] (");
                query.Append( string.Join(", ", record.Select( k => "[" + k.Key + "]") ));
                query.Append(") VALUES (");
                query.Append( string.Join( ", ", record.Select( k => "@" + k.Key ) ));
                query.Append(")");
            } else
            {
                /// prepare save record
                /// remove adress and mandant values
                /// 
                foreach(KeyValuePair<String, Object> kvp in record )
                {
                    // For updates, every record column the caller did not mention is also queued
                    // for removal. This leaves the key pair plus the changed fields.
                    if(kvp.Key.ToLower() == FIELD_ADRESSE.ToLower() ||
                        kvp.Key.ToLower() == FIELD_MANDANT.ToLower())
                    {
                        continue;
                    }

                    if(fields.Any( a => a.Key.ToLower() == kvp.Key.ToLower()) == false)
                    {
                        badfields.Add( kvp.Key );
                    }
                }
                // Remove on a key that is already gone returns false rather than throwing, so
                // repeated entries in the list are harmless.
                foreach(String key in badfields)
                {
                    record.Remove( key );
                }

                // check count of fields
                if(record.Count <= 2)
                {
                    // Adresse and Mandant are never queued for removal, so a count of two means no
                    // changed column survived. For example, fields holding only an unchanged Name1
                    // end here: no SQL runs and the id is returned as it came in.
                    base.Log.Info($"Adresse wird nicht gespeichert: { matchcode } (Id: { adressId }) es sind keine Änderungen vorhanden.");
                    return adressId;
                }

                base.Log.Info($"Speichere Adresse: { matchcode } (Id: { adressId })");

                query.Append("UPDATE [" + TABLE_KHKADRESSEN + "] SET ");
                // SET covers every remaining column except the key pair, which goes into the WHERE
                // clause instead.
                query.Append( String.Join( ", " + Environment.NewLine, record.Where( c => c.Key.ToLower() != FIELD_ADRESSE.ToLower() && c.Key.ToLower() != FIELD_MANDANT.ToLower()).Select( d => $"[{d.Key}] = @{d.Key}" )));
                query.Append(" WHERE ");
                query.Append(" [" + FIELD_ADRESSE + "] = @" + FIELD_ADRESSE + " ");
                query.Append("AND [" + FIELD_MANDANT + "] = @" + FIELD_MANDANT+ " ");
            }

            // add variables
            foreach(KeyValuePair<String, Object> field in record)
            {
                // Parameters are bound for every record entry, key columns included, so both the
                // VALUES list and the WHERE clause find their @names.
                query.Append($"@{field.Key}", field.Value);
            }

            /// execute
            ///

            int count = this.Framework.ExecuteSQL( query );
            // Exactly one affected row counts as success. Zero rows or more than one fall through
            // to an exception.
            if (count == 1)
            {
                return adressId;
            };


            /// error
            ///
            if(isnew == true)
            {
                throw new Exception("Neue Adresse konnte nicht angelegt werden.");
            }
            throw new Exception("Adresse konnte nicht gespeichert werden.");
        }
        
 
       
    }
}
