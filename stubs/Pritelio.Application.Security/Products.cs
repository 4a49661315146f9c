// Stand-in for the product identities of the maker's Pritelio.Application.Security licensing assembly.
namespace Pritelio.Application.Security
{
	public enum NetHaspOption
	{
		IfNoOtherDongleFoundAndNetHaspIniFileExists,
		AlwaysUseNetHasp
	}

	public enum ProductDongleId
	{
	}

	public enum ProductLevel
	{
		Full
	}

	public class LeveledProduct
	{
		public LeveledProduct(ProductDongleId dongleId, int embargoNumber, ProductLevel level)
		{
		}
	}
}
