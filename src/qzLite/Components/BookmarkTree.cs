using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace qzLite.Components
{
	/// <summary>
	/// A bookmark (Path is the archive) or, when Items is not null, a folder of bookmarks.
	/// </summary>
	public class BookmarkItem
	{
		public string Name;
		public string Path;
		public List<BookmarkItem> Items;

		public BookmarkItem(string name, string path, bool folder)
		{
			Name = name;
			Path = path;
			if (folder) Items = new List<BookmarkItem>();
		}
	}

	/// <summary>
	/// The bookmark folders and bookmarks. In the ini each item is one line of a string list,
	/// "depth|name|path" in tree order, where a folder has an empty path.
	/// </summary>
	public class BookmarkTree : BookmarkItem
	{
		public BookmarkTree() : base("", "", true)
		{
		}

		public void LoadBookmarks(QzIniFiles ini, string section, string key)
		{
			Items.Clear();
			List<BookmarkItem> parents = new List<BookmarkItem>();
			parents.Add(this);
			foreach (string line in ini.ReadStringList(section, key)) {
				string[] parts = line.Split(new char[] { '|' }, 3);
				int depth;
				if (parts.Length < 3 || !Int32.TryParse(parts[0], out depth)) continue;
				depth = Math.Min(depth, parents.Count - 1);
				BookmarkItem item = new BookmarkItem(parts[1], parts[2], parts[2] == "");
				parents[depth].Items.Add(item);
				parents.RemoveRange(depth + 1, parents.Count - depth - 1);
				if (item.Items != null) parents.Add(item);
			}
		}

		public void WriteBookmarks(QzIniFiles ini, string section, string key)
		{
			ArrayList list = new ArrayList();
			WriteItems(Items, 0, list);
			ini.WriteStringList(section, key, list);
		}

		static void WriteItems(List<BookmarkItem> items, int depth, ArrayList list)
		{
			foreach (BookmarkItem item in items) {
				list.Add(depth + "|" + item.Name + "|" + (item.Items != null ? "" : item.Path));
				if (item.Items != null) WriteItems(item.Items, depth + 1, list);
			}
		}

		/// <summary>
		/// Adds one menu item per bookmark, with its archive in Tag, and a sub-menu per folder.
		/// </summary>
		public void AttachMenuItem(ToolStripMenuItem menu, EventHandler click)
		{
			AttachItems(Items, menu, click);
		}

		static void AttachItems(List<BookmarkItem> items, ToolStripMenuItem menu, EventHandler click)
		{
			foreach (BookmarkItem item in items) {
				ToolStripMenuItem m = new ToolStripMenuItem(item.Name);
				if (item.Items != null) {
					m.ImageKey = "folder";
					AttachItems(item.Items, m, click);
				} else {
					m.Tag = item.Path;
					m.ToolTipText = item.Path;
					m.Click += click;
				}
				menu.DropDownItems.Add(m);
			}
		}
	}
}
