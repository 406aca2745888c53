using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    /// <summary>
    /// Picks a discovered address, which fills the IP and port boxes, or takes them as typed.
    /// strIp and strPort hold the boxes' text once OK is pressed.
    /// </summary>
    public partial class FormSetAddress : Form
    {
        public string strIp = "";
        public string strPort = "";

        public FormSetAddress()
        {
            InitializeComponent();
        }

        public void setAddrList(List<DeviceInfo> deviceInfoList)
        {
            comboBoxAddress.Items.Clear();
            for (int i = 0; i < deviceInfoList.Count; i++)
            {
                comboBoxAddress.Items.Add(deviceInfoList[i].Address);
            }
        }

        /// <summary>
        /// Splits "ip:port" into the two boxes; an address without a port fills the IP alone.
        /// </summary>
        private void ComboBoxAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] parts = comboBoxAddress.Text.Split(':');
            textBoxIp.Text = parts[0];
            textBoxPort.Text = parts.Length > 1 ? parts[1] : "";
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            strIp = textBoxIp.Text.Trim();
            strPort = textBoxPort.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
