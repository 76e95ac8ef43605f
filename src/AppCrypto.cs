/*
 * Encrypts and decrypts strings with Triple DES and carries the ciphertext as Base64 text. The key
 * comes from a passphrase given at construction. Both methods rebuild the same algorithm setup
 * from that stored passphrase, so Decrypt reverses Encrypt when both instances hold the same
 * passphrase.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RptExchange
{
	public class AppCrypto
	{
		private string _privateKey;
		public AppCrypto(string privateKey)
		{
			this._privateKey = privateKey;
		}

		public string Encrypt(string plainText)
		{
			string result = string.Empty;
			TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
			tripleDESCryptoServiceProvider.IV = new byte[8];
			PasswordDeriveBytes passwordDeriveBytes = new PasswordDeriveBytes(this._privateKey, new byte[0]);
			// Derives a 16-byte key (128 bits) from the passphrase, which Triple DES accepts as a
			// two-key key. Decrypt repeats this step and the IV step exactly, so changing either
			// place alone makes existing Base64 strings undecryptable.
			tripleDESCryptoServiceProvider.Key = passwordDeriveBytes.CryptDeriveKey("RC2", "SHA1", 128, new byte[8]);
			using (MemoryStream memoryStream = new MemoryStream(plainText.Length * 2))
			{
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, tripleDESCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
				{
					byte[] bytes = Encoding.UTF8.GetBytes(plainText);
					cryptoStream.Write(bytes, 0, bytes.Length);
					// FlushFinalBlock writes the padded last block, and reading before it would
					// miss that block. For example, 5 UTF-8 bytes pad to one 8-byte block, which
					// gives 12 Base64 characters.
					cryptoStream.FlushFinalBlock();
					byte[] encryptedBytes = new byte[memoryStream.Length];
					memoryStream.Position = 0;
					memoryStream.Read(encryptedBytes, 0, (int)memoryStream.Length);
					cryptoStream.Close();
					memoryStream.Close();
					result = Convert.ToBase64String(encryptedBytes);
				}
			}
			return result;
		}

		public string Decrypt(string base64String)
		{
			string result = string.Empty;
			TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
			tripleDESCryptoServiceProvider.IV = new byte[8];
			PasswordDeriveBytes passwordDeriveBytes = new PasswordDeriveBytes(this._privateKey, new byte[0]);
			tripleDESCryptoServiceProvider.Key = passwordDeriveBytes.CryptDeriveKey("RC2", "SHA1", 128, new byte[8]);
			// Text that is not Base64 throws FormatException here. A wrong passphrase or altered
			// data usually fails later, in FlushFinalBlock, with a CryptographicException.
			byte[] encryptedBytes = Convert.FromBase64String(base64String);
			using (MemoryStream memoryStream = new MemoryStream(base64String.Length))
			{
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, tripleDESCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write))
				{
					cryptoStream.Write(encryptedBytes, 0, encryptedBytes.Length);
					cryptoStream.FlushFinalBlock();
					byte[] plainBytes = new byte[memoryStream.Length];
					memoryStream.Position = 0;
					memoryStream.Read(plainBytes, 0, (int)memoryStream.Length);
					result = Encoding.UTF8.GetString(plainBytes);
				}
			}
			return result;
		}
	}
}
