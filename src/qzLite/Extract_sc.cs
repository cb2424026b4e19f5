using System;
using System.Windows.Forms;
using Cake3;
using Cake3.Queue;
using qzLite.Components;
using qzLite.Controls;

namespace qzLite
{
	/// <summary>
	/// Extract dialog: hosts an ExtractPanel and, on OK, queues the extract job on the host's
	/// queue. The panel's after-extract choices are taken at OK time and carried out when the job
	/// is done.
	/// </summary>
	public class Extract_sc : Form
	{
		string archiveName;
		string[] selected;
		bool openFolder;
		bool runInstall;
		bool extractArchiveinArchive;
		
		public Extract_sc(string archiveName, string[] selected)
		{
			InitializeComponent();
			
			this.archiveName = archiveName;
			this.selected = selected;
			// Read by the panel on Load: %archive% resolves to the archive's folder, and mode 1
			// (Only Selected) is preset when entries are selected.
			this.extractPanel.ArchiveName = archiveName;
			this.extractPanel.ArchivePath = Utils.ExtractFilePath(archiveName);
			this.extractPanel.ExtractMode = (selected.Length > 0) ? 1 : 0;
			this.Text = String.Format("{0} - {1}", Translator._("Extract"), Utils.ExtractFileName(archiveName));
			
			qzUtils.AdjustFontSize(this);
			
			if (Translator.inifile != null)
			{
				Translator.TranslateForm(this);
			}
		}
		
		void Extract_scLoad(object sender, EventArgs e)
		{
			CoreFormQZL.form.ReadFormBounds(this, "Extract");
		}
		
		void Extract_scFormClosed(object sender, FormClosedEventArgs e)
		{
			CoreFormQZL.form.WriteFormBounds(this, "Extract");
		}
		
		/// <summary>
		/// Called once ShowDialog has returned OK, so after the panel's BExtractClick (Mono closes
		/// the dialog before the button's Click handlers run): the destination has its
		/// placeholders resolved and the recent list is updated.
		/// </summary>
		public void QueueJob()
		{
			openFolder = extractPanel.OpenFolder;
			runInstall = extractPanel.RunInstall;
			extractArchiveinArchive = extractPanel.ExtractArchiveinArchive;
			QueueExtract(archiveName, extractPanel.ExtractOptions, selected, false);
		}
		
		/// <summary>
		/// The Cakdir3 is made on the UI thread, so its overwrite prompts are shown there.
		/// </summary>
		void QueueExtract(string archive, ExtractOptions options, string[] items, bool nested)
		{
			CakdirWorkItem item = new CakdirWorkItem(new Cakdir3(archive), WorkAction.waExtract);
			item.ExtractOptions = options;
			item.Selected = items;
			// Raised on the worker thread; the rest is done on the UI thread.
			item.OnFinished = delegate {
				CoreFormQZL.form.BeginInvoke(new MethodInvoker(delegate { ExtractFinished(item, nested); }));
			};
			CoreFormQZL.form.CTQ.Enqueue(item);
		}
		
		/// <summary>
		/// After-extract choices apply to the dialog's own job only; archives extracted from it
		/// are extracted once, without them.
		/// </summary>
		void ExtractFinished(CakdirWorkItem item, bool nested)
		{
			if (item.Error != null) {
				MessageBox.Show(item.Error.Message, Utils.ExtractFileName(item.ArchiveName), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (nested)
				return;
			
			if (openFolder)
				Utils.Run(item.ExtractOptions.extractFolder, "");
			
			if (runInstall) {
				string setup = item.Extracted.Find(delegate(string f) { return Utils.ExtractFileName(f).ToLower() == "setup.exe"; });
				if (setup == null)
					setup = item.Extracted.Find(delegate(string f) { return Utils.ExtractFileName(f).ToLower() == "install.exe"; });
				if (setup != null)
					Utils.Run(setup, "");
			}
			
			if (extractArchiveinArchive) {
				foreach (string file in item.Extracted) {
					if (Utils.ExtractFileExt(file).ToLower() != ".zip")
						continue;
					// A new ExtractOptions extracts into the folder holding the archive.
					ExtractOptions options = new ExtractOptions(file);
					options.extractOverwrite = item.ExtractOptions.extractOverwrite;
					options.allowFolder = item.ExtractOptions.allowFolder;
					options.dialogless = true;
					options.extractItem = new string[]{"*"};
					QueueExtract(file, options, null, true);
				}
			}
		}
		
		#region Windows Forms Designer generated code
		private qzLite.Controls.ExtractPanel extractPanel;
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.extractPanel = new qzLite.Controls.ExtractPanel();
			this.SuspendLayout();
			// 
			// extractPanel
			// 
			this.extractPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extractPanel.Location = new System.Drawing.Point(0, 0);
			this.extractPanel.Name = "extractPanel";
			this.extractPanel.Size = new System.Drawing.Size(484, 362);
			this.extractPanel.TabIndex = 0;
			// 
			// Extract_sc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 362);
			this.Controls.Add(this.extractPanel);
			this.MinimizeBox = false;
			this.Name = "Extract_sc";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Extract";
			this.Load += new System.EventHandler(this.Extract_scLoad);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Extract_scFormClosed);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
