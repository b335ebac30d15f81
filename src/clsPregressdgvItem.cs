/*
 * Holds one row of transfer-list data: display values (icon, name, size, state, speed, progress,
 * memo) go through SetProperty, and plain public fields hold the local and remote paths,
 * direction, flags, FtpClient and Thread tied to the row. Header captions and column widths are
 * parsed from comma-separated resource strings on every read.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Contexts;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using FluentFTP;
using SELDABEX;

namespace zenmeVan {
    public class clsPregressdgvItem : BindingBase {
        private Image _icon;
        private string _name;
        public long _size;
        private string _state;
        private string _speed;
        private string _progress;
        private string _memo;
        public string ToolTip;
        public int Id;
        public Control BandControl;
        public long Didsize;
        public bool IsForceTerminal = false;
        public bool IsSuccess = false;
        public bool IsRun = false;
        public string localpath = "";
        public string Remotepath = "";
        public enumUpDownDel enumUpDownDel = zenmeVan.enumUpDownDel.Up;
        public bool suspend = false;

        public Image Icon {
            get => _icon;
            // Each setter passes a property key fetched by numeric id from the resource lookup
            // rather than a literal, so changing an id changes the key handed to SetProperty.
            set => SetProperty(ref _icon, value, ResourceStrings.StringLookup.GetString(15650));
        }

        public string Name {
            get => _name;
            set => SetProperty(ref _name, value, ResourceStrings.StringLookup.GetString(15662));
        }

        /// <summary>
        /// Public _size can be written directly, which skips SetProperty; use Size when the change
        /// must go through it.
        /// </summary>
        public long Size {
            get => _size;
            set => SetProperty(ref _size, value, ResourceStrings.StringLookup.GetString(15674));
        }

        public string State {
            get => _state;
            set => SetProperty(ref _state, value, ResourceStrings.StringLookup.GetString(15686));
        }

        public string Speed {
            get => _speed;
            set => SetProperty(ref _speed, value, ResourceStrings.StringLookup.GetString(15700));
        }

        public string Progress {
            get => _progress;
            set => SetProperty(ref _progress, value, ResourceStrings.StringLookup.GetString(15714));
        }

        public string Memo {
            get => _memo;
            set => SetProperty(ref _memo, value, ResourceStrings.StringLookup.GetString(15734));
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public event PropertyChangedEventHandler PropertyChanged;

        public FtpClient TaskFtp;
        public Thread TaskThread;

        public void AddSize(long sz) {
            // Goes through the Size setter, not _size, so SetProperty runs on every increment;
            // e.g. Size 1000 plus sz 500 sets 1500.
            Size = Size + sz;
        }

        public string[] HederTexts {
            get {
                // Builds a new array on each access; an empty segment between commas yields an
                // empty caption.
                return ResourceStrings.StringLookup.GetString(15746).Split(',');
            }
        }

        public int[] widths {
            get {
                string[] hs = ResourceStrings.StringLookup.GetString(15790).Split(',');
                int[] ws = new int[hs.Length];
                for (int i = 0; i < hs.Length; i++) {
                    // Int32.Parse throws FormatException on any non-numeric or empty entry, so the
                    // whole getter fails; "80,120" gives {80, 120}.
                    ws[i] = Int32.Parse(hs[i]);
                }
                return ws;
            }
        }

        public int order = 0;
        /// <summary>
        /// Stays DateTime.MinValue until assigned, so that value marks a row with no finish time
        /// recorded.
        /// </summary>
        public DateTime timeFinished = DateTime.MinValue;
        public bool ForTimeSpan = false;
    }
}
