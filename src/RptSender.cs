/*
 * Uploads every .rpt file in a company's local layout folder to its InBox folder on the FTP server
 * and returns how many were sent. SendLayouts first creates each level of the remote folder path,
 * then uploads all files through one WebClient. When the local folder does not exist, nothing is
 * sent and 0 is returned.
 */
using System;
using System.IO;
using System.Net;

namespace RptExchange
{
	public class RptSender
	{
		private Societe _societe;

		private string _inBoxSubdir;

		public RptSender(Societe societe)
		{
			if (societe == null)
			{
				throw new ArgumentNullException("societe");
			}
			this._societe = societe;
			this._inBoxSubdir = societe.Key + "/InBox";
		}

		public int SendLayouts()
		{
			string layoutPath = this._societe.LayoutPath;
			int result = 0;
			if (Directory.Exists(layoutPath))
			{
				this.EnsureInBoxSubDir();
				using (WebClient webClient = new WebClient())
				{
					webClient.Credentials = Config.GetFtpCredentials();
					foreach (string localFile in Directory.GetFiles(layoutPath, "*.rpt"))
					{
						this.SendLayout(webClient, localFile);
						result++;
					}
				}
			}
			return result;
		}

		private void EnsureInBoxSubDir()
		{
			string uri = Config.RemoteUri;
			// Creates each path segment in turn. For Key 000042-ABC, it creates .../000042-ABC and
			// then .../000042-ABC/InBox.
			foreach (string folder in this._inBoxSubdir.Split('/'))
			{
				uri = uri + "/" + folder;
				this.CreateDirectory(uri);
			}
		}

		private void CreateDirectory(string uri)
		{
			WebRequest webRequest = WebRequest.Create(uri);
			webRequest.Credentials = Config.GetFtpCredentials();
			webRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
			try
			{
				// Errors are swallowed so that an already existing folder does not stop the
				// upload. Any other failure shows up later, when UploadFile runs.
				webRequest.GetResponse().Close();
			}
			catch (Exception)
			{
			}
		}

		public void SendLayout(WebClient webClient, string localFile)
		{
			if (string.IsNullOrEmpty(localFile))
			{
				throw new ArgumentNullException("localFile");
			}
			string fileName = Path.GetFileName(localFile);
			webClient.UploadFile(Config.RemoteUri + "/" + this._inBoxSubdir + "/" + fileName, localFile);
		}
	}
}
