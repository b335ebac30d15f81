/*
 * A Windows Forms user control that lays out a two-pane file transfer view. The left side holds a
 * local file browser above a progress panel, and the right side holds a remote browser above an
 * info panel. InitializeComponent builds the nested split containers and child controls. The Load
 * handler then links the children to one another, routes the progress panel's pause, resume and
 * delete callbacks to the remote control, and reads a server value from the supplied grid row,
 * connecting only when that value is non-empty. Callers must set `row` and `hostAddress` before
 * the control loads, because Load reads both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace zenmeVan.ftp
{
    /// <summary>
    /// Owns four child controls and passes calls between them; the static helpers at the end each
    /// perform one cast followed by one property set or method call.
    /// </summary>
    public class FtpExplorer : UserControl
    {
        /// <summary>
        /// Load casts this row and reads one of its cells, so the row must be assigned first; if it
        /// is null, Load throws.
        /// </summary>
        public  DataGridViewRow row;
        public string text = "";
        public string abendilujing = "";
        public Dictionary<string, FileEntry> bdlist = new Dictionary<string, FileEntry>();

        private Panel mainPanel;
        private SplitContainer mainSplitContainer;
        private SplitContainer localSplitContainer;
        private SplitContainer remoteSplitContainer;
        private Panel localPanel;
        private FolderBrowserDialog folderBrowserDialog;
        private UcLocal ucLocal;
        private UcFTP ucFtp;
        private UcInfo ucInfo;
        private UcProgress ucProgress;
        private IContainer components = null;

        /// <summary>
        /// Sequential layout handed to SHGetFileInfo by ref; the two SizeConst values fix the
        /// inline character buffers at 260 and 80, and Marshal.SizeOf of this struct is passed as
        /// the buffer size.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };
        /// <summary>
        /// Returns zero on failure; with the icon flag it fills hIcon with an icon handle that the
        /// caller must free with DestroyIcon.
        /// </summary>
        [DllImport("Shell32.dll")]
        public static extern IntPtr SHGetFileInfo(
          string pszPath,
          uint dwFileAttributes,
          ref SHFILEINFO psfi,
          uint cbSizeFileInfo,
          uint uFlags
        );
        [DllImport("User32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);
        /// <summary>
        /// Bit flags that are ORed into uFlags; the large-icon value is 0, so a large icon is
        /// returned whenever the small-icon bit is absent.
        /// </summary>
        public enum SHGFI : int
        {
            SHGFI_ICON = 0x000000100,
            SHGFI_LARGEICON = 0x000000000,
            SHGFI_SMALLICON = 0x000000001,
            SHGFI_USEFILEATTRIBUTES = 0x000000010
        }
        /// <summary>
        /// Filled in Load from the grid row; when it stays empty, no connection is attempted.
        /// </summary>
        string serverAddress = "";
        public string hostAddress = "";

        public FtpExplorer()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Wiring runs first so that the children hold references to their peers before connecta
        /// starts any connection; splitter sizes come last because they depend on the control's
        /// current size.
        /// </summary>
        private void FtpExplorer_Load(object sender, EventArgs e)
        {
            ucLocal.ucPregress = ucProgress;
            ucLocal.ucInfo = ucInfo;
            ucLocal.UcWeb = ucFtp;
            ucFtp.ucPregress = ucProgress;
            ucFtp.ucInfo = ucInfo;
            ucFtp.ucLoc = ucLocal;
            ucProgress.ucInfo = ucInfo;
            // Delegate.Combine appends this control's handler after any target already stored in
            // the field, and a null field yields just the new handler, so existing subscribers
            // keep running.
            ucProgress.suspend = (UcProgress.ParocessDelegate)CombineDelegates(ucProgress.suspend, new UcProgress.ParocessDelegate(suspend));
            ucProgress.acontinue = (UcProgress.ParocessDelegate)CombineDelegates(ucProgress.acontinue, new UcProgress.ParocessDelegate(acontinue));
            ucProgress.Errorcontinues += new UcProgress.ParocessDelegate(Errorcontinues);
            ucProgress.Transportdelete += new UcProgress.ParocessDelegate(Transportdelete);
            ucProgress.Deleteerror += new UcProgress.ParocessDelegate(Deleteerror);
            // The column name comes from a resource lookup; a null cell value makes ToString throw
            // before any connection is attempted.
            serverAddress = GetCellValue(((DataGridViewCellCollection)GetRowCells(row))[(string)GetResourceString(12736)]).ToString();
            ucFtp.sj = hostAddress;
            if (NotEqualStrings(serverAddress, ""))
            {
                ucFtp.connecta(row);
            }
            // Matches the logic of remotePanel2_Resize, so that ucInfo starts out filling the
            // remote lower panel.
            SetControlSize(ucInfo, ((SplitterPanel)GetPanel2(remoteSplitContainer)).Size);
            // Uses integer division, so a width of 1281 gives a splitter distance of 640 and an
            // odd width drops the extra pixel.
            SetSplitterDistance(mainSplitContainer, ToInt((this.Width / 2)));
            SetSplitterWidth(mainSplitContainer, 1);
            SetSplitterWidth(localSplitContainer, 1);
            remoteSplitContainer.SplitterWidth = 2;
            // Places both lower panels at 27% of the height: for example, 752 * 0.73 = 548.96,
            // which rounds to a distance of 549.
            SetSplitterDistance(localSplitContainer, RoundToInt((this.Height * 0.73)));
            SetSplitterDistance(remoteSplitContainer, RoundToInt((this.Height * 0.73)));
            ucProgress.c_屏幕缩放 = GetScreenScale();
        }
        /// <summary>
        /// Each of these handlers is registered with ucProgress in Load and forwards the progress
        /// panel's action to the remote control.
        /// </summary>
        public void suspend()
        {
            ucFtp.suspend();
        }
        public void acontinue()
        {
            CallContinue(ucFtp);
        }
        public void Errorcontinues()
        {
            CallErrorContinue(ucFtp);
        }
        public void Transportdelete()
        {
            CallDeleteTransfer(ucFtp);
        }
        public void Deleteerror()
        {
            CallDeleteError(ucFtp);
        }
        public void ApplyPath(string path)
        {
        }
        /// <summary>
        /// Omits the use-file-attributes flag, so the shell reads the actual path; a path it cannot
        /// resolve returns null.
        /// </summary>
        public static Icon GetFileIcon(string p_Path)
        {
            var shFileInfo = new SHFILEINFO();
            const uint flags = (uint)SHGFI.SHGFI_ICON;
            var p_Return = SHGetFileInfo(p_Path, 0, ref shFileInfo, (uint)Marshal.SizeOf(shFileInfo), flags);
            if (!p_Return.Equals(IntPtr.Zero))
            {

                // Icon.FromHandle does not take ownership of the handle, so the clone receives its
                // own copy, and destroying the native handle afterwards leaves the returned icon
                // valid.
                var Return = (Icon)((Icon)IconFromHandle(shFileInfo.hIcon)).Clone();
                DestroyIcon(shFileInfo.hIcon);
                return Return;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Same lookup as GetFileIcon, but with the small-icon bit set and a fixed empty path.
        /// </summary>
        public static Icon GetDirectoryIcon()
        {
            var shFileInfo = new SHFILEINFO();
            const uint flags = (uint)(SHGFI.SHGFI_SMALLICON | SHGFI.SHGFI_ICON);
            var p_Return = (SHGetFileInfo("", 0, ref shFileInfo,
                (uint)Marshal.SizeOf(shFileInfo), flags));

            if (!p_Return.Equals(IntPtr.Zero))
            {
                var Return = (Icon)((Icon)IconFromHandle(shFileInfo.hIcon)).Clone();
                DestroyIcon(shFileInfo.hIcon);
                return Return;
            }
            else
            {
                return null;
            }
        }
        private void localPanel_Paint(object sender, PaintEventArgs e)
        {
        }
        private void remotePanel1_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Any exception from the remote close is swallowed so that this control is still disposed.
        /// </summary>
        public void close()
        {
            try
            {
                CallClose(ucFtp);
            }
            catch { }
            DisposeComponent(this);

        }
        /// <summary>
        /// Forwards the text to the static UcFTP.upload; no instance state is involved.
        /// </summary>
        public void ucLocal1_upload1(string text)
        {
            CallUpload(text);
        }
        /// <summary>
        /// ucInfo is not docked, so this handler resizes it by hand each time the remote lower
        /// panel changes size.
        /// </summary>
        private void remotePanel2_Resize(object sender, EventArgs e)
        {
            SetControlSize(ucInfo, GetSplitterPanelSize(GetPanel2(remoteSplitContainer)));
        }
        private void ucLocal_Resize(object sender, EventArgs e)
        {
        }
        private void FtpExplorer_Resize(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// When the base call throws, the exception is discarded and the finally block retries
        /// through RecreateHandle if no handle exists yet; nothing happens when a handle is already
        /// present.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!IsHandleCreated(this))
            {
                try
                {
                    base.CreateHandle();
                }
                catch
                {
                }
                finally
                {
                    if (!IsHandleCreated(this))
                    {
                        RecreateControlHandle(this);
                    }
                }
            }
        }
        /// <summary>
        /// Disposes the designer component container only when disposing is true, then lets the
        /// base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                DisposeObject(components);
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Suspends layout on every container, configures each control, then resumes layout without
        /// forcing it. The designer sizes set here (1281x752, splitters at 636 and 554) are
        /// replaced in Load by values computed from the actual size.
        /// </summary>
        private void InitializeComponent()
        {
            mainPanel = new Panel();
            mainSplitContainer = new SplitContainer();
            localSplitContainer = new SplitContainer();
            localPanel = new Panel();
            ucLocal = new UcLocal();
            ucProgress = new UcProgress();
            remoteSplitContainer = new SplitContainer();
            ucFtp = new UcFTP();
            ucInfo = new UcInfo();
            folderBrowserDialog = new FolderBrowserDialog();
            SuspendLayoutControl(mainPanel);
            BeginInitControl(mainSplitContainer);
            SuspendLayoutControl(GetPanel1(mainSplitContainer));
            SuspendLayoutControl(GetPanel2(mainSplitContainer));
            SuspendLayoutControl(mainSplitContainer);
            BeginInitControl(localSplitContainer);
            SuspendLayoutControl(GetPanel1(localSplitContainer));
            SuspendLayoutControl(GetPanel2(localSplitContainer));
            SuspendLayoutControl(localSplitContainer);
            SuspendLayoutControl(localPanel);
            BeginInitControl(remoteSplitContainer);
            SuspendLayoutControl(GetPanel1(remoteSplitContainer));
            ((Control)GetPanel2(remoteSplitContainer)).SuspendLayout();
            remoteSplitContainer.SuspendLayout();
            SuspendFormLayout(this);
            // 
            // mainPanel
            // 
            SetBackColor(mainPanel, GetTransparentColor());
            AddControl(GetControls(mainPanel), mainSplitContainer);
            SetDock(mainPanel, DockStyle.Fill);
            SetLocation(mainPanel, new Point(0, 0));
            mainPanel.Margin = new Padding(4, 2, 4, 2);
            SetControlName(mainPanel, ResourceStrings.StringLookup.GetString(2350));
            mainPanel.Size = new Size(1281, 752);
            SetTabIndex(mainPanel, 0);
            // 
            // mainSplitContainer
            // 
            SetSplitDock(mainSplitContainer, DockStyle.Fill);
            mainSplitContainer.Location = new Point(0, 0);
            SetMargin(mainSplitContainer, new Padding(4, 2, 4, 2));
            SetControlName(mainSplitContainer, GetResourceString(15972));
            ((Control.ControlCollection)GetControls(mainSplitContainer.Panel1)).Add(localSplitContainer);
            SetBackColor(GetPanel2(mainSplitContainer), GetTransparentColor());
            mainSplitContainer.Panel2.Controls.Add(remoteSplitContainer);
            SetControlSize(mainSplitContainer, new Size(1281, 752));
            SetSplitterDistance(mainSplitContainer, 636);
            mainSplitContainer.SplitterWidth = 1;
            SetTabIndex(mainSplitContainer, 0);
            // 
            // localSplitContainer
            // 
            SetSplitDock(localSplitContainer, DockStyle.Fill);
            SetLocation(localSplitContainer, new Point(0, 0));
            localSplitContainer.Margin = new Padding(4, 2, 4, 2);
            SetControlName(localSplitContainer, GetResourceString(18750));
            SetOrientation(localSplitContainer, Orientation.Horizontal);
            SetBackColor(localSplitContainer.Panel1, Color.Transparent);
            ((Control.ControlCollection)GetControls(GetPanel1(localSplitContainer))).Add(localPanel);
            AddControl(((Control)GetPanel2(localSplitContainer)).Controls, ucProgress);
            localSplitContainer.Size = new Size(636, 752);
            SetSplitterDistance(localSplitContainer, 554);
            localSplitContainer.SplitterWidth = 1;
            SetTabIndex(localSplitContainer, 0);
            // 
            // localPanel
            // 
            SetBackColor(localPanel, GetBlackColor());
            AddControl(GetControls(localPanel), ucLocal);
            localPanel.Dock = DockStyle.Fill;
            SetLocation(localPanel, new Point(0, 0));
            SetMargin(localPanel, new Padding(4, 2, 4, 2));
            SetControlName(localPanel, GetResourceString(33262));
            SetControlSize(localPanel, new Size(636, 554));
            SetTabIndex(localPanel, 0);
            localPanel.Paint += new PaintEventHandler(localPanel_Paint);
            // 
            // ucLocal
            // 
            SetAutoSize(ucLocal, true);
            ucLocal.BackColor = GetColorFromArgb(44, 173, 78);
            SetConnectedState(ucLocal, false);
            SetCurPath(ucLocal, ResourceStrings.StringLookup.GetString(8246));
            ucLocal.Dock = DockStyle.Fill;
            ucLocal.ListViewBackColor = GetWindowColor();
            SetLocation(ucLocal, new Point(0, 0));
            SetMargin(ucLocal, new Padding(7, 6, 7, 6));
            ucLocal.Name = ResourceStrings.StringLookup.GetString(23094);
            SetControlSize(ucLocal, new Size(636, 554));
            SetTabIndex(ucLocal, 4);
            ucLocal.Title = (string)GetResourceString(12432);
            SetTitleToolTip(ucLocal, "");
            SetRightButtonMenu(ucLocal, true);
            SetShowState(ucLocal, false);
            ucLocal.Resize += new EventHandler(ucLocal_Resize);
            // 
            // ucProgress
            // 
            SetBackColor(ucProgress, GetColorFromArgb(44, 173, 78));
            ucProgress.Dock = DockStyle.Fill;
            SetLocation(ucProgress, new Point(0, 0));
            ucProgress.Margin = new Padding(7, 6, 7, 6);
            SetControlName(ucProgress, GetResourceString(33288));
            ucProgress.Size = new Size(636, 197);
            ucProgress.TabIndex = 3;
            SetProgressInfo(ucProgress, null);
            // 
            // remoteSplitContainer
            // 
            remoteSplitContainer.Dock = DockStyle.Fill;
            remoteSplitContainer.Location = new Point(0, 0);
            SetMargin(remoteSplitContainer, new Padding(4, 2, 4, 2));
            SetControlName(remoteSplitContainer, GetResourceString(19514));
            SetOrientation(remoteSplitContainer, Orientation.Horizontal);
            ((Control.ControlCollection)GetControls(GetPanel1(remoteSplitContainer))).Add(ucFtp);
            AddPaintHandler(GetPanel1(remoteSplitContainer), new PaintEventHandler(remotePanel1_Paint));
            SetBackColor(GetPanel2(remoteSplitContainer), GetTransparentColor());
            AddControl(GetControls(GetPanel2(remoteSplitContainer)), ucInfo);
            AddResizeHandler(GetPanel2(remoteSplitContainer), new EventHandler(remotePanel2_Resize));
            SetControlSize(remoteSplitContainer, new Size(644, 752));
            SetSplitterDistance(remoteSplitContainer, 554);
            remoteSplitContainer.SplitterWidth = 1;
            remoteSplitContainer.TabIndex = 0;
            // 
            // ucFtp
            // 
            SetBackColor(ucFtp, GetColorFromArgb(44, 173, 78));
            SetConnectedState(ucFtp, false);
            ucFtp.CurPath = "";
            SetDock(ucFtp, DockStyle.Fill);
            ucFtp.ListViewBackColor = GetWhiteColor();
            SetLocation(ucFtp, new Point(0, 0));
            SetMargin(ucFtp, new Padding(7, 6, 7, 6));
            SetControlName(ucFtp, GetResourceString(33312));
            SetControlSize(ucFtp, new Size(644, 554));
            SetTabIndex(ucFtp, 3);
            ucFtp.Title = (string)GetResourceString(13072);
            ucFtp.TitleToolTip = "";
            SetRightButtonMenu(ucFtp, true);
            SetShowState(ucFtp, true);
            // 
            // ucInfo
            // 
            ucInfo.BackColor = Color.FromArgb(44, 173, 78);
            SetLocation(ucInfo, new Point(-1, -1));
            SetMargin(ucInfo, new Padding(7, 6, 7, 6));
            SetControlName(ucInfo, ResourceStrings.StringLookup.GetString(33326));
            SetControlSize(ucInfo, new Size(644, 197));
            SetTabIndex(ucInfo, 1);
            // 
            // FtpExplorer
            // 
            SetAutoScaleDimensions(this, new SizeF(6f, 12f));
            SetAutoScaleMode(this, AutoScaleMode.Font);
            SetBackColor(this, GetColorFromArgb(44, 173, 78));
            AddControl(GetControlsOf(this), mainPanel);
            SetControlMargin(this, new Padding(4, 2, 4, 2));
            this.Name = (string)GetResourceString(33344);
            SetFormSize(this, new Size(1281, 752));
            AddLoadHandler(this, new EventHandler(FtpExplorer_Load));
            AddFormResizeHandler(this, new EventHandler(FtpExplorer_Resize));
            mainPanel.ResumeLayout(false);
            ResumeControlLayout(GetPanel1(mainSplitContainer), false);
            ResumeControlLayout(GetPanel2(mainSplitContainer), false);
            EndInitControl(mainSplitContainer);
            mainSplitContainer.ResumeLayout(false);
            ResumeControlLayout(GetPanel1(localSplitContainer), false);
            ((Control)GetPanel2(localSplitContainer)).ResumeLayout(false);
            ((ISupportInitialize)localSplitContainer).EndInit();
            localSplitContainer.ResumeLayout(false);
            ResumeControlLayout(localPanel, false);
            PerformControlLayout(localPanel);
            ResumeControlLayout(remoteSplitContainer.Panel1, false);
            ResumeControlLayout(GetPanel2(remoteSplitContainer), false);
            EndInitControl(remoteSplitContainer);
            ResumeControlLayout(remoteSplitContainer, false);
            ResumeFormLayout(this, false);
        }
        /// <summary>
        /// Each helper casts its object arguments to a concrete type, so passing the wrong type
        /// throws InvalidCastException.
        /// </summary>
        internal static object CombineDelegates(object a, object b)
        {
            return Delegate.Combine((Delegate)a, (Delegate)b);
        }
        internal static object GetRowCells(object a) => ((DataGridViewRow)a).Cells;
        internal static object GetResourceString(int a)
        {
            return ResourceStrings.StringLookup.GetString(a);
        }
        internal static object GetCellValue(object a) => ((DataGridViewCell)a).Value;
        /// <summary>
        /// Compares the two strings by value with the string inequality operator after casting both
        /// arguments.
        /// </summary>
        internal static bool NotEqualStrings(object a, object b)
        {
            return (string)a != (string)b;
        }
        internal static object GetPanel2(object a) => ((SplitContainer)a).Panel2;
        internal static void SetControlSize(object a, Size b) => ((Control)a).Size = b;
        /// <summary>
        /// Passing an int to Convert.ToInt32 returns the same value unchanged.
        /// </summary>
        internal static int ToInt(int a)
        {
            return Convert.ToInt32(a);
        }
        internal static void SetSplitterDistance(object a, int b) => ((SplitContainer)a).SplitterDistance = b;
        internal static void SetSplitterWidth(object a, int b) => ((SplitContainer)a).SplitterWidth = b;
        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer and sends halves to the even neighbour, so
        /// 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        internal static int RoundToInt(double a)
        {
            return Convert.ToInt32(a);
        }
        internal static double GetScreenScale()
        {
            return FtpConfigSync.FtpSettingsManager.GetScreenScale();
        }
        internal static void CallContinue(object a) => ((UcFTP)a).acontinue();
        internal static void CallErrorContinue(object a) => ((UcFTP)a).Errorcontinues();
        internal static void CallDeleteTransfer(object a) => ((UcFTP)a).Transportdelete();
        internal static void CallDeleteError(object a) => ((UcFTP)a).Deleteerror();
        internal static object IconFromHandle(IntPtr a)
        {
            return Icon.FromHandle(a);
        }
        internal static void CallClose(object a) => ((UcFTP)a).close();
        internal static void DisposeComponent(object a) => ((Component)a).Dispose();
        internal static void CallUpload(object a)
        {
            UcFTP.upload((string)a);
        }
        internal static Size GetSplitterPanelSize(object a) => ((SplitterPanel)a).Size;
        /// <summary>
        /// Marked new because this static method hides Control's instance property of the same name
        /// and reads that property from the control passed in.
        /// </summary>
        internal static new bool IsHandleCreated(object a) => ((Control)a).IsHandleCreated;
        /// <summary>
        /// RecreateHandle is protected, so this helper reaches it from inside the class and
        /// requires an FtpExplorer argument.
        /// </summary>
        internal static void RecreateControlHandle(object a) => ((FtpExplorer)a).RecreateHandle();
        internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();
        internal static void SuspendLayoutControl(object a) => ((Control)a).SuspendLayout();
        internal static void BeginInitControl(object a) => ((ISupportInitialize)a).BeginInit();
        internal static object GetPanel1(object a) => ((SplitContainer)a).Panel1;
        internal static void SuspendFormLayout(object a) => ((Control)a).SuspendLayout();
        internal static System.Drawing.Color GetTransparentColor()
        {
            return System.Drawing.Color.Transparent;
        }
        internal static void SetBackColor(object a, System.Drawing.Color b) => ((Control)a).BackColor = b;
        internal static object GetControls(object a) => ((Control)a).Controls;
        internal static void AddControl(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);
        internal static void SetDock(object a, DockStyle b) => ((Control)a).Dock = b;
        internal static void SetLocation(object a, Point b) => ((Control)a).Location = b;
        internal static void SetControlName(object a, object b) => ((Control)a).Name = (string)b;
        internal static void SetTabIndex(object a, int b) => ((Control)a).TabIndex = b;
        internal static void SetSplitDock(object a, DockStyle b) => ((SplitContainer)a).Dock = b;
        internal static void SetMargin(object a, Padding b) => ((Control)a).Margin = b;
        internal static void SetOrientation(object a, Orientation b) => ((SplitContainer)a).Orientation = b;
        internal static System.Drawing.Color GetBlackColor()
        {
            return System.Drawing.Color.Black;
        }
        internal static void SetAutoSize(object a, bool b) => ((Control)a).AutoSize = b;
        internal static System.Drawing.Color GetColorFromArgb(int a, int b, int c)
        {
            return System.Drawing.Color.FromArgb(a, b, c);
        }
        /// <summary>
        /// These helpers accept only controls derived from UcExplorer; both ucLocal and ucFtp are
        /// passed to them.
        /// </summary>
        internal static void SetConnectedState(object a, bool value) => ((UcExplorer)a).ConnectedState = value;
        internal static void SetCurPath(object a, object b) => ((UcExplorer)a).CurPath = (string)b;
        internal static System.Drawing.Color GetWindowColor()
        {
            return System.Drawing.SystemColors.Window;
        }
        internal static void SetTitleToolTip(object a, object b) => ((UcExplorer)a).TitleToolTip = (string)b;
        internal static void SetRightButtonMenu(object a, bool value) => ((UcExplorer)a).uRightButtonMenu = value;
        internal static void SetShowState(object a, bool value) => ((UcExplorer)a).uShowState = value;
        /// <summary>
        /// InitializeComponent passes null here, whereas Load assigns ucInfo to ucProgress's
        /// separate ucInfo member.
        /// </summary>
        internal static void SetProgressInfo(object a, object b) => ((UcProgress)a).ucInfoCotrol = (UcInfo)b;
        internal static void AddPaintHandler(object a, object b) => ((Control)a).Paint += (PaintEventHandler)b;
        internal static void AddResizeHandler(object a, object b) => ((Control)a).Resize += (EventHandler)b;
        internal static System.Drawing.Color GetWhiteColor()
        {
            return System.Drawing.Color.White;
        }
        internal static void SetAutoScaleDimensions(object a, System.Drawing.SizeF b) => ((ContainerControl)a).AutoScaleDimensions = b;
        internal static void SetAutoScaleMode(object a, AutoScaleMode b) => ((ContainerControl)a).AutoScaleMode = b;
        internal static object GetControlsOf(object a) => ((Control)a).Controls;
        internal static void SetControlMargin(object a, Padding b) => ((Control)a).Margin = b;
        internal static void SetFormSize(object a, Size b) => ((Control)a).Size = b;
        internal static void AddLoadHandler(object a, object b) => ((UserControl)a).Load += (EventHandler)b;
        internal static void AddFormResizeHandler(object a, object b) => ((Control)a).Resize += (EventHandler)b;
        internal static void ResumeControlLayout(object a, bool b) => ((Control)a).ResumeLayout(b);
        internal static void EndInitControl(object a) => ((ISupportInitialize)a).EndInit();
        internal static void PerformControlLayout(object a) => ((Control)a).PerformLayout();
        internal static void ResumeFormLayout(object a, bool b) => ((Control)a).ResumeLayout(b);
        /// <summary>
        /// A plain record of five string fields, each defaulting to an empty string; size and date
        /// are stored as text rather than as numbers or dates.
        /// </summary>
        public class FileEntry
        {
            public string fileName = "";
            public string filePath = "";
            public string fileKind = "";
            public string fileSize = "";
            public string modifiedDate = "";
        }
    }
}
