using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace QuaveLix.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	[CompilerGenerated]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (global::System.Object.ReferenceEquals(QuaveLix.Properties.Resources.resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("QuaveLix.Properties.Resources", typeof(Resources).Assembly);
					QuaveLix.Properties.Resources.resourceMan = resourceManager;
				}
				return QuaveLix.Properties.Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return QuaveLix.Properties.Resources.resourceCulture;
			}
			set
			{
				QuaveLix.Properties.Resources.resourceCulture = value;
			}
		}

		internal Resources()
		{
		}
	}
}
