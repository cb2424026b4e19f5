/*
 * Runs the program's hidden core form: a zero-size, borderless window that owns the tray icon and
 * its menus, the settings file, the list of open archive windows and the queue of archive jobs. On
 * start, Main either forwards the command line to a copy that is already running, through a
 * remoting IPC channel, or runs the core form. The constructor loads settings, recent-file lists
 * and bookmarks from the ini file, and the Load handler applies tray and taskbar modes, runs the
 * command line or opens a window, builds the menus and starts the IPC server. Archive and monitor
 * windows report their closing back here, and CheckMainWindow ends the program once no window,
 * queued job or tray icon remains. Settings are written back to the ini file when the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Diagnostics;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

using System.Windows.Forms;

using Cake3;
using Cake3.Queue;
using qzLite.Components;

namespace qzLite {
    /// <summary>
    /// Carries one tooltip string, fixed by the constructor and read-only afterwards.
    /// </summary>
    public class ToolTipEventArgs : EventArgs {
        private string pTooltip;

        public string ToolTip { get { return pTooltip; } }

        public ToolTipEventArgs(string aTooltip) {
            this.pTooltip = aTooltip;
        }
    }

    /// <summary>
    /// Other windows reach this single instance through the static form field to read settings,
    /// open archive windows and share the recent-file lists.
    /// </summary>
    public class CoreFormQZL : Form {
        private System.ComponentModel.IContainer components;
        private ImageList imageS;
        private ToolStripMenuItem aToolStripMenuItem1;
        private ToolStripMenuItem Bookmarks1;
        private ToolStripMenuItem tempToolStripMenuItem;
        private ToolStripMenuItem Open1;
        private ToolStripMenuItem Settings1;
        private ToolStripMenuItem ExitTray1;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem Monitor1;
        private ToolStripMenuItem Exit1;
        private ToolStripMenuItem aToolStripMenuItem;
        private ToolStripMenuItem Windows1;
        private ContextMenuStrip TrayContextMenu;
        private NotifyIcon TrayIcon;

        #region Public field

        /// <summary>
        /// Assigned both in Main and in the constructor, so it already points at this instance
        /// while the constructor is still running.
        /// </summary>
        public static CoreFormQZL form;
        /// <summary>
        /// Created only on the first call to ShowMonitorWindow and kept afterwards, which is why
        /// the tray, hide and untray methods check it for null.
        /// </summary>
        public static Monitor_sc MonitorForm;

        /// <summary>
        /// Set by Main after construction but before Application.Run, so it is in place when
        /// Core_scLoad reads it.
        /// </summary>
        private string[] args;                  

        /// <summary>
        /// Set by IPCServer; IPC_OnOuterPipeMessage invokes it on the UI thread so that forwarded
        /// command lines run there.
        /// </summary>
        private RemoteExecuteEventHandler	remoteExecute;

        /// <summary>
        /// Opened in the constructor. The properties below read and write it by section and key,
        /// and UpdateIniFile copies tray state, recent lists and bookmarks into it before calling
        /// UpdateFile.
        /// </summary>
        private QzIniFiles IniFile;
        public BookmarkTree BookmarkTree;

        /// <summary>
        /// Archive windows in the order they were opened; NewMainWindow adds them and
        /// OnMainFormClosed removes them. Position i is shown as Alt + (i+1) in the Windows menu
        /// and is selected by wParam i+1 in WndProc.
        /// </summary>
        public List<Main_sc> MainScreenList;
        /// <summary>
        /// MRU comes from Main/MRU and MRUF from QuickZip/MRUF; both are written back by
        /// UpdateIniFile.
        /// </summary>
        public ArrayList MRU, MRUF;
        /// <summary>
        /// Job queue shared by the windows. Its OnQueueChanged drives the tray text, and
        /// CheckMainWindow keeps the program alive while it holds items.
        /// </summary>
        public CakdirThreadQueue CTQ;

        public EventHandler OnMRUUpdate;
        public EventHandler OnUIUpdate;

        #endregion

        #region Public method

        /// <summary>
        /// Saves MRU to the ini file before raising the event, then rebuilds the tray's Open and
        /// Bookmarks menus so that they match.
        /// </summary>
        public void FireMRUUpdate() {
            IniFile.WriteStringList("Main", "MRU", this.MRU);

            if (OnMRUUpdate != null) {
                OnMRUUpdate(this, new EventArgs());
            }
            this.UpdateMRU();
            this.UpdateBookmark();
        }

        /// <summary>
        /// Reloads the translation file into Translator.inifile before listeners are told, so they
        /// read the new captions.
        /// </summary>
        public void FireUIUpdate() {
            this.UpdateTranslation();
            if (OnUIUpdate != null) {
                OnUIUpdate(this, new EventArgs());
            }
        }

        #endregion

        #region Internal field
        /// <summary>
        /// Starts true; only the TaskBar setter changes it.
        /// </summary>
        bool showTaskBar = true;

        public NotifyIcon CoreTrayIcon { get { return TrayIcon; } }

        #endregion
        
        #region Overriden method

        /// <summary>
        /// The base handler runs first. For message 786, wParam 0 shows every window and wParam n
        /// from 1 to the window count shows MainScreenList[n-1]. For example, wParam 2 shows the
        /// second window opened, and values above the count are ignored.
        /// </summary>
        protected override void WndProc(ref Message m) {
            base.WndProc(ref m);
            if (m.Msg == 786) {
                int i = m.WParam.ToInt32();
                if (i == 0) {
                    this.ShowAllWindow();
                } else if (i <= this.MainScreenList.Count) {
                    this.ShowForm(this.MainScreenList[i - 1]);
                }
            }
        }
        #endregion

        #region boilerplate
        /// <summary>
        /// Windows Forms needs the single-threaded apartment for its UI and COM use.
        /// </summary>
        [STAThread]
        public static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            form = new CoreFormQZL();
            // The core form stays invisible and zero-sized. Only its tray icon and the windows it
            // opens are seen.
            form.Visible = false;
            form.Size = new System.Drawing.Size(0, 0);
            form.args = args;

            // A second launch looks for the running copy's window by the title that
            // InitializeComponent gives the core form. When it finds one, it passes its arguments
            // over IPC and exits without running a form.
            if ((Win32.isXPUp()) && (Win32.RunningInstance() != null)) {
                IntPtr h = Win32.FindWindow(null, "CoreFormQZL");
                if (h != IntPtr.Zero) {
                    CoreFormQZL.IPCClient(args);
                    return;
                }
            }
            Application.Run(form);
        }

        public CoreFormQZL() {
            this.InitializeComponent();

            // Must come before the settings load below, which reaches the ini file through
            // form.IniFile.
            form = this;

            // Settings live in a qzLite3 folder under the user's application data path.
            string appRoot = Utils.GetAppdataPath() + "\\qzLite3";
            string iniFileName = appRoot + "\\qzLite3.ini";
            
            Utils.MakeDirectory(appRoot);
            // On first run, the ini file is seeded from qzLite3.init beside the program if that
            // file exists. An existing ini file is never overwritten.
            if (!Utils.FileExists(iniFileName)) {
                string inifile = Utils.GetProgramPath() + "\\" + "qzLite3.init";
                if (Utils.FileExists(inifile)) {
                    Utils.CopyFile(inifile, iniFileName);
                }
            }

            // Fixes the program path to the running executable's folder with a trailing slash. The
            // seed-file lookup above runs before this is set.
            Utils.OverrideProgramPath = Utils.AppendSlash(Utils.ExtractFilePath(Process.GetCurrentProcess().MainModule.FileName));
            
            this.IniFile = new QzIniFiles(iniFileName);
            this.IniFile["QuickZip"]["AppPath"].Value = Utils.GetProgramPath();

            this.BookmarkTree = new BookmarkTree();  
            // Depends on IniFile being assigned and on form already pointing at this instance.
            this.BookmarkTree.LoadBookmarks(form.IniFile, "Bookmarks", "Bookmark");

            this.MRU = IniFile.ReadStringList("Main", "MRU");
            this.MRUF = IniFile.ReadStringList("QuickZip", "MRUF");

            this.CTQ = new CakdirThreadQueue();
            // Queue changes now update the tray text through CTQ_QueueChanged.
            this.CTQ.OnQueueChanged = new EventHandler(this.CTQ_QueueChanged);

            this.MainScreenList = new List<Main_sc>();

            // Attached to a static event, so password prompts raised by any archive operation are
            // handled by this form.
            Cakdir3.OnPasswordDefault += new PasswordEventHandler(this.Cakdir_OnPasswordDefault);
            // Runs after IniFile exists, since the Translation property reads from it.
            this.UpdateTranslation();
        }

        /// <summary>
        /// Loads the translation file only if it exists; otherwise any earlier Translator.inifile
        /// stays in use. Menu captions are replaced only when some translation is loaded, and
        /// otherwise keep their designer text.
        /// </summary>
        private void UpdateTranslation() {
            if (Utils.FileExists(form.Translation)) {
                Translator.inifile = new QzIniFiles(form.Translation);
            }
            if (Translator.inifile != null) {
                Open1.Text = Translator.inifile["Main_sc"]["Open1"].Value;
                Bookmarks1.Text = Translator.inifile["Main_sc"]["Bookmarks1"].Value;
                Windows1.Text = Translator.inifile["Main_sc"]["Windows1"].Value;
                Exit1.Text = Translator.inifile["Main_sc"]["Exit1"].Value;
            }
        }

        /// <summary>
        /// Archive work can raise this off the UI thread, so the call is re-invoked on the form's
        /// thread before the modal dialog opens. A null result from the dialog becomes an empty
        /// password, so e.Password is never left null.
        /// </summary>
        public void Cakdir_OnPasswordDefault(object sender, ref PasswordEventArgs e) {
            if (this.InvokeRequired) {
                PasswordEventHandler call = new PasswordEventHandler(Cakdir_OnPasswordDefault);
                this.Invoke(call, new object[] { sender, e });
                return;
            }
            string password = Password_sc.ShowDialog(e.Archiver.ArchiveName, e.Filename, false);
            if (password != null) {
                e.Password = password;
            } else {
                e.Password = "";
            }
        }
        #endregion

        #region Form extentions
        /// <summary>
        /// A stored 0 is read as 1, so callers never see 0.
        /// </summary>
        public int DefaultNewArchiveExtension { 
            get {
                int r = IniFile["Main"]["DefaultNewArchiveExtension"].ValueAsInt;
                if (r == 0) r = 1;
                return r;
            }
            set {
                IniFile["Main"]["DefaultNewArchiveExtension"].ValueAsInt = value;
            } 
        }

        #endregion

        #region Windows Panels handler

        /// <summary>
        /// Only archive windows are removed from the list; a closing monitor window just triggers
        /// the shutdown check.
        /// </summary>
        public void OnMainFormClosed(object sender, EventArgs e) {
            if (sender is Main_sc) {
                MainScreenList.Remove((Main_sc)sender);
            }
            this.CheckMainWindow();
        }       

        /// <summary>
        /// Re-invokes itself on the UI thread when needed. An empty queue shows "Ready."; otherwise
        /// the tray text names the first queued item's archive and action. A balloon appears only
        /// when the text actually changed and the tray icon is visible.
        /// </summary>
        public void CTQ_QueueChanged(Object sender, EventArgs e) {
            if (this.InvokeRequired) {
                EventHandler call = new EventHandler(CTQ_QueueChanged);
                this.Invoke(call, new object[] { sender, e });
                return;
            }
            String text = this.TrayIcon.Text;
            if (this.CTQ.Count == 0) {
                this.TrayIcon.Text = "Ready.";
            } else {
                CakdirWorkItem item = this.CTQ.Queue[0];
                // Drops the first two characters of the action's name, so an action named abTest
                // shows as Test.
                String txt = item.Action.ToString().Substring(2);
                String aname = Utils.ExtractFileName(item.ArchiveName);
                // The tray text takes 63 characters at most, so a long name is cut to fit.
                aname = aname.Substring(0, Math.Min(aname.Length, 60 - txt.Length));
                // With an action text of "Extract" (7 characters) the name is cut to 53
                // characters, and 53 + 1 space + 2 line-break characters + 7 gives 63.
                this.TrayIcon.Text = String.Format("{0} \r\n{1}", aname, txt);
            }
            // Compares against the text captured before the update.
            if ((text != this.TrayIcon.Text) && this.TrayMode) {
                this.TrayIcon.ShowBalloonTip(100, "qzLite3", this.TrayIcon.Text, ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Has no backing field of its own; tray mode is simply whether the tray icon is visible.
        /// </summary>
        public Boolean TrayMode {
            get { return this.TrayIcon.Visible; }
            set {
                this.TrayIcon.Visible = value;
            }
        }

        /// <summary>
        /// Setting true shows every window through UntrayAllWindow; setting false applies TrayForm
        /// to each one.
        /// </summary>
        public Boolean TaskBar {
            get { return this.showTaskBar; }
            set {
                this.showTaskBar = value;
                if (value) this.UntrayAllWindow(); else this.TrayAllWindow();
            }
        }

        /// <summary>
        /// The monitor window is shown when it is set to appear in the taskbar, or when forceShow
        /// is true. ShowAllWindow passes false, and the tray menu item passes true.
        /// </summary>
        public void ShowMonitorWindow(Boolean forceShow) {
            if (MonitorForm == null) {
                MonitorForm = new Monitor_sc();
            }
            MonitorForm.Closed += new EventHandler(OnMainFormClosed);
            if (MonitorForm.ShowInTaskbar || forceShow) {
                ShowForm(MonitorForm);
            }
        }

        /// <summary>
        /// The window joins the list and gets its Closed handler before it is shown, so a close is
        /// always reported back.
        /// </summary>
        public void NewMainWindow() {
            Main_sc m = new Main_sc();
            this.MainScreenList.Add(m);
            m.Closed += new EventHandler(OnMainFormClosed);
            ShowForm(m);
        }

        public void NewMainWindow(string archiveName) {
            NewMainWindow(archiveName, "");
        }

        /// <summary>
        /// A case-insensitive match on the archive name brings the existing window forward instead
        /// of opening a second one. For example, C:\A.ZIP reuses a window showing c:\a.zip. The
        /// window is shown before Open is called.
        /// </summary>
        public void NewMainWindow(string archiveName, string archiver) {
            foreach (Main_sc main in this.MainScreenList) {
                if (main.ArchiveName.ToLower() == archiveName.ToLower()) {
                    main.BringToFront();
                    return;
                }
            }
            Main_sc m = new Main_sc();
            this.MainScreenList.Add(m);
            m.Closed += new EventHandler(OnMainFormClosed);
            ShowForm(m);
            m.Open(archiveName, archiver);
        }

        /// <summary>
        /// Uses Main_sc.MainForm_Count rather than this form's list. Settings are saved before the
        /// core form closes, and that close ends Application.Run.
        /// </summary>
        public void CheckMainWindow() {
            if ((Main_sc.MainForm_Count == 0) && (this.CTQ.Count == 0) && !this.TrayMode) {
                this.UpdateIniFile();
                form.Close();
            }
        }

        /// <summary>
        /// Restoring from minimized comes after Show and Activate, so a minimized window comes back
        /// in its normal state. Archive and monitor windows are then marked sticky.
        /// </summary>
        public void ShowForm(Form aForm) {
            aForm.Show();

            aForm.Activate();

            if (aForm.WindowState == FormWindowState.Minimized) {
                aForm.WindowState = FormWindowState.Normal;
            }

            if (aForm is Main_sc) {
                (aForm as Main_sc).StickyWindow = true;
            } else if (aForm is Monitor_sc) {
                (aForm as Monitor_sc).StickyWindow = true;
            }            
        }

        /// <summary>
        /// Leaves the window visible, sets its taskbar presence from TaskBar and clears its sticky
        /// flag.
        /// </summary>
        public void TrayForm(Form aForm) {
            aForm.ShowInTaskbar = this.TaskBar;

            if (aForm is Main_sc) {
                (aForm as Main_sc).StickyWindow = false;
            } else if (aForm is Monitor_sc) {
                (aForm as Monitor_sc).StickyWindow = false;
            }
        }

        public void HideForm(Form aForm) {
            aForm.Hide();
            aForm.ShowInTaskbar = this.TaskBar;
        }

        /// <summary>
        /// The monitor window appears here only if it is set to show in the taskbar.
        /// </summary>
        public void ShowAllWindow() {
            this.ShowMonitorWindow(false);
            foreach (Main_sc main in this.MainScreenList) {
                ShowForm(main);
            }
        }

        /// <summary>
        /// Refreshes the tray text first, then applies TrayForm to the monitor window, if one
        /// exists, and to each archive window.
        /// </summary>
        public void TrayAllWindow() {
            this.CTQ_QueueChanged(null, new EventArgs());

            if (MonitorForm != null) {
                TrayForm(MonitorForm);
            }
            foreach (Main_sc main in this.MainScreenList) {
                TrayForm(main);
            }
        }

        public void HidenAllWindow() {
            if (MonitorForm != null) {
                HideForm(MonitorForm);
            }
            foreach (Main_sc main in this.MainScreenList) {
                HideForm(main);
            }
        }

        public void UntrayAllWindow() {
            if (MonitorForm != null) {
                ShowForm(MonitorForm);
            }
            foreach (Main_sc main in this.MainScreenList) {
                ShowForm(main);
            }
        }

        /// <summary>
        /// Tag holds the list index set by PrepareWindowDropDown. The index is checked again
        /// because windows may have closed since the menu was built.
        /// </summary>
        private void SwitchWindowClick(Object sender, EventArgs e) {
            int i = (int)((ToolStripMenuItem)sender).Tag;
            if (i < CoreFormQZL.form.MainScreenList.Count) {
                this.ShowForm(CoreFormQZL.form.MainScreenList[i]);
            }
        }

        private void SwitchAllWindowClick(Object sender, EventArgs e) {
            CoreFormQZL.form.ShowAllWindow();
        }

        /// <summary>
        /// Rebuilt each time the menu opens: "Show all" first, then at most 10 archive windows. For
        /// example, 12 open windows give 11 items. Icons are looked up by extension using a made-up
        /// "abc" file name, and a window without an archive gets a placeholder caption. The Alt
        /// shortcuts are display text only; WndProc handles the actual selection.
        /// </summary>
        public void PrepareWindowDropDown(ToolStripMenuItem Windows1) {
            Windows1.DropDownItems.Clear();
            int c = Math.Min(10, CoreFormQZL.form.MainScreenList.Count);
            ToolStripMenuItem m = new ToolStripMenuItem("Show all");
            m.ShortcutKeyDisplayString = "Alt + 0";
            m.Click += new EventHandler(SwitchAllWindowClick);
            Windows1.DropDownItems.Add(m);
            for (int i = 0; i < c; i++) {
                string name = Utils.ExtractFileName(CoreFormQZL.form.MainScreenList[i].ArchiveName);
                if (name != "") {
                    m = new ToolStripMenuItem(name);
                    m.Image = Utils.GetSmallFileIcon("abc" + Utils.ExtractFileExt(name)).ToBitmap();
                } else {
                    m = new ToolStripMenuItem("=Empty=  ");
                }
                if (i < 10) {
                    m.ShortcutKeyDisplayString = "Alt + " + (i + 1).ToString();
                }
                m.Click += new EventHandler(SwitchWindowClick);
                m.ToolTipText = name;
                m.Tag = i;
                Windows1.DropDownItems.Add(m);
            }
        }
        #endregion

        #region Client/Server command line thingy

        /// <summary>
        /// When ShellExec5.exe sits beside the program, the arguments are rejoined and handed to
        /// it, quoting any argument that holds a space or tab. For example {"a b.zip", "-x"}
        /// becomes "\"a b.zip\" -x". Application.Exit only posts the close and returns, so this
        /// copy returns at once rather than run the command line too.
        /// </summary>
        public void ExecuteCommandLine(string[] args) {
            string n = Utils.GetProgramPath() + "ShellExec5.exe";
            if (File.Exists(n)) {
                string command = "";
                foreach (string arg in args) {
                    // Only spaces and tabs trigger quoting; other arguments are passed through as
                    // they are.
                    bool quote = arg.IndexOf(' ') >= 0 || arg.IndexOf('\t') >= 0;
                    // Trailing backslashes are doubled so that they do not escape the closing quote.
                    command = command + ' ' + (quote ? "\"" + System.Text.RegularExpressions.Regex.Replace(arg, @"(\\+)$", "$1$1") + "\"" : arg);
                }
                command = command.Trim();
                Utils.Run(n, command);
                Application.Exit();
                return;
            }

            // With no arguments an empty archive window opens, and CommandLine.Run is still called
            // with the empty list.
            if (args.Length <= 0) {
                this.NewMainWindow("");
            }
            CommandLine.Run(args);
        }   
 
        /// <summary>
        /// Reached through remoteExecute, so it already runs on the UI thread.
        /// </summary>
        public void IPC_OnInnerPipeMessage(Object sender, RemoteExecuteEventArgs e) {
            ExecuteCommandLine(e.args);
        }

        /// <summary>
        /// Raised from the remoting thread. Invoke waits until the UI thread has run the forwarded
        /// command line.
        /// </summary>
        private void IPC_OnOuterPipeMessage(Object sender, RemoteExecuteEventArgs e) {
            this.Invoke(this.remoteExecute, new object[] { sender, e });
        }

        /// <summary>
        /// Registers the "qzServer" IPC channel and a singleton IPCRemote at RemotingServer, the
        /// same address IPCClient connects to. Any failure is swallowed, and this copy then simply
        /// does not receive forwarded command lines.
        /// </summary>
        private void IPCServer() {
            try {
                IpcChannel channel = new IpcChannel("qzServer");
                ChannelServices.RegisterChannel(channel, false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(IPCRemote), "RemotingServer", WellKnownObjectMode.Singleton);

                //Just for pinging
                IPCRemote remote = (IPCRemote)Activator.GetObject(typeof(IPCRemote), "ipc://qzServer/RemotingServer");                
                
                remoteExecute = new RemoteExecuteEventHandler(this.IPC_OnInnerPipeMessage);
                IPCRemote.OnRemoteExecute += new RemoteExecuteEventHandler(IPC_OnOuterPipeMessage);
            } catch {
            }
        }
  
        /// <summary>
        /// Activator.GetObject returns a proxy without contacting the server, so a missing server
        /// only shows up as an exception from ExecuteCommand. A running copy still starting has no
        /// server yet, so a refused call is tried again for five seconds before it is swallowed.
        /// </summary>
        private static void IPCClient(string[] args) {
            // Registers a client-only channel, since this process only sends.
            try {
                IpcClientChannel channel = new IpcClientChannel();
                ChannelServices.RegisterChannel(channel, false);
                
                IPCRemote remote = (IPCRemote)Activator.GetObject(typeof(IPCRemote), "ipc://qzServer/RemotingServer");
                if (remote == null) {
                    return;
                }

                // The counter runs from 50 down to 0, so ExecuteCommand is tried up to 51 times
                // with 100 ms pauses. A RemotingException on the last try falls to the outer
                // catch.
                for (int tries = 50; ; tries--) {
                    try {
                        remote.ExecuteCommand(args);
                        break;
                    } catch (RemotingException) {
                        if (tries == 0) throw;
                        Thread.Sleep(100);
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Runs the forwarded arguments the same way as a local launch.
        /// </summary>
        public void CoreRemoteExecute(Object sender, RemoteExecuteEventArgs e) {
            ExecuteCommandLine(e.args);
        }
        #endregion
        #region Event handler

        /// <summary>
        /// Tray mode is applied before TaskBar, whose setter already trays or shows windows; at
        /// this point no archive window exists yet. The command line runs before the menus are
        /// built and before the IPC server starts, and the core form hides itself last.
        /// </summary>
        private void Core_scLoad(object sender, EventArgs e) {
            this.TrayMode = IniFile["QuickZip"]["TrayMode"].ValueAsBool;
            this.TaskBar = IniFile["QuickZip"]["TaskBar"].ValueAsBool;

            if (args.Length > 0) {
                this.ExecuteCommandLine(args);
            } else {
                this.NewMainWindow();
            }

            TrayContextMenu.ImageList = imageS;
            Open1.ImageKey = "Open1";
            Windows1.ImageKey = "Windows1";
            
            this.UpdateMRU();
            this.UpdateBookmark();

            if (Win32.isXPUp()) {
                this.IPCServer();
            }
            this.Hide();
        }

        /// <summary>
        /// Activating the hidden core form passes focus on to the first archive window opened.
        /// </summary>
        private void CoreFormQZLActivated(object sender, EventArgs e) {
            if (this.MainScreenList.Count > 0) {
                this.MainScreenList[0].Activate();
            }
        }

        /// <summary>
        /// Hiding the tray icon while closing keeps it from lingering in the notification area.
        /// </summary>
        private void CoreFormQZLFormClosing(object sender, FormClosingEventArgs e) {
            this.UpdateIniFile();
            this.TrayIcon.Visible = false;
        }
        #endregion

        #region Interface for other Windows

        /// <summary>
        /// These three methods pass through to the ini file, so other windows keep their position
        /// and size in the same settings.
        /// </summary>
        public void WriteFormBounds(Form form, String section) {
            IniFile.WriteFormBounds(form, section);
        }
        public void ReadFormBounds(Form form, String section) {
            IniFile.ReadFormBounds(form, section);
        }
        public void ReadFormSize(Form form, String section) {
            IniFile.ReadFormSize(form, section);
        }
        /// <summary>
        /// Enforces a minimum of 75×40, so a stored 50×100 is read as 75×100. The setter stores
        /// values without applying that minimum.
        /// </summary>
        public Size ThumbnailSize {
            get {
                int x = Math.Max(IniFile["Main"]["ThumbnailWidth"].ValueAsInt, 75);
                int y = Math.Max(IniFile["Main"]["ThumbnailHeight"].ValueAsInt, 40);
                return new Size(x, y);
            }
            set {
                IniFile["Main"]["ThumbnailWidth"].ValueAsInt = value.Width;
                IniFile["Main"]["ThumbnailHeight"].ValueAsInt = value.Height;
            }
        }     
        
        /// <summary>
        /// Each read returns a new list read from the ini file; changes to it are kept only when
        /// assigned back.
        /// </summary>
        public ArrayList FilterList {
            get {
                return IniFile.ReadStringList("Main", "Filter");
            }
            set {
                IniFile.WriteStringList("Main", "Filter", value);
            }
        }

        public ArrayList ExtractMRUList {
            get {
                return IniFile.ReadStringList("Extract", "MRU");                
            }
            set {
                IniFile.WriteStringList("Extract", "MRU", value);                
            }
        }

        public int ToolbarMode {
            get {
                return IniFile["Main"]["ToolbarMode"].ValueAsInt;
            }
            set {
                IniFile["Main"]["ToolbarMode"].ValueAsInt = value;
            }
        }
        /// <summary>
        /// An empty stored value falls back to the "Gillon" skin.
        /// </summary>
        public string ToolbarSkin { 
            get {
                string value = IniFile["Main"]["ToolbarSkin"].Value;
                if (value != "") { return value; }
                return "Gillon";
            } 
            set {
                IniFile["Main"]["ToolbarSkin"].Value = value;
            }
        }
        /// <summary>
        /// Path of the translation file that UpdateTranslation loads when it exists.
        /// </summary>
        public String Translation {
            get {
                return IniFile["QuickZip"]["Translation"].Value;
            }
            set {
                IniFile["QuickZip"]["Translation"].Value = value;
            }
        }
        /// <summary>
        /// Checked by UpdateIniFile after saving to decide whether the qzTemp folder is deleted.
        /// </summary>
        public bool RemoveTempFile {
            get {
                return IniFile["QuickZip"]["RemoveTempFile"].ValueAsBool;
            }
            set {
                IniFile["QuickZip"]["RemoveTempFile"].ValueAsBool = value;
            }
        }

        public static string Version {
            get {
                return "qzLite3 (build " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + ")";
            }
        }

        public bool DebugMode {
            get {
                return IniFile["QuickZip"]["Debug"].ValueAsBool;
            }
            set {
                IniFile["QuickZip"]["Debug"].ValueAsBool = value;
            }
        }
        #endregion

        #region UI function
        /// <summary>
        /// Opens the tray menu at the cursor on a plain click, not only a right click.
        /// </summary>
        private void TrayIconClick(object sender, EventArgs e) {
            this.TrayIcon.ContextMenuStrip.Show(Cursor.Position);
        }

        private void Windows1DropDownOpening(object sender, EventArgs e) {
            this.PrepareWindowDropDown(this.Windows1);
        }

        /// <summary>
        /// Closes windows from the last one back, since each close removes its entry from
        /// MainScreenList through OnMainFormClosed.
        /// </summary>
        private void Exit1Click(object sender, EventArgs e) {
            for (int i = this.MainScreenList.Count - 1; i >= 0; i--) {
                Main_sc main = MainScreenList[i];
                main.Close();
            }

            this.UpdateIniFile();

            this.Close();
        }

        private void Monitor1Click(object sender, EventArgs e) {
            ShowMonitorWindow(true);
        }

        /// <summary>
        /// Also wired to balloon clicks; on the UI thread it brings every window back.
        /// </summary>
        private void TrayIconDoubleClick(object sender, EventArgs e) {
            if (this.InvokeRequired) {
                EventHandler call = new EventHandler(TrayIconClick);
                this.Invoke(call, new object[] { sender, e });
                return;
            }
            this.UntrayAllWindow();
        }

        /// <summary>
        /// Only hides the tray icon. Whether the program then exits is left to later
        /// CheckMainWindow calls.
        /// </summary>
        private void ExitTray1Click(object sender, EventArgs e) {
            this.TrayMode = false;
        }

        /// <summary>
        /// Once the modal settings dialog closes, the translation, listeners and tray menus are
        /// refreshed to pick up any changes.
        /// </summary>
        private void Settings1Click(object sender, EventArgs e) {
            Setting_sc setting = new Setting_sc();
            setting.ShowDialog();
            setting.Dispose();

            form.FireUIUpdate();
            form.FireMRUUpdate();
        }

        /// <summary>
        /// Tag holds the full archive path for recent-file and bookmark items alike; opening one
        /// reuses an existing window for the same archive.
        /// </summary>
        private void MRUClick(Object sender, EventArgs e) {
            string archive = (string)((ToolStripMenuItem)sender).Tag;
            form.NewMainWindow(archive);
        }

        /// <summary>
        /// FilterIndex counts from 1, so the archiver for the chosen filter is types[FilterIndex -
        /// 1].
        /// </summary>
        private void OpenArchiveClick(object sender, EventArgs e) {
            OpenFileDialog dlg = new OpenFileDialog();
            string[] types;
            dlg.Filter = Cakdir3.OpenFilter(out types);
            if (dlg.ShowDialog() == DialogResult.OK) {
                string archiver = types[dlg.FilterIndex - 1];
                form.NewMainWindow(dlg.FileName, archiver);
            }
        }

        /// <summary>
        /// Layout: an open-dialog entry, a separator, one item per recent archive with its icon and
        /// full path as tooltip, another separator, then Monitor and Settings.
        /// </summary>
        private void UpdateMRU() {
            Open1.DropDownItems.Clear();
            Open1.DropDownItems.Add(Open1.Text, null, OpenArchiveClick);
            Open1.DropDownItems.Add("-");

            Icon icon;
            Image image;
            string fn;
            foreach (string archive in form.MRU) {
                icon = Utils.GetSmallFileIcon(archive);
                image = icon.ToBitmap();
                fn = Utils.ExtractFileName(archive);
                ToolStripItem item = Open1.DropDownItems.Add(fn, image, MRUClick);
                item.ToolTipText = archive;
                item.Tag = archive;
            }
            Open1.DropDownItems.Add("-");
            Open1.DropDownItems.Add(Monitor1.Text, null, Monitor1Click);
            Open1.DropDownItems.Add(Settings1.Text, null, Settings1Click);
        }

        /// <summary>
        /// Existing items are cleared first so the bookmark tree is not attached twice.
        /// </summary>
        private void UpdateBookmark() {
            Bookmarks1.DropDownItems.Clear();
            Bookmarks1.ImageKey = "folder";
            form.BookmarkTree.AttachMenuItem(Bookmarks1, MRUClick);
        }

        #endregion

        #region UI events

        /// <summary>
        /// State is copied into the ini object before writing. A failed write or temp-folder
        /// removal is silently ignored, and the temp folder is removed only after a successful
        /// write.
        /// </summary>
        private void UpdateIniFile() {            
            IniFile["QuickZip"]["TrayMode"].ValueAsBool = this.TrayMode;
            IniFile["QuickZip"]["TaskBar"].ValueAsBool = this.TaskBar;

            IniFile.WriteStringList("QuickZip", "MRUF", this.MRUF);
            IniFile.WriteStringList("Main", "MRU", this.MRU);
            BookmarkTree.WriteBookmarks(form.IniFile, "Bookmarks", "Bookmark");
            try {
                IniFile.UpdateFile();

                if (RemoveTempFile) {
                    Utils.RemoveDirectory(Utils.GetTempPath() + "qzTemp\\");
                }
            } catch { }
        }

        /// <summary>
        /// Rebuilds both tray submenus from the current lists.
        /// </summary>
        private void Core_scMRUUpdate(object sender, EventArgs e) {
            this.UpdateMRU();
            this.UpdateBookmark();
        }

        #endregion

        private void TrayContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e) {
        }

        #region InitializeComponent

        /// <summary>
        /// components owns the tray icon, context menu and image list, so disposing it also removes
        /// those.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// Required method for Designer support - do not modify the contents of this method with the code editor.

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreFormQZL));
            this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.TrayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Open1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tempToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Bookmarks1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.Monitor1 = new System.Windows.Forms.ToolStripMenuItem();
            this.Windows1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitTray1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.Settings1 = new System.Windows.Forms.ToolStripMenuItem();
            this.Exit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageS = new System.Windows.Forms.ImageList(this.components);
            this.TrayContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // TrayIcon
            // 
            this.TrayIcon.ContextMenuStrip = this.TrayContextMenu;
            this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
            this.TrayIcon.Text = "qzLite3";
            this.TrayIcon.BalloonTipClicked += new System.EventHandler(this.TrayIconDoubleClick);
            this.TrayIcon.Click += new System.EventHandler(this.TrayIconClick);
            this.TrayIcon.DoubleClick += new System.EventHandler(this.TrayIconDoubleClick);
            // 
            // TrayContextMenu
            // 
            this.TrayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Open1,
            this.Bookmarks1,
            this.Monitor1,
            this.Windows1,
            this.ExitTray1,
            this.toolStripMenuItem1,
            this.Settings1,
            this.Exit1});
            this.TrayContextMenu.Name = "TrayContextMenu";
            this.TrayContextMenu.Size = new System.Drawing.Size(153, 186);
            this.TrayContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.TrayContextMenuOpening);
            // 
            // Open1
            // 
            this.Open1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tempToolStripMenuItem});
            this.Open1.Name = "Open1";
            this.Open1.Size = new System.Drawing.Size(152, 22);
            this.Open1.Text = "Open";
            // 
            // tempToolStripMenuItem
            // 
            this.tempToolStripMenuItem.Name = "tempToolStripMenuItem";
            this.tempToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.tempToolStripMenuItem.Tag = "0";
            this.tempToolStripMenuItem.Text = "temp";
            // 
            // Bookmarks1
            // 
            this.Bookmarks1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aToolStripMenuItem1});
            this.Bookmarks1.Name = "Bookmarks1";
            this.Bookmarks1.Size = new System.Drawing.Size(152, 22);
            this.Bookmarks1.Text = "Bookmarks";
            // 
            // aToolStripMenuItem1
            // 
            this.aToolStripMenuItem1.Name = "aToolStripMenuItem1";
            this.aToolStripMenuItem1.Size = new System.Drawing.Size(83, 22);
            this.aToolStripMenuItem1.Tag = "0";
            this.aToolStripMenuItem1.Text = "a";
            // 
            // Monitor1
            // 
            this.Monitor1.Name = "Monitor1";
            this.Monitor1.Size = new System.Drawing.Size(152, 22);
            this.Monitor1.Text = "Monitor";
            this.Monitor1.Visible = false;
            this.Monitor1.Click += new System.EventHandler(this.Monitor1Click);
            // 
            // Windows1
            // 
            this.Windows1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aToolStripMenuItem});
            this.Windows1.Name = "Windows1";
            this.Windows1.Size = new System.Drawing.Size(152, 22);
            this.Windows1.Text = "Windows";
            this.Windows1.DropDownOpening += new System.EventHandler(this.Windows1DropDownOpening);
            // 
            // aToolStripMenuItem
            // 
            this.aToolStripMenuItem.Name = "aToolStripMenuItem";
            this.aToolStripMenuItem.Size = new System.Drawing.Size(83, 22);
            this.aToolStripMenuItem.Text = "a";
            // 
            // ExitTray1
            // 
            this.ExitTray1.Name = "ExitTray1";
            this.ExitTray1.Size = new System.Drawing.Size(152, 22);
            this.ExitTray1.Text = "Exit Tray";
            this.ExitTray1.Visible = false;
            this.ExitTray1.Click += new System.EventHandler(this.ExitTray1Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // Settings1
            // 
            this.Settings1.Name = "Settings1";
            this.Settings1.Size = new System.Drawing.Size(152, 22);
            this.Settings1.Text = "Settings";
            this.Settings1.Visible = false;
            this.Settings1.Click += new System.EventHandler(this.Settings1Click);
            // 
            // Exit1
            // 
            this.Exit1.Name = "Exit1";
            this.Exit1.Size = new System.Drawing.Size(152, 22);
            this.Exit1.Text = "Exit";
            this.Exit1.Click += new System.EventHandler(this.Exit1Click);
            // 
            // imageS
            // 
            this.imageS.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageS.ImageStream")));
            this.imageS.TransparentColor = System.Drawing.Color.Transparent;
            this.imageS.Images.SetKeyName(0, "folder");
            this.imageS.Images.SetKeyName(1, "Windows1");
            this.imageS.Images.SetKeyName(2, "Open1");
            // 
            // CoreFormQZL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CoreFormQZL";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "CoreFormQZL";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.Core_scLoad);
            this.Activated += new System.EventHandler(this.CoreFormQZLActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoreFormQZLFormClosing);
            this.TrayContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }       
}
