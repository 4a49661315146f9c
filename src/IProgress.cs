/*
 * Progress state: percent complete, a title, and whether progress is indeterminate.
 */
namespace Extensions.SharedComponents
{
	public interface IProgress
	{
		double PercentComplete { get; set; }
		string Title { get; set; }
		bool IsIndeterminate { get; set; }
	}
}
