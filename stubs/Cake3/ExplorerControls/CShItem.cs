// Stand-in for the ExplorerControls library's shell item (the real shell-explorer library is not
// available): a folder or file of the file system, or the virtual root "My Computer" (path
// "::MyComputer") that holds the drives. A Windows-style "\" in a path it is given works here.
using System;
using System.Collections.Generic;
using System.IO;

namespace ExplorerControls
{
	public class CShItem
	{
		internal const string MyComputer = "::MyComputer";
		static readonly char sep = System.IO.Path.DirectorySeparatorChar;
		internal static readonly StringComparison Cmp = sep == '/' ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

		string path;
		FileSystemInfo info;
		bool drive;

		public CShItem(string path)
		{
			this.path = Normalise(path);
			if (!IsVirtual) info = Directory.Exists(this.path) ? (FileSystemInfo)new DirectoryInfo(this.path) : new FileInfo(this.path);
		}

		CShItem(FileSystemInfo info)
		{
			path = Normalise(info.FullName);
			this.info = info;
		}

		/// <summary>Full path, with no trailing separator unless it is a root; "::MyComputer" for My Computer.</summary>
		public string Path {
			get { return path; }
		}

		public bool IsFolder {
			get { return IsVirtual || info is DirectoryInfo; }
		}

		public string GetFileName()
		{
			if (IsVirtual) return "My Computer";
			string name = System.IO.Path.GetFileName(path);
			return name == "" ? path : name;
		}

		internal bool IsVirtual {
			get { return path.StartsWith("::"); }
		}

		/// <summary>The name shown for the item: drives (the items of My Computer) show their whole path.</summary>
		internal string DisplayName {
			get { return drive ? path : GetFileName(); }
		}

		internal static CShItem Drive(string path)
		{
			CShItem item = new CShItem(path);
			item.drive = true;
			return item;
		}

		internal static string Normalise(string path)
		{
			if (path.StartsWith("::")) return path;
			path = System.IO.Path.GetFullPath(path.Replace('\\', sep));
			string root = System.IO.Path.GetPathRoot(path);
			while (path.Length > root.Length && path[path.Length - 1] == sep)
				path = path.Substring(0, path.Length - 1);
			return path;
		}

		static string Slash(string path)
		{
			return path[path.Length - 1] == sep ? path : path + sep;
		}

		static bool Under(string path, string dir)
		{
			return string.Equals(path, dir, Cmp) || path.StartsWith(Slash(dir), Cmp);
		}

		/// <summary>The drives: the ready drives on Windows; the root and the home folder elsewhere.</summary>
		internal static string[] Drives()
		{
			if (sep == '/') return new string[] { "/", Normalise(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)) };
			List<string> list = new List<string>();
			foreach (DriveInfo d in DriveInfo.GetDrives())
				if (d.IsReady) list.Add(d.Name);
			return list.ToArray();
		}

		/// <summary>The paths from root (My Computer or a folder) down to target; null when target is not below root.</summary>
		internal static List<string> Chain(string root, string target)
		{
			List<string> list = new List<string>();
			list.Add(root);
			if (root == target) return list;
			string cur = null;
			if (root == MyComputer) {
				foreach (string d in Drives())
					if (Under(target, d) && (cur == null || d.Length > cur.Length)) cur = d;
				if (cur == null) return null;
				list.Add(cur);
			} else if (Under(target, root)) {
				cur = root;
			} else {
				return null;
			}
			while (!string.Equals(cur, target, Cmp)) {
				int i = target.IndexOf(sep, Slash(cur).Length);
				cur = i < 0 ? target : target.Substring(0, i);
				list.Add(cur);
			}
			return list;
		}

		/// <summary>The content of a folder, hidden items left out: folders, then files when asked, each sorted by name.</summary>
		internal List<CShItem> GetItems(bool files)
		{
			List<CShItem> list = new List<CShItem>();
			if (IsVirtual) {
				foreach (string d in Drives())
					list.Add(Drive(d));
				return list;
			}
			try {
				DirectoryInfo dir = new DirectoryInfo(path);
				List<FileSystemInfo> infos = new List<FileSystemInfo>(dir.GetDirectories());
				infos.Sort(delegate(FileSystemInfo a, FileSystemInfo b) { return string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase); });
				if (files) {
					List<FileSystemInfo> f = new List<FileSystemInfo>(dir.GetFiles());
					f.Sort(delegate(FileSystemInfo a, FileSystemInfo b) { return string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase); });
					infos.AddRange(f);
				}
				foreach (FileSystemInfo i in infos)
					if ((i.Attributes & FileAttributes.Hidden) == 0) list.Add(new CShItem(i));
			} catch (Exception) {
			}
			return list;
		}

		/// <summary>Renames the folder or file in place; false when it cannot.</summary>
		internal bool Rename(string name)
		{
			try {
				string to = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), name);
				if (info is DirectoryInfo) Directory.Move(path, to); else File.Move(path, to);
				CShItem moved = new CShItem(to);
				path = moved.path;
				info = moved.info;
				return true;
			} catch (Exception) {
				return false;
			}
		}
	}
}
