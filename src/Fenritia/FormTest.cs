/*
 * Shows a form holding a UcLocal panel and a button whose Click event calls Menu1_Click.
 */
using System;
using System.Windows.Forms;

namespace zenmeVan.Fenritia
{
    public partial class FormTest : Form
    {
        public FormTest()
        {
            InitializeComponent();
        }

        private void Menu1_Click(object sender, EventArgs e)
        {
        }
    }
}
