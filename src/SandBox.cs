/*
 * Holds manual checks that are run by hand. One prints the Base64 ciphertext of a string. The
 * others list and download layouts for a test company, using a fixed local folder.
 */
using System;

namespace RptExchange
{
	public class SandBox
	{
		public void Encrypt()
		{
			string plainText = "";
			AppCrypto appCrypto = new AppCrypto("<APP_CRYPTO_KEY>");
			Console.WriteLine(appCrypto.Encrypt(plainText));
		}

		public void Test_Loader_GetRptFileNames()
		{
			// SerialNumber is left at 0, so the remote folder used is 000000-aaa/OutBox.
			RptLoader rptLoader = new RptLoader(new Societe
			{
				ShortName = "aaa",
				LayoutPath = "c:\\Temp"
			});
			foreach (string fileName in rptLoader.GetRptFileNames())
			{
				Console.WriteLine(fileName);
			}
		}

		public void Test_Loader_LoadLayouts()
		{
			RptLoader rptLoader = new RptLoader(new Societe
			{
				ShortName = "aaa",
				LayoutPath = "c:\\Temp"
			});
			int count = rptLoader.LoadLayouts();
			Console.WriteLine(count);
		}
	}
}
