/*
 * Outcome of a licence check: licensed, every seat in use, or not licensed.
 */
namespace Extensions.SharedComponents
{
	public enum LicenceStatus
	{
		Licensed,
		AllSeatsInUse,
		NotLicensed
	}
}
