using System;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    /// <summary>
    /// Picks a connection method; strConnectionMethod holds its ConnectionMethod number as text
    /// once OK is pressed (the list runs USB = 1 to Bluetooth = 4).
    /// </summary>
    public partial class FormChooseConnectionMethod : Form
    {
        public string strConnectionMethod = "";

        public FormChooseConnectionMethod()
        {
            InitializeComponent();
            comboBoxMethod.SelectedIndex = 0;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            strConnectionMethod = (comboBoxMethod.SelectedIndex + 1).ToString();
            this.DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
