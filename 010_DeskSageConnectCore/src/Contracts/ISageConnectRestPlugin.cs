/*
 * Design-side REST plugin: identity, key, allowed HTTP methods, and factories for its route
 * settings control and its authentication control.
 */
using System;
using System.Collections.Generic;
using Grapevine.Shared;

namespace Desk.SageConnect.Core.Contracts
{
	public interface ISageConnectRestPlugin
	{
		Guid Id { get; }
		string Name { get; }
        String Key { get;  }
        List<HttpMethod> AllowedMethods { get; }
		ISageConnectRestPluginControl CreateControl();
        ISageConnectRESTAuthenticationControl CreateAuthControl();
    }
}
