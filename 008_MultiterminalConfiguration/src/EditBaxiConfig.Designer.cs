namespace MultiterminalConfiguration
{
    partial class EditBaxiConfig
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
            this.richTxtBoxBaxiIni = new System.Windows.Forms.RichTextBox();
            this.btnSaveBaxiIni = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // richTxtBoxBaxiIni
            // 
            this.richTxtBoxBaxiIni.Location = new System.Drawing.Point(12, 12);
            this.richTxtBoxBaxiIni.Name = "richTxtBoxBaxiIni";
            this.richTxtBoxBaxiIni.Size = new System.Drawing.Size(635, 265);
            this.richTxtBoxBaxiIni.TabIndex = 0;
            this.richTxtBoxBaxiIni.Text = "";
            // 
            // btnSaveBaxiIni
            // 
            this.btnSaveBaxiIni.Location = new System.Drawing.Point(51, 297);
            this.btnSaveBaxiIni.Name = "btnSaveBaxiIni";
            this.btnSaveBaxiIni.Size = new System.Drawing.Size(75, 23);
            this.btnSaveBaxiIni.TabIndex = 2;
            this.btnSaveBaxiIni.Text = "Apply";
            this.btnSaveBaxiIni.UseVisualStyleBackColor = true;
            this.btnSaveBaxiIni.Click += new System.EventHandler(this.btnSaveBaxiIni_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(523, 297);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 97;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // EditBaxiConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 332);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveBaxiIni);
            this.Controls.Add(this.richTxtBoxBaxiIni);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditBaxiConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EditBaxiConfig";
            this.Load += new System.EventHandler(this.EditBaxiConfig_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RichTextBox richTxtBoxBaxiIni;
        private System.Windows.Forms.Button btnSaveBaxiIni;
        private System.Windows.Forms.Button btnCancel;
    }
}
