/*
 * Tests DatabaseFileProblemsViewModel through a minimal subclass. The file name passed to the base
 * constructor comes back as DatabaseFileName, and LibraryTypeNameTitle is LibraryTypeName in title
 * case.
 */
using System.Windows.Input;
using Xunit;

namespace Extensions.SharedComponents.Tests
{
	public class DatabaseFileProblemsViewModelTests
	{
		private class CatalogueProblemsViewModel : DatabaseFileProblemsViewModel
		{
			public CatalogueProblemsViewModel() : base("catalogue.db") { }
			public override string Title { get { return "Problems"; } }
			public override string FriendlyNamePlural { get { return "catalogues"; } }
			public override string LibraryTypeName { get { return "image catalogue"; } }
			/// <summary>
			/// Null is enough here because the test never runs the FAQ command.
			/// </summary>
			public override ICommand ShowDatabaseProblemsFaq { get { return null; } }
		}

		[Fact]
		public void LibraryTypeNameIsInTitleCase()
		{
			var viewModel = new CatalogueProblemsViewModel();

			Assert.Equal("catalogue.db", viewModel.DatabaseFileName);
			// For example, "image catalogue" becomes "Image Catalogue", with the first letter of
			// each word upper-cased.
			Assert.Equal("Image Catalogue", viewModel.LibraryTypeNameTitle);
		}
	}
}
