/*
 * Abstract base for a view model that describes problems with one database file. Subclasses supply
 * the titles, type names and FAQ command, and the base keeps the file name.
 */
using System.Globalization;
using System.Windows.Input;

namespace Extensions.SharedComponents
{
    public abstract class DatabaseFileProblemsViewModel
    {
        private readonly string databaseFileName;
        public abstract string Title { get; }
        public abstract string FriendlyNamePlural { get; }
        public abstract string LibraryTypeName { get; }
        public abstract ICommand ShowDatabaseProblemsFaq { get; }

        public DatabaseFileProblemsViewModel(string databaseFileName)
        {
            this.databaseFileName = databaseFileName;
        }

        public string DatabaseFileName
        {
            get { return databaseFileName; }
        }

        public string LibraryTypeNameTitle
        {
            // Uses the current culture's title casing, so "music library" becomes "Music Library",
            // while words in all capitals stay as they are.
            get { return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(LibraryTypeName); }
        }
    }
}
