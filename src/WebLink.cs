/*
 * Builds redirect URLs for add-on and FAQ pages on a fixed web site and opens them through the
 * Navigate extension. Each URL carries the host program's product name and version from
 * ProgramVersionInfo. Add-on links can also carry a plug-in name and version, the version read
 * from the assembly that defines T. Most values go through Uri.EscapeUriString, but the leading
 * type and page arguments are appended as given.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using Pritelio.Atlanta;
using Pritelio.Atlanta.Extensions;
using Pritelio.Atlanta.Program;

namespace Extensions.SharedComponents
{
	/// <summary>
	/// Component used to point to web content such as add-ons, FAQs pages, etc.
	/// </summary>
	public static class WebLink
	{
		public static Uri Open<T>(string type, string pluginName, string pageId)
		{
			// T serves only to pick the assembly whose version is sent as the add-on version.
			var pluginAssembly = Assembly.GetAssembly(typeof (T));
			var uri = new Uri(GetForwardingUriString(type, pageId, pluginName, pluginAssembly.GetName().Version.ToString()));
			uri.Navigate();
			return uri;
		}

		public static void OpenFaq(string pageId)
		{
			new Uri(GetForwardingFaqUri(pageId)).Navigate();
		}

		private static string GetForwardingFaqUri(string pageId)
		{
			var builder = new StringBuilder("http://www.vendor.example/redirect/internal/faq.aspx?page=");
			builder.Append(pageId);

			builder.AppendFormat(CultureInfo.InvariantCulture, "&app={0}", FormatString(ProgramVersionInfo.Product));
			builder.AppendFormat(CultureInfo.InvariantCulture, "&ver={0}", FormatString(ProgramVersionInfo.Version.ToString()));
			return builder.ToString();
		}

		public static string GetForwardingUriString(string type, string pageId, string pluginName = null, string pluginVersionString = null)
		{
			var builder = new StringBuilder("http://www.vendor.example/redirect/internal/add-ons.aspx?type=");
			builder.Append(type);

			builder.AppendFormat(CultureInfo.InvariantCulture, "&app={0}", FormatString(ProgramVersionInfo.Product));
			builder.AppendFormat(CultureInfo.InvariantCulture, "&programversion={0}", FormatString(ProgramVersionInfo.Version.ToString()));

			// Null optional arguments drop their parameters entirely, so passing only type and
			// pageId yields ?type=T&app=…&programversion=…&id=P.
			if (pluginName != null)
			{
				builder.AppendFormat(CultureInfo.InvariantCulture, "&addon={0}", FormatString(pluginName));
			}

			if (pluginVersionString != null)
			{
				builder.AppendFormat(CultureInfo.InvariantCulture, "&addonversion={0}", FormatString(pluginVersionString));
			}

			builder.AppendFormat(CultureInfo.InvariantCulture, "&id={0}", FormatString(pageId));
			return builder.ToString();
		}

		private static string FormatString(string input)
		{
			// EscapeUriString escapes characters such as spaces (a space becomes %20) but leaves
			// URI-reserved characters like '&', '=' and '/' unchanged.
			return Uri.EscapeUriString(input);
		}
	}
}
