/*
 * Contract for loading and saving a single piece of text.
 */
namespace Extensions.SharedComponents
{
	public interface IStoreText
	{
		string Load();
		void Save(string text);
	}
}
