namespace MultiterminalConfiguration
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// A form containing a rich text box to allow changes in baxi.ini file for a specific terminal Id.
    /// </summary>
    public partial class EditBaxiConfig : Form
    {
        private MultiterminalConfigCtrl _ctrl;
        private string _terminalId;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditBaxiConfig" /> class.
        /// </summary>
        /// <param name="terminalId">the terminal id</param>
        /// <param name="ctrl">the current control class</param>
        public EditBaxiConfig(string terminalId, MultiterminalConfigCtrl ctrl)
        {
            InitializeComponent();
            this.Text = string.Format("Terminal Id {0}", terminalId);
            this._ctrl = ctrl;
            this._terminalId = terminalId;
        }

        /// <summary>
        /// Used to populate the rich text box with content from the current baxi.ini file
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void EditBaxiConfig_Load(object sender, EventArgs e)
        {
            //Load content into rich text box
            string pathToBaxiIni = this._ctrl.GetPathToBaxiIni(this._terminalId);
            // If the file is missing the box stays empty, and Apply then saves whatever was typed.
            if (File.Exists(pathToBaxiIni))
            {
                this.richTxtBoxBaxiIni.Text = File.ReadAllText(pathToBaxiIni);
            }
        }

        /// <summary>
        /// Triggers save changes of baxi.ini file for the terminal's Id
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void btnSaveBaxiIni_Click(object sender, EventArgs e)
        {
            //Save
            bool baxiSaveStatus = this._ctrl.SaveConfigBaxiIniFile(this._terminalId, this.richTxtBoxBaxiIni.Text);
            // On a failed save the form stays open so the edits are kept. No message is shown
            // here.
            if (baxiSaveStatus)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Cancel changes.
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
