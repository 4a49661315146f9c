/*
 * Stores text in one file through IFileInfo, reading the whole file and overwriting it as UTF-8.
 */
using System.Text;
using Pritelio.Rothbury.Core;

namespace Extensions.SharedComponents
{
    public class TextFile : IStoreText
    {
        private readonly IFileInfo file;

        public TextFile(IFileInfo file)
        {
            this.file = file;
        }

        public string Load()
        {
            // Refresh runs before Exists is read, and a missing file loads as an empty string.
            file.Refresh();
            return file.Exists ? System.IO.File.ReadAllText(file.FullName) : string.Empty;
        }

        public void Save(string text)
        {
            // Encoding.UTF8 writes a byte-order mark; the file is created or fully replaced.
            System.IO.File.WriteAllText(file.FullName, text, Encoding.UTF8);
        }
    }
}
