using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    /// <summary>
    /// Picks an SN from the discovered ones (or takes a typed one) and one of that SN's service ids
    /// from terminalServiceList. strSN and strServiceId hold the choice once OK is pressed.
    /// </summary>
    public partial class FormSetSNServiceId : Form
    {
        public List<TerminalService> terminalServiceList;
        public string strSN = "";
        public string strServiceId = "";

        public FormSetSNServiceId()
        {
            InitializeComponent();
        }

        public void setSNList(List<string> snList)
        {
            comboBoxSN.Items.Clear();
            for (int i = 0; i < snList.Count; i++)
            {
                comboBoxSN.Items.Add(snList[i]);
            }
        }

        public void setServiceType(string serviceType)
        {
            labelServiceType.Text = "ServiceType:" + serviceType;
        }

        /// <summary>
        /// Offers the service ids that terminalServiceList holds for the SN now in the box.
        /// </summary>
        private void ComboBoxSN_TextChanged(object sender, EventArgs e)
        {
            comboBoxServiceId.Items.Clear();
            if (terminalServiceList == null)
                return;

            for (int i = 0; i < terminalServiceList.Count; i++)
            {
                if (terminalServiceList[i].SN == comboBoxSN.Text)
                    comboBoxServiceId.Items.Add(terminalServiceList[i].ServiceId);
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            strSN = comboBoxSN.Text.Trim();
            strServiceId = comboBoxServiceId.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
