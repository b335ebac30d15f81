/*
 * Thin wrappers around the control's list refresh, rename, selection summary, path and focus
 * calls. StartRenameAfterPause waits half a second, then hands the rename to NameBox's thread
 * through Invoke.
 */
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

        private void StartRenameAfterPause()
        {
            Thread.Sleep(500);
            // The rename starts only if neither clickHandled nor isBusy is set after the 500 ms
            // pause. isBusy is cleared afterwards in both cases.
            if (!clickHandled && !isBusy)
            {
                NameBox.Invoke(new MethodInvoker(StartRenameOnUi));
            }
            isBusy = false;
        }

        private void StartRenameOnUi()
        {
            StartRename();
        }
        #endregion

        private void ShowSelectionSummaryOnUi()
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

        private bool ContainsCurrentPath(DirFileInfo item)
        {
            return ContainsText(CurPath, item.FullName);
        }
    }
}
