// Stand-in for the Cake3 archive library's archiver (the real library is not available): lists,
// extracts and adds zip archives through SharpZipLib. A Windows-style "\" in a path it is given
// works here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

namespace Cake3
{
	public class PasswordEventArgs : EventArgs
	{
		public Cakdir3 Archiver;
		public string Filename;
		public string Password;

		public PasswordEventArgs(Cakdir3 archiver, string filename)
		{
			Archiver = archiver;
			Filename = filename;
		}
	}

	public delegate void PasswordEventHandler(object sender, ref PasswordEventArgs e);

	public class ArchiveEntry
	{
		public string Name;
		public long Size;
		public DateTime Time;
		public bool IsFolder;
		public bool Encrypted;
	}

	public class Cakdir3
	{
		public static event PasswordEventHandler OnPasswordDefault;

		readonly string archiveName;
		readonly SynchronizationContext context;

		public Cakdir3(string archiveName)
		{
			this.archiveName = archiveName;
			context = SynchronizationContext.Current;
		}

		public string ArchiveName { get { return archiveName; } }

		public static string OpenFilter(out string[] types)
		{
			types = new string[] { "zip", "" };
			return "Zip archive (*.zip)|*.zip|All files (*.*)|*.*";
		}

		public List<ArchiveEntry> List()
		{
			List<ArchiveEntry> list = new List<ArchiveEntry>();
			using (ZipFile zip = new ZipFile(Utils.Native(archiveName))) {
				foreach (ZipEntry e in zip)
					list.Add(new ArchiveEntry { Name = e.Name, Size = e.Size, Time = e.DateTime, IsFolder = e.IsDirectory, Encrypted = e.IsCrypted });
			}
			return list;
		}

		static bool Wanted(string name, string[] masks, string[] selected)
		{
			if (masks == null) {
				foreach (string s in selected ?? new string[0]) {
					string sel = s.Replace('\\', '/');
					if (name == sel || (sel.EndsWith("/") && name.StartsWith(sel))) return true;
				}
				return false;
			}
			string path = name.TrimEnd('/');
			foreach (string m in masks) {
				string mask = (m ?? "").Trim().Replace('\\', '/');
				if (mask == "") continue;
				string pattern = "^" + Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".") + "$";
				if (Regex.IsMatch(mask.IndexOf('/') >= 0 ? path : path.Substring(path.LastIndexOf('/') + 1), pattern, RegexOptions.IgnoreCase)) return true;
			}
			return false;
		}

