/*
 * A fixed-size form that shows the info text and closes itself when its timer first ticks. The
 * caller hooks one handler onto both buttons, tells them apart by sender and reads MessageType.
 */
using System;
using System.Windows.Forms;

namespace XmlProtocolSampleApp
{
	/// <summary>
	/// Asks the operator to confirm a terminal's request: the AcceptButton confirms, Cancel
	/// refuses, and the dialog closes by itself when the timeout, in seconds, runs out.
	/// </summary>
	public class ConfirmationDialog : Form
	{
		private Label labelInfo;
		private Button buttonOK;
		private Button buttonCancel;
		private Timer timer;

		public int MessageType { get; private set; }

		public ConfirmationDialog(int messageType, string infoText, int timeout)
		{
			MessageType = messageType;
			InitializeComponent();
			labelInfo.Text = infoText;
			// Timeout is in seconds, so 30 gives 30000 ms; zero or less throws, because the
			// timer's interval must be at least 1 ms.
			timer.Interval = timeout * 1000;
			timer.Tick += (sender, e) => Close();
			timer.Start();
		}

		public void AddButtonClickListener(EventHandler listener)
		{
			buttonOK.Click += listener;
			buttonCancel.Click += listener;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelInfo = new Label();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.timer = new Timer();
			this.SuspendLayout();
			// labelInfo
			this.labelInfo.Location = new System.Drawing.Point(12, 12);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(300, 60);
			// buttonOK
			this.buttonOK.Location = new System.Drawing.Point(156, 84);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// buttonCancel
			this.buttonCancel.Location = new System.Drawing.Point(237, 84);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// ConfirmationDialog
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(324, 119);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "ConfirmationDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Confirmation";
			this.ResumeLayout(false);
		}
	}
}
