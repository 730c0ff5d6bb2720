/*
 * Reads and writes single string settings, each stored as a row in DDGSC_AdditionalData with
 * Designation holding the property name and Data the encrypted value. Rows are grouped by the
 * subclass's Key and a mandant. The shorter overloads fill in the framework's current MandantId
 * and an empty default. GetValue falls back to the default when there is no row or the stored Data
 * is blank. SetValue updates the matching row or inserts one.
 */
using System;
using Desk.Essentials;
using Desk.Essentials.Models;
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Provider
{   
    public abstract class AdditionalPropertiesProvider : FrameworkProvider
    {
        public abstract string Key { get; }

        public AdditionalPropertiesProvider(IFramework framework) : base(framework)
        {            
        }

        public AdditionalPropertiesProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {            
        }

        protected string GetValue(string property)
        {
            return GetValue(property, string.Empty);
        }

        protected string GetValue(string property, string @default)
        {
            return GetValue(property, Framework.MandantId, @default);
        }

        protected string GetValue(string property, short mandant)
        {
            return GetValue(property, mandant, string.Empty);
        }

        /// <summary>
        /// Throws ArgumentNullException when property or Key is blank, before any query runs.
        /// </summary>
        protected string GetValue(string property, short mandant, string @default)
        {
            if (string.IsNullOrWhiteSpace(property))
            {
                throw new ArgumentNullException("property");
            }

            if (string.IsNullOrWhiteSpace(Key))
            {
                throw new ArgumentNullException("Key");
            }

            var sql = new SqlQuery();
            // TOP 1 means that if several rows share key, designation and mandant, only one of
            // them is read.
            sql.Append("SELECT TOP 1 [Data] FROM [DDGSC_AdditionalData] WHERE [Keyvalue] = @Key AND [Designation] = @Designation AND [Mandant] = @Mandant");           
            sql.Append("@Mandant", mandant);
            sql.Append("@Key", Key);
            sql.Append("@Designation", property);

            // A missing row yields null, which is coalesced to empty, so no row and blank Data
            // both end in the default.
            var value = this.Framework.ExecuteScalar<string>(sql) ?? string.Empty;
            if (string.IsNullOrWhiteSpace(value))
            {
                value = @default;
                // The default value is logged as is, while a stored value is masked as "***".
                Log.Debug(string.Format("Get {0} Property: {1}/{2} = (default){3}", Key, property, mandant, value));
            }
            else
            {
                value = value.DecryptString();                
                Log.Debug(string.Format("Get {0} Property: {1}/{2} = {3}", Key, property, mandant, "***"));
            }

            return value;
        }

        protected void SetValue(string property, string value)
        {
            SetValue(property, this.Framework.MandantId, value);
        }

        protected void SetValue(string property, short mandant, string value)
        {
            if (string.IsNullOrWhiteSpace(property))
            {
                throw new ArgumentNullException("property");
            }

            if (string.IsNullOrWhiteSpace(Key))
            {
                throw new ArgumentNullException("Key");
            }
         
            var sql = new SqlQuery();
            // The update runs first and the insert only runs if no row was updated, so an existing
            // setting is overwritten rather than duplicated. @@ROWCOUNT reports the UPDATE only
            // because it directly precedes the check.
            sql.Append("UPDATE [DDGSC_AdditionalData] SET [Data] = @Data " +
                                        " WHERE [Keyvalue] = @Key AND [Designation] = @Designation AND [Mandant] = @Mandant");
            sql.Append("IF @@ROWCOUNT = 0");
            sql.Append("INSERT INTO [DDGSC_AdditionalData] ([Mandant], [Keyvalue], [Designation], [Data]) VALUES (@Mandant, @Key, @Designation, @Data)");
            sql.Append("@Mandant", mandant);
            sql.Append("@Key", Key);
            sql.Append("@Designation", property);
            // Values are always stored encrypted, and GetValue decrypts them on read.
            sql.Append("@Data", value.EncryptString());

            Log.Debug(string.Format("Set {0} Property: {1}/{2} = {3}", Key, property, mandant, "***"));
            
            this.Framework.ExecuteSQL(sql);
        }
    }
}
