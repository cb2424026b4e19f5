using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cake3;
using qzLite.Components;
namespace qzLite
{
	/// <summary>
	/// An archive window: the entries of one archive ("" = an empty window), with the toolbar menu.
	/// </summary>
	public partial class Main_sc : Form
	{
		/// <summary>Open archive windows; the host closes when it drops to 0.</summary>
		public static int MainForm_Count;
		
		private string archiveName = "";
		private qzLite.StickyWindow sticky;
		
		public Main_sc()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			MainForm_Count++;
			this.sticky = new qzLite.StickyWindow(this);
			
			this.chName.Text = Translator._(this.chName.Text);
			this.chSize.Text = Translator._(this.chSize.Text);
			this.chDate.Text = Translator._(this.chDate.Text);
			
			qzUtils.AdjustFontSize(this);
			
			if (Translator.inifile != null)
			{
				Translator.TranslateForm(this);
			}
			
			this.LoadSkin();
			this.UpdateMRU();
			this.UpdateBookmark();
			CoreFormQZL.form.OnMRUUpdate += this.Main_scMRUUpdate;
			CoreFormQZL.form.OnUIUpdate += this.Main_scUIUpdate;
		}
		
		public string ArchiveName
		{
			get { return this.archiveName; }
		}
		
		public bool StickyWindow
		{
			get { return this.sticky.Enabled; }
			set { this.sticky.Enabled = value; }
		}
		
