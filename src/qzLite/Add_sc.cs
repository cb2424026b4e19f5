/*
 * Items picked in the left-hand picker are copied into the right-hand FileList with Add, and OK
 * hands the whole list to the core form's queue (CoreFormQZL.form.CTQ) as one add job. The dialog
 * then closes without waiting for the job. Which buttons are enabled follows two selection events:
 * the picker's selection and the list's selection. When the job ends, AddFinished moves onto the
 * core form's UI thread and either shows the error or reopens the archive in the owning window.
 * The window's bounds are kept under the "Add" name between uses.
 */
using System;
using System.Windows.Forms;
using Cake3;
using Cake3.Queue;
using qzLite.Components;
using qzLite.Controls;

namespace qzLite
{
	/// <summary>
	/// Add dialog: files and folders chosen in the picker are collected in a FileList; OK queues
	/// an add job on the window's archive (asking for a new archive's name when none is open), and
	/// the window lists the archive again when the job is done.
	/// </summary>
	public class Add_sc : Form
	{
		/// <summary>
		/// Supplies the target archive through ArchiveName and is relisted by AddFinished; it may
		/// be closed before the job ends, hence the IsDisposed check there.
		/// </summary>
		Main_sc main;
		
		public Add_sc(Main_sc main)
		{
			InitializeComponent();
			
			this.main = main;
			this.picker.ItemSelectionChange += new EventHandler(this.PickerItemSelectionChange);
			this.fileList.ItemSelectionChange += new ListViewItemSelectionChangedEventHandler(this.FileListItemSelectionChange);
			this.Text = (main.ArchiveName == "") ? Translator._("Add") : String.Format("{0} - {1}", Translator._("Add"), Utils.ExtractFileName(main.ArchiveName));
			
			qzUtils.AdjustFontSize(this);
			
			// Without a loaded translation file, the designer's English captions stay.
			if (Translator.inifile != null)
			{
				Translator.TranslateForm(this);
			}
		}
		
		/// <summary>
		/// Remove needs at least one selected list entry and OK needs at least one entry in the
		/// list.
		/// </summary>
		void UpdateButtons()
		{
			this.bRemove.Enabled = (this.fileList.ListView.SelectedItems.Count > 0);
			this.bOk.Enabled = (this.fileList.ListView.Items.Count > 0);
		}
		
		void PickerItemSelectionChange(object sender, EventArgs e)
		{
			this.bAdd.Enabled = (this.picker.SelectionList.Length > 0);
		}
		
		void FileListItemSelectionChange(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			UpdateButtons();
		}
		
		/// <summary>
		/// The pickers mark folders with a trailing slash.
		/// </summary>
		void BAddClick(object sender, EventArgs e)
		{
			foreach (string item in this.picker.SelectionList) {
				// A trailing separator marks a folder without touching the disk; otherwise
				// Utils.DirectoryExists decides, so a folder path with no slash still goes in as a
				// folder.
				if (item.EndsWith("\\") || item.EndsWith("/") || Utils.DirectoryExists(item))
					this.fileList.AddFolder(item);
				else
					this.fileList.AddFile(item);
			}
		}
		
		void BRemoveClick(object sender, EventArgs e)
		{
			this.fileList.RemoveSelected();
			UpdateButtons();
		}
		
		/// <summary>
		/// A cancelled name prompt leaves the dialog open.
		/// </summary>
		void BOkClick(object sender, EventArgs e)
		{
			// An empty ArchiveName means the window has no archive open, so the user names a new
			// one.
			string archive = main.ArchiveName;
			if (archive == "") {
				string[] types;
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Title = Translator._("New archive");
				dialog.Filter = Cakdir3.OpenFilter(out types);
				// The last filter chosen is preselected, and it is stored back only after OK, so a
				// cancelled prompt keeps the earlier choice.
				dialog.FilterIndex = CoreFormQZL.form.DefaultNewArchiveExtension;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				CoreFormQZL.form.DefaultNewArchiveExtension = dialog.FilterIndex;
				archive = dialog.FileName;
			}
			
			CakdirWorkItem item = new CakdirWorkItem(new Cakdir3(archive), WorkAction.waAdd);
			// The list's paths go in together with its relative base folder.
			item.AddFiles = this.fileList.FullList();
			item.AddBaseFolder = this.fileList.DefRelativePath();
			item.OnFinished = new EventHandler(this.AddFinished);
			CoreFormQZL.form.CTQ.Enqueue(item);
			
			// For a dialog shown with ShowDialog this closes it; the queued job runs later, on its
			// own.
			this.DialogResult = DialogResult.OK;
		}
		
		/// <summary>
		/// Raised on the worker thread; the window relists on the UI thread.
		/// </summary>
		void AddFinished(object sender, EventArgs e)
		{
			CakdirWorkItem item = (CakdirWorkItem)sender;
			// MessageBox and main.Open touch the UI, so the work is marshalled through the core
			// form, which outlives this dialog.
			CoreFormQZL.form.BeginInvoke(new MethodInvoker(delegate {
				// On error the archive is not relisted; on success it is reopened only if the
				// owning window still exists.
				if (item.Error != null)
					MessageBox.Show(item.Error.Message, Utils.ExtractFileName(item.ArchiveName), MessageBoxButtons.OK, MessageBoxIcon.Error);
				else if (!main.IsDisposed)
					main.Open(item.ArchiveName, "");
			}));
		}
		
