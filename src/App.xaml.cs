using System.Windows;

namespace RptExchange
{
	public partial class App : Application
	{
	}
}
