/*
 * Holds six service settings behind explicit getter and setter method pairs, with no validation or
 * defaults beyond zero and false.
 */
namespace ServiceConfiguration
{
    internal class ServiceOptions
	{
		private int retryCount;

		private int timeoutSeconds;

		private int pollInterval;

		private int port;

		private bool useTls;

		private bool verbose;

		/// <summary>
		/// Setters accept any value, including negative counts, timeouts or ports; callers must
		/// range-check before use.
		/// </summary>
		public int GetRetryCount()
		{
			return retryCount;
		}

		public void SetRetryCount(int value)
		{
			retryCount = value;
		}

		public int GetTimeoutSeconds()
		{
			return timeoutSeconds;
		}

		public void SetTimeoutSeconds(int value)
		{
			timeoutSeconds = value;
		}

		public int GetPollInterval()
		{
			return pollInterval;
		}

		public void SetPollInterval(int value)
		{
			pollInterval = value;
		}

		public int GetPort()
		{
			return port;
		}

		public void SetPort(int value)
		{
			port = value;
		}

		public bool GetUseTls()
		{
			return useTls;
		}

		public void SetUseTls(bool value)
		{
			useTls = value;
		}

		public bool GetVerbose()
		{
			return verbose;
		}

		public void SetVerbose(bool value)
		{
			verbose = value;
		}
	}
}
