/*
 * Loads the maker's assemblies as a host would. It then checks that RothburyTypeFinder finds the
 * Rothbury assembly, a type in it and the dependency injection container, and that a HASP seat is
 * NotLicensed without a dongle.
 */
using System.Reflection;
using Xunit;

namespace Extensions.SharedComponents.Tests
{
	// The host program loads the maker's assemblies before it first asks for them by name.
	public class HostAssemblyTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so these loads run before every test.
		/// </summary>
		public HostAssemblyTests()
		{
			Assembly.Load("Pritelio.Rothbury");
			Assembly.Load("Pritelio.Application.Security");
			Assembly.Load("ImageLicensing");
		}

		[Fact]
		public void RothburyTypeFinderFindsTheAssemblyItsTypesAndTheContainer()
		{
			Assert.Equal("Pritelio.Rothbury", RothburyTypeFinder.Rothbury.GetName().Name);
			Assert.Equal("IFileInfoFactory", RothburyTypeFinder.GetType("Pritelio.Rothbury.Core.IFileInfoFactory").Name);
			Assert.Equal("Container", RothburyTypeFinder.DependencyInjectorContainer.GetType().Name);
			// An assembly that was never loaded gives null, not an exception.
			Assert.Null(RothburyTypeFinder.GetAssembly("Pritelio.NotLoaded"));
		}

		[Fact]
		public void HaspSeatIsNotLicensedWithoutADongle()
		{
			using (var seat = new HaspLicensor(1, 2).RequestSeat())
			{
				Assert.Equal(LicenceStatus.NotLicensed, seat.LicenceStatus);
			}
		}
	}
}
