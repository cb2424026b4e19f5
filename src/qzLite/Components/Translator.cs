using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cake3;

namespace qzLite.Components
{
	/// <summary>
	/// A translation file's own facts, shown in the Language panel's PropertyGrid.
	/// </summary>
	public class TranslationInfo
	{
		string author, email, website, version, language, description;
		/// <summary>Full path of the translation file; "" is the built-in language.</summary>
		public readonly string filename;

		public TranslationInfo(string author, string email, string website, string version, string language, string description, string filename)
		{
			this.author = author;
			this.email = email;
			this.website = website;
			this.version = version;
			this.language = language;
			this.description = description;
			this.filename = filename;
		}

		public string Author { get { return author; } }
		public string Email { get { return email; } }
		public string Website { get { return website; } }
		public string Version { get { return version; } }
		public string Language { get { return language; } }
		public string Description { get { return description; } }
	}

	/// <summary>
	/// Translation files are the *.ini files in the program's Languages folder: a [Translation]
	/// section with the file's own facts, a [Strings] section for _(), and one section per form
	/// (its Name) with one key per control or menu item name.
	/// </summary>
	public static class Translator
	{
		public static QzIniFiles inifile;

		public static string _(string text)
		{
			if (inifile == null) return text;
			string value = inifile["Strings"][text].Value;
			return value != "" ? value : text;
		}

		public static void TranslateForm(Form form)
		{
			QzIniSection section = inifile[form.Name];
			TranslateControls(form.Controls, section);
		}

		static void TranslateControls(Control.ControlCollection controls, QzIniSection section)
		{
			foreach (Control c in controls) {
				c.Text = Translate(section, c.Name, c.Text);
				if (c is ToolStrip) TranslateItems(((ToolStrip)c).Items, section);
				if (c.ContextMenuStrip != null) TranslateItems(c.ContextMenuStrip.Items, section);
				TranslateControls(c.Controls, section);
			}
		}

		static void TranslateItems(ToolStripItemCollection items, QzIniSection section)
		{
			foreach (ToolStripItem item in items) {
				item.Text = Translate(section, item.Name, item.Text);
				if (item is ToolStripDropDownItem) TranslateItems(((ToolStripDropDownItem)item).DropDownItems, section);
			}
		}

		/// <summary>The section's text for a named control or item, else its own text.</summary>
		static string Translate(QzIniSection section, string name, string text)
		{
			string value = name != "" ? section[name].Value : "";
			return value != "" ? value : text;
		}

		public static List<TranslationInfo> TranslationList()
		{
			List<TranslationInfo> list = new List<TranslationInfo>();
			foreach (string file in Utils.PollFileList(Utils.GetProgramPath() + "Languages\\*.ini", false)) {
				QzIniSection s = new QzIniFiles(file)["Translation"];
				list.Add(new TranslationInfo(s["Author"].Value, s["Email"].Value, s["Website"].Value, s["Version"].Value,
				                             s["Language"].Value, s["Description"].Value, file));
			}
			return list;
		}
	}
}
