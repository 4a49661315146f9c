// Stand-in for Pritelio.Atlanta.Extensions of the maker's framework: Navigate() would open the page in the
// user's browser; here it writes the address to standard output.
using System;

namespace Pritelio.Atlanta.Extensions
{
	public static class UriExtensions
	{
		public static void Navigate(this Uri uri)
		{
			Console.WriteLine(uri.AbsoluteUri);
		}
	}
}
