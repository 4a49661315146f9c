/*
 * Keeps a list of items as an XML file under the local application-data folder, converting each
 * child of a named root element through an ISerializer. Load refills a cached list from the file.
 * If reading throws an IOException, such as for a missing file, or the file yields no items, Load
 * saves the serializer's defaults and returns them. Save replaces the cache and rewrites the whole
 * file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Pritelio.Atlanta.Program;

namespace Extensions.SharedComponents.Persistence
{
	public abstract class Persister<T> : IPersister<T>
	{
		private readonly string storageFilePath;
		private readonly ISerializer<T> serializer;
		private readonly string rootElementName;
		private readonly List<T> items = new List<T>();

		protected Persister(string path, ISerializer<T> serializer, string rootElementName)
		{
			// The given path is taken as relative to the local application-data folder.
			storageFilePath = Path.Combine(new ApplicationDataFolder().LocalApplicationData.FullName, path);
			this.serializer = serializer;
			this.rootElementName = rootElementName;
		}

		public IEnumerable<T> Load()
		{
			try
			{
				items.Clear();
				// DTDs are ignored and no resolver is set, so no external entities are fetched;
				// whitespace-only nodes are skipped.
				var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true };
				XDocument document;
				using (var reader = XmlReader.Create(storageFilePath, settings))
				{
					document = XDocument.Load(reader);
				}
				var elements = document.Element(rootElementName).Elements();
				foreach (var element in elements)
				{
					items.Add(serializer.Deserialize(element));
				}
			}
			catch (IOException)
			{
				RestoreDefaultProfiles();
				return items;
			}

			// An empty root element is handled like an unreadable file: defaults are written, and
			// they end up in the returned cache.
			if (items.Count == 0)
			{
				RestoreDefaultProfiles();
			}

			return items;
		}

		private void RestoreDefaultProfiles()
		{
			Save(serializer.GetDefault());
		}

		public void Save(IEnumerable<T> itemsToSave)
		{
			// The input is copied before the cache is cleared, because the caller may pass back
			// the very list Load returned; clearing first would empty it.
			var newItems = itemsToSave.ToList();
			items.Clear();
			items.AddRange(newItems);

			var document = new XDocument(
				new XDeclaration("1.0", "utf-8", "yes"),
				new XElement(rootElementName,
								from p in items
								select serializer.Serialize(p)));
			document.Save(storageFilePath);
		}
	}
}
