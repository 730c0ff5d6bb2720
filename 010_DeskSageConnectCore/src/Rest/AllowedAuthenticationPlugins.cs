/*
 * Holds a list of Guids that starts out empty, so callers can add IDs without a null check.
 */
using Desk.SageConnect.Core.Contracts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Desk.SageConnect.Core.Rest
{
    public class AllowedAuthenticationPlugins
    {
        public List<Guid> AllowedIds { get; set; } = new List<Guid>();
    }
}
