/*
 * Builds and sends an SMTP email for an Office Line sales or purchase document. SendDocumentSMTP
 * calls LoadData, which runs a fixed sequence of database steps. It derives a document type code
 * and looks up the address for it. It then collects recipients from contact and document-type
 * assignments, picks a language-specific text template and fills placeholders in the subject and
 * body. The resulting MailObject is calculated and, if valid, becomes a MailMessage that is sent
 * with the server, port and credentials from IMailSettings. All queries go through
 * Framework.UIConnection, and each successful send is counted in the statistics store.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.Statistics.External;
using Sagede.OfficeLine.Data;
using Sagede.OfficeLine.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Security.Principal;

namespace Desk.SageConnect.Core.Provider
{
	public class DocumentMailProvider : FrameworkProvider
	{
		#region INSTANCE

		/// <summary>
		/// When true, each recipient read from the database or the template is replaced by
		/// OVERRIDEAR.
		/// </summary>
		private const bool OVERRIDEMAILS = false;
		/// <summary>
		/// Current Windows account name, with everything up to the last backslash removed, followed
		/// by a fixed mail domain.
		/// </summary>
		private static string OVERRIDEAR
		{
			get
			{
				return WindowsIdentity.GetCurrent().Name.Split('\\').Last() + "@company.example";
			}
		}
		private IMailSettings _settings;
		private int _taskId;
		#endregion INSTANCE

		#region Create
		/// <summary>
		/// Factory method; the constructor is protected, so instances come from here or from
		/// derived classes.
		/// </summary>
		public static DocumentMailProvider Create(int taskId, IMailSettings settings, IFramework framework, ILogProvider log)
		{
			return new DocumentMailProvider(taskId,settings, framework, log);
		}

		protected DocumentMailProvider(int taskId, IMailSettings settings, IFramework framework, ILogProvider log) : base(framework, log)
		{
			_settings = settings;
			_taskId = taskId;
		}

		#endregion Create

		/// <summary>
		/// Returns false when no document type or address id can be resolved, or when the
		/// calculated MailObject is not valid. Returns true only after SmtpClient.Send has
		/// completed. Attachment keys are file paths passed to Attachment, and values are the names
		/// the recipient sees. Exceptions from loading or sending reach the caller.
		/// </summary>
		public bool SendDocumentSMTP(IDocumentBaseData document, Dictionary<string, string> attachments)
		{
			Log.Debug("Starte E-Mail versand...");
			try
			{
				Log.Debug("Lade Daten");
				//get To Adress
				MailObject data = LoadData(document);

				// LoadData returns null when the type resolves to None or no address id is found.
				if (data == null)
				{
					return false;
				}
				Log.Debug("Bereite Adressen auf.");
				// Calculate has to run before IsValid is read.
				data.Calculate();

				if (data.IsValid)
				{

					using (MailMessage mmsg = new MailMessage())
					{
						mmsg.From = new MailAddress(_settings.Sender);

						foreach (var to in data.To)
						{
							mmsg.To.Add(to);
						}
						

						if (data.Cc.Any())
							foreach (var to in data.Cc)
							{
								mmsg.CC.Add(to);
							}

						if (data.BCc.Any())
							foreach (var to in data.BCc)
							{
								mmsg.Bcc.Add(to);
							}

						mmsg.IsBodyHtml = data.IsHTML;
						mmsg.Body = data.Text;
						mmsg.Subject = data.Subject;

						Log.Debug("Füge anhänge an");
						if (attachments.Any())
						{
							foreach (var attachment in attachments)
							{
								Log.Debug("(" + attachment.Value + ") => " + attachment.Key);
								// Name replaces the file name taken from the path, so a key
								// "x.tmp" with value "Rechnung.pdf" arrives as Rechnung.pdf.
								mmsg.Attachments.Add(new Attachment(attachment.Key) { Name = attachment.Value });
							}
						}

						Log.Debug($"Erstelle Mail-Client: {_settings.SMTPServer}:{_settings.SMTPPort}");
						using (SmtpClient smtp = new SmtpClient(_settings.SMTPServer))
						{
							// A missing or zero port leaves SmtpClient's default port in place.
							if (_settings.SMTPPort.GetValueOrDefault() != default(int))
							{
								smtp.Port = _settings.SMTPPort.GetValueOrDefault();
							}
							// Credentials are set only when a user name is configured; otherwise
							// the client's defaults apply.
							if (!String.IsNullOrWhiteSpace(_settings.SMTPUserName))
							{
								smtp.Credentials = new NetworkCredential(_settings.SMTPUserName, _settings.SMTPPassword);
							}
							Log.Debug("Sende Email");
							smtp.Send(mmsg);
						}
					}
					// Failures while recording the statistic are swallowed, so a mail that was
					// sent still returns true.
					try { StatisticsProvider.Create(Framework.SageCustomerId, this.ClientId).Add(DateTime.Now, "Mail", "Upload", 1); } catch (Exception) { }
					return true;
				}
				Log.Warning("Keine Empfängeradresse gefunden.");
				return false;
			}
			catch (Exception efail)
			{
				throw efail;
			}
		}

		/// <summary>
		/// The order matters: recipients and template text are filled first, because the
		/// placeholder steps read Subject, Text, BriefAnrede and Ansprechpartner set by those
		/// steps.
		/// </summary>
		private MailObject LoadData(IDocumentBaseData document)
		{
			var type = GetDocumentType(document);

			if (type != DocumentType.None)
			{
				var addressId = GetAdressId(document, type);

				if (addressId.HasValue)
				{
					var result = new MailObject();
					FillEmailsAddresses(type, addressId.Value, document.ClientId, ref result);

					FillEmailText(document, type, ref result);

					ReplaceEmailSubject(document, addressId.Value, ref result);
					ReplaceEmailText(document, addressId.Value, ref result);

					return result;
				}
			}
			return null;
		}

		/// <summary>
		/// The type code is the Erfassungsart of the matching document kind plus an offset from the
		/// first CASE branch whose flag is -1. For sales, Erfassungsart 10 with GGBerechnet -1
		/// gives 14, with only GGBestellt -1 gives 12, and with no flag gives 11. Purchases check
		/// GGGeliefert, GGBerechnet and GGBestellt in that order, then a non-initial kind with a
		/// price (+3), and otherwise add 2. Other entry types give None.
		/// </summary>
		private DocumentType GetDocumentType(IDocumentBaseData document)
		{
			string query = string.Empty;
			if (document.EntryType == EntryType.Verkauf)
			{
				// The document kind is embedded as a quoted literal, so EscapeSql doubles its
				// quotes.
				query = $@"SELECT Erfassungsart + 
                  CASE WHEN [GGBerechnet] = -1 THEN 4 
	                   WHEN [GGGeliefert] = -1 THEN 3
	                   WHEN [GGBestellt] = -1 THEN 2 
	                   ELSE 1 END  AS DocumentType
                  FROM KHKVKBelegarten WHERE [Kennzeichen] = '{EscapeSql(document.DocumentType)}'";
			}
			else if (document.EntryType == EntryType.Einkauf)
			{
				query = $@"SELECT Erfassungsart + 
                  CASE WHEN [GGGeliefert] = -1 THEN 5
	                   WHEN [GGBerechnet] = -1 THEN 4 
	                   WHEN [GGBestellt] = -1 THEN 1 
	                   WHEN [IstInitialBeleg] = 0 AND [HatPreis] = -1 THEN 3
	                   ELSE 2 END  AS DocumentType
                  FROM KHKEKBelegarten WHERE [Kennzeichen] = '{EscapeSql(document.DocumentType)}'";
			}
			if (!string.IsNullOrWhiteSpace(query))
			{
				// When no row matches, the nullable result becomes 0 before the cast.
				return (DocumentType)Framework.UIConnection.ExecuteScalar<int?>(query).GetValueOrDefault();
			}
			return DocumentType.None;
		}

		/// <summary>
		/// Invoice types use the invoice address. Any other type uses the document's main address
		/// column for a purchase or sale. The method returns null only for entry types that are
		/// neither.
		/// </summary>
		private int? GetAdressId(IDocumentBaseData document, DocumentType type)
		{
			string query = string.Empty;
			if (type == DocumentType.EKRechnungsbelege)
			{
				query = string.Format(@"SELECT [Rechnungsadresse] FROM [KHKEKBelege] WHERE [BelID] = {0} AND [Mandant] = {1}", document.DocumentId, document.ClientId);
			}
			else if (type == DocumentType.VKRechnungsbelege)
			{
				// The account is the invoice recipient, or A0Empfaenger when that field is null or
				// empty, limited to debtor accounts (KtoArt 'D') of the same client. The address
				// comes from that account.
				query = string.Format(@"SELECT K.Adresse 
                  FROM [KHKVKBelege] B 
                  LEFT JOIN [KHKKontokorrent] K ON K.Kto = (CASE WHEN (ISNULL(B.Rechnungsempfaenger,'') = '') THEN B.A0Empfaenger ELSE B.Rechnungsempfaenger END )  AND K.KtoArt = 'D' AND K.Mandant = B.Mandant 
                  WHERE B.[BelID] = {0} AND B.[Mandant] = {1}", document.DocumentId, document.ClientId);
			}
			else if (document.EntryType == EntryType.Einkauf)
			{
				query = string.Format(@"SELECT [A1AdressNr] FROM [KHKEKBelege] WHERE [BelID] = {0} AND [Mandant] = {1}", document.DocumentId, document.ClientId);
			}
			else if (document.EntryType == EntryType.Verkauf)
			{
				query = string.Format(@"SELECT A0AdressNr FROM KHKVKBelege WHERE [BelID] = {0} AND [Mandant] = {1}", document.DocumentId, document.ClientId);
			}
			else
			{
				return null;
			}
			return Framework.UIConnection.ExecuteScalar<int>(query);
		}

		/// <summary>
		/// Recipients are added in two passes. First, each contact assigned to the address for this
		/// type code goes to To. Then the document-type email assignment routes each contact's
		/// address to To, Cc and/or Bcc according to its flags. Blank addresses are skipped, and an
		/// address already in the target list is not added again. Each later non-blank contact name
		/// overwrites Ansprechpartner; in the second pass only rows flagged for To count.
		/// </summary>
		private void FillEmailsAddresses(DocumentType type, int adressId, short clientId, ref MailObject mail)
		{
			using (DataTable data = Framework.UIConnection.GetQueryData($@"
SELECT AP.EMail, AP.Ansprechpartner
FROM KHKAnsprechpartnerZuordnung   AS Z
LEFT JOIN KHKAnsprechpartner AS AP ON Z.Adresse = AP.Adresse AND Z.Mandant = AP.Mandant AND Z.Ansprechpartner = AP.Nummer 
WHERE Z.Adresse = {adressId} AND Z.Typ = {Convert.ToInt32(type)} AND Z.Mandant = {clientId}"))
			{
				if (data != null && data.Rows.Count > 0)
				{
					foreach (var row in data.AsEnumerable())
					{
						var mailAdress = row.Field<String>("EMail");
						if (OVERRIDEMAILS) { mailAdress = OVERRIDEAR; }
						if (!String.IsNullOrWhiteSpace(mailAdress) && !mail.To.Contains(mailAdress))
						{
							mail.To.Add(mailAdress);
						}
						var mailAnsprechpartner = row.Field<String>("Ansprechpartner");
						if (!String.IsNullOrWhiteSpace(mailAnsprechpartner))
						{
							mail.Ansprechpartner = mailAnsprechpartner;
						}
					}
				}
			}

			using (DataTable data = Framework.UIConnection.GetQueryData($@"
SELECT AP.EMail, Z.EMailAn, Z.EMailCc, Z.EMailBcc, AP.Ansprechpartner
FROM KHKAdressenBelegartenEMailZuordnung  AS Z
LEFT JOIN KHKAnsprechpartner AS AP ON Z.Adresse = AP.Adresse AND Z.Mandant = AP.Mandant AND Z.Ansprechpartner = AP.Nummer 
WHERE Z.Adresse = {adressId} AND Z.TypBelegart = {Convert.ToInt32(type)} AND Z.Mandant = {clientId}"))
			{
				if (data != null && data.Rows.Count > 0)
				{
					foreach (var row in data.AsEnumerable())
					{
						var email = row.Field<String>("EMail");
						if (OVERRIDEMAILS) { email = OVERRIDEAR; }
						if (!string.IsNullOrWhiteSpace(email))
						{
							// A flag value of -1 selects a list, and one row can go to several
							// lists at once.
							if (row.Field<Int16>("EMailAn") == -1)
							{
								if (!mail.To.Contains(email))
								{
									mail.To.Add(email);
								}
								var ansprechpartner = row.Field<String>("Ansprechpartner");
								if (!string.IsNullOrWhiteSpace(ansprechpartner))
								{
									mail.Ansprechpartner = ansprechpartner;
								}
							}
							if (row.Field<Int16>("EMailCc") == -1 && !mail.Cc.Contains(email))
							{
								mail.Cc.Add(email);
							}
							if (row.Field<Int16>("EMailBcc") == -1 && !mail.BCc.Contains(email))
							{
								mail.BCc.Add(email);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the document's language from the sales or purchase table. It then takes one
		/// template row from KHKEmailTexte that matches this user or '*', the language, the type
		/// code and the client.
		/// </summary>
		private void FillEmailText(IDocumentBaseData document, DocumentType type, ref MailObject mail)
		{
			// The "D" default is replaced by the query result in both branches.
			var language = "D";
			if (document.EntryType == EntryType.Verkauf)
			{
				language = Framework.UIConnection.ExecuteScalar<string>($@"SELECT [Sprache] FROM [KHKVKBelege] WHERE [BelID] = {document.DocumentId} AND [Mandant] = {document.ClientId}");
			}
			else
			{
				language = Framework.UIConnection.ExecuteScalar<string>($@"SELECT [Sprache] FROM [KHKEKBelege] WHERE [BelID] = {document.DocumentId} AND [Mandant] = {document.ClientId}");
			}

			// Descending order on Benutzer puts a row for a user name that sorts after '*' ahead
			// of the '*' row, and First() below uses only that row.
			var query = $@"
SELECT * FROM [KHKEmailTexte] 
WHERE ([Benutzer] = '{EscapeSql(Framework.Mandant.Benutzer.Name)}' OR [Benutzer] = '*') 
AND [Sprache] = '{EscapeSql(language)}'
AND [Belegart] = {Convert.ToInt32(type)}
AND [Mandant] = {document.ClientId}
ORDER BY [Benutzer] DESC
";

			using (DataTable data = Framework.UIConnection.GetQueryData(query))
			{
				if (data != null && data.Rows.Count > 0)
				{
					var row = data.AsEnumerable().First();
					var anrede = row.Field<string>("EMailAnsprache");
					var text = row.Field<string>("EmailText");
					var subject = row.Field<string>("EMailBetreff");
					var text_html = row.Field<string>("EMailTextHTML");
					var emailAn = row.Field<string>("EMailAn");
					var emailCc = row.Field<string>("EMailCc");
					var emailBcc = row.Field<string>("EMailBcc");

					if (OVERRIDEMAILS && !string.IsNullOrEmpty(emailAn)) { emailAn = OVERRIDEAR; }
					if (OVERRIDEMAILS && !string.IsNullOrEmpty(emailCc)) { emailCc = OVERRIDEAR; }
					if (OVERRIDEMAILS && !string.IsNullOrEmpty(emailBcc)) { emailBcc = OVERRIDEAR; }

					// Template addresses are added only when they are not already in To.
					if (!string.IsNullOrEmpty(emailAn) && !mail.To.Contains(emailAn))
					{
						mail.To.Add(emailAn);
					}
					if (!string.IsNullOrEmpty(emailCc) && !mail.To.Contains(emailCc))
					{
						mail.Cc.Add(emailCc);
					}
					if (!string.IsNullOrEmpty(emailBcc) && !mail.To.Contains(emailBcc))
					{
						mail.BCc.Add(emailBcc);
					}

					// HTML text wins over plain text when both exist, and it also sets IsHTML.
					if (!string.IsNullOrWhiteSpace(text_html))
					{
						mail.Text = text_html;
						mail.IsHTML = true;
					}
					else
					{
						mail.Text = text;
					}
					mail.Subject = subject;
					// BriefAnrede keeps the template salutation as the fallback for [Briefanrede].
					mail.BriefAnrede = anrede;
				}
			}
		}

		/// <summary>
		/// With no subject from the template, a default of type name and year-number is used and no
		/// placeholders are replaced; year 24 and number 1001 give "&lt;type name&gt; 24-1001".
		/// Otherwise [Briefanrede] takes the address's Ansprache, falling back to the template
		/// salutation, before the shared placeholders are replaced.
		/// </summary>
		private void ReplaceEmailSubject(IDocumentBaseData document, int adressId, ref MailObject mail)
		{
			string result = mail.Subject;

			if (string.IsNullOrWhiteSpace(result))
			{
				mail.Subject = document.DocumentTypeName + $" {document.DocumentYear}-{document.DocumentNumber}";
				return;
			}

			if (result.Contains("[Briefanrede]"))
			{
				var briefanrede = Framework.UIConnection.ExecuteScalar<string>($@"SELECT Ansprache FROM KHKAdressen WHERE Adresse = {adressId} AND Mandant = {document.ClientId}");
				if (string.IsNullOrWhiteSpace(briefanrede))
				{
					briefanrede = mail.BriefAnrede;
				}
				result = ReplaceText(result, "[Briefanrede]", briefanrede);
			}

			mail.Subject = ReplaceText(document, adressId, result, mail);
		}

		/// <summary>
		/// A blank body is left as is. Otherwise [Briefanrede] is filled the same way as in the
		/// subject, and then the shared placeholders are replaced.
		/// </summary>
		private void ReplaceEmailText(IDocumentBaseData document, int adressId, ref MailObject mail)
		{
			if (string.IsNullOrWhiteSpace(mail.Text))
			{
				return;
			}

			string result = mail.Text;

			if (result.Contains("[Briefanrede]"))
			{
				var briefanrede = Framework.UIConnection.ExecuteScalar<string>($@"SELECT Ansprache FROM KHKAdressen WHERE Adresse = {adressId} AND Mandant = {document.ClientId}");
				if (string.IsNullOrWhiteSpace(briefanrede))
				{
					briefanrede = mail.BriefAnrede;
				}
				result = ReplaceText(result, "[Briefanrede]", briefanrede);
			}

			mail.Text = ReplaceText(document, adressId, result, mail);
		}

		/// <summary>
		/// Each placeholder is searched for in the original input and replaced in the running
		/// result. Values come from the document, today's date, the current user, or single-value
		/// queries on KHKVKBelege by BelID and client. [Vertreter] is filled only for sales
		/// entries. A null value removes the placeholder, because string.Replace treats a null
		/// replacement as empty.
		/// </summary>
		private string ReplaceText(IDocumentBaseData document, int adressId, string input, MailObject mail)
		{
			var result = input;
			if (input.Contains("[Ansprechpartner]"))
			{
				result = ReplaceText(result, "[Ansprechpartner]", mail.Ansprechpartner);
			}
			if (input.Contains("[Belegart]"))
			{
				result = ReplaceText(result, "[Belegart]", document.DocumentTypeName);
			}
			if (input.Contains("[Belegnummer]"))
			{
				result = ReplaceText(result, "[Belegnummer]", $"{document.DocumentYear}-{document.DocumentNumber}");
			}
			if (input.Contains("[Belegdatum]"))
			{
				// ToShortDateString uses the current culture's short date format.
				result = ReplaceText(result, "[Belegdatum]", document.DocumentDate.ToShortDateString());
			}
			if (input.Contains("[Druckdatum]"))
			{
				result = ReplaceText(result, "[Druckdatum]", DateTime.Now.Date.ToShortDateString());
			}
			if (input.Contains("[Versandart]"))
			{
				// The document's Versand value is joined to KHKGruppen of type 40008 to get its
				// name.
				result = ReplaceTextQuery(result, "[Versandart]", $@"
SELECT G.Bezeichnung
FROM KHKVKBelege AS B 
LEFT JOIN KHKGruppen  AS G ON B.Versand = G.Gruppe AND B.Mandant = G.Mandant AND 40008 = G.Typ
WHERE B.BelID = {document.DocumentId} AND B.Mandant = {document.ClientId}
");
			}

			if (input.Contains("[Lieferdatum]"))
			{
				// Style 104 formats the delivery date as dd.mm.yyyy.
				result = ReplaceTextQuery(result, "[Lieferdatum]", $@"
SELECT CONVERT(varchar, CONVERT(date, Liefertermin), 104) 
FROM KHKVKBelege AS B WHERE B.BelID = {document.DocumentId} AND B.Mandant = {document.ClientId}
");
			}
			if (input.Contains("[Lieferwoche]"))
			{
				result = ReplaceTextQuery(result, "[Lieferwoche]", $@"
SELECT CONVERT(varchar,Lieferwoche)
FROM KHKVKBelege AS B WHERE B.BelID = {document.DocumentId} AND B.Mandant = {document.ClientId}
");
			}
			if (input.Contains("[Ihr Zeichen]"))
			{
				result = ReplaceTextQuery(result, "[Ihr Zeichen]", $@"
SELECT Referenzzeichen
FROM KHKVKBelege AS B WHERE B.BelID = {document.DocumentId} AND B.Mandant = {document.ClientId}
");
			}
			if (input.Contains("[Ihre Belegnmmer]"))
			{
				result = ReplaceTextQuery(result, "[Ihre Belegnmmer]", $@"
SELECT Referenznummer
FROM KHKVKBelege AS B WHERE B.BelID = {document.DocumentId} AND B.Mandant = {document.ClientId}
");
			}
			if (input.Contains("[Bearbeiter]"))
			{
				result = ReplaceText(result, "[Bearbeiter]", Framework.Mandant.Benutzer.Name);
			}
			if (document.EntryType == EntryType.Verkauf && input.Contains("[Vertreter]"))
			{
				result = ReplaceTextQuery(result, "[Vertreter]", $@"
SELECT V.Vertreternummer + '-' + V.Matchcode  FROM KHKVKBelege AS B 
LEFT JOIN KHKVertreter V ON B.Vertreter = V.Vertreternummer  AND B.Mandant = V.Mandant 
WHERE B.BelID = {document.DocumentId} AND B.Mandant = {document.ClientId}
");
			}
			return result;
		}

		/// <summary>
		/// A null query result becomes an empty string, so the placeholder is removed.
		/// </summary>
		private string ReplaceTextQuery(string input, string variable, string query)
		{
			var value = Framework.UIConnection.ExecuteScalar<string>(query) ?? string.Empty;
			return ReplaceText(input, variable, value);
		}

		/// <summary>
		/// Replaces every occurrence with an ordinal, case-sensitive match.
		/// </summary>
		private string ReplaceText(string input, string variable, string value)
		{
			return input.Replace(variable, value);
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal; null stays null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value?.Replace("'", "''");
		}
	}
}
