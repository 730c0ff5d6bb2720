/*
 * Logging sink with five levels; warnings, errors and critical entries accept either text or an
 * exception.
 */
using System;

namespace Desk.SageConnect.Core.Contracts
{
	public interface ILogProvider : IDisposable
	{
		void Debug(string message);
		void Info(string message);
		void Warning(string warning);
		void Warning(Exception warning);
		void Error(string error);
		void Error(Exception error);
		void Critical(string error);
		void Critical(Exception error);
	}
}
