using System.Threading;
using System.Windows.Forms;

namespace zenmeVan
{
    public partial class UcExplorer : UserControl, IExplorer
    {
        private static object syncRoot = new object();

        #region 定时程序实现省略CPU占用
        private void GetprocDat()
        {
            Dorefreshlist(List_Cur);
        }

        private void WatchAndUpdateStatus()
        {
            Thread.Sleep(500);
            if (!clickHandled && !isBusy)
            {
                NameBox.Invoke(new MethodInvoker(RefreshFileListOnUi));
            }
            isBusy = false;
        }

        private void RefreshFileListOnUi()
        {
            ShowFileList();
        }
        #endregion

        private void ReloadDiskItems()
        {
            ShowSelectionSummary();
        }

        private void ReadPathFromCombo()
        {
            CurPath = PathComboBox.Text;
        }

        private void FocusListView()
        {
            listView.Focus();
        }

        private bool IsItemUnderCurrentPath(DirFileInfo curDirFileInof)
        {
            return ContainsText(CurPath, curDirFileInof.FullName);
        }
    }
}
