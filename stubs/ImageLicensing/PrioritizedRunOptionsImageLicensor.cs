// Stand-in for ImageLicensing.PrioritizedRunOptionsImageLicensor of the maker's licensing assemblies.
// With no dongle and a licence server that refuses, no product is ever fully owned.
using System;
using Pritelio.Application.Security;

namespace ImageLicensing
{
	public class PrioritizedRunOptionsImageLicensor : IDisposable
	{
		public PrioritizedRunOptionsImageLicensor(NetHaspOption option, HaspQuestioner questioner)
		{
		}

		public void AddDongleLicense(LeveledProduct product)
		{
		}

		public bool ProductIsFullyOwned
		{
			get { return false; }
		}

		public void Dispose()
		{
		}
	}
}
