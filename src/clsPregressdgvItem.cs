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
        private Image SuYFROUHYU;
        private string hqUFxTqqgQ;
        public long _size;
        private string B0gFGUJY4p;
        private string O8vFHyqG9m;
        private string CH4Fbc141W;
        private string YhSFuOWmo7;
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
            get => SuYFROUHYU;
            set => SetProperty(ref SuYFROUHYU, value, ResourceStrings.StringLookup.GetString(15650).ToString());
        }

        public string Name {
            get => hqUFxTqqgQ;
            set => SetProperty(ref hqUFxTqqgQ, value, ResourceStrings.StringLookup.GetString(15662).ToString());
        }

        public long Size {
            get => _size;
            set => SetProperty(ref _size, value, ResourceStrings.StringLookup.GetString(15674).ToString());
        }

        public string State {
            get => B0gFGUJY4p;
            set => SetProperty(ref B0gFGUJY4p, value, ResourceStrings.StringLookup.GetString(15686).ToString());
        }

        public string Speed {
            get => O8vFHyqG9m;
            set => SetProperty(ref O8vFHyqG9m, value, ResourceStrings.StringLookup.GetString(15700).ToString());
        }

        public string Progress {
            get => CH4Fbc141W;
            set => SetProperty(ref CH4Fbc141W, value, ResourceStrings.StringLookup.GetString(15714).ToString());
        }

        public string Memo {
            get => YhSFuOWmo7;
            set => SetProperty(ref YhSFuOWmo7, value, ResourceStrings.StringLookup.GetString(15734).ToString());
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public event PropertyChangedEventHandler PropertyChanged;

        public FtpClient TaskFtp;
        public Thread TaskThread;

        public void AddSize(long sz) {
            Size = Size + sz;
        }

        public string[] HederTexts {
            get {
                string[] HederText = ResourceStrings.StringLookup.GetString(15746).ToString().Split(',');
                return HederText;
            }
        }

        public int[] widths {
            get {
                string[] hs = ResourceStrings.StringLookup.GetString(15790).ToString().Split(',');
                int[] ws = new int[hs.Length];
                for (int i = 0; i < hs.Length; i++) {
                    ws[i] = Int32.Parse(hs[i].ToString());
                }
                return ws;
            }
        }

        public int order = 0;
        public DateTime timeFinished = DateTime.MinValue;
        public bool ForTimeSpan = false;
    }
}
