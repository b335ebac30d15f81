using FtpConfigSync;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan
{
    // 另一个产品（显示右边的图片列表）的代码，这里没有调用：不编译（见 zenmeVan.csproj）
    public partial class Form1 : Form
    {
        /// <summary>
        /// 显示右边的列表
        /// </summary>
        private sealed partial class ThumbnailBuilder
        {
            internal void RebuildThumbnailPanel()
            {
                int _w;
                _w = Convert.ToInt32(Convert.ToInt32(Context.Outer.Form.Width - 2) / 5);
                _w -= 2;
                SplitContainer container = Context.Outer.Form.mainSplitContainer;
                bool isMargin = container.Panel2.Controls.Count < 10;
                if (isMargin)
                {
                    Context.Outer.PictureBoxes.Clear();
                    //清容器
                    container.Panel2.Controls.Clear();
                    //循环加载图片
                    for (int i = 0; i < 10; i++)
                    {
                        PictureBox picture;
                        int lDistance;
                        picture = new PictureBox();
                        if (Index == 0)
                        {
                            lDistance = 2;
                        }
                        else
                        {
                            lDistance = Index * _w + (Index + 1) * 2;
                        }
                        picture.Location = new Point(lDistance, 2);
                        picture.Name = "pic" + Index;
                        //图片宽度
                        picture.Width = _w;
                        picture.Height = 60;
                        picture.BackColor = Color.Black;
                        picture.SizeMode = PictureBoxSizeMode.StretchImage;//图片拉伸

                        picture.Click += new System.EventHandler(Context.Outer.Form.splitContainer1_Panel2_Click);

                        picture.Visible = true;
                        container.Panel2.Controls.Add(picture);
                        Context.Outer.PictureBoxes.Add(Index.ToString(), picture);
                        Index++;
                    }
                }
                if (container.Panel2Collapsed)
                {
                    container.Panel2Collapsed = false;
                }
            }

            internal void RefreshThumbnailImages()
            {
                bool filled;
                do
                {
                    filled = false;
                    foreach (var walLItem in Context.Images)
                    {
                        foreach (var item in walLItem)
                        {
                            if (Index > 9)
                            {
                                break;
                            }
                            var kvOne = Context.Outer.PictureBoxes[Index.ToString()];
                            kvOne.Image = item.Value;
                            FtpSettingsManager.ValueCache.Add("pic" + Index, item.Key);
                            Index++;
                            filled = true;
                        }
                    }
                }
                while (Index < 9 && filled);
            }
        }
    }
}
