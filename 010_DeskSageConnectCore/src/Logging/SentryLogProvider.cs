/*
 * Reports only critical entries to Sentry: Critical sends a text at error level or captures an
 * exception, while the other log methods discard their input.
 */
using Desk.SageConnect.Core.Contracts;
using Sentry;
using Sentry.Protocol;
using System;
using Desk.SageConnect.Core.Provider;
using System.Linq;
using Desk.Essentials;

namespace Desk.SageConnect.Core.Logging
{
    public class SentryLogProvider : ILogProvider, IDisposable
	{
		public static ILogProvider Create() => new LogProvider();
		
		private IDisposable _sentryInstance;
		
		private SentryLogProvider()
		{
			InitSentry();
		}

		private void InitSentry()
		{
			// Running setup again disposes the previous SDK handle first.
			if (_sentryInstance!= null)
				_sentryInstance.Dispose();

			_sentryInstance = SentrySdk.Init(@"https://SENTRY_PUBLIC_KEY@ingest.sentry.io/SENTRY_PROJECT_ID");

			SentrySdk.ConfigureScope(scope =>
							{
								scope.User = new User()
								{
									Username = Environment.UserDomainName.IsFilled() ? Environment.UserDomainName + "\\" + Environment.UserName : Environment.UserName
								};
								scope.User.Other.Add("AppName", ApplicationData.AppName);
								scope.User.Other.Add("Version", ApplicationData.Version);
								scope.User.Other.Add("Sage100", RegistrieProvider.Create().GetSage100Versions()?.FirstOrDefault().Item2);
							});
		}

		public void Debug(string message)
		{
		}

		public void Info(string message)
		{
		}

		public void Warning(string warning)
		{
		}

		public void Warning(Exception warning)
		{
		}

		public void Error(string message)
		{
		}

		public void Error(Exception err)
		{
		}

		public void Critical(string error)
		{
			SentrySdk.CaptureMessage(error, SentryLevel.Error);
		}

		public void Critical(Exception error)
		{
			SentrySdk.CaptureException(error);
		}

		public void Dispose()
		{
			// Disposing the handle returned by SentrySdk.Init shuts the SDK down and flushes
			// queued events.
			if (_sentryInstance != null)
			{
				_sentryInstance.Dispose();
				_sentryInstance = null;
			}
		}
	}
}
