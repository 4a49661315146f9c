/*
 * Contract to load and save a whole collection of items at once.
 */
using System.Collections.Generic;

namespace Extensions.SharedComponents.Persistence
{
	public interface IPersister<T>
	{
		IEnumerable<T> Load();
		void Save(IEnumerable<T> items);
	}
}
