/*
 * Downloads a company's .rpt layout files from its OutBox folder on the FTP server into the
 * company's local layout folder. GetRptFileNames lists the remote folder and keeps names ending in
 * .rpt in any letter case. LoadLayouts then downloads each name that resolves inside the local
 * folder and counts the downloads. The remote folder is Key plus /OutBox and is fixed at
 * construction, so the Societe's serial number and ShortName must be set beforehand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace RptExchange
{
	public class RptLoader
	{
		private Societe _societe;

		private string _outBoxSubdir;

		public RptLoader(Societe societe)
		{
			if (societe == null)
			{
				throw new ArgumentNullException("societe");
			}
			this._societe = societe;
			this._outBoxSubdir = societe.Key + "/OutBox";
		}

		public int LoadLayouts()
		{
			string[] rptFileNames = this.GetRptFileNames();
			int count = 0;
			using (WebClient webClient = new WebClient())
			{
				string layoutPath = this._societe.LayoutPath;
				webClient.Credentials = Config.GetFtpCredentials();
				foreach (string fileName in rptFileNames)
				{
					string localFile = Path.Combine(layoutPath, fileName);
					// A listed name that resolves outside layoutPath, such as one with ..
					// segments, is skipped and not counted.
					if (!RptLoader.IsInsideFolder(layoutPath, localFile))
					{
						continue;
					}
					webClient.DownloadFile(Config.RemoteUri + "/" + this._outBoxSubdir + "/" + fileName, localFile);
					count++;
				}
			}
			return count;
		}

		private static bool IsInsideFolder(string folder, string path)
		{
			// A trailing separator is forced so that C:\Rpt does not match C:\Rpt2\x. The
			// comparison ignores case, as Windows paths do.
			string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		public string[] GetRptFileNames()
		{
			List<string> list = new List<string>();
			FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(Config.RemoteUri + "/" + this._outBoxSubdir);
			ftpWebRequest.Credentials = Config.GetFtpCredentials();
			ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory;
			FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
			using (Stream responseStream = ftpWebResponse.GetResponseStream())
			{
				using (StreamReader streamReader = new StreamReader(responseStream))
				{
					string line;
					while ((line = streamReader.ReadLine()) != null)
					{
						// ListDirectory returns one name per line, and names such as A.RPT are
						// kept as well.
						if (!string.IsNullOrEmpty(line) && line.ToLower().EndsWith(".rpt"))
						{
							list.Add(line);
						}
					}
				}
			}
			return list.ToArray();
		}
	}
}
