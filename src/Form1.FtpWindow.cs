/*
 * Two nested helpers reopen the shared FTP window kept in FtpSettingsManager.FtpWindow. Each one
 * replaces the window if it has been disposed, moves it to the main form's location in normal
 * state, and passes a grid row to OpenFtpExplorer. The launcher gets the row directly, while the
 * positioner looks it up by index in dataGrid. Both need their fields set before the method is
 * called.
 */
using FtpConfigSync;
using zenmeVan.ftp;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan
{
    public partial class Form1 : Form
    {
        private delegate void VoidAction(); //定义一个无返回值的委托

        private sealed class FtpWindowLauncher
        {
            public DataGridViewRow Row;
            public Form1 Form;

            internal void RestoreFtpWindow()
            {
                FtpForm wFtpForm = FtpSettingsManager.FtpWindow;
                // A disposed form cannot be shown again, so a new FtpForm is made and stored back
                // into the shared property for later calls to reuse.
                if (wFtpForm.IsDisposed)
                {
                    FtpForm created = new FtpForm();
                    FtpSettingsManager.FtpWindow = created;
                    wFtpForm = created;
                }
                wFtpForm.Location = Form.Location; //设置和用户管理窗体相同位置
                wFtpForm.WindowState = FormWindowState.Normal;
                FtpSettingsManager.OpenFtpExplorer(wFtpForm, Row);
            }
        }

        private sealed class FtpWindowPositioner
        {
            public int RowIndex;
            public Form1 Owner;

            internal void PositionFormOverRow()
            {
                // The row is read when the method runs, so RowIndex must be within dataGrid.Rows
                // or the indexer throws.
                DataGridViewRow row = Owner.dataGrid.Rows[RowIndex];
                FtpForm wFtpForm = FtpSettingsManager.FtpWindow;
                if (wFtpForm.IsDisposed)
                {
                    FtpForm created = new FtpForm();
                    FtpSettingsManager.FtpWindow = created;
                    wFtpForm = created;
                }
                wFtpForm.Location = Owner.Location;
                wFtpForm.WindowState = FormWindowState.Normal;
                FtpSettingsManager.OpenFtpExplorer(wFtpForm, row);
            }
        }
    }
}
