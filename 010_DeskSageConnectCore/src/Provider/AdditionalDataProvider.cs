/*
 * Stores typed entries in the DDGSC_AdditionalData table, one row per entry, grouped by the
 * subclass's Key and the framework's MandantId. Each row's Data column holds the entry serialized
 * to JSON and encrypted. Convert reverses that, then copies Id, Mandant and Designation from the
 * row columns onto the object. The read methods filter by Key and the current MandantId, and Save
 * always writes the current MandantId. Each method opens and disposes its own connection, so calls
 * share no state beyond the framework.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Extensions;
using Desk.SageConnect.Core.Models;

namespace Desk.SageConnect.Core.Provider
{
    public abstract class AdditionalDataProvider<T> : FrameworkProvider where T : class, IAdditionalDataEntry, new()
    {
        public abstract string Key { get; }

        protected AdditionalDataProvider(IFramework framework) : base(framework)
        {            
        }

        protected AdditionalDataProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {            
        }

        /// <summary>
        /// Returns an id-to-designation map straight from the row columns, without reading or
        /// decrypting Data.
        /// </summary>
        public virtual Dictionary<int, string> GetAllEntries()
        {
            var sql = "SELECT [Id], [Designation] FROM [DDGSC_AdditionalData] WHERE [KeyValue] = @Key AND [Mandant] = @Mandant";
            var param = new Dictionary<string, object>();
            param.Add("@Key", this.Key);
            param.Add("@Mandant", this.Framework.MandantId);
            
            using (var conn = this.Framework.CreateConnection())
            {
                return conn.GetDictionary<int, string>(sql, param);
            }
        }

        public virtual List<T> GetAll()
        {
            var sql = "SELECT [Id], [Mandant], [Keyvalue], [Designation], [Data] FROM [DDGSC_AdditionalData] WHERE [KeyValue] = @Key AND [Mandant] = @Mandant";
            var param = new Dictionary<string, object>();
            param.Add("@Key", this.Key);
            param.Add("@Mandant", this.Framework.MandantId);
            
            using (var conn = this.Framework.CreateConnection())
            {
                var data = conn.GetList<AdditionalDataContainer>(sql, param);
                return this.Convert(data);
            }
        }

        public virtual T GetEntry(int id)
        {
            // Matching on Key and Mandant as well as Id means an id that belongs to another key or
            // mandant gives null, just as a missing id does.
            var sql = "SELECT [Id], [Mandant], [Keyvalue], [Designation], [Data] FROM [DDGSC_AdditionalData] WHERE [KeyValue] = @Key AND [Mandant] = @Mandant AND [Id] = @Id";
            var param = new Dictionary<string, object>();
            param.Add("@Key", this.Key);
            param.Add("@Id", id);
            param.Add("@Mandant", this.Framework.MandantId);
            
            using (var conn = this.Framework.CreateConnection())
            {
                var data = conn.GetList<AdditionalDataContainer>(sql, param);
                return this.Convert(data).FirstOrDefault();
            }
        }

        public virtual List<T> Convert(List<AdditionalDataContainer> data)
        {
            var result = new List<T>();

            foreach (var item in data)
            {
                result.Add(this.Convert(item));
            }

            return result;
        }

        /// <summary>
        /// When Data is empty or whitespace the result is a new T with default fields. Otherwise
        /// the decrypted JSON is deserialized into T.
        /// </summary>
        public virtual T Convert(AdditionalDataContainer entry)
        {          
            var obj = default(T);
            if (string.IsNullOrWhiteSpace(entry.Data))
            {
                obj = new T();
            }
            else
            {
                obj = entry.Data.DecryptString().DeserializeJson<T>();
            }

            // Row columns overwrite whatever the JSON held for these three fields, so the columns
            // win.
            obj.Id = entry.Id;
            obj.Mandant = entry.Mandant;
            obj.Designation = entry.Designation;

            return obj;
        }

        public virtual T Save(T obj)
        {
            var entry = new AdditionalDataContainer();
            entry.Id = obj.Id;
            // The mandant comes from the framework, not from obj.Mandant, so an entry is always
            // saved under the current mandant.
            entry.Mandant = this.Framework.MandantId;
            entry.Keyvalue = this.Key;
            entry.Designation = obj.Designation;
            entry.Data = obj.SerializeJson().EncryptString();

            using (var conn = this.Framework.CreateConnection())
            {
                var param = entry.ToDictionary();
                // An Id of 0 marks a new entry, so the Id key is dropped from the parameter set
                // passed to SaveData.
                if (entry.Id == 0)
                {
                    param.Remove("Id");
                }

                // The same instance is returned, with its Id replaced by the value SaveData
                // returns.
                obj.Id = conn.SaveData(param, "DDGSC_AdditionalData");
            }
                            
            return obj;            
        }

        public virtual bool Delete(T obj)
        {        
            return this.Delete(obj.Id);
        }

        public virtual bool Delete(int id)
        {
            // An id of zero or below never reaches the database and counts as a successful delete.
            if (id <= 0)
            {
                return true;
            }

            using (var conn = this.Framework.CreateConnection())
            {
                // The row is matched by Id alone, with no Key or Mandant filter.
                return conn.ExecuteSQL("DELETE FROM [DDGSC_AdditionalData] WHERE [Id] =  " + id.ToString());
            }
        }
    }    
}
