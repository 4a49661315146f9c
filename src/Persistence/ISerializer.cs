/*
 * Converts items to and from XML elements and supplies a default set of items.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Extensions.SharedComponents.Persistence
{
	public interface ISerializer<T>
	{
		XElement Serialize(T item);
		T Deserialize(XElement element);
		IEnumerable<T> GetDefault();
	}
}
