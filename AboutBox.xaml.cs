/*
 * Shows application details in an About window. Each text property first reads the matching
 * attribute of the executing assembly. When that yields an empty string, it falls back to an XPath
 * query on the XML document of the XmlDataProvider resource named aboutProvider. The link text and
 * address come only from that XML, and the version comes from the assembly name. The XML document
 * is looked up once and cached after it is found.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Navigation;
using System.Xml;
using System.Windows.Data;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;

namespace QuaveLix
{
	public partial class AboutBox : Window
	{
		/// <summary>
		/// Property names looked up by reflection on the attribute types in CalculatePropertyValue;
		/// a name the attribute type lacks leaves the value empty, so the XML fallback is used.
		/// </summary>
		private const string propertyNameTitle = "Title";

		private const string propertyNameDescription = "Description";

		private const string propertyNameProduct = "Product";

		private const string propertyNameCopyright = "Copyright";

		private const string propertyNameCompany = "Company";

		private const string xPathRoot = "ApplicationInfo/";

		private const string xPathTitle = "ApplicationInfo/Title";

		private const string xPathVersion = "ApplicationInfo/Version";

		private const string xPathDescription = "ApplicationInfo/Description";

		private const string xPathProduct = "ApplicationInfo/Product";

		private const string xPathCopyright = "ApplicationInfo/Copyright";

		private const string xPathCompany = "ApplicationInfo/Company";

		private const string xPathLink = "ApplicationInfo/Link";

		/// <summary>
		/// Selects the Uri attribute of the Link element, which GetLogicalResourceString returns by
		/// its Value rather than its InnerText.
		/// </summary>
		private const string xPathLinkUri = "ApplicationInfo/Link/@Uri";

		private XmlDocument xmlDoc = null;

		public string ProductTitle
		{
			get
			{
				// Falls back to the executable's file name without extension when neither the
				// assembly title nor the XML gives any text.
				string text = this.CalculatePropertyValue<AssemblyTitleAttribute>(AboutBox.propertyNameTitle, AboutBox.xPathTitle);
				if (string.IsNullOrEmpty(text))
				{
					text = System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
				}
				return text;
			}
		}

		public string Version
		{
			get
			{
				string result = string.Empty;
				global::System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
				if (version != null)
				{
					result = version.ToString(3);
				}
				else
				{
					result = this.GetLogicalResourceString(AboutBox.xPathVersion);
				}
				return result;
			}
		}

		public string Description
		{
			get
			{
				return this.CalculatePropertyValue<AssemblyDescriptionAttribute>(AboutBox.propertyNameDescription, AboutBox.xPathDescription);
			}
		}

		public string Product
		{
			get
			{
				return this.CalculatePropertyValue<AssemblyProductAttribute>(AboutBox.propertyNameProduct, AboutBox.xPathProduct);
			}
		}

		public string Copyright
		{
			get
			{
				return this.CalculatePropertyValue<AssemblyCopyrightAttribute>(AboutBox.propertyNameCopyright, AboutBox.xPathCopyright);
			}
		}

		public string Company
		{
			get
			{
				return this.CalculatePropertyValue<AssemblyCompanyAttribute>(AboutBox.propertyNameCompany, AboutBox.xPathCompany);
			}
		}

		public string LinkText
		{
			get
			{
				return this.GetLogicalResourceString(AboutBox.xPathLink);
			}
		}

		public string LinkUri
		{
			get
			{
				return this.GetLogicalResourceString(AboutBox.xPathLinkUri);
			}
		}

		protected virtual XmlDocument ResourceXmlDocument
		{
			get
			{
				// While no provider is found the field stays null, so the resource lookup is tried
				// again on the next call.
				if (this.xmlDoc == null)
				{
					XmlDataProvider xmlDataProvider = base.TryFindResource("aboutProvider") as XmlDataProvider;
					if (xmlDataProvider != null)
					{
						this.xmlDoc = xmlDataProvider.Document;
					}
				}
				return this.xmlDoc;
			}
		}

		protected AboutBox()
		{
			this.InitializeComponent();
		}

		public AboutBox(Window parent) : this()
		{
			// Setting Owner ties the box to the parent window, so it stays in front of that
			// window.
			base.Owner = parent;
		}

		private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			// Opens the address with the system's default handler and marks the event handled; an
			// empty or missing address does nothing.
			if (e.Uri != null && !string.IsNullOrEmpty(e.Uri.OriginalString))
			{
				string uri = e.Uri.AbsoluteUri;
				System.Diagnostics.Process.Start(new ProcessStartInfo(uri));
				e.Handled = true;
			}
		}

		private string CalculatePropertyValue<T>(string propertyName, string xpathQuery)
		{
			string text = string.Empty;
			object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
			if (customAttributes.Length > 0)
			{
				// Only the first attribute of the type is used, and it is searched on this
				// assembly alone because inherit is false.
				T attribute = (T)customAttributes[0];
				PropertyInfo property = attribute.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
				if (property != null)
				{
					text = (property.GetValue(customAttributes[0], null) as string);
				}
			}
			if (text == string.Empty)
			{
				text = this.GetLogicalResourceString(xpathQuery);
			}
			return text;
		}

		protected virtual string GetLogicalResourceString(string xpathQuery)
		{
			string result = string.Empty;
			XmlDocument resourceXmlDocument = this.ResourceXmlDocument;
			if (resourceXmlDocument != null)
			{
				XmlNode xmlNode = resourceXmlDocument.SelectSingleNode(xpathQuery);
				if (xmlNode != null)
				{
					// An attribute node yields its value, while an element yields the combined
					// text of all its descendants.
					if (xmlNode is XmlAttribute)
					{
						result = xmlNode.Value;
					}
					else
					{
						result = xmlNode.InnerText;
					}
				}
			}
			return result;
		}
	}
}
