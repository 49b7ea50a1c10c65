namespace MultiterminalConfiguration
{
    partial class EditConfiguration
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblComport = new System.Windows.Forms.Label();
            this.comboConType = new System.Windows.Forms.ComboBox();
            this.txtSocketListener = new System.Windows.Forms.TextBox();
            this.comboBoxComport = new System.Windows.Forms.ComboBox();
            this.txtTerminalId = new System.Windows.Forms.TextBox();
            this.btnAddEdit = new System.Windows.Forms.Button();
            this.txtPosId = new System.Windows.Forms.TextBox();
            this.lblPosID = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.txtSocketPort = new System.Windows.Forms.TextBox();
            this.lblSocketPort = new System.Windows.Forms.Label();
            this.comboBaudRate = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Terminal ID: ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(25, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 18);
            this.label2.TabIndex = 5;
            this.label2.Text = "Connection Type";
            // 
            // lblComport
            // 
            this.lblComport.AutoSize = true;
            this.lblComport.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComport.Location = new System.Drawing.Point(26, 127);
            this.lblComport.Name = "lblComport";
            this.lblComport.Size = new System.Drawing.Size(69, 18);
            this.lblComport.TabIndex = 10;
            this.lblComport.Text = "ComPort";
            this.lblComport.Visible = false;
            // 
            // comboConType
            // 
            this.comboConType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboConType.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboConType.FormattingEnabled = true;
            this.comboConType.Items.AddRange(new object[] {
            "Please Select",
            "USB",
            "TCP",
            "RS232"});
            this.comboConType.Location = new System.Drawing.Point(187, 70);
            this.comboConType.Name = "comboConType";
            this.comboConType.Size = new System.Drawing.Size(121, 26);
            this.comboConType.TabIndex = 6;
            this.comboConType.SelectedIndexChanged += new System.EventHandler(this.comboConType_SelectedIndexChanged);
            // 
            // txtSocketListener
            // 
            this.txtSocketListener.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSocketListener.Location = new System.Drawing.Point(8, 3);
            this.txtSocketListener.Name = "txtSocketListener";
            this.txtSocketListener.ReadOnly = true;
            this.txtSocketListener.Size = new System.Drawing.Size(10, 24);
            this.txtSocketListener.TabIndex = 90;
            this.txtSocketListener.Visible = false;
            // 
            // comboBoxComport
            // 
            this.comboBoxComport.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxComport.Location = new System.Drawing.Point(188, 124);
            this.comboBoxComport.Name = "comboBoxComport";
            this.comboBoxComport.Size = new System.Drawing.Size(121, 26);
            this.comboBoxComport.TabIndex = 11;
            this.comboBoxComport.Visible = false;
            // 
            // txtTerminalId
            // 
            this.txtTerminalId.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTerminalId.Location = new System.Drawing.Point(187, 19);
            this.txtTerminalId.Name = "txtTerminalId";
            this.txtTerminalId.Size = new System.Drawing.Size(121, 24);
            this.txtTerminalId.TabIndex = 2;
            // 
            // btnAddEdit
            // 
            this.btnAddEdit.Location = new System.Drawing.Point(40, 283);
            this.btnAddEdit.Name = "btnAddEdit";
            this.btnAddEdit.Size = new System.Drawing.Size(75, 23);
            this.btnAddEdit.TabIndex = 20;
            this.btnAddEdit.UseVisualStyleBackColor = true;
            // 
            // txtPosId
            // 
            this.txtPosId.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPosId.Location = new System.Drawing.Point(500, 68);
            this.txtPosId.Name = "txtPosId";
            this.txtPosId.Size = new System.Drawing.Size(121, 24);
            this.txtPosId.TabIndex = 13;
            // 
            // lblPosID
            // 
            this.lblPosID.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblPosID.AutoSize = true;
            this.lblPosID.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPosID.Location = new System.Drawing.Point(372, 68);
            this.lblPosID.Name = "lblPosID";
            this.lblPosID.Size = new System.Drawing.Size(50, 18);
            this.lblPosID.TabIndex = 12;
            this.lblPosID.Text = "Pos Id";
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.Location = new System.Drawing.Point(500, 19);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(121, 24);
            this.txtName.TabIndex = 4;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(372, 22);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(52, 18);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name:";
            // 
            // lblResult
            // 
            this.lblResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResult.ForeColor = System.Drawing.Color.Black;
            this.lblResult.Location = new System.Drawing.Point(12, 232);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(635, 20);
            this.lblResult.TabIndex = 20;
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSocketPort
            // 
            this.txtSocketPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSocketPort.Location = new System.Drawing.Point(188, 124);
            this.txtSocketPort.Name = "txtSocketPort";
            this.txtSocketPort.Size = new System.Drawing.Size(121, 24);
            this.txtSocketPort.TabIndex = 8;
            this.txtSocketPort.Visible = false;
            // 
            // lblSocketPort
            // 
            this.lblSocketPort.AutoSize = true;
            this.lblSocketPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSocketPort.Location = new System.Drawing.Point(26, 124);
            this.lblSocketPort.Name = "lblSocketPort";
            this.lblSocketPort.Size = new System.Drawing.Size(135, 18);
            this.lblSocketPort.TabIndex = 91;
            this.lblSocketPort.Text = "SocketListenerPort";
            this.lblSocketPort.Visible = false;
            // 
            // comboBaudRate
            // 
            this.comboBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBaudRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBaudRate.Location = new System.Drawing.Point(187, 167);
            this.comboBaudRate.Name = "comboBaudRate";
            this.comboBaudRate.Size = new System.Drawing.Size(121, 26);
            this.comboBaudRate.TabIndex = 12;
            this.comboBaudRate.Visible = false;
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBaudRate.Location = new System.Drawing.Point(26, 170);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(73, 18);
            this.lblBaudRate.TabIndex = 95;
            this.lblBaudRate.Text = "BaudRate";
            this.lblBaudRate.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(527, 283);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 96;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // EditConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 332);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.comboBaudRate);
            this.Controls.Add(this.lblBaudRate);
            this.Controls.Add(this.txtSocketPort);
            this.Controls.Add(this.lblSocketPort);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtPosId);
            this.Controls.Add(this.lblPosID);
            this.Controls.Add(this.btnAddEdit);
            this.Controls.Add(this.txtTerminalId);
            this.Controls.Add(this.comboBoxComport);
            this.Controls.Add(this.txtSocketListener);
            this.Controls.Add(this.comboConType);
            this.Controls.Add(this.lblComport);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.EditConfiguration_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblComport;
        private System.Windows.Forms.ComboBox comboConType;
        private System.Windows.Forms.TextBox txtSocketListener;
        private System.Windows.Forms.ComboBox comboBoxComport;
        private System.Windows.Forms.TextBox txtTerminalId;
        private System.Windows.Forms.Button btnAddEdit;
        private System.Windows.Forms.TextBox txtPosId;
        private System.Windows.Forms.Label lblPosID;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.TextBox txtSocketPort;
        private System.Windows.Forms.Label lblSocketPort;
        private System.Windows.Forms.ComboBox comboBaudRate;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Button btnCancel;
    }
}