		/// <summary>
		/// Lists the archive ("" empties the window). A file that cannot be listed leaves the window
		/// empty; a listed one goes first in the recent list.
		/// </summary>
		public void Open(string archiveName, string archiver)
		{
			this.archiveName = "";
			this.lvArchive.BeginUpdate();
			this.lvArchive.Items.Clear();
			if (archiveName != "")
			{
				try
				{
					foreach (ArchiveEntry entry in new Cakdir3(archiveName).List())
					{
						ListViewItem item = new ListViewItem(entry.Name);
						item.SubItems.Add(entry.IsFolder ? "" : entry.Size.ToString("N0"));
						item.SubItems.Add(entry.Time.ToString());
						item.Tag = entry;
						this.lvArchive.Items.Add(item);
					}
					this.archiveName = archiveName;
				}
				catch (Exception ex)
				{
					this.lvArchive.Items.Clear();
					MessageBox.Show(this, String.Format(Translator._("{0} cannot be opened as an archive."), archiveName) + "\r\n" + ex.Message,
					                "qzLite3", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			this.lvArchive.EndUpdate();
			
			this.Extract1.Enabled = (this.archiveName != "");
			this.Text = (this.archiveName != "") ? Utils.ExtractFileName(this.archiveName) + " - qzLite3" : "qzLite3";
			
			if (this.archiveName != "")
			{
				ArrayList mru = CoreFormQZL.form.MRU;
				for (int i = mru.Count - 1; i >= 0; i--)
				{
					if (String.Compare((string)mru[i], this.archiveName, true) == 0) mru.RemoveAt(i);
				}
				mru.Insert(0, this.archiveName);
				if (mru.Count > 10) mru.RemoveRange(10, mru.Count - 10);
				CoreFormQZL.form.FireMRUUpdate();
			}
		}
		
		/// <summary>
		/// Images 0..5 of the toolbar skin, a strip of squares as high as the bitmap, go to the six
		/// menu items; with no skin file the items have no image. The squares are copied so the
		/// file is not kept open.
		/// </summary>
		private void LoadSkin()
		{
			ToolStripMenuItem[] items = { this.Open1, this.Add1, this.Extract1, this.Bookmarks1, this.Windows1, this.Settings1 };
			string file = (Utils.GetProgramPath() + "Skins\\" + CoreFormQZL.form.ToolbarSkin + ".bmp").Replace('\\', Path.DirectorySeparatorChar);
			Bitmap skin = File.Exists(file) ? new Bitmap(file) : null;
			for (int i = 0; i < items.Length; i++)
			{
				Image old = items[i].Image;
				items[i].Image = null;
				if (old != null) old.Dispose();
				if (skin != null && (i + 1) * skin.Height <= skin.Width)
				{
					int h = skin.Height;
					Bitmap image = new Bitmap(h, h);
					using (Graphics g = Graphics.FromImage(image))
					{
						g.DrawImage(skin, new Rectangle(0, 0, h, h), new Rectangle(i * h, 0, h, h), GraphicsUnit.Pixel);
					}
					items[i].Image = image;
				}
			}
			if (skin != null) skin.Dispose();
		}
		
		/// <summary>
		/// Open1 holds Open..., a separator, then one item per recent archive with its path in Tag.
		/// </summary>
		private void UpdateMRU()
		{
			this.Open1.DropDownItems.Clear();
			this.Open1.DropDownItems.Add(this.OpenArchive1);
			this.Open1.DropDownItems.Add(this.toolStripSeparator1);
			foreach (string archive in CoreFormQZL.form.MRU)
			{
				ToolStripItem item = this.Open1.DropDownItems.Add(Utils.ExtractFileName(archive), null, this.MRUClick);
				item.ToolTipText = archive;
				item.Tag = archive;
			}
		}
		
		private void UpdateBookmark()
		{
			this.Bookmarks1.DropDownItems.Clear();
			CoreFormQZL.form.BookmarkTree.AttachMenuItem(this.Bookmarks1, this.MRUClick);
		}
		
		void Main_scMRUUpdate(object sender, EventArgs e)
		{
			this.UpdateMRU();
			this.UpdateBookmark();
		}
		
		void Main_scUIUpdate(object sender, EventArgs e)
		{
			if (Translator.inifile != null)
			{
				Translator.TranslateForm(this);
			}
			this.LoadSkin();
		}
		
		void MRUClick(object sender, EventArgs e)
		{
			CoreFormQZL.form.NewMainWindow((string)((ToolStripItem)sender).Tag);
		}
		
		/// <summary>
		/// FilterIndex is 1-based, and types is in the same order as the filter entries. An empty
		/// window opens the archive itself; otherwise a new window does.
		/// </summary>
		void OpenArchive1Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			string[] types;
			dlg.Filter = Cakdir3.OpenFilter(out types);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				string archiver = types[dlg.FilterIndex - 1];
				if (this.archiveName != "")
				{
					CoreFormQZL.form.NewMainWindow(dlg.FileName, archiver);
				}
				else
				{
					this.Open(dlg.FileName, archiver);
				}
			}
		}
		
		void Add1Click(object sender, EventArgs e)
		{
			new Add_sc(this).ShowDialog(this);
		}
		
		void Extract1Click(object sender, EventArgs e)
		{
			string[] selected = new string[this.lvArchive.SelectedItems.Count];
			for (int i = 0; i < selected.Length; i++)
			{
				selected[i] = ((ArchiveEntry)this.lvArchive.SelectedItems[i].Tag).Name;
			}
			Extract_sc extract = new Extract_sc(this.ArchiveName, selected);
			if (extract.ShowDialog(this) == DialogResult.OK)
				extract.QueueJob();
		}
		
		void Windows1DropDownOpening(object sender, EventArgs e)
		{
			CoreFormQZL.form.PrepareWindowDropDown(this.Windows1);
		}
		
		void Settings1Click(object sender, EventArgs e)
		{
			Setting_sc setting = new Setting_sc();
			setting.ShowDialog();
			setting.Dispose();
			
			CoreFormQZL.form.FireUIUpdate();
			CoreFormQZL.form.FireMRUUpdate();
		}
		
		void Main_scLoad(object sender, EventArgs e)
		{
			CoreFormQZL.form.ReadFormSize(this, "Main");
		}
		
		void Main_scFormClosing(object sender, FormClosingEventArgs e)
		{
			CoreFormQZL.form.WriteFormBounds(this, "Main");
		}
		
		/// <summary>
		/// The count drops before base raises Closed, whose host handler checks it.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			MainForm_Count--;
			CoreFormQZL.form.OnMRUUpdate -= this.Main_scMRUUpdate;
			CoreFormQZL.form.OnUIUpdate -= this.Main_scUIUpdate;
			base.OnClosed(e);
		}
	}
}
