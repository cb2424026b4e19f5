/*
 * Collects the settings for extracting one archive: a destination path combo, an options drop-down
 * menu (profiles, folder names, password, extract mode, overwrite mode, after-extract actions)
 * and, on Windows XP or later, a folder tree. The ExtractOptions property builds a new options
 * object from the current control state, and its setter pushes a loaded object back into the
 * controls. Profiles are written and read as XML through that same property. On load, the combo is
 * filled with the host form's recent paths and then with placeholder tokens. Clicking Extract
 * expands those tokens and moves the path to the front of the host form's recent list, which is
 * capped at ten.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;   
using Cake3;
using ExplorerControls;
using qzLite.Components;

namespace qzLite.Controls
{
	///<Summary>Archive extract panel object.</Summary>
	public class ExtractPanel : UserControl
	{
		#region ArchiveInfomations
		/// Current Archive Path
		string archivePath;
		/// <summary>
		/// Substituted for the %archive% token when the destination text is expanded.
		/// </summary>
		public string ArchivePath {
			get {
				return archivePath;
			}
			set {
				archivePath = value;
			}
		}
		/// Current Archive Name
		string archiveName;
		/// <summary>
		/// Passed to the ExtractOptions constructor and shown by the password dialog.
		/// </summary>
		public string ArchiveName {
			get {
				return archiveName;
			}
			set {
				archiveName = value;
			}
		}
		/// Current Password
		string password;
		
		/// <summary>Gets/Set ExtractOptions.</summary>
		public ExtractOptions ExtractOptions {
			get {
				// Builds a new snapshot on every read, so changes made to the returned object do
				// not reach the panel unless it is assigned back. ExtractArchiveinArchive,
				// OpenFolder, RunInstall and ExtractMode are not carried in it, and dialogless is
				// always true.
				ExtractOptions ExtOpt = new ExtractOptions(archiveName);	
				ExtOpt.extractFolder = ExtractPath;
				ExtOpt.extractOverwrite = OverwriteMode;
				ExtOpt.allowFolder = UseFolderNames;
				ExtOpt.dialogless = true;   //dlg-lessMode
				ExtOpt.extractItem = Filter;
				ExtOpt.password = Password;
				return ExtOpt;
			}
			set {
				// Pushes values into the controls. Once Load has attached the mode handler, a
				// filter list that moves the mode to index 2 makes that handler prompt for the
				// filter text, with the joined list as the default.
				ExtractPath = value.extractFolder;
				OverwriteMode = value.extractOverwrite;
				UseFolderNames = value.allowFolder;
				Filter = value.extractItem;
				Password = value.password;
			}
		}
		#endregion
		
		#region PannelInfo
		/// <summary>gets Current extract path.</summary>
		public string ExtractPath
		{
			// Returns the raw combo text, so tokens such as %desktop% stay unexpanded unless
			// BExtractClick has already replaced them.
			get { return cbExtractTo.Text; }
			set { cbExtractTo.Text = value; }
			
		}
		/// <summary>Allow folder names</summary>
		public bool UseFolderNames {
			get { return opt_usefoldernames.Checked; }
			set { opt_usefoldernames.Checked = value;}
		}
		/// <summary>Extract archives found inside the archive</summary>
		public bool ExtractArchiveinArchive {
			get { return opt_ExtractARCinARC.Checked; }
			set { opt_ExtractARCinARC.Checked = value;}
		}
		/// <summary>Gets/Set extract type(all items/selected items/extract by filter)</summary>
		public string[] Filter {
			get {
				// Maps the mode combo to a pattern list: index 0 gives {"*"}, index 1 gives null
				// (selected items only), and index 2 splits the stored filter on commas. For
				// example, "*.txt, *.gif" gives {"*.txt", " *.gif"}, with the space kept. No
				// selection (-1) falls back to {"*"}.
				switch(opt_ExtractMode.SelectedIndex) {
					case 0: return new string[]{"*"};
					case 1: {
						return null;
					}
					case 2: {
						return filter.Split(new char[]{','});
					}
					default: return new string[]{"*"};
				}
			}
			set {
				// A null value selects index 1, and a single "*" selects index 0. Any other list
				// is joined with commas, so {"*.txt","*.gif"} becomes "*.txt,*.gif" and index 2 is
				// selected. An empty array leaves the filter as "".
				if (value == null) {
					opt_ExtractMode.SelectedIndex = 1;
				} else if (value.Length == 1 && value[0]=="*") {
					opt_ExtractMode.SelectedIndex = 0;
				} else {
					filter = "";
					foreach(string ext in value) {
						if (filter == "") {
							filter = ext;
						} else {
							filter = filter + "," + ext;
						}
					}
					opt_ExtractMode.SelectedIndex = 2;
				}
			}
		}
		/// <summary>Gets/Set password</summary>
		public string Password {
			// Internally "no password" is null, but callers always see "" instead. The setter maps
			// "" back to null and keeps the Password check mark in step.
			get {
				if (password == null)
					return "";
				return password;
			}
			set {
				if (value == "")		 password = null;
				else 					 password = value;
				lbl_password.Checked = (password != null);
			}
		}
		/// <summary>gets/sets open folder</summary>
		public bool OpenFolder {
			get { return opt_OpenFolder.Checked; }
			set { opt_OpenFolder.Checked = value; }
		}
		/// <summary>gets/sets run install (if installer)</summary>
		public bool RunInstall {
			get { return opt_RunInstall.Checked; }
			set { opt_RunInstall.Checked = value; }
		}
		/// <summary>
		/// Applied to the mode combo once, during Load. It is not updated when the user changes the
		/// mode afterwards.
		/// </summary>
		int extractMode;
		public int ExtractMode {
			get {			
				return extractMode;
			} set {
				extractMode = value;
			}
		}
		#endregion
		#region ControlsProperties
		
		///<Summary>Gets extract to combo.(ReadOnly)</Summary>
		public ComboBox ExtractToCombo {
			get {
				return cbExtractTo;
			}
		}
		///<Summary>Gets/Sets overwrite mode.</Summary>
		public ExtractOptions.overwriteMode OverwriteMode {
			get {
				// The indexes follow the combo's item order: Ask, Always, Never, Rename old file,
				// Compare date time. An unselected combo reads as OverwriteAsk, and the setter
				// leaves the selection unchanged for any other enum value.
				switch(opt_OverwriteMode.SelectedIndex) {
					case 0: return ExtractOptions.overwriteMode.OverwriteAsk; 	
					case 1: return ExtractOptions.overwriteMode.OverwriteAlwayOverwrite; 
					case 2: return ExtractOptions.overwriteMode.OverwriteSkip; 
					case 3: return ExtractOptions.overwriteMode.OverwriteRename; 
					case 4: return ExtractOptions.overwriteMode.OverwriteCompare; 
					default: return ExtractOptions.overwriteMode.OverwriteAsk;
				}
			}
			set {
				switch(value) {
					case ExtractOptions.overwriteMode.OverwriteAsk :
						opt_OverwriteMode.SelectedIndex = 0;
						break;
					case ExtractOptions.overwriteMode.OverwriteAlwayOverwrite:
						opt_OverwriteMode.SelectedIndex = 1;
						break;
					case ExtractOptions.overwriteMode.OverwriteSkip:
						opt_OverwriteMode.SelectedIndex = 2;
						break;
					case ExtractOptions.overwriteMode.OverwriteRename:
						opt_OverwriteMode.SelectedIndex = 3;
						break;
					case ExtractOptions.overwriteMode.OverwriteCompare:
						opt_OverwriteMode.SelectedIndex = 4;
						break;
				}
			}
		}

		#endregion
		
		#region DirTreeView
		/// <summary>
		/// Before XP this returns early and leaves DirTreeView null, which is why BUpdateClick
		/// checks for null. The tree fills TopBottomPanel, starts at My Computer, and sends node
		/// selections to DirTreeViewExpTreeNodeSelected.
		/// </summary>
		void InitializeDirTreeView()
		{
			// Only Windows XP or above
			if (! Win32.isXPUp())
				return;
			
			DirTreeView = new ExpTree();
			this.TopBottomPanel.Controls.Add(this.DirTreeView);
			
			this.DirTreeView.AllowDrop = true;
			this.DirTreeView.AllowFolderRename = false;
			this.DirTreeView.Cursor = System.Windows.Forms.Cursors.Default;
			this.DirTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DirTreeView.Location = new System.Drawing.Point(0, 0);
			this.DirTreeView.Name = "DirTreeView";
			this.DirTreeView.ShowRootLines = false;
			this.DirTreeView.Size = new System.Drawing.Size(477, 165);
			this.DirTreeView.StartUpDirectory = ExpTree.StartDir.MyComputer;
			this.DirTreeView.TabIndex = 13;
			this.DirTreeView.ExpTreeNodeSelected += this.DirTreeViewExpTreeNodeSelected;
		}	
		#endregion
		/// <summary>
		/// Comma-joined pattern text shared by the Filter property, the mode handler and the third
		/// mode item's caption.
		/// </summary>
		string filter = "*";
		
		ExplorerControls.ExpTree DirTreeView;

		/// <summary>
		/// InitializeComponent must run first, because the tree is added to TopBottomPanel, which
		/// it creates.
		/// </summary>
		public ExtractPanel()
		{
			InitializeComponent();
			InitializeDirTreeView();
		}
		/// <summary>
		/// Inserts Path when path in some tree view are chenged.
		/// </summary>
		public void TreeViewPathChanged(object sender, string NewPath)
		{
			// Setting the text raises CbExtractToTextChanged, which updates the tooltip and the
			// Extract button.
			cbExtractTo.Text = Utils.AppendSlash(NewPath);
		}

		#region EventHandlers
		void ExtractPanelLoad(object sender, EventArgs e)
		{
			// Needs the panel to be hosted on a form by the time Load runs, since ParentForm is
			// dereferenced here.
			this.ParentForm.CancelButton = bCancel;
			this.ParentForm.AcceptButton = bExtract;
			
			// These defaults are set before the mode handler is attached at the end of Load, so
			// setup never opens the filter prompt. The same applies when extractMode is 2.
			opt_ExtractMode.SelectedIndex = 0;
			opt_OverwriteMode.SelectedIndex = 0;
			
			// Recent paths are added before the tokens, so index 0 below is the most recent path,
			// or "%archive%" when there is no host form or the list is empty.
			if (CoreFormQZL.form != null) {
				foreach(string mru in CoreFormQZL.form.ExtractMRUList) {
					cbExtractTo.Items.Add(mru);
				}
			}
			
			cbExtractTo.Items.Add( "%archive%" );
			cbExtractTo.Items.Add( "%desktop%" );
			cbExtractTo.Items.Add( "%mydocuments%" );
			cbExtractTo.Items.Add( "%programs%" );
			cbExtractTo.Items.Add( "%temp%" );
			
			LoadProfiles();
			
			opt_ExtractMode.SelectedIndex = extractMode;
			// Selecting an item sets the text, which raises TextChanged and enables the Extract
			// button.
			cbExtractTo.SelectedIndex = 0;
			opt_ExtractMode.SelectedIndexChanged += Opt_ExtractModeSelectedIndexChanged;
		}
		void BUpdateClick(object sender, EventArgs e)
		{
			// Expands tokens in a local copy only, leaving the combo text as typed. For example,
			// "%desktop%\out" becomes the desktop path followed by "\out". The tree is expanded
			// only if that folder exists, and errors from the tree are ignored.
			string _text = cbExtractTo.Text;
			
			_text = _text.Replace("%archive%", archivePath);
			_text = _text.Replace("%desktop%", Utils.GetDesktopPath());
			_text = _text.Replace("%mydocuments%", Utils.GetMydocuPath());
			_text = _text.Replace("%programs%", Utils.GetProgramPath());
			_text = _text.Replace("%temp%", Utils.GetTempPath());
			
			if (Utils.DirectoryExists(_text)) {
				try {
					if (DirTreeView != null)
						DirTreeView.ExpandANode( new CShItem(_text));
				} catch(Exception) {}
			}
		}
		/// <summary>
		/// Select Folder by TreeView
		/// </summary>
		void DirTreeViewExpTreeNodeSelected(string SelPath, CShItem Item)
		{
		   	// Only paths that exist as directories are copied into the combo.
		   	if (Utils.DirectoryExists(SelPath)) {
		   		cbExtractTo.Text = SelPath;
		   	}
		}
		void Rdo_ExtractWhatClick(object sender, EventArgs e)
		{
			DropDownMenu.ShowDropDown();
		}
		void Opt_ExtractModeSelectedIndexChanged(object sender, EventArgs e)
		{
			// The Enabled flag serves as a guard, so the prompt and caption update are not re-run
			// while this handler is still changing the combo and the menu.
			if (opt_ExtractMode.Enabled) {
				opt_ExtractMode.Enabled = false;
				if (opt_ExtractMode.SelectedIndex == 2) {
					filter = InputBox.Show( Translator._("Please enter filter (e.g. *.txt, *.gif)"), "Extract", filter);
				}
				// A null result from the input box resets the filter to "*".
				if (filter == null)
					filter = "*";
					
				// For example, the filter "*.txt,*.gif" gives the caption "Match Filter
				// (*.txt,*.gif)" after translation.
				opt_ExtractMode.Items[2] = String.Format(Translator._("Match Filter ({0})"), filter);
				
				DropDownMenu.ShowDropDown();
				
				opt_ExtractMode.Enabled = true;
			}
		}
		/// <summary>
		/// Toggles the password: when unchecked it asks for one, and when checked it clears it.
		/// This writes the field directly, bypassing the Password setter, so the check mark depends
		/// only on whether the result is null.
		/// </summary>
		void Opt_passwordClick(object sender, EventArgs e)
		{
			if (!lbl_password.Checked) {
				password = Password_sc.ShowDialog(ArchiveName, "", false);
			} else {
				password = null;
			}
			lbl_password.Checked = (password != null);
			DropDownMenu.ShowDropDown();
		}

		void BExtractClick(object sender, EventArgs e)
		{
			// The text is captured before expansion, so the recent list stores the token form (for
			// example "%desktop%\out") while the combo shows the expanded path.
			string _text = cbExtractTo.Text;
			// Preprocc
			/* Destination path replacement strings  */ 
			if (cbExtractTo.Text.IndexOf("%") != -1) {
				cbExtractTo.Text = cbExtractTo.Text.Replace("%archive%", archivePath);
				cbExtractTo.Text = cbExtractTo.Text.Replace("%desktop%", Utils.GetDesktopPath());
				cbExtractTo.Text = cbExtractTo.Text.Replace("%mydocuments%", Utils.GetMydocuPath());
				cbExtractTo.Text = cbExtractTo.Text.Replace("%programs%", Utils.GetProgramPath());
				cbExtractTo.Text = cbExtractTo.Text.Replace("%temp%", Utils.GetTempPath());
				
				// When the typed text ends in "%", only the recent-list update is skipped. The
				// button's DialogResult still applies.
				if (_text.EndsWith("%")) return;
			}
			//Main
			// As in Load, the recent list is left alone when no host form is there.
			if (CoreFormQZL.form == null) return;
			
			ArrayList _MRU = CoreFormQZL.form.ExtractMRUList;
			
			// Removing the entry before inserting it keeps the list free of duplicates and puts
			// this path first. With ten entries and a new path, the count reaches 11 and the
			// oldest entry is dropped.
			if ( _MRU.IndexOf( _text ) != -1) 
				_MRU.Remove( _text );
			
			_MRU.Insert( 0, _text );
			
			while ( _MRU.Count > 10 )
				_MRU.RemoveAt( _MRU.Count-1 );
			
			// The list is assigned back so that the host form's property setter runs with the
			// updated list.
			CoreFormQZL.form.ExtractMRUList = _MRU;
		}
		void TopTopPanelSizeChanged(object sender, EventArgs e)
		{
			// Fills the space left in the top strip. With the designer sizes this gives 477 - 45 -
			// 56 - 47 - 10 = 319 pixels.
			cbExtractTo.Width = TopTopPanel.Width - toolStrip1.Width - lbl_Extractto.Width - TopTopRightPanel.Width - 10;
			bUpdate.Left = cbExtractTo.Right;
		}
		void CbExtractToTextChanged(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(cbExtractTo,cbExtractTo.Text);
			// Extract stays disabled while the destination is empty.
			bExtract.Enabled = (cbExtractTo.Text != "");
		}
		void CbExtractToKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				this.ParentForm.Close();
		}
		#region Profiles load/save

		/// <summary>
		/// Clears and rebuilds both the profile combo and the delete submenu from the *.xml files,
		/// so repeated calls do not duplicate entries. Each name is the file name without its
		/// extension, which delprofileClick relies on to rebuild the path.
		/// </summary>
		void LoadProfiles()
		{
			opt_Profiles.Items.Clear();
			opt_delprofile.DropDownItems.Clear();
			
			string path = Utils.GetAppdataPath() + "qzLite3\\Profiles\\Extract\\";

			List<string> _infList = Utils.PollFileList(path + "*.xml", false);
			
			foreach (string _path in _infList) {
				string name = Utils.ExtractFileName(Utils.RemoveFileExt(_path));
				opt_Profiles.Items.Add(name);
					opt_delprofile.DropDownItems.Add(name, null, delprofileClick);
			}		
		}
		/// <summary>
		/// Writes the same name list, read from the folder, to profiles.ini as ASCII under section
		/// Profiles, key Extract, then calls UpdateFile.
		/// </summary>
		void SaveProfiles()
		{	
			QzIniFiles ini_list = new QzIniFiles(Utils.GetAppdataPath() + "qzLite3\\profiles.ini", Encoding.ASCII);
			
			string _path = Utils.GetAppdataPath() + "qzLite3\\Profiles\\Extract\\";
			
			List<string> _infList = Utils.PollFileList(_path + "*.xml", false);

			ArrayList _list = new ArrayList();

			foreach (string path in _infList) {
				_list.Add(Utils.ExtractFileName(Utils.RemoveFileExt(path)));
			}
			
			ini_list.WriteStringList("Profiles","Extract", _list);
			ini_list.UpdateFile();
		}
		
		void delprofileClick(object sender, EventArgs e)
		{
			string _path = Utils.GetAppdataPath() + "qzLite3\\Profiles\\Extract\\";
			string path = _path + ((ToolStripMenuItem)sender).Text + ".xml";
			Utils.RemoveFile(path);
			// The file is deleted first, so the reload and the ini rewrite both see the shortened
			// list.
			LoadProfiles();
			SaveProfiles();	
		}
		void Opt_newprofileClick(object sender, EventArgs e)
		{
			string _path = Utils.GetAppdataPath() + "qzLite3\\Profiles\\Extract\\";
			Utils.MakeDirectory( _path );
			
			string new_profile = InputBox.Show( Translator._("Please enter profile name:"), this.ParentForm.Text, "NewProfile" );
			// The first ExtractOptions is the type's static method and the second is this panel's
			// snapshot property. If the input box returns null, nothing is saved, but the lists
			// are still reloaded.
			if (new_profile != null) ExtractOptions.ToXml(ExtractOptions, _path + new_profile + ".xml");
			LoadProfiles();
			SaveProfiles();
		}
		void Opt_ProfilesSelectedIndexChanged(object sender, EventArgs e)
		{
			string _path = Utils.GetAppdataPath() + "qzLite3\\Profiles\\Extract\\";
			// Loads the XML and routes it through the ExtractOptions setter. A profile with a
			// pattern list will therefore open the filter prompt.
			ExtractOptions = ExtractOptions.FromXml(_path + opt_Profiles.Text + ".xml");
		}
		#endregion

		void Lbl_passwordClick(object sender, EventArgs e)
		{
		
		}
		#endregion
		
		#region Windows Forms Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem opt_RunInstall;
		private System.Windows.Forms.ToolStripMenuItem opt_OpenFolder;
		private System.Windows.Forms.ToolStripMenuItem lbl_afterextract;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripComboBox opt_OverwriteMode;
		private System.Windows.Forms.ToolStripMenuItem lbl_OverwriteMode;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripComboBox opt_ExtractMode;
		private System.Windows.Forms.ToolStripMenuItem lbl_ExtractWhat;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem lbl_password;
		private System.Windows.Forms.ToolStripMenuItem opt_ExtractARCinARC;
		private System.Windows.Forms.ToolStripMenuItem opt_usefoldernames;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripComboBox opt_Profiles;
		private System.Windows.Forms.ToolStripMenuItem opt_delprofile;
		private System.Windows.Forms.ToolStripMenuItem opt_newprofile;
		private System.Windows.Forms.ToolStripMenuItem lbl_Profiles;
		private System.Windows.Forms.ToolStripDropDownButton DropDownMenu;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.Panel TopTopRightPanel;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lbl_Extractto;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel TopTopPanel;
		private System.Windows.Forms.Panel TopBottomPanel;
		private System.Windows.Forms.Panel TopPanel;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.Button bExtract;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.ComboBox cbExtractTo;
		private System.Windows.Forms.Button bUpdate;
		private System.Windows.Forms.GroupBox gExtract;
		
		/// <summary>
		/// Disposes the components container, which owns toolTip1.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The item order of opt_ExtractMode and opt_OverwriteMode must match the index switches in
		/// Filter and OverwriteMode. bExtract starts disabled, and the two buttons carry the OK and
		/// Cancel dialog results for the host form.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractPanel));
			this.gExtract = new System.Windows.Forms.GroupBox();
			this.TopPanel = new System.Windows.Forms.Panel();
			this.TopBottomPanel = new System.Windows.Forms.Panel();
			this.TopTopPanel = new System.Windows.Forms.Panel();
			this.TopTopRightPanel = new System.Windows.Forms.Panel();
			this.bUpdate = new System.Windows.Forms.Button();
			this.cbExtractTo = new System.Windows.Forms.ComboBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.DropDownMenu = new System.Windows.Forms.ToolStripDropDownButton();
			this.lbl_Profiles = new System.Windows.Forms.ToolStripMenuItem();
			this.opt_newprofile = new System.Windows.Forms.ToolStripMenuItem();
			this.opt_delprofile = new System.Windows.Forms.ToolStripMenuItem();
			this.opt_Profiles = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.opt_usefoldernames = new System.Windows.Forms.ToolStripMenuItem();
			this.opt_ExtractARCinARC = new System.Windows.Forms.ToolStripMenuItem();
			this.lbl_password = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.lbl_ExtractWhat = new System.Windows.Forms.ToolStripMenuItem();
			this.opt_ExtractMode = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.lbl_OverwriteMode = new System.Windows.Forms.ToolStripMenuItem();
			this.opt_OverwriteMode = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.lbl_afterextract = new System.Windows.Forms.ToolStripMenuItem();
			this.opt_OpenFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.opt_RunInstall = new System.Windows.Forms.ToolStripMenuItem();
			this.lbl_Extractto = new System.Windows.Forms.Label();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.bCancel = new System.Windows.Forms.Button();
			this.bExtract = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.gExtract.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.TopTopPanel.SuspendLayout();
			this.TopTopRightPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gExtract
			// 
			this.gExtract.Controls.Add(this.TopPanel);
			this.gExtract.Controls.Add(this.BottomPanel);
			this.gExtract.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gExtract.Location = new System.Drawing.Point(0, 0);
			this.gExtract.Name = "gExtract";
			this.gExtract.Size = new System.Drawing.Size(483, 248);
			this.gExtract.TabIndex = 1;
			this.gExtract.TabStop = false;
			this.gExtract.Text = "Extract";
			// 
			// TopPanel
			// 
			this.TopPanel.Controls.Add(this.TopBottomPanel);
			this.TopPanel.Controls.Add(this.TopTopPanel);
			this.TopPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopPanel.Location = new System.Drawing.Point(3, 18);
			this.TopPanel.Name = "TopPanel";
			this.TopPanel.Size = new System.Drawing.Size(477, 191);
			this.TopPanel.TabIndex = 16;
			// 
			// TopBottomPanel
			// 
			this.TopBottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopBottomPanel.Location = new System.Drawing.Point(0, 26);
			this.TopBottomPanel.Name = "TopBottomPanel";
			this.TopBottomPanel.Size = new System.Drawing.Size(477, 165);
			this.TopBottomPanel.TabIndex = 17;
			// 
			// TopTopPanel
			// 
			this.TopTopPanel.Controls.Add(this.TopTopRightPanel);
			this.TopTopPanel.Controls.Add(this.cbExtractTo);
			this.TopTopPanel.Controls.Add(this.panel2);
			this.TopTopPanel.Controls.Add(this.lbl_Extractto);
			this.TopTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopTopPanel.Location = new System.Drawing.Point(0, 0);
			this.TopTopPanel.Name = "TopTopPanel";
			this.TopTopPanel.Size = new System.Drawing.Size(477, 26);
			this.TopTopPanel.TabIndex = 14;
			this.TopTopPanel.SizeChanged += new System.EventHandler(this.TopTopPanelSizeChanged);
			// 
			// TopTopRightPanel
			// 
			this.TopTopRightPanel.Controls.Add(this.bUpdate);
			this.TopTopRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.TopTopRightPanel.Location = new System.Drawing.Point(385, 0);
			this.TopTopRightPanel.Name = "TopTopRightPanel";
			this.TopTopRightPanel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 4);
			this.TopTopRightPanel.Size = new System.Drawing.Size(47, 26);
			this.TopTopRightPanel.TabIndex = 18;
			// 
			// bUpdate
			// 
			this.bUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bUpdate.Location = new System.Drawing.Point(2, 0);
			this.bUpdate.Name = "bUpdate";
			this.bUpdate.Size = new System.Drawing.Size(43, 22);
			this.bUpdate.TabIndex = 7;
			this.bUpdate.Text = "->";
			this.bUpdate.UseVisualStyleBackColor = true;
			this.bUpdate.Click += new System.EventHandler(this.BUpdateClick);
			// 
			// cbExtractTo
			// 
			this.cbExtractTo.FormattingEnabled = true;
			this.cbExtractTo.Location = new System.Drawing.Point(65, 0);
			this.cbExtractTo.Name = "cbExtractTo";
			this.cbExtractTo.Size = new System.Drawing.Size(257, 20);
			this.cbExtractTo.TabIndex = 17;
			this.cbExtractTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CbExtractToKeyDown);
			this.cbExtractTo.TextChanged += new System.EventHandler(this.CbExtractToTextChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.toolStrip1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(432, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(45, 26);
			this.panel2.TabIndex = 8;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.DropDownMenu});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip1.Size = new System.Drawing.Size(45, 25);
			this.toolStrip1.TabIndex = 3;
			// 
			// DropDownMenu
			// 
			this.DropDownMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.DropDownMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.lbl_Profiles,
									this.opt_Profiles,
									this.toolStripMenuItem4,
									this.opt_usefoldernames,
									this.opt_ExtractARCinARC,
									this.lbl_password,
									this.toolStripMenuItem1,
									this.lbl_ExtractWhat,
									this.opt_ExtractMode,
									this.toolStripMenuItem2,
									this.lbl_OverwriteMode,
									this.opt_OverwriteMode,
									this.toolStripMenuItem3,
									this.lbl_afterextract});
			this.DropDownMenu.Image = ((System.Drawing.Image)(resources.GetObject("DropDownMenu.Image")));
			this.DropDownMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.DropDownMenu.Name = "DropDownMenu";
			this.DropDownMenu.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.DropDownMenu.Size = new System.Drawing.Size(29, 22);
			this.DropDownMenu.Text = "Config";
			// 
			// lbl_Profiles
			// 
			this.lbl_Profiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.opt_newprofile,
									this.opt_delprofile});
			this.lbl_Profiles.Name = "lbl_Profiles";
			this.lbl_Profiles.Size = new System.Drawing.Size(215, 22);
			this.lbl_Profiles.Text = "Profile";
			// 
			// opt_newprofile
			// 
			this.opt_newprofile.Name = "opt_newprofile";
			this.opt_newprofile.Size = new System.Drawing.Size(152, 22);
			this.opt_newprofile.Text = "New Profile...";
			this.opt_newprofile.Click += new System.EventHandler(this.Opt_newprofileClick);
			// 
			// opt_delprofile
			// 
			this.opt_delprofile.Name = "opt_delprofile";
			this.opt_delprofile.Size = new System.Drawing.Size(152, 22);
			this.opt_delprofile.Text = "Delete Profile";
			// 
			// opt_Profiles
			// 
			this.opt_Profiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.opt_Profiles.Name = "opt_Profiles";
			this.opt_Profiles.Size = new System.Drawing.Size(121, 24);
			this.opt_Profiles.SelectedIndexChanged += new System.EventHandler(this.Opt_ProfilesSelectedIndexChanged);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(212, 6);
			// 
			// opt_usefoldernames
			// 
			this.opt_usefoldernames.Checked = true;
			this.opt_usefoldernames.CheckOnClick = true;
			this.opt_usefoldernames.CheckState = System.Windows.Forms.CheckState.Checked;
			this.opt_usefoldernames.Name = "opt_usefoldernames";
			this.opt_usefoldernames.Size = new System.Drawing.Size(215, 22);
			this.opt_usefoldernames.Text = "Use &Folder names";
			// 
			// opt_ExtractARCinARC
			// 
			this.opt_ExtractARCinARC.CheckOnClick = true;
			this.opt_ExtractARCinARC.Name = "opt_ExtractARCinARC";
			this.opt_ExtractARCinARC.Size = new System.Drawing.Size(215, 22);
			this.opt_ExtractARCinARC.Text = "Extract &Archive in Archive";
			// 
			// lbl_password
			// 
			this.lbl_password.Name = "lbl_password";
			this.lbl_password.Size = new System.Drawing.Size(215, 22);
			this.lbl_password.Text = "Password";
			this.lbl_password.Click += new System.EventHandler(this.Opt_passwordClick);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(212, 6);
			// 
			// lbl_ExtractWhat
			// 
			this.lbl_ExtractWhat.Name = "lbl_ExtractWhat";
			this.lbl_ExtractWhat.Size = new System.Drawing.Size(215, 22);
			this.lbl_ExtractWhat.Text = "Extract";
			// 
			// opt_ExtractMode
			// 
			this.opt_ExtractMode.AutoCompleteCustomSource.AddRange(new string[] {
									"All files",
									"Selected",
									"Filter"});
			this.opt_ExtractMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.opt_ExtractMode.Items.AddRange(new object[] {
									"All files",
									"Only Selected",
									"Match Filter (*)"});
			this.opt_ExtractMode.Name = "opt_ExtractMode";
			this.opt_ExtractMode.Size = new System.Drawing.Size(121, 24);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(212, 6);
			// 
			// lbl_OverwriteMode
			// 
			this.lbl_OverwriteMode.Name = "lbl_OverwriteMode";
			this.lbl_OverwriteMode.Size = new System.Drawing.Size(215, 22);
			this.lbl_OverwriteMode.Text = "Overwrite mode";
			// 
			// opt_OverwriteMode
			// 
			this.opt_OverwriteMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.opt_OverwriteMode.Items.AddRange(new object[] {
									"Ask",
									"Always",
									"Never",
									"Rename old file",
									"Compare date time"});
			this.opt_OverwriteMode.Name = "opt_OverwriteMode";
			this.opt_OverwriteMode.Size = new System.Drawing.Size(121, 24);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(212, 6);
			// 
			// lbl_afterextract
			// 
			this.lbl_afterextract.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.opt_OpenFolder,
									this.opt_RunInstall});
			this.lbl_afterextract.Name = "lbl_afterextract";
			this.lbl_afterextract.Size = new System.Drawing.Size(215, 22);
			this.lbl_afterextract.Text = "&After Extract";
			// 
			// opt_OpenFolder
			// 
			this.opt_OpenFolder.CheckOnClick = true;
			this.opt_OpenFolder.Name = "opt_OpenFolder";
			this.opt_OpenFolder.Size = new System.Drawing.Size(147, 22);
			this.opt_OpenFolder.Text = "Open Folder";
			// 
			// opt_RunInstall
			// 
			this.opt_RunInstall.CheckOnClick = true;
			this.opt_RunInstall.Name = "opt_RunInstall";
			this.opt_RunInstall.Size = new System.Drawing.Size(147, 22);
			this.opt_RunInstall.Text = "Run Install";
			// 
			// lbl_Extractto
			// 
			this.lbl_Extractto.AutoSize = true;
			this.lbl_Extractto.Location = new System.Drawing.Point(3, 3);
			this.lbl_Extractto.Name = "lbl_Extractto";
			this.lbl_Extractto.Size = new System.Drawing.Size(56, 12);
			this.lbl_Extractto.TabIndex = 2;
			this.lbl_Extractto.Text = "E&xtract to :";
			// 
			// BottomPanel
			// 
			this.BottomPanel.Controls.Add(this.panel1);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPanel.Location = new System.Drawing.Point(3, 209);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(477, 36);
			this.BottomPanel.TabIndex = 15;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.bCancel);
			this.panel1.Controls.Add(this.bExtract);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(288, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(189, 36);
			this.panel1.TabIndex = 6;
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(5, 6);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(85, 25);
			this.bCancel.TabIndex = 3;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// bExtract
			// 
			this.bExtract.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bExtract.Enabled = false;
			this.bExtract.Location = new System.Drawing.Point(96, 6);
			this.bExtract.Name = "bExtract";
			this.bExtract.Size = new System.Drawing.Size(85, 25);
			this.bExtract.TabIndex = 2;
			this.bExtract.Text = "Extract";
			this.bExtract.UseVisualStyleBackColor = true;
			this.bExtract.Click += new System.EventHandler(this.BExtractClick);
			// 
			// ExtractPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gExtract);
			this.Name = "ExtractPanel";
			this.Size = new System.Drawing.Size(483, 248);
			this.Load += new System.EventHandler(this.ExtractPanelLoad);
			this.gExtract.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.TopTopPanel.ResumeLayout(false);
			this.TopTopPanel.PerformLayout();
			this.TopTopRightPanel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.BottomPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
