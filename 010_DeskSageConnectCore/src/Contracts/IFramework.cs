/*
 * Wraps an Office Line Mandant and its id, opens new database connections or returns a shared UI
 * connection, and can be cloned; owners dispose it.
 */
using System;
using System.Data;
using Sagede.OfficeLine.Data;
using Mandant = Sagede.OfficeLine.Engine.Mandant;

namespace Desk.SageConnect.Core.Contracts
{
	public interface IFramework : IDisposable
	{
		Mandant Mandant { get; }
		short MandantId { get; }
		string SageCustomerId { get; set; }

		IDbConnection CreateConnection();

		IDbConnection UIConnection { get; }

		IFramework Clone();
	}
}
