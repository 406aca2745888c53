namespace SaleSystemDemo
{
    partial class FormSetSNServiceId
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelSN = new System.Windows.Forms.Label();
            this.comboBoxSN = new System.Windows.Forms.ComboBox();
            this.labelServiceId = new System.Windows.Forms.Label();
            this.comboBoxServiceId = new System.Windows.Forms.ComboBox();
            this.labelServiceType = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSN
            // 
            this.labelSN.Location = new System.Drawing.Point(12, 15);
            this.labelSN.Name = "labelSN";
            this.labelSN.Size = new System.Drawing.Size(80, 12);
            this.labelSN.TabIndex = 0;
            this.labelSN.Text = "SN";
            // 
            // comboBoxSN
            // 
            this.comboBoxSN.Location = new System.Drawing.Point(100, 12);
            this.comboBoxSN.Name = "comboBoxSN";
            this.comboBoxSN.Size = new System.Drawing.Size(200, 20);
            this.comboBoxSN.TabIndex = 1;
            this.comboBoxSN.TextChanged += new System.EventHandler(this.ComboBoxSN_TextChanged);
            // 
            // labelServiceId
            // 
            this.labelServiceId.Location = new System.Drawing.Point(12, 45);
            this.labelServiceId.Name = "labelServiceId";
            this.labelServiceId.Size = new System.Drawing.Size(80, 12);
            this.labelServiceId.TabIndex = 2;
            this.labelServiceId.Text = "ServiceId";
            // 
            // comboBoxServiceId
            // 
            this.comboBoxServiceId.Location = new System.Drawing.Point(100, 42);
            this.comboBoxServiceId.Name = "comboBoxServiceId";
            this.comboBoxServiceId.Size = new System.Drawing.Size(200, 20);
            this.comboBoxServiceId.TabIndex = 3;
            // 
            // labelServiceType
            // 
            this.labelServiceType.Location = new System.Drawing.Point(12, 75);
            this.labelServiceType.Name = "labelServiceType";
            this.labelServiceType.Size = new System.Drawing.Size(288, 12);
            this.labelServiceType.TabIndex = 4;
            this.labelServiceType.Text = "";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(140, 110);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(225, 110);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FormSetSNServiceId
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 150);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelServiceType);
            this.Controls.Add(this.comboBoxServiceId);
            this.Controls.Add(this.labelServiceId);
            this.Controls.Add(this.comboBoxSN);
            this.Controls.Add(this.labelSN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormSetSNServiceId";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set SN and ServiceId";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelSN;
        private System.Windows.Forms.ComboBox comboBoxSN;
        private System.Windows.Forms.Label labelServiceId;
        private System.Windows.Forms.ComboBox comboBoxServiceId;
        private System.Windows.Forms.Label labelServiceType;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
