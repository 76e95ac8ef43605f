/*
 * Reads the list of company connections from the current user's registry. It then fills one
 * company's details from its database and finds its local layout folder. GetSocietes returns
 * Societe objects with only RegName and ConnectionString set. PopulateSoc must run on a company
 * before its names, serial number and LayoutPath are usable, and LayoutPath is looked up by the
 * ShortName it has just read.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;

namespace RptExchange
{
	public class DataRepository
	{
		public static IList<Societe> GetSocietes()
		{
			List<Societe> list = new List<Societe>();
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Contoso\\GalreVik\\Connections");
			// Each registry value is one connection: the value name becomes RegName and its data
			// the connection string. Values with empty data are skipped.
			foreach (string valueName in registryKey.GetValueNames())
			{
				string connectionString = (string)registryKey.GetValue(valueName);
				if (!string.IsNullOrEmpty(connectionString))
				{
					Societe item = new Societe
					{
						RegName = valueName,
						ConnectionString = connectionString
					};
					list.Add(item);
				}
			}
			registryKey.Close();
			return list.OrderBy(m => m.RegName).ToList();
		}

		public static void PopulateSoc(Societe societe)
		{
			using (OleDbConnection oleDbConnection = new OleDbConnection(societe.ConnectionString))
			{
				oleDbConnection.Open();
				using (OleDbCommand oleDbCommand = oleDbConnection.CreateCommand())
				{
					oleDbCommand.CommandText = "SELECT TOP 1 * FROM ParametresSociete";
					using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
					{
						if (oleDbDataReader.Read())
						{
							societe.ShortName = (oleDbDataReader["NomAbrege"] as string);
							societe.FullName = (oleDbDataReader["Denomination"] as string);
							// A NumSerie that is not a boxed int, DBNull included, gives 0, and
							// Key then starts with 000000.
							societe.SerialNumber = ((oleDbDataReader["NumSerie"] as int?) ?? 0);
							societe.DBVersion = (oleDbDataReader["Version"] as string);
						}
					}
				}
			}
			societe.LayoutPath = DataRepository.GetRptPath(societe.ShortName);
		}

		private static string GetRptPath(string shortName)
		{
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(string.Format("Software\\Contoso\\GalreVik\\Settings\\{0}\\Options", shortName));
			if (registryKey == null)
			{
				return null;
			}
			string userReportsPath = (string)registryKey.GetValue("UserReportsPath");
			registryKey.Close();
			// Directory.Exists is false for null, so a missing UserReportsPath value and a folder
			// that does not exist both give null.
			if (Directory.Exists(userReportsPath))
			{
				return Path.GetFullPath(userReportsPath);
			}
			return null;
		}
	}
}
