/*
 * Base form with a multi-line text box whose OK and Cancel buttons set DialogResult, so ShowDialog
 * returns OK or Cancel and derived dialogs read the text through Input.
 */
using System.Windows.Forms;

namespace XmlProtocolSampleApp
{
	/// <summary>
	/// A dialog for text to send to the terminal: OK returns DialogResult.OK, and the dialog that
	/// derives from it gives the text back through its own Get method.
	/// </summary>
	public abstract class TextDialog : Form
	{
		private TextBox textBoxInput;
		private Button buttonOK;
		private Button buttonCancel;

		protected TextDialog(string title)
		{
			InitializeComponent();
			this.Text = title;
		}

		protected string Input
		{
			get { return textBoxInput.Text; }
		}

		private void InitializeComponent()
		{
			this.textBoxInput = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// textBoxInput
			this.textBoxInput.Location = new System.Drawing.Point(12, 12);
			this.textBoxInput.Multiline = true;
			this.textBoxInput.Name = "textBoxInput";
			this.textBoxInput.ScrollBars = ScrollBars.Vertical;
			this.textBoxInput.Size = new System.Drawing.Size(460, 200);
			this.textBoxInput.TabIndex = 0;
			// buttonOK
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(316, 224);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// buttonCancel
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(397, 224);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// TextDialog
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(484, 259);
			this.Controls.Add(this.textBoxInput);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "TextDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
