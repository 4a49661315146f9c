// Stand-in for the HASP dongle questioner of the maker's Pritelio.Application.Security licensing assembly.
// No dongle is present and the network licence server refuses: it never lets a product run.
using System;

namespace Pritelio.Application.Security
{
	public class HaspQuestioner
	{
		public InstalledHaspQuestioner Installed(NetHaspOption option)
		{
			return new InstalledHaspQuestioner();
		}
	}

	public class InstalledHaspQuestioner : IDisposable
	{
		public bool CanRunProduct(LeveledProduct product)
		{
			return false;
		}

		public bool CanRunProductReporting(LeveledProduct product)
		{
			return false;
		}

		public void Dispose()
		{
		}
	}
}
