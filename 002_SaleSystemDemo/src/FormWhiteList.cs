/*
 * Lets the user edit a list of device SNs and reports both the new list and which original SNs
 * were removed. setWhiteList fills the list box and keeps the list it was handed, and setSNList
 * offers candidate SNs; call both before showing the form. Add and Delete change only the list
 * box. On OK, the outputs are rebuilt from the list box and compared with the kept list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VeldaTec;

namespace SaleSystemDemo
{
    /// <summary>
    /// Edits the allowed-device list: Add puts the SN in the box on the list, Delete takes the
    /// selected one off. Once OK is pressed, WhiteList holds the list as edited and delWhiteSnList
    /// the SNs taken off that were on the list handed in.
    /// </summary>
    public partial class FormWhiteList : Form
    {
        public List<WhiteDeviceInfo> WhiteList = new List<WhiteDeviceInfo>();
        public List<WhiteDeviceInfo> delWhiteSnList = new List<WhiteDeviceInfo>();
        private List<WhiteDeviceInfo> orgWhiteList = new List<WhiteDeviceInfo>();

        public FormWhiteList()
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

        public void setWhiteList(List<WhiteDeviceInfo> whiteList)
        {
            // This stores a reference to the caller's list, not a copy; edits touch only the list
            // box, so the caller's list stays unchanged until OK.
            orgWhiteList = whiteList;
            listBoxWhiteList.Items.Clear();
            for (int i = 0; i < whiteList.Count; i++)
            {
                listBoxWhiteList.Items.Add(whiteList[i].sn);
            }
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            string sn = comboBoxSN.Text.Trim();
            // The text is trimmed, blank text is ignored, and the string match skips an SN already
            // listed.
            if (sn.Length > 0 && !listBoxWhiteList.Items.Contains(sn))
                listBoxWhiteList.Items.Add(sn);
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so Delete then does nothing.
            if (listBoxWhiteList.SelectedIndex >= 0)
                listBoxWhiteList.Items.RemoveAt(listBoxWhiteList.SelectedIndex);
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Each entry gets only sn set.
            WhiteList = new List<WhiteDeviceInfo>();
            foreach (string sn in listBoxWhiteList.Items)
            {
                WhiteDeviceInfo info = new WhiteDeviceInfo();
                info.sn = sn;
                WhiteList.Add(info);
            }

            delWhiteSnList = new List<WhiteDeviceInfo>();
            for (int i = 0; i < orgWhiteList.Count; i++)
            {
                // If A and B were handed in and the box ends with A and C, WhiteList holds A and
                // C, and delWhiteSnList holds B's original object.
                if (!listBoxWhiteList.Items.Contains(orgWhiteList[i].sn))
                    delWhiteSnList.Add(orgWhiteList[i]);
            }
            this.DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
