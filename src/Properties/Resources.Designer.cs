namespace RptExchange.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (global::RptExchange.Properties.Resources.resourceMan == null)
				{
					global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager("RptExchange.Properties.Resources", typeof(global::RptExchange.Properties.Resources).Assembly);
					global::RptExchange.Properties.Resources.resourceMan = resourceManager;
				}
				return global::RptExchange.Properties.Resources.resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return global::RptExchange.Properties.Resources.resourceCulture;
			}
			set
			{
				global::RptExchange.Properties.Resources.resourceCulture = value;
			}
		}

		internal Resources()
		{
		}
	}
}
