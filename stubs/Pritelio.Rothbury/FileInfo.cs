// Stand-in for the file abstraction of the maker's Pritelio.Rothbury.Core, answered by the real file system.
namespace Pritelio.Rothbury.Core
{
	public interface IFileInfo
	{
		void Refresh();
		bool Exists { get; }
		string FullName { get; }
	}

	public interface IFileInfoFactory
	{
		IFileInfo Create(string path);
	}

	public class FileInfoFactory : IFileInfoFactory
	{
		public IFileInfo Create(string path)
		{
			return new FileInfoWrapper(new System.IO.FileInfo(path));
		}

		private class FileInfoWrapper : IFileInfo
		{
			private readonly System.IO.FileInfo file;

			public FileInfoWrapper(System.IO.FileInfo file)
			{
				this.file = file;
			}

			public void Refresh()
			{
				file.Refresh();
			}

			public bool Exists
			{
				get { return file.Exists; }
			}

			public string FullName
			{
				get { return file.FullName; }
			}
		}
	}
}
