/*
 * Sends a short HTML notice to a fixed support address after layouts are sent or retrieved. The
 * notice gives the count plus the company's serial number, names and database version. The two
 * public methods only build the subject and first paragraph and then share MailToDpi. MailToDpi
 * reports success as a bool instead of throwing.
 */
using System;
using System.Net.Mail;
using System.Text;

namespace RptExchange
{
	public static class Mailer
	{
		public static bool MailToDpi_LayoutsSended(Societe societe, int count)
		{
			string subject = string.Format("{0} à envoyé {1} layouts.", societe.ShortName, count);
			// A count of zero is wrapped in red font so that an empty transfer stands out in the
			// body.
			string message = string.Format((count > 0) ? "{0} layouts GalreVik ont été envoyés" : "<font color=red>{0} layouts GalreVik ont été envoyés</font>", count);
			return Mailer.MailToDpi(societe, subject, message);
		}

		public static bool MailToDpi_LayoutsLoaded(Societe societe, int count)
		{
			string subject = string.Format("{0} à récupéré {1} layouts.", societe.ShortName, count);
			string message = string.Format((count > 0) ? "{0} layouts GalreVik ont été récupérés" : "<font color=red>{0} layouts GalreVik ont été récupérés</font>", count);
			return Mailer.MailToDpi(societe, subject, message);
		}

		private static bool MailToDpi(Societe societe, string subject, string message)
		{
			try
			{
				using (MailMessage mailMessage = new MailMessage(new MailAddress(Config.MailFromAddress, Config.MailFromName), new MailAddress(Config.MailTo)))
				{
					mailMessage.Sender = mailMessage.From;
					mailMessage.Subject = subject;
					mailMessage.SubjectEncoding = Encoding.UTF8;
					// The message is joined into the format string itself, so only the four
					// placeholders below are filled. The message text must not contain braces, or
					// this Format call throws and the method returns false.
					mailMessage.Body = string.Format("<p>" + message + "</p>\n<table>\n<tr><td>N° Série</td><td>{0}</td></tr>\n<tr><td>Nom</td><td>{1}</td></tr>\n<tr><td>Dénomination</td><td>{2}</td></tr>\n<tr><td>Version</td><td>{3}</td></tr>\n</table>\n", new object[]
					{
						societe.SerialNumber,
						societe.ShortName,
						societe.FullName,
						societe.DBVersion
					});
					mailMessage.BodyEncoding = Encoding.UTF8;
					mailMessage.IsBodyHtml = true;
					// Port 587 with non-default credentials.
					using (SmtpClient smtpClient = new SmtpClient(Config.SmtpServer, Config.SmtpPort))
					{
						smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
						// With EnableSsl on port 587, SmtpClient upgrades the connection with
						// STARTTLS before it sends the credentials.
						smtpClient.EnableSsl = true;
						smtpClient.UseDefaultCredentials = false;
						smtpClient.Credentials = Config.GetMailCredentials();
						smtpClient.Send(mailMessage);
					}
				}
				return true;
			}
			catch (Exception)
			{
				// Any failure, whether in the addresses, credentials, network or SMTP exchange,
				// becomes false and the exception is dropped.
				return false;
			}
		}
	}
}
