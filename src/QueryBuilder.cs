/*
 * Appends escaped key=value pairs to a path, using '?' before the first pair and '&' before each
 * later one; ToString yields the result.
 */
using System;
using System.Text;

namespace Extensions.SharedComponents
{
	public class QueryBuilder
	{
		char nextSeparator = '?';
		private readonly StringBuilder uri;

		public QueryBuilder(string path)
		{
			uri = new StringBuilder(path);
		}

		public QueryBuilder AddParameter(string key, string value)
		{
			uri.Append(nextSeparator).Append(EscapeDataString(key));
			uri.Append('=').Append(EscapeDataString(value));
			nextSeparator = '&';
			return this;
		}

		private static string EscapeDataString(string value)
		{
			value = Uri.EscapeDataString(value);

			// Uri.EscapeDataString may leave these characters as they are, so each is replaced
			// with its %XX form afterwards, e.g. '(' becomes %28.
			string symbols = "*()!";
			foreach (char symbol in symbols)
			{
				value = value.Replace(new string(symbol, 1), Uri.HexEscape(symbol));
			}
			return value;
		}

		public override string ToString()
		{
			return uri.ToString();
		}
	}
}
