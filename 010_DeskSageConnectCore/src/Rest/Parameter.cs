/*
 * A named parameter whose Type defaults to ParameterType.Integer.
 */
using System;

namespace Desk.SageConnect.Core.Rest
{
    public class Parameter
    {
        public string Name { get; set; }

        public ParameterType Type { get; set; } = ParameterType.Integer;
    }
}
