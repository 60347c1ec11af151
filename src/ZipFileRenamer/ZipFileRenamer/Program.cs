/*
 * Renames each ZIP file named on the command line after the top-level folder of its first entry,
 * reading entry names as Shift-JIS. If that entry sits at the root, its own name is used.
 * Non-ZIPs, empty archives, invalid names and existing targets are skipped.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace ZipFileRenamer
{
	class Program
	{
		static void Main(string[] args)
		{
			// Registers code pages so GetEncoding("shift_jis") resolves.
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			string[] commandLineArgs = Environment.GetCommandLineArgs();
			// Starts at 1 because element 0 is the program path.
			for (int i = 1; i < commandLineArgs.Length; i++)
			{
				string newName = "";
				var filename = commandLineArgs[i];
				if (!Ionic.Zip.ZipFile.IsZipFile(filename))
					continue;
				var ro = new Ionic.Zip.ReadOptions
				{
					Encoding = Encoding.GetEncoding("shift_jis")
				};
				using (var zip = Ionic.Zip.ZipFile.Read(filename, ro))
				{
					if (zip.Count == 0)
						continue;
					// For example, entry "Photos/a.jpg" yields "Photos".
					newName = Path.GetDirectoryName(zip[0].FileName).Split(Path.DirectorySeparatorChar).First();
					if (string.IsNullOrEmpty(newName))
						newName = zip[0].FileName;
				}

				if (string.IsNullOrEmpty(newName) || newName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
					continue;

				var dest = Path.Combine(Path.GetDirectoryName(filename), newName + ".zip");
				if (!File.Exists(dest))
					File.Move(filename, dest);
			}
		}
	}
}
