// Stand-in for the Cake3 archive library's helpers (the real library is not available): path,
// file, folder, icon and run helpers over System.IO. A Windows-style "\" in a path it is given
// works here; icons are blank placeholders.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Cake3
{
	public static class Utils
	{
		/// <summary>Folder that GetProgramPath returns when it holds the running program.</summary>
		public static string OverrideProgramPath;

		static Icon smallIcon, largeIcon;

		internal static string Native(string path)
		{
			return path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
		}

		static bool IsSlash(char c)
		{
			return c == '\\' || c == '/';
		}

		static int LastSlash(string path)
		{
			return path.LastIndexOfAny(new char[] { '\\', '/' });
		}

		public static string AppendSlash(string path)
		{
			if (path.Length > 0 && IsSlash(path[path.Length - 1])) return path;
			return path + Path.DirectorySeparatorChar;
		}

		public static string RemoveSlash(string path)
		{
			if (path.Length > 1 && IsSlash(path[path.Length - 1])) return path.Substring(0, path.Length - 1);
			return path;
		}

		/// <summary>The folder part of a path, with its trailing slash ("" when there is none).</summary>
		public static string ExtractFilePath(string path)
		{
			return path.Substring(0, LastSlash(path) + 1);
		}

		public static string ExtractFileName(string path)
		{
			return path.Substring(LastSlash(path) + 1);
		}

		/// <summary>The extension with its dot, e.g. ".zip"; "" when there is none.</summary>
		public static string ExtractFileExt(string path)
		{
			string name = ExtractFileName(path);
			int i = name.LastIndexOf('.');
			return i < 0 ? "" : name.Substring(i);
		}

		public static string RemoveFileExt(string path)
		{
			return path.Substring(0, path.Length - ExtractFileExt(path).Length);
		}

		public static bool FileExists(string file)
		{
			return File.Exists(Native(file));
		}

		public static bool DirectoryExists(string dir)
		{
			return dir != "" && Directory.Exists(Native(dir));
		}

		public static void CopyFile(string source, string dest)
		{
			File.Copy(Native(source), Native(dest), true);
		}

		public static void MakeDirectory(string dir)
		{
			Directory.CreateDirectory(Native(dir));
		}

		public static void RemoveDirectory(string dir)
		{
			if (DirectoryExists(dir)) Directory.Delete(Native(dir), true);
		}

		public static void RemoveFile(string file)
		{
			if (FileExists(file)) File.Delete(Native(file));
		}

		public static FileInfo GetFileInfo(string file)
		{
			return new FileInfo(Native(file));
		}

		public static string GetAppdataPath()
		{
			return AppendSlash(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
		}

		public static string GetDesktopPath()
		{
			return AppendSlash(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
		}

		public static string GetMydocuPath()
		{
			return AppendSlash(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
		}

		public static string GetTempPath()
		{
			return AppendSlash(Path.GetTempPath());
		}

		/// <summary>
		/// The folder holding the running program. Under Mono the process's main module is the
		/// runtime, so an OverrideProgramPath that does not hold the program is passed over.
		/// </summary>
		public static string GetProgramPath()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			if (OverrideProgramPath != null && entry != null && FileExists(AppendSlash(OverrideProgramPath) + ExtractFileName(entry.Location)))
				return AppendSlash(OverrideProgramPath);
			return AppendSlash(AppDomain.CurrentDomain.BaseDirectory);
		}

		/// <summary>Files matching a mask such as "C:\dir\*.xml", as full paths, sorted.</summary>
		public static List<string> PollFileList(string mask, bool recursive)
		{
			List<string> list = new List<string>();
			string dir = ExtractFilePath(mask);
			if (DirectoryExists(dir))
				list.AddRange(Directory.GetFiles(Native(dir), ExtractFileName(mask), recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
			list.Sort(StringComparer.OrdinalIgnoreCase);
			return list;
		}

		/// <summary>The sub folders of a folder, as full paths, sorted.</summary>
		public static List<string> PollDirList(string dir, bool recursive)
		{
			List<string> list = new List<string>();
			if (DirectoryExists(dir))
				list.AddRange(Directory.GetDirectories(Native(dir), "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
			list.Sort(StringComparer.OrdinalIgnoreCase);
			return list;
		}

		/// <summary>The deepest folder shared by every path (each ending with a slash).</summary>
		public static string HighestCommonFolder(string[] paths)
		{
			if (paths.Length == 0) return "";
			string common = Native(paths[0]);
			foreach (string p in paths) {
				string path = Native(p);
				while (!path.StartsWith(common, StringComparison.OrdinalIgnoreCase))
					common = ExtractFilePath(RemoveSlash(common));
			}
			return common;
		}

		public static string GetFileType(string file)
		{
			string ext = ExtractFileExt(file).TrimStart('.').ToUpper();
			return ext == "" ? "File" : ext + " File";
		}

		public static Icon GetSmallFileIcon(string file)
		{
			if (smallIcon == null) smallIcon = BlankIcon(16);
			return smallIcon;
		}

		public static Icon GetLargeFileIcon(string file)
		{
			if (largeIcon == null) largeIcon = BlankIcon(32);
			return largeIcon;
		}

		static Icon BlankIcon(int size)
		{
			using (Bitmap b = new Bitmap(size, size)) {
				using (Graphics g = Graphics.FromImage(b)) {
					g.Clear(Color.Transparent);
					g.DrawRectangle(Pens.Gray, 2, 1, size - 5, size - 3);
				}
				return Icon.FromHandle(b.GetHicon());
			}
		}

		/// <summary>Starts a program, or opens a document or folder; false when it cannot.</summary>
		public static bool Run(string program, string parameters)
		{
			try {
				Process.Start(new ProcessStartInfo(Native(program), parameters) { UseShellExecute = !program.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) });
				return true;
			} catch (Exception) {
				return false;
			}
		}
	}
}
