/*
 * Keeps one settings object of type T in the additional-data store under a key the caller
 * supplies. A private nested provider carries that runtime key into the generic
 * AdditionalDataProvider base. The outer class reads and writes only the first stored entry, so
 * each key behaves as a single record.
 */
using Desk.SageConnect.Core.Contracts;
using System.Linq;

namespace Desk.SageConnect.Core.Provider
{
    /// <summary>
    /// Speichert die Konfiguration eines Moduls als Additionaldaten
    /// </summary>
    public abstract class AdditionalSingelSettingsProvider<T> : FrameworkProvider where T: class, IAdditionalDataEntry, new()
    {
        private TinyAdditionalProvider _provider;

        public AdditionalSingelSettingsProvider(string key, IFramework framework, ILogProvider log) : base(framework, log)
        {
            _provider = new TinyAdditionalProvider(key, framework, log);
        }

        public virtual bool HasData()
        {
            var exists = _provider.GetAll();
            return exists != null && exists.Any();
        }

        /// <summary>
        /// Läd die Konfiguration aus den Additionaldaten.
        /// </summary>
        public T Load()
        {
            var exists = _provider.GetAll();
            if(exists != null && exists.Any())
            {
                // Only the first entry counts. Any further entries under the same key are ignored.
                return exists.First();
            }
            // With nothing stored, a new default T is returned instead of null.
            return new T();
        }

        /// <summary>
        /// Schreibt die Konfigurationen in den Additionaldaten.
        /// </summary>
        public void Save(T data)
        {
            var exists = _provider.GetAllEntries();
            if (exists != null && exists.Any())
            {
                var set = exists.First();
                // Taking the existing entry's key as Id ties the saved data to the record already
                // stored, instead of keeping whatever Id the caller set.
                data.Id = set.Key;
                data.Mandant = Framework.MandantId;
                data.Designation = _provider.Key + " Entry";
            }
            else
            {
                data.Mandant = Framework.MandantId;
                data.Designation = _provider.Key + " Entry";
            }
            _provider.Save(data);
        }

        /// <summary>
        /// Lets the key passed at construction act as the abstract Key that the base provider
        /// requires.
        /// </summary>
        private class TinyAdditionalProvider : AdditionalDataProvider<T>
        {
            private string _key;

            internal TinyAdditionalProvider(string key, IFramework framework, ILogProvider log) : base(framework, log)
            {
                _key = key;
            }

            public override string Key => _key;
        }
    }
}
