/*
 * Runs the shared components the way a host would: it requests a HASP licence seat and prints its
 * status, prints the address of an add-on page, then saves a text file in the temp folder and
 * reads it back.
 */
using System;
using System.IO;
using System.Reflection;
using Pritelio.Rothbury.Core;

namespace Extensions.SharedComponents.Example
{
	// Does a host program's part: loads the maker's assemblies, then calls the library.
	internal static class Program
	{
		private static void Main()
		{
			// These loads come before any library call, so the library finds these assemblies by
			// name when it first looks for them.
			Assembly.Load("Pritelio.Rothbury");
			Assembly.Load("Pritelio.Application.Security");
			Assembly.Load("ImageLicensing");

			using (var seat = new HaspLicensor(1, 0).RequestSeat())
			{
				Console.WriteLine("Licence: " + seat.LicenceStatus);
			}

			Console.Write("Add-on page: ");
			// The add-on version in the printed address is taken from the assembly that declares
			// HaspLicensor.
			WebLink.Open<HaspLicensor>("filter", "Red Eye", "7");

			var textFile = new TextFile(new FileInfoFactory().Create(Path.Combine(Path.GetTempPath(), "example.txt")));
			textFile.Save("Saved by TextFile");
			Console.WriteLine("Text file: " + textFile.Load());
		}
	}
}
