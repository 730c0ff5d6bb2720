namespace Desk.SageConnect.Core.Contracts
{
	/// <summary>
	/// Versandart der E-Mails, gespeichert als int (Werte wie Desk.MailSystem.Core.MailType).
	/// </summary>
	public static class SendMailType
	{
		public const int None = 0;
		public const int SMTP = 1;
		public const int Graph = 2;
	}
}
