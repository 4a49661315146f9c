/*
 * Checks web address building: QueryBuilder and OutboundRedirect percent-escape their input, and
 * WebLink builds forwarding and FAQ links. Opening a link is observed on standard output, where
 * the stub Navigate writes each address.
 */
using System;
using System.IO;
using Pritelio.Atlanta.Program;
using Xunit;

namespace Extensions.SharedComponents.Tests
{
	public class WebAddressTests
	{
		/// <summary>
		/// Every forwarding link carries the running program's product and version after its type
		/// parameter.
		/// </summary>
		private static readonly string app = "&app=" + ProgramVersionInfo.Product + "&programversion=" + ProgramVersionInfo.Version;

		[Fact]
		public void QueryBuilderEscapesKeysAndValues()
		{
			var query = new QueryBuilder("search").AddParameter("a key", "x*(y)!").AddParameter("b", "c&d");

			// For example, "a key" becomes a%20key, the characters *()! are all escaped, and the &
			// in "c&d" becomes %26 so it cannot start a new parameter.
			Assert.Equal("search?a%20key=x%2A%28y%29%21&b=c%26d", query.ToString());
		}

		[Fact]
		public void OutboundRedirectEscapesTheId()
		{
			Assert.Equal("http://www.vendor-site.example/redirect/outbound/?p=a%20b%26c", OutboundRedirect.GetUri("a b&c").AbsoluteUri);
		}

		[Fact]
		public void AddOnAddressHasTheAddOnOnlyWhenGiven()
		{
			Assert.Equal("http://www.vendor.example/redirect/internal/add-ons.aspx?type=filter" + app + "&addon=Red%20Eye&addonversion=1.2&id=7",
				WebLink.GetForwardingUriString("filter", "7", "Red Eye", "1.2"));
			// Without a name and version, the addon and addonversion parameters are left out
			// entirely rather than sent empty.
			Assert.Equal("http://www.vendor.example/redirect/internal/add-ons.aspx?type=filter" + app + "&id=7",
				WebLink.GetForwardingUriString("filter", "7"));
		}

		[Fact]
		public void OpenNavigatesToTheAddressesOfTheAddOnPageAndTheFaq()
		{
			var output = new StringWriter();
			var console = Console.Out;
			Console.SetOut(output);
			try
			{
				var uri = WebLink.Open<QueryBuilder>("filter", "Red Eye", "7");
				WebLink.OpenFaq("12");

				// Open takes the add-on version from the assembly of its type argument.
				var version = typeof(QueryBuilder).Assembly.GetName().Version;
				Assert.Equal(WebLink.GetForwardingUriString("filter", "7", "Red Eye", version.ToString()), uri.AbsoluteUri);
				// The final empty string is what comes after the last line break.
				Assert.Equal(new[] { uri.AbsoluteUri, "http://www.vendor.example/redirect/internal/faq.aspx?page=12&app=" + ProgramVersionInfo.Product + "&ver=" + ProgramVersionInfo.Version, "" },
					output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
			}
			finally
			{
				// Restoring the console keeps the redirection from leaking into other tests.
				Console.SetOut(console);
			}
		}
	}
}
