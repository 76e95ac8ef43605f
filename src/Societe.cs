/*
 * Holds one company's registry entry, database details and local layout folder.
 */
namespace RptExchange
{
	public class Societe
	{
		public string RegName
		{
			get;
			set;
		}

		public string ShortName
		{
			get;
			set;
		}

		public string FullName
		{
			get;
			set;
		}

		public long SerialNumber
		{
			get;
			set;
		}

		public string DBVersion
		{
			get;
			set;
		}

		public string LayoutPath
		{
			get;
			set;
		}

		public string ConnectionString
		{
			get;
			set;
		}

		public string Key
		{
			get
			{
				// Pads the serial number to six digits, so serial 42 with ShortName ABC gives
				// 000042-ABC. Longer serial numbers keep all their digits.
				return string.Format("{0:000000}-{1}", this.SerialNumber, this.ShortName);
			}
		}
	}
}
