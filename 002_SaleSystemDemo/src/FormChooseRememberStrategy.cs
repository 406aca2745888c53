using System;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    /// <summary>
    /// Picks one of the remember strategies; strRememberStrategy holds its word once OK is pressed.
    /// </summary>
    public partial class FormChooseRememberStrategy : Form
    {
        public string strRememberStrategy = "";

        public FormChooseRememberStrategy()
        {
            InitializeComponent();
            comboBoxStrategy.SelectedIndex = 0;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            strRememberStrategy = comboBoxStrategy.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
