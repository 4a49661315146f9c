// Stand-in for Pritelio.SearchEngineCommon.IValidatable of the maker's framework.
namespace Pritelio.SearchEngineCommon
{
	public interface IValidatable
	{
		bool IsValid { get; }
	}
}
