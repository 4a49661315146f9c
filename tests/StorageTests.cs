/*
 * Tests Persister and TextFile against real files in the program's local application data folder.
 * Each test instance gets its own GUID-named XML file, which Dispose deletes, because xUnit
 * creates and disposes one instance per test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Extensions.SharedComponents.Persistence;
using Pritelio.Atlanta.Program;
using Pritelio.Rothbury.Core;
using Xunit;

namespace Extensions.SharedComponents.Tests
{
	public class StorageTests : IDisposable
	{
		/// <summary>
		/// Persister is given only this bare name. The first test's XDocument.Load(filePath) relies
		/// on Persister placing it in the same folder that filePath points to.
		/// </summary>
		private readonly string fileName = Guid.NewGuid() + ".xml";
		private readonly string filePath;

		public StorageTests()
		{
			filePath = Path.Combine(new ApplicationDataFolder().LocalApplicationData.FullName, fileName);
		}

		public void Dispose()
		{
			// File.Delete does not throw when the file is absent, for example when a test failed
			// before writing it.
			File.Delete(filePath);
		}

		private class NamePersister : Persister<string>
		{
			/// <summary>
			/// The items are saved as Name elements under a Names root.
			/// </summary>
			public NamePersister(string path) : base(path, new NameSerializer(), "Names") { }
		}

		private class NameSerializer : ISerializer<string>
		{
			public XElement Serialize(string item) { return new XElement("Name", item); }
			public string Deserialize(XElement element) { return element.Value; }
			public IEnumerable<string> GetDefault() { return new[] { "default" }; }
		}

		[Fact]
		public void PersisterRestoresAndSavesTheDefaultsWithoutAFileOrItems()
		{
			Assert.Equal(new[] { "default" }, new NamePersister(fileName).Load());
			Assert.Equal(new[] { "default" }, XDocument.Load(filePath).Root.Elements("Name").Select(e => e.Value));

			// A file whose root has no Name elements also yields the defaults rather than an empty
			// list.
			File.WriteAllText(filePath, "<Names />");
			Assert.Equal(new[] { "default" }, new NamePersister(fileName).Load());
		}

		[Fact]
		public void PersisterLoadsWhatItSaved()
		{
			new NamePersister(fileName).Save(new[] { "one", "two" });

			Assert.Equal(new[] { "one", "two" }, new NamePersister(fileName).Load());

			var persister = new NamePersister(fileName);
			// The loaded items are extended and saved back through the same instance, so the three
			// names must survive a read followed by a write.
			persister.Save(persister.Load().Concat(new[] { "three" }));
			Assert.Equal(new[] { "one", "two", "three" }, new NamePersister(fileName).Load());
		}

		[Fact]
		public void TextFileLoadsNothingWithoutAFileAndWhatItSaved()
		{
			var textFile = new TextFile(new FileInfoFactory().Create(filePath));
			Assert.Equal(string.Empty, textFile.Load());

			// Non-ASCII text checks that Save and Load use the same encoding.
			textFile.Save("Grüße");
			Assert.Equal("Grüße", textFile.Load());
		}
	}
}
