/*
 * Holds the fixed FTP and SMTP endpoints and mail addresses used by the transfer and mail classes.
 * It also builds credentials on each call by decrypting stored strings with AppCrypto.
 */
using System.Net;

namespace RptExchange
{
	public static class Config
	{
		public const string RemoteUri = "ftp://ftp.vendor.example/CustomerFiles/Layouts";

		public const string SmtpServer = "ssl0.ovh.net";

		public const int SmtpPort = 587;

		public const string MailFromName = "Client GalreVik";

		public const string MailFromAddress = "client@vendor.example";

		public const string MailTo = "support@vendor.example";

		/// <summary>
		/// Each call creates a new AppCrypto and decrypts both strings again. RptLoader and
		/// RptSender call this once for each request or client they create.
		/// </summary>
		public static ICredentials GetFtpCredentials()
		{
			string encryptedUser = "<FTP_USER_ENCRYPTED>";
			string encryptedPassword = "<FTP_PASSWORD_ENCRYPTED>";
			AppCrypto appCrypto = new AppCrypto("<APP_CRYPTO_KEY>");
			return new NetworkCredential(appCrypto.Decrypt(encryptedUser), appCrypto.Decrypt(encryptedPassword));
		}

		public static ICredentialsByHost GetMailCredentials()
		{
			string encryptedUser = "<SMTP_USER_ENCRYPTED>";
			string encryptedPassword = "<SMTP_PASSWORD_ENCRYPTED>";
			AppCrypto appCrypto = new AppCrypto("<APP_CRYPTO_KEY>");
			return new NetworkCredential(appCrypto.Decrypt(encryptedUser), appCrypto.Decrypt(encryptedPassword));
		}
	}
}
