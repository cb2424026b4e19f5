/*
 * The whole file is parsed in the constructor, and nothing is written back until UpdateFile. Both
 * indexers create a missing section or entry on first use, so merely reading a key adds it with
 * value "", and UpdateFile then writes it out as "key=". Each section keeps a list of its key
 * names beside the case-insensitive dictionary, and the file keeps one of section names. These
 * lists hold first-seen order for writing. Comment lines and lines the parser does not recognise
 * are not kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace qzLite.Components
{
	/// <summary>
	/// One "key=value" line of an ini section. An entry read before it was set is "".
	/// </summary>
	public class QzIniEntry
	{
		public string Value = "";

		public int ValueAsInt {
			get {
				int i;
				// Text that is not a number reads as 0, for example "abc" or "".
				return Int32.TryParse(Value, out i) ? i : 0;
			}
			set { Value = value.ToString(); }
		}

		public bool ValueAsBool {
			// Only "1" or "true" in any case reads as true; "yes" is false.
			get { return Value == "1" || Value.ToLower() == "true"; }
			set { Value = value ? "1" : "0"; }
		}
	}

	/// <summary>
	/// A [section] of an ini file; entries are created on demand and keep their order.
	/// </summary>
	public class QzIniSection
	{
		internal List<string> Keys = new List<string>();
		/// <summary>
		/// Keys holds the write order, and Entries holds the case-insensitive lookup.
		/// </summary>
		internal Dictionary<string, QzIniEntry> Entries = new Dictionary<string, QzIniEntry>(StringComparer.OrdinalIgnoreCase);

		public QzIniEntry this[string key] {
			get {
				QzIniEntry entry;
				if (!Entries.TryGetValue(key, out entry)) {
					entry = new QzIniEntry();
					Entries.Add(key, entry);
					Keys.Add(key);
				}
				return entry;
			}
		}

		internal void Remove(string key)
		{
			// Keys is matched ignoring case, to agree with the dictionary.
			if (Entries.Remove(key)) Keys.RemoveAll(delegate(string k) { return String.Compare(k, key, true) == 0; });
		}
	}

	/// <summary>
	/// Ini file held in memory: ini[section][key] reads and sets values, UpdateFile writes it.
	/// Section and key names are not case-sensitive.
	/// </summary>
	public class QzIniFiles
	{
		string fileName;
		Encoding encoding;
		List<string> sectionNames = new List<string>();
		Dictionary<string, QzIniSection> sections = new Dictionary<string, QzIniSection>(StringComparer.OrdinalIgnoreCase);

		public QzIniFiles(string file) : this(file, Encoding.UTF8)
		{
		}

		public QzIniFiles(string file, Encoding enc)
		{
			// Turning backslashes into the platform separator lets Windows-style paths work
			// elsewhere.
			fileName = file.Replace('\\', Path.DirectorySeparatorChar);
			encoding = enc;
			// With no file, the object starts empty and UpdateFile creates the file.
			if (!File.Exists(fileName)) return;
			// Lines before any [section] header go into section "", which UpdateFile writes
			// without a header.
			QzIniSection section = this[""];
			foreach (string raw in File.ReadAllLines(fileName, enc)) {
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]")) {
					section = this[line.Substring(1, line.Length - 2)];
				} else if (line.IndexOf('=') > 0 && !line.StartsWith(";")) {
					int i = line.IndexOf('=');
					section[line.Substring(0, i).Trim()].Value = line.Substring(i + 1);
				}
			}
		}

		public QzIniSection this[string section] {
			get {
				QzIniSection s;
				if (!sections.TryGetValue(section, out s)) {
					s = new QzIniSection();
					sections.Add(section, s);
					sectionNames.Add(section);
				}
				return s;
			}
		}

		/// <summary>A list is stored as key0, key1, ... and read up to the first missing index.</summary>
		public ArrayList ReadStringList(string section, string key)
		{
			ArrayList list = new ArrayList();
			QzIniSection s = this[section];
			// Reading stops at the first gap, so key0, key1 and key3 give two items.
			for (int i = 0; s.Entries.ContainsKey(key + i); i++) {
				list.Add(s[key + i].Value);
			}
			return list;
		}

		public void WriteStringList(string section, string key, ArrayList list)
		{
			QzIniSection s = this[section];
			// The old run is cleared first, so a shorter list leaves no stale key entries. The
			// rewritten keys then move to the end of the section.
			for (int i = 0; s.Entries.ContainsKey(key + i); i++) {
				s.Remove(key + i);
			}
			for (int i = 0; i < list.Count; i++) {
				s[key + i].Value = (string)list[i];
			}
		}

		public void UpdateFile()
		{
			StringBuilder sb = new StringBuilder();
			foreach (string name in sectionNames) {
				QzIniSection s = sections[name];
				// A section with no keys is left out, header included.
				if (s.Keys.Count == 0) continue;
				if (name != "") sb.AppendLine("[" + name + "]");
				foreach (string key in s.Keys) {
					sb.AppendLine(key + "=" + s.Entries[key].Value);
				}
				sb.AppendLine();
			}
			File.WriteAllText(fileName, sb.ToString(), encoding);
		}

		/// <summary>Stores the bounds of a normal (not minimized or maximized) window.</summary>
		public void WriteFormBounds(Form form, string section)
		{
			// When the window is minimized or maximized, its restored size is saved instead.
			Rectangle r = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			this[section]["Left"].ValueAsInt = r.Left;
			this[section]["Top"].ValueAsInt = r.Top;
			this[section]["Width"].ValueAsInt = r.Width;
			this[section]["Height"].ValueAsInt = r.Height;
		}

		public void ReadFormBounds(Form form, string section)
		{
			// A width that is missing, not a number or not positive leaves the form's own start
			// position unchanged.
			if (this[section]["Width"].ValueAsInt <= 0) return;
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new Point(this[section]["Left"].ValueAsInt, this[section]["Top"].ValueAsInt);
			ReadFormSize(form, section);
		}

		public void ReadFormSize(Form form, string section)
		{
			int width = this[section]["Width"].ValueAsInt;
			int height = this[section]["Height"].ValueAsInt;
			// The size is set only when both dimensions are positive.
			if (width > 0 && height > 0) form.Size = new Size(width, height);
		}
	}
}
