/*
 * Saves the records held in SourceText, with column names from HeaderList, as plain text,
 * DES-encrypted text, CSV or an NPOI workbook from a small window with four buttons. Each button
 * handler sets the encryption flag where needed and calls daochu with an extension and a default
 * name made from FtpSettingsManager.ActiveProtocol and a timestamp. daochu asks for a path in a
 * save dialog and passes it to WriteTextFile or exportExcel. On success it selects the file in
 * Explorer and closes the window. SourceText and HeaderList are read at click time, so callers
 * must fill them before any button is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;
using zenmeVan.solvonix;
using FtpConfigSync;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace zenmeVan.index
{
	public class c_export : zenmeVan.FWinc
	{
		/// <summary>
		/// Records separated by "\r\n", each with comma-separated fields; every export path reads
		/// it.
		/// </summary>
		public string SourceText = "";

		/// <summary>
		/// Set by the text button handlers just before daochu; WriteTextFile encrypts only when it
		/// is true.
		/// </summary>
		private bool jiami = false;

		/// <summary>
		/// Comma-separated column names; its field count sets the width of every spreadsheet row.
		/// </summary>
		public string HeaderList = "";

		/// <summary>
		/// The timestamp is taken once, when the form is created, so repeated exports from one
		/// window suggest the same name.
		/// </summary>
		private string defaultpath = "操作记录_" + DateTime.Now.ToString("yyyy-MM-dd_HH_mm_ss");

		private IContainer components = null;

		private Panel panel1;

		private _c_textbutton biaoge;

		private _c_textbutton cvs;

		private _c_textbutton b;

		private _c_textbutton save;

		public c_export()
		{
			InitializeComponent();
		}

		private void c_export_Load(object sender, EventArgs e)
		{
			// Only when scaling is above 1.0: at 1.5 the 9-point size becomes 9 / 1.5 = 6 points
			// on all four buttons; otherwise the designer fonts stay.
			if (FtpSettingsManager.GetScreenScale() > 1.0)
			{
				save.A_Fonta = new Font("Microsoft YaHei UI Light", (float)(9.0 / FtpSettingsManager.GetScreenScale()), FontStyle.Regular);
				b.A_Fonta = new Font("Microsoft YaHei UI Light", (float)(9.0 / FtpSettingsManager.GetScreenScale()), FontStyle.Regular);
				cvs.A_Fonta = new Font("Microsoft YaHei UI Light", (float)(9.0 / FtpSettingsManager.GetScreenScale()), FontStyle.Regular);
				biaoge.A_Fonta = new Font("Microsoft YaHei UI Light", (float)(9.0 / FtpSettingsManager.GetScreenScale()), FontStyle.Regular);
			}
		}

		/// <summary>
		/// houzui picks the dialog filter and the writer: ".txt" goes to WriteTextFile, any other
		/// value to exportExcel.
		/// </summary>
		public void daochu(string houzui, string DefaultFileName)
		{
			// 创建文件对话框
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			// 设置对话框标题
			saveFileDialog.Title = "保存" + houzui;
			// 是否显示帮助按钮
			saveFileDialog.ShowHelp = false;
			// 设置默认文件夹
			saveFileDialog.InitialDirectory = Directory.GetCurrentDirectory();
			// 设置文件类型
			if (houzui == ".txt")
			{
				saveFileDialog.Filter = "(*.txt)文本文件|*.txt";
			}
			else if (houzui == ".xls")
			{
				saveFileDialog.Filter = "(*.xls)Excel 97-2003表格|*.xls";
			}
			else
			{
				saveFileDialog.Filter = "(*.xlsx)Excel表格|*.xlsx|(*.csv)逗号分隔符（CSV）格式|*.csv";
			}
			// 设置默认文件名
			saveFileDialog.FileName = DefaultFileName;

			// 打开文件对话框
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			if (string.IsNullOrWhiteSpace(saveFileDialog.FileName))
			{
				return;
			}

			bool saved = false;
			if (houzui == ".txt")
			{
				saved = WriteTextFile(saveFileDialog.FileName);
			}
			else
			{
				saved = exportExcel(saveFileDialog.FileName, houzui);
			}
			saveFileDialog.Dispose();

			// The window closes only after a successful write, so after an error the user can try
			// again; "/select" opens the folder with the new file highlighted.
			if (saved)
			{
				Process.Start("explorer.exe", "/select,\"" + saveFileDialog.FileName + "\"");
				Close();
			}
		}

		/// <summary>
		/// The chosen file's extension is checked before houzui, so picking "*.csv" in the xlsx
		/// dialog writes text although houzui is ".xlsx".
		/// </summary>
		public bool exportExcel(string lj, string houzui)
		{
			try
			{
				// 选了逗号分隔符（CSV）格式：表头一行，其后是记录的文本
				if (Path.GetExtension(lj).ToLower() == ".csv")
				{
					// CSV output is HeaderList, a CRLF, then SourceText unchanged, encoded as
					// GB2312.
					File.WriteAllText(lj, HeaderList + "\r\n" + SourceText, Encoding.GetEncoding("gb2312"));
					return true;
				}

				// 按换行拆分出每条记录
				string[] lines = SourceText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

				IWorkbook workbook = null;
				ISheet sheet = null;
				FileStream fs = null;

				// ".xls" gets the Excel 97-2003 binary workbook; any other value gets the .xlsx
				// workbook.
				if (houzui == ".xls")
				{
					//创建工作簿
					workbook = new HSSFWorkbook();
				}
				else
				{
					//创建工作簿
					workbook = new XSSFWorkbook();
				}

				//创建Sheet表
				sheet = workbook.CreateSheet("Sheet1");

				int lineCount = lines.Length;
				IRow row = null;
				ICell cell = null;

				// 表头行
				row = sheet.CreateRow(0);
				string[] headers = HeaderList.Split(new char[] { ',' });
				for (int i = 0; i < headers.Length; i++)
				{
					cell = row.CreateCell(i);
					cell.SetCellValue(headers[i]);
				}

				// 数据行
				for (int x = 0; x < lineCount; x++)
				{
					row = sheet.CreateRow(x + 1);

					// 每行根据逗号拆分
					string[] fields = lines[x].Split(new char[] { ',' });

					// 循环CELL
					for (int i = 0; i < headers.Length; i++)
					{
						cell = row.CreateCell(i);
						//z赋值
						cell.SetCellValue(i < fields.Length ? fields[i] : "");
					}
				}

				// using closes the stream even if Write throws; the catch then reports the error.
				using (fs = File.Create(lj))
				{
					workbook.Write(fs);
					return true;
				}
			}
			catch (Exception ex)
			{
				SELDABEX.MsgWin msgWin = new SELDABEX.MsgWin();
				// Centres the message window over this form.
				msgWin.Location = new Point(base.Location.X + Width / 2 - msgWin.Width / 2, base.Location.Y + Height / 2 - msgWin.Height / 2);
				msgWin.WindowState = FormWindowState.Normal;
				msgWin.LocStation = msgWin.Location;
				msgWin.Title = "提示";
				msgWin.Content = lj + "\n异常:" + ex.Message;
				msgWin.Activate();
				msgWin.ShowDialog();
				return false;
			}
		}

		/// <summary>
		/// 按行列在指定工作表中导出Excel，注意此时是一行一行写入的，行列都是从0开始计数
		/// </summary>
		/// <param name="path">要写入的路径文件名</param>
		/// <param name="items">每行集合，每个元素是一行，元素格式为 字符1,字符2,字符3，会以逗号分割成单元格</param>
		/// <param name="headers">表头集合，每个元素是一列</param>
		/// <param name="password">保护工作表密码，默认为null无保护密码</param>
		/// <returns></returns>
		public static bool ImportOutExcel(string path, List<string> items, List<string> headers, string password = null)
		{
			bool result = false;
			IWorkbook workbook = null;
			FileStream fs = null;
			IRow row = null;
			ISheet sheet = null;
			ICell cell = null;
			try
			{
				if (items != null && items.Count > 0)
				{
					// 写入
					workbook = new HSSFWorkbook();
					//创建Sheet表
					sheet = workbook.CreateSheet("Sheet1");// 为工作表赋个名
					int rowCount = items.Count;
					// 每行中的单元格
					int cellLength = headers.Count;
					// A null or whitespace password leaves the sheet unprotected.
					if (!string.IsNullOrWhiteSpace(password))
						sheet.ProtectSheet(password);// 保护工作表
					// 每行中的每个单元格
					row = sheet.CreateRow(0);
					for (int j = 0; j < cellLength; j++)
					{
						cell = row.CreateCell(j);
						cell.SetCellValue(headers[j]);
					}
					// 每行
					for (int i = 0; i < rowCount; i++)
					{
						row = sheet.CreateRow(i + 1);
						// 每行中的每个单元格
						for (int j = 0; j < cellLength; j++)
						{
							cell = row.CreateCell(j);
							// 每行根据逗号拆分
							string[] items2 = items[i].Split(new char[] { ',' });
							// 获取每列的值
							cell.SetCellValue(items2.Length > j ? items2[j] : "");
						}
					}
					using (fs = File.Create(path)) // 打开一个xls文件
					{
						workbook.Write(fs); // 向打开的这个xls文件中写入数据
						result = true;
					}
				}
				return result;
			}
			catch (Exception)
			{
				// fs is non-null only if File.Create succeeded before the failure.
				if (fs != null)
				{
					fs.Close();
				}
				return false;
			}
		}

		public bool WriteTextFile(string lj)
		{
			try
			{
				string text = "";
				// When encrypting, the DES output text is written in the same GB2312 encoding as
				// plain text.
				if (jiami)
				{
					text = FtpSettingsManager.EncryptDes(SourceText, "KEY_HERE", "IV_HERE_");
				}
				else
				{
					text = SourceText;
				}
				File.WriteAllText(lj, text, Encoding.GetEncoding("gb2312"));
				return true;
			}
			catch (Exception ex)
			{
				SELDABEX.MsgWin msgWin = new SELDABEX.MsgWin();
				msgWin.Location = new Point(base.Location.X + Width / 2 - msgWin.Width / 2, base.Location.Y + Height / 2 - msgWin.Height / 2);
				msgWin.WindowState = FormWindowState.Normal;
				msgWin.LocStation = msgWin.Location;
				msgWin.Title = "提示";
				msgWin.Content = lj + "\n异常:" + ex.Message;
				msgWin.Activate();
				msgWin.ShowDialog();
				return false;
			}
		}

		private void b_Click(object sender, EventArgs e)
		{
			// b sets jiami true and save sets it false, so the flag never carries over from an
			// earlier click.
			jiami = true;
			daochu(".txt", (string)FtpSettingsManager.ActiveProtocol + defaultpath);
		}

		private void save_Click(object sender, EventArgs e)
		{
			jiami = false;
			daochu(".txt", (string)FtpSettingsManager.ActiveProtocol + defaultpath);
		}

		private void biaoge_Click(object sender, EventArgs e)
		{
			// biaoge exports .xlsx and cvs exports .xls.
			daochu(".xlsx", (string)FtpSettingsManager.ActiveProtocol + defaultpath);
		}

		private void cvs_Click(object sender, EventArgs e)
		{
			daochu(".xls", (string)FtpSettingsManager.ActiveProtocol + defaultpath);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Stacks the four buttons in the panel at y 19, 52, 84 and 121, and wires their Click
		/// handlers and the Load handler.
		/// </summary>
		private void InitializeComponent()
		{
			panel1 = new System.Windows.Forms.Panel();
			biaoge = new zenmeVan.solvonix._c_textbutton();
			cvs = new zenmeVan.solvonix._c_textbutton();
			b = new zenmeVan.solvonix._c_textbutton();
			save = new zenmeVan.solvonix._c_textbutton();
			panel1.SuspendLayout();
			SuspendLayout();
			panel1.BackColor = System.Drawing.Color.White;
			panel1.Controls.Add(biaoge);
			panel1.Controls.Add(cvs);
			panel1.Controls.Add(b);
			panel1.Controls.Add(save);
			panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			panel1.Location = new System.Drawing.Point(0, 34);
			panel1.Name = "保存文件";
			panel1.Size = new System.Drawing.Size(216, 176);
			panel1.TabIndex = 6;
			biaoge.A_circular = false;
			biaoge.A_Colora = System.Drawing.Color.FromArgb(255, 255, 255);
			biaoge.A_Fonta = new System.Drawing.Font("Microsoft YaHei UI Light", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			biaoge.BorderPadding = new string[2] { "13", "3" };
			biaoge.A_pictureBox2Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			biaoge.A_pictureBox2bool = false;
			biaoge.A_pictureBox2Dock = System.Windows.Forms.DockStyle.None;
			biaoge.A_pictureBox2img = null;
			biaoge.A_pictureBox2Location = new System.Drawing.Point(137, 5);
			biaoge.A_pictureBox2Size = new System.Drawing.Size(105, 98);
			biaoge.A_pictureBox2SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			biaoge.A_text = "导出xlsx表格";
			biaoge.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
			biaoge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			biaoge.Location = new System.Drawing.Point(44, 121);
			biaoge.Name = "表格";
			biaoge.Size = new System.Drawing.Size(117, 21);
			biaoge.TabIndex = 10;
			biaoge.Click += biaoge_Click;
			cvs.A_circular = false;
			cvs.A_Colora = System.Drawing.Color.FromArgb(255, 255, 255);
			cvs.A_Fonta = new System.Drawing.Font("Microsoft YaHei UI Light", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			cvs.BorderPadding = new string[2] { "13", "3" };
			cvs.A_pictureBox2Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			cvs.A_pictureBox2bool = false;
			cvs.A_pictureBox2Dock = System.Windows.Forms.DockStyle.None;
			cvs.A_pictureBox2img = null;
			cvs.A_pictureBox2Location = new System.Drawing.Point(137, 5);
			cvs.A_pictureBox2Size = new System.Drawing.Size(105, 98);
			cvs.A_pictureBox2SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			cvs.A_text = "导出xls表格";
			cvs.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
			cvs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			cvs.Location = new System.Drawing.Point(44, 84);
			cvs.Name = "CVS";
			cvs.Size = new System.Drawing.Size(117, 21);
			cvs.TabIndex = 9;
			cvs.Click += cvs_Click;
			b.A_circular = false;
			b.A_Colora = System.Drawing.Color.FromArgb(255, 255, 255);
			b.A_Fonta = new System.Drawing.Font("Microsoft YaHei UI Light", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			b.BorderPadding = new string[2] { "13", "3" };
			b.A_pictureBox2Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			b.A_pictureBox2bool = false;
			b.A_pictureBox2Dock = System.Windows.Forms.DockStyle.None;
			b.A_pictureBox2img = null;
			b.A_pictureBox2Location = new System.Drawing.Point(137, 5);
			b.A_pictureBox2Size = new System.Drawing.Size(105, 98);
			b.A_pictureBox2SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			b.A_text = "加密保存";
			b.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
			b.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			b.Location = new System.Drawing.Point(44, 52);
			b.Name = "保存脚本";
			b.Size = new System.Drawing.Size(117, 21);
			b.TabIndex = 8;
			b.Click += b_Click;
			save.A_circular = false;
			save.A_Colora = System.Drawing.Color.FromArgb(255, 255, 255);
			save.A_Fonta = new System.Drawing.Font("Microsoft YaHei UI Light", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			save.BorderPadding = new string[2] { "13", "3" };
			save.A_pictureBox2Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			save.A_pictureBox2bool = false;
			save.A_pictureBox2Dock = System.Windows.Forms.DockStyle.None;
			save.A_pictureBox2img = null;
			save.A_pictureBox2Location = new System.Drawing.Point(137, 5);
			save.A_pictureBox2Size = new System.Drawing.Size(105, 98);
			save.A_pictureBox2SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			save.A_text = "保存文本";
			save.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
			save.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			save.Location = new System.Drawing.Point(44, 19);
			save.Name = "保存配置";
			save.Size = new System.Drawing.Size(84, 21);
			save.TabIndex = 7;
			save.Click += save_Click;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(216, 210);
			Controls.Add(panel1);
			base.Name = "导出";
			ShowBorderColor = System.Drawing.Color.FromArgb(0, 125, 0);
			ShowBorderLine = true;
			ShowMax = true;
			ShowMiddleLine = true;
			ShowMin = true;
			ShowTitle = true;
			Text = "导出";
			base.Load += c_export_Load;
			Controls.SetChildIndex(panel1, 0);
			panel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
