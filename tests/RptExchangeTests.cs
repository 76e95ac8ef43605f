/*
 * xUnit tests for three behaviours: GetSocietes reading connections from a temporary current-user
 * registry key, the Societe.Key format, and SendLayouts with a missing layout folder.
 */
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace RptExchange.Tests
{
	public class RptExchangeTests
	{
		[Fact]
		public void GetSocietes_SkipsEmptyConnectionsAndSortsByName()
		{
			const string path = "Software\\Contoso\\GalreVik\\Connections";
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
			{
				key.SetValue("Zeta", "Provider=Zeta");
				// An empty value should be skipped, so two entries are expected, not three.
				key.SetValue("Empty", "");
				key.SetValue("Alpha", "Provider=Alpha");
			}
			try
			{
				var societes = DataRepository.GetSocietes();
				Assert.Equal(2, societes.Count);
				// Alpha is written after Zeta yet expected first, so the order comes from sorting
				// by name.
				Assert.Equal("Alpha", societes[0].RegName);
				Assert.Equal("Provider=Alpha", societes[0].ConnectionString);
				Assert.Equal("Zeta", societes[1].RegName);
				Assert.Equal("Provider=Zeta", societes[1].ConnectionString);
			}
			finally
			{
				// This runs even when an assertion fails, so the test key is removed.
				Registry.CurrentUser.DeleteSubKeyTree(path);
			}
		}

		[Fact]
		public void Key_PadsSerialNumberAndAppendsShortName()
		{
			// 42 is zero-padded to six digits and joined to the short name with a hyphen.
			Assert.Equal("000042-ACME", new Societe { SerialNumber = 42, ShortName = "ACME" }.Key);
		}

		[Fact]
		public void SendLayouts_ReturnsZeroWhenLayoutFolderIsMissing()
		{
			// A random name under the temp folder gives a layout path that does not exist.
			var societe = new Societe { ShortName = "ACME", LayoutPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) };
			Assert.Equal(0, new RptSender(societe).SendLayouts());
		}
	}
}