		bool AskOverwrite(string file)
		{
			bool yes = false;
			SendOrPostCallback ask = delegate {
				yes = MessageBox.Show(file + "\r\n\r\nThis file already exists. Overwrite it?", "Extract", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			};
			if (context != null) context.Send(ask, null);
			else ask(null);
			return yes;
		}

		static string FreeName(string file)
		{
			string dir = Path.GetDirectoryName(file), name = Path.GetFileNameWithoutExtension(file), ext = Path.GetExtension(file);
			for (int i = 1; ; i++) {
				string s = Path.Combine(dir, name + " (" + i + ")" + ext);
				if (!File.Exists(s) && !Directory.Exists(s)) return s;
			}
		}

		public List<string> Extract(ExtractOptions options, string[] selected)
		{
			List<string> written = new List<string>();
			string dest = Path.GetFullPath(Utils.Native(options.extractFolder));
			Directory.CreateDirectory(dest);
			string password = options.password ?? "";
			bool asked = false;
			using (ZipFile zip = new ZipFile(Utils.Native(archiveName))) {
				foreach (ZipEntry entry in zip) {
					string name = entry.Name.Replace('\\', '/');
					if (!Wanted(name, options.extractItem, selected)) continue;
					List<string> parts = new List<string>(name.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
					if (parts.Count == 0 || parts.Contains("..") || parts[0].IndexOf(':') >= 0) continue;
					if (!options.allowFolder) {
						if (entry.IsDirectory) continue;
						parts.RemoveRange(0, parts.Count - 1);
					}
					string target = Path.Combine(dest, string.Join(Path.DirectorySeparatorChar.ToString(), parts.ToArray()));
					if (entry.IsDirectory) {
						Directory.CreateDirectory(target);
						continue;
					}
					if (entry.IsCrypted) {
						if (password == "" && !asked) {
							asked = true;
							PasswordEventHandler handler = OnPasswordDefault;
							if (handler != null) {
								PasswordEventArgs e = new PasswordEventArgs(this, entry.Name);
								handler(this, ref e);
								password = e.Password ?? "";
							}
						}
						if (password == "") continue;
						zip.Password = password;
					}
					bool exists = File.Exists(target);
					if (exists) {
						bool overwrite;
						switch (options.extractOverwrite) {
							case ExtractOptions.overwriteMode.OverwriteAlwayOverwrite:
							case ExtractOptions.overwriteMode.OverwriteRename:
								overwrite = true;
								break;
							case ExtractOptions.overwriteMode.OverwriteSkip:
								overwrite = false;
								break;
							case ExtractOptions.overwriteMode.OverwriteCompare:
								overwrite = entry.DateTime.ToUniversalTime() > File.GetLastWriteTimeUtc(target);
								break;
							default:
								overwrite = AskOverwrite(target);
								break;
						}
						if (!overwrite) continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					string temp = target + "." + Guid.NewGuid().ToString("N") + ".tmp";
					try {
						Crc32 crc = new Crc32();
						using (Stream input = zip.GetInputStream(entry))
						using (FileStream output = File.Create(temp)) {
							byte[] buffer = new byte[81920];
							int n;
							while ((n = input.Read(buffer, 0, buffer.Length)) > 0) {
								crc.Update(new ArraySegment<byte>(buffer, 0, n));
								output.Write(buffer, 0, n);
							}
						}
						if (entry.HasCrc && entry.AESKeySize == 0 && crc.Value != entry.Crc) throw new ZipException("CRC mismatch: " + entry.Name);
					} catch (Exception ex) {
						File.Delete(temp);
						// A wrong password shows as bad data (of any kind): the job ends with that error.
						if (entry.IsCrypted && !(ex is IOException)) throw new ZipException(entry.Name + ": the password is wrong.", ex);
						throw;
					}
					if (exists) {
						if (options.extractOverwrite == ExtractOptions.overwriteMode.OverwriteRename) File.Move(target, FreeName(target));
						else File.Delete(target);
					}
					File.Move(temp, target);
					File.SetLastWriteTimeUtc(target, entry.DateTime.ToUniversalTime());
					written.Add(target);
				}
			}
			return written;
		}

		/// <summary>The entry name of a path: relative to root, with "/" separators.</summary>
		static string EntryName(string path, string root)
		{
			return path.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
		}

		/// <summary>root when path (or the folder path) is under it, else the folder holding path.</summary>
		static string RootFor(string path, string root)
		{
			if (root != null && (path + Path.DirectorySeparatorChar).StartsWith(root, StringComparison.OrdinalIgnoreCase)) return root;
			return Utils.AppendSlash(Path.GetDirectoryName(path));
		}

		public void Add(string[] files, string baseFolder)
		{
			string archive = Path.GetFullPath(Utils.Native(archiveName));
			string root = string.IsNullOrEmpty(baseFolder) ? null : Utils.AppendSlash(Path.GetFullPath(Utils.Native(baseFolder)));
			bool isNew = !File.Exists(archive);
			if (isNew) Directory.CreateDirectory(Path.GetDirectoryName(archive));
			using (ZipFile zip = isNew ? ZipFile.Create(archive) : new ZipFile(archive)) {
				zip.BeginUpdate();
				foreach (string item in files) {
					string path = Utils.Native(item);
					bool folder = path.EndsWith(Path.DirectorySeparatorChar + "*");
					if (folder) path = path.Substring(0, path.Length - 2);
					path = Path.GetFullPath(path);
					if (!folder && !Directory.Exists(path)) {
						zip.Add(path, EntryName(path, RootFor(path, root)));
						continue;
					}
					path = Utils.RemoveSlash(path);
					string start = RootFor(path, root);
					List<string> dirs = new List<string>(Directory.GetDirectories(path, "*", SearchOption.AllDirectories));
					if (path.Length + 1 > start.Length) dirs.Insert(0, path);
					foreach (string dir in dirs) {
						ZipEntry e = zip.EntryFactory.MakeDirectoryEntry(EntryName(dir, start) + "/", false);
						e.DateTime = Directory.GetLastWriteTime(dir);
						e.Size = e.CompressedSize = 0;
						zip.Add(e);
					}
					foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
						zip.Add(file, EntryName(file, start));
				}
				zip.CommitUpdate();
			}
		}
	}
}
