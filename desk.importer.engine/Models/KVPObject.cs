using System;
using System.Collections.Generic;
using System.Globalization;

namespace desk.importer.engine.Models
{
    /// <summary>
    /// Typisierte Sicht auf ein Feld-Dictionary; Setter schreiben in dasselbe Dictionary zurück.
    /// </summary>
    public class KVPObject<T>
    {
        protected readonly Dictionary<string, object> _data;

        public KVPObject(T id, Dictionary<string, object> data)
        {
            Id = id;
            _data = data;
        }

        public T Id { get; }

        /// <summary>
        /// Fehlender Schlüssel, null und DBNull ergeben default; andere Werte werden auf den
        /// (zugrunde liegenden) Zieltyp umgewandelt, Texte mit invarianter Kultur.
        /// </summary>
        public TV GetValue<TV>(string key)
        {
            if (!_data.TryGetValue(key, out object value) || value == null || value is DBNull)
                return default;

            if (value is TV typed)
                return typed;

            Type target = Nullable.GetUnderlyingType(typeof(TV)) ?? typeof(TV);
            if (value is string text && string.IsNullOrWhiteSpace(text) && target != typeof(string))
                return default;

            return (TV)Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        public void SetValue<TV>(string key, TV value)
        {
            _data[key] = value;
        }
    }
}
