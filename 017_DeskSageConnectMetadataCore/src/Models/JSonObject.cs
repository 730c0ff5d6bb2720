/*
 * Holds a small name/value tree and renders it as JSON-like text. Each node has a name and either
 * child nodes or a Data value. ToString recurses through the children, so a node's text contains
 * its whole subtree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Desk.SageConnect.Metadata.Core.Models
{
    internal class JSonObject
    {
        public Guid ID { get; set; } = Guid.NewGuid();

        public List<JSonObject> Childs { get; set; } = new List<JSonObject>();

        public JSonObject()
        {

        }
        public JSonObject(string name)
        {
            Name = name;
        }
        public JSonObject(string name, object data)
        {
            Name = name;
            Data = data;
        }

        public string Name { get; set; }
        public object Data { get; set; }

        public void Add(JSonObject data)
        {
            Childs.Add(data);
        }

        /// <summary>
        /// Returns the first direct child with that name, or null when none matches; grandchildren
        /// are not searched.
        /// </summary>
        public JSonObject Element(string name)
        {
            return Childs?.FirstOrDefault(f => f.Name == name);
        }

        public bool HasChilds
        {
            get
            {
                return Childs != null && Childs.Any();
            }
        }

        /// <summary>
        /// Two or more children that all share one name print inside square brackets, and any other
        /// parent prints inside braces. A leaf prints its Data as a quoted string, and a null Data
        /// gives empty quotes.
        /// </summary>
        public override string ToString()
        {
            if (HasChilds)
            {
                if (Childs.Select(c => c.Name).Distinct().Count() == 1
                    && Childs.Count > 1)
                {
                    return "\"" + Name + "\": [" + Environment.NewLine + string.Join(", " + Environment.NewLine, Childs) + Environment.NewLine + "]";
                }
            }
            if (HasChilds)
            {
                return "\"" + Name + "\": {" + Environment.NewLine + string.Join(", " + Environment.NewLine, Childs) + Environment.NewLine + "}";
            }
            else
            {
                return "\"" + Name + "\": \"" + Data?.ToString() + "\"";
            }

        }
    }
}
