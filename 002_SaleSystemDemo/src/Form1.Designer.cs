namespace SaleSystemDemo
{
    partial class Form1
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
            this.buttonPayment = new System.Windows.Forms.Button();
            this.buttonPreAuth = new System.Windows.Forms.Button();
            this.buttonPreauthCompletion = new System.Windows.Forms.Button();
            this.buttonRefund = new System.Windows.Forms.Button();
            this.buttonAuthAjustment = new System.Windows.Forms.Button();
            this.buttonReversal = new System.Windows.Forms.Button();
            this.buttonRemoveDevice = new System.Windows.Forms.Button();
            this.buttonCardHoldAuth = new System.Windows.Forms.Button();
            this.buttonTransmitMessage = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonDisplay = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonBalanceInquiry = new System.Windows.Forms.Button();
            this.buttonMessageStatus = new System.Windows.Forms.Button();
            this.richTextBoxSend = new System.Windows.Forms.RichTextBox();
            this.richTextBoxRecv = new System.Windows.Forms.RichTextBox();
            this.buttonReconciliation = new System.Windows.Forms.Button();
            this.buttonNfcTag = new System.Windows.Forms.Button();
            this.buttonStartDiscover = new System.Windows.Forms.Button();
            this.buttonStopDiscover = new System.Windows.Forms.Button();
            this.buttonShowAllService = new System.Windows.Forms.Button();
            this.buttonServicePayment = new System.Windows.Forms.Button();
            this.buttonAddressPayment = new System.Windows.Forms.Button();
            this.buttonSetConnectionMethod = new System.Windows.Forms.Button();
            this.buttonDefautSN = new System.Windows.Forms.Button();
            this.buttonDefaultAddress = new System.Windows.Forms.Button();
            this.buttonSetPreferSN = new System.Windows.Forms.Button();
            this.buttonChooseRememberStrategy = new System.Windows.Forms.Button();
            this.buttonWhiteList = new System.Windows.Forms.Button();
            this.buttonClearSettingOption = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonPayment
            // 
            this.buttonPayment.Location = new System.Drawing.Point(29, 12);
            this.buttonPayment.Name = "buttonPayment";
            this.buttonPayment.Size = new System.Drawing.Size(140, 43);
            this.buttonPayment.TabIndex = 0;
            this.buttonPayment.Text = "Payment";
            this.buttonPayment.UseVisualStyleBackColor = true;
            this.buttonPayment.Click += new System.EventHandler(this.ButtonPayment_Click);
            // 
            // buttonPreAuth
            // 
            this.buttonPreAuth.Location = new System.Drawing.Point(29, 61);
            this.buttonPreAuth.Name = "buttonPreAuth";
            this.buttonPreAuth.Size = new System.Drawing.Size(140, 43);
            this.buttonPreAuth.TabIndex = 0;
            this.buttonPreAuth.Text = "PreAuth";
            this.buttonPreAuth.UseVisualStyleBackColor = true;
            this.buttonPreAuth.Click += new System.EventHandler(this.ButtonPreAuth_Click);
            // 
            // buttonPreauthCompletion
            // 
            this.buttonPreauthCompletion.Location = new System.Drawing.Point(29, 110);
            this.buttonPreauthCompletion.Name = "buttonPreauthCompletion";
            this.buttonPreauthCompletion.Size = new System.Drawing.Size(140, 43);
            this.buttonPreauthCompletion.TabIndex = 0;
            this.buttonPreauthCompletion.Text = "PreauthCompletion";
            this.buttonPreauthCompletion.UseVisualStyleBackColor = true;
            this.buttonPreauthCompletion.Click += new System.EventHandler(this.ButtonPreauthCompletion_Click);
            // 
            // buttonRefund
            // 
            this.buttonRefund.Location = new System.Drawing.Point(29, 159);
            this.buttonRefund.Name = "buttonRefund";
            this.buttonRefund.Size = new System.Drawing.Size(140, 43);
            this.buttonRefund.TabIndex = 0;
            this.buttonRefund.Text = "Refund";
            this.buttonRefund.UseVisualStyleBackColor = true;
            this.buttonRefund.Click += new System.EventHandler(this.ButtonRefund_Click);
            // 
            // buttonAuthAjustment
            // 
            this.buttonAuthAjustment.Location = new System.Drawing.Point(29, 355);
            this.buttonAuthAjustment.Name = "buttonAuthAjustment";
            this.buttonAuthAjustment.Size = new System.Drawing.Size(140, 43);
            this.buttonAuthAjustment.TabIndex = 0;
            this.buttonAuthAjustment.Text = "AuthAjustment";
            this.buttonAuthAjustment.UseVisualStyleBackColor = true;
            this.buttonAuthAjustment.Click += new System.EventHandler(this.ButtonAuthAjustment_Click);
            // 
            // buttonReversal
            // 
            this.buttonReversal.Location = new System.Drawing.Point(29, 208);
            this.buttonReversal.Name = "buttonReversal";
            this.buttonReversal.Size = new System.Drawing.Size(140, 43);
            this.buttonReversal.TabIndex = 0;
            this.buttonReversal.Text = "Reversal";
            this.buttonReversal.UseVisualStyleBackColor = true;
            this.buttonReversal.Click += new System.EventHandler(this.ButtonReversal_Click);
            // 
            // buttonRemoveDevice
            // 
            this.buttonRemoveDevice.Location = new System.Drawing.Point(187, 355);
            this.buttonRemoveDevice.Name = "buttonRemoveDevice";
            this.buttonRemoveDevice.Size = new System.Drawing.Size(140, 43);
            this.buttonRemoveDevice.TabIndex = 0;
            this.buttonRemoveDevice.Text = "ClearRemember";
            this.buttonRemoveDevice.UseVisualStyleBackColor = true;
            this.buttonRemoveDevice.Click += new System.EventHandler(this.ButtonRemoveDevice_Click);
            // 
            // buttonCardHoldAuth
            // 
            this.buttonCardHoldAuth.Location = new System.Drawing.Point(187, 12);
            this.buttonCardHoldAuth.Name = "buttonCardHoldAuth";
            this.buttonCardHoldAuth.Size = new System.Drawing.Size(140, 43);
            this.buttonCardHoldAuth.TabIndex = 0;
            this.buttonCardHoldAuth.Text = "CardHold-Auth";
            this.buttonCardHoldAuth.UseVisualStyleBackColor = true;
            this.buttonCardHoldAuth.Click += new System.EventHandler(this.ButtonCardHoldAuth_Click);
            // 
            // buttonTransmitMessage
            // 
            this.buttonTransmitMessage.Location = new System.Drawing.Point(187, 61);
            this.buttonTransmitMessage.Name = "buttonTransmitMessage";
            this.buttonTransmitMessage.Size = new System.Drawing.Size(140, 43);
            this.buttonTransmitMessage.TabIndex = 0;
            this.buttonTransmitMessage.Text = "TransmitMessage";
            this.buttonTransmitMessage.UseVisualStyleBackColor = true;
            this.buttonTransmitMessage.Click += new System.EventHandler(this.ButtonTransmitMessage_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(187, 110);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(140, 43);
            this.buttonPrint.TabIndex = 0;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.ButtonPrint_Click);
            // 
            // buttonDisplay
            // 
            this.buttonDisplay.Location = new System.Drawing.Point(187, 208);
            this.buttonDisplay.Name = "buttonDisplay";
            this.buttonDisplay.Size = new System.Drawing.Size(140, 43);
            this.buttonDisplay.TabIndex = 0;
            this.buttonDisplay.Text = "Display";
            this.buttonDisplay.UseVisualStyleBackColor = true;
            this.buttonDisplay.Click += new System.EventHandler(this.ButtonDisplay_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(187, 304);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(140, 43);
            this.buttonAbort.TabIndex = 0;
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.ButtonAbort_Click);
            // 
            // buttonBalanceInquiry
            // 
            this.buttonBalanceInquiry.Location = new System.Drawing.Point(29, 257);
            this.buttonBalanceInquiry.Name = "buttonBalanceInquiry";
            this.buttonBalanceInquiry.Size = new System.Drawing.Size(140, 43);
            this.buttonBalanceInquiry.TabIndex = 0;
            this.buttonBalanceInquiry.Text = "BalanceInquiry";
            this.buttonBalanceInquiry.UseVisualStyleBackColor = true;
            this.buttonBalanceInquiry.Click += new System.EventHandler(this.ButtonBalanceInquiry_Click);
            // 
            // buttonMessageStatus
            // 
            this.buttonMessageStatus.Location = new System.Drawing.Point(187, 257);
            this.buttonMessageStatus.Name = "buttonMessageStatus";
            this.buttonMessageStatus.Size = new System.Drawing.Size(140, 43);
            this.buttonMessageStatus.TabIndex = 0;
            this.buttonMessageStatus.Text = "MessageStatus";
            this.buttonMessageStatus.UseVisualStyleBackColor = true;
            this.buttonMessageStatus.Click += new System.EventHandler(this.ButtonMessageStatus_Click);
            // 
            // richTextBoxSend
            // 
            this.richTextBoxSend.Location = new System.Drawing.Point(345, 12);
            this.richTextBoxSend.Name = "richTextBoxSend";
            this.richTextBoxSend.Size = new System.Drawing.Size(443, 165);
            this.richTextBoxSend.TabIndex = 1;
            this.richTextBoxSend.Text = "";
            // 
            // richTextBoxRecv
            // 
            this.richTextBoxRecv.Location = new System.Drawing.Point(345, 184);
            this.richTextBoxRecv.Name = "richTextBoxRecv";
            this.richTextBoxRecv.Size = new System.Drawing.Size(443, 214);
            this.richTextBoxRecv.TabIndex = 1;
            this.richTextBoxRecv.Text = "";
            // 
            // buttonReconciliation
            // 
            this.buttonReconciliation.Location = new System.Drawing.Point(29, 306);
            this.buttonReconciliation.Name = "buttonReconciliation";
            this.buttonReconciliation.Size = new System.Drawing.Size(140, 43);
            this.buttonReconciliation.TabIndex = 0;
            this.buttonReconciliation.Text = "Reconciliation";
            this.buttonReconciliation.UseVisualStyleBackColor = true;
            this.buttonReconciliation.Click += new System.EventHandler(this.ButtonReconciliation_Click);
            // 
            // buttonNfcTag
            // 
            this.buttonNfcTag.Location = new System.Drawing.Point(187, 159);
            this.buttonNfcTag.Name = "buttonNfcTag";
            this.buttonNfcTag.Size = new System.Drawing.Size(140, 43);
            this.buttonNfcTag.TabIndex = 0;
            this.buttonNfcTag.Text = "NfcTag";
            this.buttonNfcTag.UseVisualStyleBackColor = true;
            this.buttonNfcTag.Click += new System.EventHandler(this.ButtonNfcTag_Click);
            // 
            // buttonStartDiscover
            // 
            this.buttonStartDiscover.Location = new System.Drawing.Point(800, 12);
            this.buttonStartDiscover.Name = "buttonStartDiscover";
            this.buttonStartDiscover.Size = new System.Drawing.Size(140, 31);
            this.buttonStartDiscover.TabIndex = 0;
            this.buttonStartDiscover.Text = "Start Discover";
            this.buttonStartDiscover.UseVisualStyleBackColor = true;
            this.buttonStartDiscover.Click += new System.EventHandler(this.ButtonStartDiscover_Click);
            // 
            // buttonStopDiscover
            // 
            this.buttonStopDiscover.Location = new System.Drawing.Point(800, 47);
            this.buttonStopDiscover.Name = "buttonStopDiscover";
            this.buttonStopDiscover.Size = new System.Drawing.Size(140, 31);
            this.buttonStopDiscover.TabIndex = 0;
            this.buttonStopDiscover.Text = "Stop Discover";
            this.buttonStopDiscover.UseVisualStyleBackColor = true;
            this.buttonStopDiscover.Click += new System.EventHandler(this.ButtonStopDiscover_Click);
            // 
            // buttonShowAllService
            // 
            this.buttonShowAllService.Location = new System.Drawing.Point(800, 82);
            this.buttonShowAllService.Name = "buttonShowAllService";
            this.buttonShowAllService.Size = new System.Drawing.Size(140, 31);
            this.buttonShowAllService.TabIndex = 0;
            this.buttonShowAllService.Text = "ShowAllService";
            this.buttonShowAllService.UseVisualStyleBackColor = true;
            this.buttonShowAllService.Click += new System.EventHandler(this.ButtonShowAllService_Click);
            // 
            // buttonServicePayment
            // 
            this.buttonServicePayment.Location = new System.Drawing.Point(800, 117);
            this.buttonServicePayment.Name = "buttonServicePayment";
            this.buttonServicePayment.Size = new System.Drawing.Size(140, 31);
            this.buttonServicePayment.TabIndex = 0;
            this.buttonServicePayment.Text = "Service Payment";
            this.buttonServicePayment.UseVisualStyleBackColor = true;
            this.buttonServicePayment.Click += new System.EventHandler(this.ButtonServicePayment_Click);
            // 
            // buttonAddressPayment
            // 
            this.buttonAddressPayment.Location = new System.Drawing.Point(800, 152);
            this.buttonAddressPayment.Name = "buttonAddressPayment";
            this.buttonAddressPayment.Size = new System.Drawing.Size(140, 31);
            this.buttonAddressPayment.TabIndex = 0;
            this.buttonAddressPayment.Text = "Address Payment";
            this.buttonAddressPayment.UseVisualStyleBackColor = true;
            this.buttonAddressPayment.Click += new System.EventHandler(this.ButtonAddressPayment_Click);
            // 
            // buttonSetConnectionMethod
            // 
            this.buttonSetConnectionMethod.Location = new System.Drawing.Point(800, 187);
            this.buttonSetConnectionMethod.Name = "buttonSetConnectionMethod";
            this.buttonSetConnectionMethod.Size = new System.Drawing.Size(140, 31);
            this.buttonSetConnectionMethod.TabIndex = 0;
            this.buttonSetConnectionMethod.Text = "Set Connection Method";
            this.buttonSetConnectionMethod.UseVisualStyleBackColor = true;
            this.buttonSetConnectionMethod.Click += new System.EventHandler(this.ButtonSetConnectionMethod_Click);
            // 
            // buttonDefautSN
            // 
            this.buttonDefautSN.Location = new System.Drawing.Point(800, 222);
            this.buttonDefautSN.Name = "buttonDefautSN";
            this.buttonDefautSN.Size = new System.Drawing.Size(140, 31);
            this.buttonDefautSN.TabIndex = 0;
            this.buttonDefautSN.Text = "Global Settings SN";
            this.buttonDefautSN.UseVisualStyleBackColor = true;
            this.buttonDefautSN.Click += new System.EventHandler(this.ButtonDefautSN_Click);
            // 
            // buttonDefaultAddress
            // 
            this.buttonDefaultAddress.Location = new System.Drawing.Point(800, 257);
            this.buttonDefaultAddress.Name = "buttonDefaultAddress";
            this.buttonDefaultAddress.Size = new System.Drawing.Size(140, 31);
            this.buttonDefaultAddress.TabIndex = 0;
            this.buttonDefaultAddress.Text = "Global Address";
            this.buttonDefaultAddress.UseVisualStyleBackColor = true;
            this.buttonDefaultAddress.Click += new System.EventHandler(this.ButtonDefaultAddress_Click);
            // 
            // buttonSetPreferSN
            // 
            this.buttonSetPreferSN.Location = new System.Drawing.Point(345, 404);
            this.buttonSetPreferSN.Name = "buttonSetPreferSN";
            this.buttonSetPreferSN.Size = new System.Drawing.Size(140, 31);
            this.buttonSetPreferSN.TabIndex = 0;
            this.buttonSetPreferSN.Text = "Set Prefer SN";
            this.buttonSetPreferSN.UseVisualStyleBackColor = true;
            this.buttonSetPreferSN.Visible = false;
            this.buttonSetPreferSN.Click += new System.EventHandler(this.ButtonSetPreferSN_Click);
            // 
            // buttonChooseRememberStrategy
            // 
            this.buttonChooseRememberStrategy.Location = new System.Drawing.Point(800, 294);
            this.buttonChooseRememberStrategy.Name = "buttonChooseRememberStrategy";
            this.buttonChooseRememberStrategy.Size = new System.Drawing.Size(140, 31);
            this.buttonChooseRememberStrategy.TabIndex = 0;
            this.buttonChooseRememberStrategy.Text = "Remember strategy";
            this.buttonChooseRememberStrategy.UseVisualStyleBackColor = true;
            this.buttonChooseRememberStrategy.Click += new System.EventHandler(this.ButtonChooseRememberStrategy_Click);
            // 
            // buttonWhiteList
            // 
            this.buttonWhiteList.Location = new System.Drawing.Point(800, 367);
            this.buttonWhiteList.Name = "buttonWhiteList";
            this.buttonWhiteList.Size = new System.Drawing.Size(140, 31);
            this.buttonWhiteList.TabIndex = 0;
            this.buttonWhiteList.Text = "White List";
            this.buttonWhiteList.UseVisualStyleBackColor = true;
            this.buttonWhiteList.Click += new System.EventHandler(this.ButtonWhiteList_Click);
            // 
            // buttonClearSettingOption
            // 
            this.buttonClearSettingOption.Location = new System.Drawing.Point(800, 328);
            this.buttonClearSettingOption.Name = "buttonClearSettingOption";
            this.buttonClearSettingOption.Size = new System.Drawing.Size(140, 31);
            this.buttonClearSettingOption.TabIndex = 2;
            this.buttonClearSettingOption.Text = "ClearSettingOption";
            this.buttonClearSettingOption.UseVisualStyleBackColor = true;
            this.buttonClearSettingOption.Click += new System.EventHandler(this.ButtonClearSettingOption_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(955, 451);
            this.Controls.Add(this.buttonClearSettingOption);
            this.Controls.Add(this.richTextBoxRecv);
            this.Controls.Add(this.richTextBoxSend);
            this.Controls.Add(this.buttonReconciliation);
            this.Controls.Add(this.buttonMessageStatus);
            this.Controls.Add(this.buttonRemoveDevice);
            this.Controls.Add(this.buttonBalanceInquiry);
            this.Controls.Add(this.buttonReversal);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonAuthAjustment);
            this.Controls.Add(this.buttonNfcTag);
            this.Controls.Add(this.buttonDisplay);
            this.Controls.Add(this.buttonRefund);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonPreauthCompletion);
            this.Controls.Add(this.buttonTransmitMessage);
            this.Controls.Add(this.buttonPreAuth);
            this.Controls.Add(this.buttonWhiteList);
            this.Controls.Add(this.buttonChooseRememberStrategy);
            this.Controls.Add(this.buttonSetPreferSN);
            this.Controls.Add(this.buttonDefaultAddress);
            this.Controls.Add(this.buttonDefautSN);
            this.Controls.Add(this.buttonSetConnectionMethod);
            this.Controls.Add(this.buttonAddressPayment);
            this.Controls.Add(this.buttonServicePayment);
            this.Controls.Add(this.buttonShowAllService);
            this.Controls.Add(this.buttonStopDiscover);
            this.Controls.Add(this.buttonStartDiscover);
            this.Controls.Add(this.buttonCardHoldAuth);
            this.Controls.Add(this.buttonPayment);
            this.Name = "Form1";
            this.Text = "SaleSystemDemo V4.7.1.0";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button buttonPayment;
        private System.Windows.Forms.Button buttonPreAuth;
        private System.Windows.Forms.Button buttonPreauthCompletion;
        private System.Windows.Forms.Button buttonRefund;
        private System.Windows.Forms.Button buttonAuthAjustment;
        private System.Windows.Forms.Button buttonReversal;
        private System.Windows.Forms.Button buttonRemoveDevice;
        private System.Windows.Forms.Button buttonCardHoldAuth;
        private System.Windows.Forms.Button buttonTransmitMessage;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonDisplay;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Button buttonBalanceInquiry;
        private System.Windows.Forms.Button buttonMessageStatus;
        private System.Windows.Forms.RichTextBox richTextBoxSend;
        private System.Windows.Forms.RichTextBox richTextBoxRecv;
        private System.Windows.Forms.Button buttonReconciliation;
        private System.Windows.Forms.Button buttonNfcTag;
        private System.Windows.Forms.Button buttonStartDiscover;
        private System.Windows.Forms.Button buttonStopDiscover;
        private System.Windows.Forms.Button buttonShowAllService;
        private System.Windows.Forms.Button buttonServicePayment;
        private System.Windows.Forms.Button buttonAddressPayment;
        private System.Windows.Forms.Button buttonSetConnectionMethod;
        private System.Windows.Forms.Button buttonDefautSN;
        private System.Windows.Forms.Button buttonDefaultAddress;
        private System.Windows.Forms.Button buttonSetPreferSN;
        private System.Windows.Forms.Button buttonChooseRememberStrategy;
        private System.Windows.Forms.Button buttonWhiteList;
        private System.Windows.Forms.Button buttonClearSettingOption;
    }
}