		void Add_scLoad(object sender, EventArgs e)
		{
			// Restores the size and position that Add_scFormClosed saved under "Add".
			CoreFormQZL.form.ReadFormBounds(this, "Add");
		}
		
		void Add_scFormClosed(object sender, FormClosedEventArgs e)
		{
			CoreFormQZL.form.WriteFormBounds(this, "Add");
		}
		
		#region Windows Forms Designer generated code
		private System.Windows.Forms.SplitContainer splitContainer;
		/// <summary>
		/// The concrete picker type is chosen in InitializeComponent by Windows version.
		/// </summary>
		private qzLite.Controls.FilePickerAbstract picker;
		private qzLite.Controls.FileList fileList;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.Panel BottomRightPanel;
		private System.Windows.Forms.Button bAdd;
		private System.Windows.Forms.Button bRemove;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			// Windows 9x has no shell explorer controls, so its picker lists folders itself.
			if (Win32.isXPUp())
				this.picker = new qzLite.Controls.FilePicker();
			else
				this.picker = new qzLite.Controls.FilePicker9x();
			this.fileList = new qzLite.Controls.FileList();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.BottomRightPanel = new System.Windows.Forms.Panel();
			this.bAdd = new System.Windows.Forms.Button();
			this.bRemove = new System.Windows.Forms.Button();
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			this.BottomRightPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.picker);
			this.splitContainer.Panel2.Controls.Add(this.fileList);
			this.splitContainer.Size = new System.Drawing.Size(584, 326);
			this.splitContainer.SplitterDistance = 260;
			this.splitContainer.TabIndex = 0;
			// 
			// picker
			// 
			this.picker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picker.Location = new System.Drawing.Point(0, 0);
			this.picker.Name = "picker";
			this.picker.Size = new System.Drawing.Size(260, 326);
			this.picker.TabIndex = 0;
			// 
			// fileList
			// 
			this.fileList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileList.Location = new System.Drawing.Point(0, 0);
			this.fileList.Name = "fileList";
			this.fileList.Size = new System.Drawing.Size(320, 326);
			this.fileList.TabIndex = 0;
			// 
			// BottomPanel
			// 
			this.BottomPanel.Controls.Add(this.bAdd);
			this.BottomPanel.Controls.Add(this.bRemove);
			this.BottomPanel.Controls.Add(this.BottomRightPanel);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPanel.Location = new System.Drawing.Point(0, 326);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(584, 36);
			this.BottomPanel.TabIndex = 1;
			// 
			// bAdd
			// 
			this.bAdd.Enabled = false;
			this.bAdd.Location = new System.Drawing.Point(5, 6);
			this.bAdd.Name = "bAdd";
			this.bAdd.Size = new System.Drawing.Size(85, 25);
			this.bAdd.TabIndex = 0;
			this.bAdd.Text = "&Add >>";
			this.bAdd.UseVisualStyleBackColor = true;
			this.bAdd.Click += new System.EventHandler(this.BAddClick);
			// 
			// bRemove
			// 
			this.bRemove.Enabled = false;
			this.bRemove.Location = new System.Drawing.Point(96, 6);
			this.bRemove.Name = "bRemove";
			this.bRemove.Size = new System.Drawing.Size(85, 25);
			this.bRemove.TabIndex = 1;
			this.bRemove.Text = "&Remove";
			this.bRemove.UseVisualStyleBackColor = true;
			this.bRemove.Click += new System.EventHandler(this.BRemoveClick);
			// 
			// BottomRightPanel
			// 
			this.BottomRightPanel.Controls.Add(this.bCancel);
			this.BottomRightPanel.Controls.Add(this.bOk);
			this.BottomRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.BottomRightPanel.Location = new System.Drawing.Point(395, 0);
			this.BottomRightPanel.Name = "BottomRightPanel";
			this.BottomRightPanel.Size = new System.Drawing.Size(189, 36);
			this.BottomRightPanel.TabIndex = 2;
			// 
			// bOk
			// 
			this.bOk.Enabled = false;
			this.bOk.Location = new System.Drawing.Point(5, 6);
			this.bOk.Name = "bOk";
			this.bOk.Size = new System.Drawing.Size(85, 25);
			this.bOk.TabIndex = 0;
			this.bOk.Text = "OK";
			this.bOk.UseVisualStyleBackColor = true;
			this.bOk.Click += new System.EventHandler(this.BOkClick);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(96, 6);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(85, 25);
			this.bCancel.TabIndex = 1;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// Add_sc
			// 
			this.AcceptButton = this.bOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(584, 362);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.BottomPanel);
			this.MinimizeBox = false;
			this.Name = "Add_sc";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add";
			this.Load += new System.EventHandler(this.Add_scLoad);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Add_scFormClosed);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.BottomPanel.ResumeLayout(false);
			this.BottomRightPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
