/*
 * Infers a flat list of MappedField entries from a sample JSON document. Each distinct property
 * name under a given parent becomes one field, linked to that parent by ParentId, so the JSON
 * nesting becomes a tree encoded in ids. Parse replaces settings.Data with a new list and walks a
 * root object or array recursively, with top-level fields getting ParentId 0. A root that is
 * neither an object nor an array leaves the list empty.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Desk.SageConnect.Metadata.Core.Models;
using System.Collections.Generic;

namespace Desk.SageConnect.Metadata.Core.Provider
{
    internal class JsonImportCreator
    {
        public static JsonImportCreator Create()
            => new JsonImportCreator();
        public JsonImportCreator() { }

        public void Parse(MetadataContainer settings, string jsonString)
        {
            var data = JsonConvert.DeserializeObject(jsonString);
            settings.Data = new List<MappedField>();
            if (data is JObject)
                ReadJSONProperties(data as JObject, settings.Data);
            else if (data is JArray)
                ReadJSONProperties(data as JArray, settings.Data);
        }

        public static void ReadJSONProperties(JToken jsonData, List<MappedField> result, int index = 0)
        {
            if (jsonData == null)
                return;

            if (jsonData is JObject)
            {
                var obj = jsonData as JObject;
                var tempID = index;
                foreach (var property in obj.Properties())
                {
                    // Dedup by name per parent records a property only once when it appears in
                    // several array items, and later nested properties are merged under the
                    // existing id. Example: [{"a":{"x":1}},{"a":{"y":2}}] gives a (Id 1, parent
                    // 0), x (Id 2, parent 1) and y (Id 3, parent 1).
                    if (!result.Any(x => x.ParentId == index && x.Field == property.Name))
                    {
                        result.Add(new MappedField()
                        {
                            Field = property.Name,
                            ParentId = tempID,
                            Id = result.Count + 1,
                            IsList = property.Value?.Type == JTokenType.Array
                        });
                        // The entry just added is the last one in the list, so its Id becomes the
                        // parent of the nested properties.
                        ReadJSONProperties(property.Value, result, result.LastOrDefault()?.Id ?? index);
                    }
                    else
                    {
                        ReadJSONProperties(property.Value, result, result.FirstOrDefault(x => x.ParentId == tempID && x.Field == property.Name).Id);
                    }
                }
            }
            else if (jsonData is JArray)
            {
                var array = jsonData as JArray;
                // Array items are walked with the array's own parent index rather than a new node,
                // so all items merge into one field set; the owning property carries IsList
                // instead.
                for (int i = 0; i < array.Count; i++)
                {
                    ReadJSONProperties(array[i], result, index);
                }
            }
        }

    }
}
