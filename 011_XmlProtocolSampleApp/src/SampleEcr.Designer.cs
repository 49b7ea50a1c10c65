namespace XmlProtocolSampleApp
{
    partial class SampleEcr
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblConnectionStatus = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtTotalAmount = new System.Windows.Forms.TextBox();
            this.richtxtItems = new System.Windows.Forms.RichTextBox();
            this.richtxtDisplayText = new System.Windows.Forms.RichTextBox();
            this.richtxtReceiptText = new System.Windows.Forms.RichTextBox();
            this.richtxtLocalMode = new System.Windows.Forms.RichTextBox();
            this.groupBoxItems = new System.Windows.Forms.GroupBox();
            this.btnJuice = new System.Windows.Forms.Button();
            this.btnBeer = new System.Windows.Forms.Button();
            this.btnOrange = new System.Windows.Forms.Button();
            this.btnApple = new System.Windows.Forms.Button();
            this.groupBoxActions = new System.Windows.Forms.GroupBox();
            this.btnAdminType = new System.Windows.Forms.Button();
            this.comboBoxType2 = new System.Windows.Forms.ComboBox();
            this.comboBoxType1 = new System.Windows.Forms.ComboBox();
            this.btnTransferCardData = new System.Windows.Forms.Button();
            this.btnSendTld = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSendJson = new System.Windows.Forms.Button();
            this.btnCardPayment = new System.Windows.Forms.Button();
            this.txtCardData = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxOptionalData = new System.Windows.Forms.TextBox();
            this.labelOptionalData = new System.Windows.Forms.Label();
            this.lblLocalModeText = new System.Windows.Forms.Label();
            this.lblDisplayText = new System.Windows.Forms.Label();
            this.lblReceiptText = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textCashBackAmount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.btnGetBaxiProps = new System.Windows.Forms.Button();
            this.btnSetBaxiProps = new System.Windows.Forms.Button();
            this.groupBoxItems.SuspendLayout();
            this.groupBoxActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConnectionStatus
            // 
            this.lblConnectionStatus.AutoSize = true;
            this.lblConnectionStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnectionStatus.Location = new System.Drawing.Point(256, 43);
            this.lblConnectionStatus.Name = "lblConnectionStatus";
            this.lblConnectionStatus.Size = new System.Drawing.Size(91, 16);
            this.lblConnectionStatus.TabIndex = 0;
            this.lblConnectionStatus.Text = "Disconnected";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(172, 39);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.Location = new System.Drawing.Point(360, 43);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.Size = new System.Drawing.Size(95, 20);
            this.txtTotalAmount.TabIndex = 2;
            // 
            // richtxtItems
            // 
            this.richtxtItems.Location = new System.Drawing.Point(10, 66);
            this.richtxtItems.Name = "richtxtItems";
            this.richtxtItems.ReadOnly = true;
            this.richtxtItems.Size = new System.Drawing.Size(337, 145);
            this.richtxtItems.TabIndex = 3;
            this.richtxtItems.Text = "";
            this.richtxtItems.TextChanged += new System.EventHandler(this.richtxtItems_TextChanged);
            // 
            // richtxtDisplayText
            // 
            this.richtxtDisplayText.Location = new System.Drawing.Point(10, 237);
            this.richtxtDisplayText.Name = "richtxtDisplayText";
            this.richtxtDisplayText.ReadOnly = true;
            this.richtxtDisplayText.Size = new System.Drawing.Size(337, 176);
            this.richtxtDisplayText.TabIndex = 4;
            this.richtxtDisplayText.Text = "";
            // 
            // richtxtReceiptText
            // 
            this.richtxtReceiptText.Location = new System.Drawing.Point(10, 446);
            this.richtxtReceiptText.Name = "richtxtReceiptText";
            this.richtxtReceiptText.ReadOnly = true;
            this.richtxtReceiptText.Size = new System.Drawing.Size(337, 224);
            this.richtxtReceiptText.TabIndex = 5;
            this.richtxtReceiptText.Text = "";
            // 
            // richtxtLocalMode
            // 
            this.richtxtLocalMode.Location = new System.Drawing.Point(603, 68);
            this.richtxtLocalMode.Name = "richtxtLocalMode";
            this.richtxtLocalMode.ReadOnly = true;
            this.richtxtLocalMode.Size = new System.Drawing.Size(314, 613);
            this.richtxtLocalMode.TabIndex = 6;
            this.richtxtLocalMode.Text = "";
            // 
            // groupBoxItems
            // 
            this.groupBoxItems.Controls.Add(this.btnJuice);
            this.groupBoxItems.Controls.Add(this.btnBeer);
            this.groupBoxItems.Controls.Add(this.btnOrange);
            this.groupBoxItems.Controls.Add(this.btnApple);
            this.groupBoxItems.Location = new System.Drawing.Point(353, 68);
            this.groupBoxItems.Name = "groupBoxItems";
            this.groupBoxItems.Size = new System.Drawing.Size(244, 98);
            this.groupBoxItems.TabIndex = 7;
            this.groupBoxItems.TabStop = false;
            this.groupBoxItems.Text = "Items";
            // 
            // btnJuice
            // 
            this.btnJuice.Location = new System.Drawing.Point(123, 56);
            this.btnJuice.Name = "btnJuice";
            this.btnJuice.Size = new System.Drawing.Size(111, 34);
            this.btnJuice.TabIndex = 3;
            this.btnJuice.Text = "Juice";
            this.btnJuice.UseVisualStyleBackColor = true;
            this.btnJuice.Click += new System.EventHandler(this.btnJuice_Click);
            // 
            // btnBeer
            // 
            this.btnBeer.Location = new System.Drawing.Point(6, 56);
            this.btnBeer.Name = "btnBeer";
            this.btnBeer.Size = new System.Drawing.Size(111, 34);
            this.btnBeer.TabIndex = 2;
            this.btnBeer.Text = "Beer";
            this.btnBeer.UseVisualStyleBackColor = true;
            this.btnBeer.Click += new System.EventHandler(this.btnBeer_Click);
            // 
            // btnOrange
            // 
            this.btnOrange.Location = new System.Drawing.Point(123, 18);
            this.btnOrange.Name = "btnOrange";
            this.btnOrange.Size = new System.Drawing.Size(111, 32);
            this.btnOrange.TabIndex = 1;
            this.btnOrange.Text = "Orange";
            this.btnOrange.UseVisualStyleBackColor = true;
            this.btnOrange.Click += new System.EventHandler(this.btnOrange_Click);
            // 
            // btnApple
            // 
            this.btnApple.Location = new System.Drawing.Point(6, 18);
            this.btnApple.Name = "btnApple";
            this.btnApple.Size = new System.Drawing.Size(111, 32);
            this.btnApple.TabIndex = 0;
            this.btnApple.Text = "Apple";
            this.btnApple.UseVisualStyleBackColor = true;
            this.btnApple.Click += new System.EventHandler(this.btnApple_Click);
            // 
            // groupBoxActions
            // 
            this.groupBoxActions.Controls.Add(this.btnAdminType);
            this.groupBoxActions.Controls.Add(this.comboBoxType2);
            this.groupBoxActions.Controls.Add(this.comboBoxType1);
            this.groupBoxActions.Controls.Add(this.btnTransferCardData);
            this.groupBoxActions.Controls.Add(this.btnSendTld);
            this.groupBoxActions.Controls.Add(this.btnCancel);
            this.groupBoxActions.Controls.Add(this.btnSendJson);
            this.groupBoxActions.Controls.Add(this.btnCardPayment);
            this.groupBoxActions.Location = new System.Drawing.Point(353, 172);
            this.groupBoxActions.Name = "groupBoxActions";
            this.groupBoxActions.Size = new System.Drawing.Size(244, 241);
            this.groupBoxActions.TabIndex = 8;
            this.groupBoxActions.TabStop = false;
            this.groupBoxActions.Text = "Actions";
            // 
            // btnAdminType
            // 
            this.btnAdminType.Location = new System.Drawing.Point(7, 153);
            this.btnAdminType.Name = "btnAdminType";
            this.btnAdminType.Size = new System.Drawing.Size(111, 34);
            this.btnAdminType.TabIndex = 39;
            this.btnAdminType.Text = "Admin_OK";
            this.btnAdminType.UseVisualStyleBackColor = true;
            this.btnAdminType.Click += new System.EventHandler(this.btnAdminType_Click);
            // 
            // comboBoxType2
            // 
            this.comboBoxType2.FormattingEnabled = true;
            this.comboBoxType2.Location = new System.Drawing.Point(7, 126);
            this.comboBoxType2.Name = "comboBoxType2";
            this.comboBoxType2.Size = new System.Drawing.Size(231, 21);
            this.comboBoxType2.TabIndex = 37;
            // 
            // comboBoxType1
            // 
            this.comboBoxType1.FormattingEnabled = true;
            this.comboBoxType1.Items.AddRange(new object[] {
            "30 Purchase",
            "31 Return",
            "32 Reversal",
            "33 Cashback",
            "34 Authorisation",
            "36 Balance",
            "38 Deposit",
            "39 Cash out",
            "3E Bonus",
            "40 Force Offline",
            "41 Incr PRE Auth",
            "42 Reversal PRE Auth",
            "43 SaleComp PRE Auth",
            "44 Bonus Refund",
            "45 AuthAndAdvice",
            "46 Deferred Auth"});
            this.comboBoxType1.Location = new System.Drawing.Point(7, 20);
            this.comboBoxType1.Name = "comboBoxType1";
            this.comboBoxType1.Size = new System.Drawing.Size(231, 21);
            this.comboBoxType1.TabIndex = 35;
            this.comboBoxType1.Text = "Select Card Payment Type";
            // 
            // btnTransferCardData
            // 
            this.btnTransferCardData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnTransferCardData.Location = new System.Drawing.Point(123, 86);
            this.btnTransferCardData.Name = "btnTransferCardData";
            this.btnTransferCardData.Size = new System.Drawing.Size(111, 34);
            this.btnTransferCardData.TabIndex = 7;
            this.btnTransferCardData.Text = "Transfer CardData";
            this.btnTransferCardData.UseVisualStyleBackColor = true;
            this.btnTransferCardData.Click += new System.EventHandler(this.btnTransferCardData_Click);
            // 
            // btnSendTld
            // 
            this.btnSendTld.Location = new System.Drawing.Point(6, 86);
            this.btnSendTld.Name = "btnSendTld";
            this.btnSendTld.Size = new System.Drawing.Size(111, 34);
            this.btnSendTld.TabIndex = 4;
            this.btnSendTld.Text = "SendTld";
            this.btnSendTld.UseVisualStyleBackColor = true;
            this.btnSendTld.Click += new System.EventHandler(this.btnSendTld_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(123, 153);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(111, 34);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSendJson
            // 
            this.btnSendJson.Location = new System.Drawing.Point(123, 46);
            this.btnSendJson.Name = "btnSendJson";
            this.btnSendJson.Size = new System.Drawing.Size(111, 34);
            this.btnSendJson.TabIndex = 1;
            this.btnSendJson.Text = "Send&Json";
            this.btnSendJson.UseVisualStyleBackColor = true;
            this.btnSendJson.Click += new System.EventHandler(this.btnSendJson_Click);
            // 
            // btnCardPayment
            // 
            this.btnCardPayment.Location = new System.Drawing.Point(7, 46);
            this.btnCardPayment.Name = "btnCardPayment";
            this.btnCardPayment.Size = new System.Drawing.Size(111, 34);
            this.btnCardPayment.TabIndex = 0;
            this.btnCardPayment.Text = "Payment_OK";
            this.btnCardPayment.UseVisualStyleBackColor = true;
            this.btnCardPayment.Click += new System.EventHandler(this.btnCardPayment_Click);
            // 
            // txtCardData
            // 
            this.txtCardData.Location = new System.Drawing.Point(354, 446);
            this.txtCardData.Margin = new System.Windows.Forms.Padding(2);
            this.txtCardData.Name = "txtCardData";
            this.txtCardData.Size = new System.Drawing.Size(239, 20);
            this.txtCardData.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(351, 425);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Loyalty card track";
            // 
            // textBoxOptionalData
            // 
            this.textBoxOptionalData.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxOptionalData.Location = new System.Drawing.Point(354, 502);
            this.textBoxOptionalData.Multiline = true;
            this.textBoxOptionalData.Name = "textBoxOptionalData";
            this.textBoxOptionalData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxOptionalData.Size = new System.Drawing.Size(238, 173);
            this.textBoxOptionalData.TabIndex = 22;
            // 
            // labelOptionalData
            // 
            this.labelOptionalData.Location = new System.Drawing.Point(353, 481);
            this.labelOptionalData.Name = "labelOptionalData";
            this.labelOptionalData.Size = new System.Drawing.Size(110, 18);
            this.labelOptionalData.TabIndex = 23;
            this.labelOptionalData.Text = "OptionalData (json)";
            // 
            // lblLocalModeText
            // 
            this.lblLocalModeText.Location = new System.Drawing.Point(600, 45);
            this.lblLocalModeText.Name = "lblLocalModeText";
            this.lblLocalModeText.Size = new System.Drawing.Size(110, 18);
            this.lblLocalModeText.TabIndex = 24;
            this.lblLocalModeText.Text = "LocalModeText";
            // 
            // lblDisplayText
            // 
            this.lblDisplayText.Location = new System.Drawing.Point(7, 216);
            this.lblDisplayText.Name = "lblDisplayText";
            this.lblDisplayText.Size = new System.Drawing.Size(110, 18);
            this.lblDisplayText.TabIndex = 25;
            this.lblDisplayText.Text = "DisplayText";
            // 
            // lblReceiptText
            // 
            this.lblReceiptText.Location = new System.Drawing.Point(7, 425);
            this.lblReceiptText.Name = "lblReceiptText";
            this.lblReceiptText.Size = new System.Drawing.Size(110, 18);
            this.lblReceiptText.TabIndex = 26;
            this.lblReceiptText.Text = "PrintText";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(458, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Cashback Amount";
            // 
            // textCashBackAmount
            // 
            this.textCashBackAmount.Location = new System.Drawing.Point(461, 43);
            this.textCashBackAmount.Name = "textCashBackAmount";
            this.textCashBackAmount.Size = new System.Drawing.Size(95, 20);
            this.textCashBackAmount.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(357, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Purchase Amount";
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(10, 37);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(75, 23);
            this.buttonOpen.TabIndex = 30;
            this.buttonOpen.Text = "Open";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(91, 38);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 31;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // btnGetBaxiProps
            // 
            this.btnGetBaxiProps.Location = new System.Drawing.Point(603, 12);
            this.btnGetBaxiProps.Name = "btnGetBaxiProps";
            this.btnGetBaxiProps.Size = new System.Drawing.Size(107, 23);
            this.btnGetBaxiProps.TabIndex = 32;
            this.btnGetBaxiProps.Text = "Get Baxi Props";
            this.btnGetBaxiProps.UseVisualStyleBackColor = true;
            this.btnGetBaxiProps.Click += new System.EventHandler(this.btnGetBaxiProps_Click);
            // 
            // btnSetBaxiProps
            // 
            this.btnSetBaxiProps.Location = new System.Drawing.Point(734, 12);
            this.btnSetBaxiProps.Name = "btnSetBaxiProps";
            this.btnSetBaxiProps.Size = new System.Drawing.Size(109, 23);
            this.btnSetBaxiProps.TabIndex = 33;
            this.btnSetBaxiProps.Text = "Set Baxi Props";
            this.btnSetBaxiProps.UseVisualStyleBackColor = true;
            this.btnSetBaxiProps.Click += new System.EventHandler(this.btnSetBaxiProps_Click);
            // 
            // SampleEcr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 682);
            this.Controls.Add(this.btnSetBaxiProps);
            this.Controls.Add(this.btnGetBaxiProps);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textCashBackAmount);
            this.Controls.Add(this.lblReceiptText);
            this.Controls.Add(this.lblDisplayText);
            this.Controls.Add(this.lblLocalModeText);
            this.Controls.Add(this.labelOptionalData);
            this.Controls.Add(this.textBoxOptionalData);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCardData);
            this.Controls.Add(this.groupBoxActions);
            this.Controls.Add(this.groupBoxItems);
            this.Controls.Add(this.richtxtLocalMode);
            this.Controls.Add(this.richtxtReceiptText);
            this.Controls.Add(this.richtxtDisplayText);
            this.Controls.Add(this.richtxtItems);
            this.Controls.Add(this.txtTotalAmount);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblConnectionStatus);
            this.Name = "SampleEcr";
            this.Text = "Sample ECR";
            this.groupBoxItems.ResumeLayout(false);
            this.groupBoxActions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblConnectionStatus;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TextBox txtTotalAmount;
        private System.Windows.Forms.RichTextBox richtxtItems;
        private System.Windows.Forms.RichTextBox richtxtDisplayText;
        private System.Windows.Forms.RichTextBox richtxtReceiptText;
        private System.Windows.Forms.RichTextBox richtxtLocalMode;
        private System.Windows.Forms.GroupBox groupBoxItems;
        private System.Windows.Forms.Button btnJuice;
        private System.Windows.Forms.Button btnBeer;
        private System.Windows.Forms.Button btnOrange;
        private System.Windows.Forms.Button btnApple;
        private System.Windows.Forms.GroupBox groupBoxActions;
        private System.Windows.Forms.Button btnSendTld;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSendJson;
        private System.Windows.Forms.Button btnCardPayment;
        private System.Windows.Forms.Button btnTransferCardData;
        private System.Windows.Forms.TextBox txtCardData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxType1;
        private System.Windows.Forms.TextBox textBoxOptionalData;
        private System.Windows.Forms.Label labelOptionalData;
        private System.Windows.Forms.Label lblLocalModeText;
        private System.Windows.Forms.Label lblDisplayText;
        private System.Windows.Forms.Label lblReceiptText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textCashBackAmount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxType2;
        private System.Windows.Forms.Button btnAdminType;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button btnGetBaxiProps;
        private System.Windows.Forms.Button btnSetBaxiProps;
    }
}
