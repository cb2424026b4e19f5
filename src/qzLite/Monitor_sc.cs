using System;
using System.Windows.Forms;
using Cake3;
using Cake3.Queue;
using qzLite.Components;
namespace qzLite
{
	/// <summary>
	/// Lists the queued jobs. Closing it only hides it, so the host can show it again.
	/// </summary>
	public class Monitor_sc : Form
	{
		private System.Windows.Forms.ListView lvQueue;
		private System.Windows.Forms.ColumnHeader chAction;
		private System.Windows.Forms.ColumnHeader chArchive;
		
		private qzLite.StickyWindow sticky;
		
		public Monitor_sc()
		{
			InitializeComponent();
			this.sticky = new qzLite.StickyWindow(this);
			
			this.chAction.Text = Translator._(this.chAction.Text);
			this.chArchive.Text = Translator._(this.chArchive.Text);
			
			qzUtils.AdjustFontSize(this);
			
			if (Translator.inifile != null)
			{
				Translator.TranslateForm(this);
			}
			
			// The handle is needed now: queue changes arrive on the worker thread and are passed
			// to the UI thread through it even while the window has never been shown.
			this.CreateHandle();
			this.UpdateQueue();
			CoreFormQZL.form.CTQ.OnQueueChanged += this.CTQQueueChanged;
		}
		
		public bool StickyWindow
		{
			get { return this.sticky.Enabled; }
			set { this.sticky.Enabled = value; }
		}
		
		/// <summary>
		/// One line per job: the action's name without its two-letter prefix, and the archive.
		/// </summary>
		private void UpdateQueue()
		{
			this.lvQueue.BeginUpdate();
			this.lvQueue.Items.Clear();
			foreach (CakdirWorkItem job in CoreFormQZL.form.CTQ.Queue)
			{
				ListViewItem item = new ListViewItem(job.Action.ToString().Substring(2));
				item.SubItems.Add(job.ArchiveName);
				this.lvQueue.Items.Add(item);
			}
			this.lvQueue.EndUpdate();
		}
		
		void CTQQueueChanged(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler(this.CTQQueueChanged), new object[] { sender, e });
				return;
			}
			this.UpdateQueue();
		}
		
		void Monitor_scFormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
		}
		
		#region InitializeComponent
		private void InitializeComponent()
		{
			this.lvQueue = new System.Windows.Forms.ListView();
			this.chAction = new System.Windows.Forms.ColumnHeader();
			this.chArchive = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvQueue
			// 
			this.lvQueue.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chAction,
			this.chArchive});
			this.lvQueue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvQueue.FullRowSelect = true;
			this.lvQueue.Location = new System.Drawing.Point(0, 0);
			this.lvQueue.Name = "lvQueue";
			this.lvQueue.Size = new System.Drawing.Size(400, 200);
			this.lvQueue.TabIndex = 0;
			this.lvQueue.UseCompatibleStateImageBehavior = false;
			this.lvQueue.View = System.Windows.Forms.View.Details;
			// 
			// chAction
			// 
			this.chAction.Text = "Action";
			this.chAction.Width = 80;
			// 
			// chArchive
			// 
			this.chArchive.Text = "Archive";
			this.chArchive.Width = 300;
			// 
			// Monitor_sc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 200);
			this.Controls.Add(this.lvQueue);
			this.Name = "Monitor_sc";
			this.Text = "Monitor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Monitor_scFormClosing);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
