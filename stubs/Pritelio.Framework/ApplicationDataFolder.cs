// Stand-in for Pritelio.Atlanta.Program.ApplicationDataFolder of the maker's framework: the program's own data folder.
using System;
using System.IO;

namespace Pritelio.Atlanta.Program
{
	public class ApplicationDataFolder
	{
		public DirectoryInfo LocalApplicationData
		{
			get
			{
				var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				return Directory.CreateDirectory(Path.Combine(root, ProgramVersionInfo.Product));
			}
		}
	}
}
