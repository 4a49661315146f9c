// Stand-in for Pritelio.Atlanta.Program.ProgramVersionInfo of the maker's framework: the running program's product name and version.
using System;
using System.Reflection;

namespace Pritelio.Atlanta.Program
{
	public static class ProgramVersionInfo
	{
		// A test runner has no entry assembly: this assembly answers then.
		private static Assembly Program
		{
			get { return Assembly.GetEntryAssembly() ?? typeof(ProgramVersionInfo).Assembly; }
		}

		public static string Product
		{
			get
			{
				var product = Program.GetCustomAttribute<AssemblyProductAttribute>();
				return product != null ? product.Product : Program.GetName().Name;
			}
		}

		public static Version Version
		{
			get { return Program.GetName().Version; }
		}
	}
}
