namespace MultiterminalConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using MultiterminalXMLHandler;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>New terminal add/ Edit terminal page
    /// </summary>
    public partial class EditConfiguration : Form
    {
        private MultiterminalConfigCtrl _ctrl;

        private List<string> _baudRateValues = new List<string> { "1200", "9600", "19200", "38400", "57600", "115200" };

        /// <summary>
        /// Add or edit mode is read back from the button text, so both strings must stay distinct
        /// and unchanged after construction.
        /// </summary>
        private string _btnAddText = "Add";
        private string _btnApplyEdit = "Apply";

        /// <summary>
        /// Initializes a new instance of the <see cref="EditConfiguration" /> class.
        /// </summary>
        /// <param name="terminalId">the terminal id</param>
        /// <param name="ctrl">the current control class</param>
        public EditConfiguration(string terminalId, MultiterminalConfigCtrl ctrl)
        {
            this._ctrl = ctrl;
            this.InitializeComponent();
            // An empty id means add mode, and the load handler then makes the id box editable.
            if (terminalId != string.Empty)
            {
                this.txtTerminalId.Text = terminalId;
                btnAddEdit.Text = this._btnApplyEdit;
            }
            else
            {
                btnAddEdit.Text = this._btnAddText;
            }

            // The handler is attached here, not in the designer. Attaching it again would run the
            // save twice.
            btnAddEdit.Click += new EventHandler(this.btnAddEdit_Click);
        }

        /// <summary>
        /// Depending on the connection type selected we have 3 different cases:
        /// ---- COM selected ---- add button pressed -> validate inputs, add values to MULTITERMINAL.XML file and create a new BAXI.INI file for the terminal.
        ///                  edit -> the EDIT box pressed. The Terminal XML properties will be validated accordingly and MULTITERMINAL.XML file will be updated + .ini file as a result.
        /// ---- TCP selected ---- *add* -> the terminal is added to MULTITERMINAL.XML, no .ini file is created
        ///                   *edit* -> the EDIT box is pressed. The terminal values will be accordingly changed in the XML file. No .ini files processed.
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void btnAddEdit_Click(object sender, EventArgs e)
        {
            string comPort = "";
            string connType = "";
            string baudRate = "";
            string socketPort = "";

            // Unknown types, including "Please Select" and types added from the XML, match no case
            // and are rejected by ValidateInputs.
            connType = comboConType.SelectedItem.ToString();

            switch (connType)
            {
                case "TCP":
                    socketPort = txtSocketPort.Text;
                    break;
                case "USB":
                    // The port box is editable, so typed text is used when nothing from the list
                    // is selected.
                    comPort = comboBoxComport.SelectedItem == null ? comboBoxComport.Text : comboBoxComport.SelectedItem.ToString();
                    break;
                case "RS232":
                    comPort = comboBoxComport.SelectedItem == null ? comboBoxComport.Text : comboBoxComport.SelectedItem.ToString();
                    baudRate = comboBaudRate.SelectedItem == null ? string.Empty : comboBaudRate.SelectedItem.ToString();
                    break;
            }

            // Only the fields for the chosen type are passed on. The rest stay empty, for example
            // a TCP entry sends an empty COM port and baud rate.
            if (this.ValidateInputs(connType, socketPort, comPort, baudRate))
            {
                if (this.btnAddEdit.Text == this._btnAddText)
                {
                    // Uniqueness is checked only on add, because in edit mode the id box is
                    // read-only.
                    if (this.IsTerminalIdUnique(txtTerminalId.Text))
                    {
                        // txtSocketListener holds "0" for USB/RS232 and "1" otherwise, as set by
                        // PopulateFieldsBasedOnConnectionType.
                        if (this._ctrl.AddNewTerminal(this.txtTerminalId.Text, this.txtName.Text, this.txtSocketListener.Text, socketPort, comPort, baudRate, this.txtPosId.Text, connType))
                        {
                            this.Close();
                        }
                        else
                        {
                            this.lblResult.Text = "Error! The terminal  was not added!";
                            this.lblResult.ForeColor = System.Drawing.Color.Red;
                            this.btnAddEdit.Enabled = true;
                        }
                    }
                    else
                    {
                        this.lblResult.Text = "Terminal Id is not unique!";
                        this.lblResult.ForeColor = System.Drawing.Color.Red;
                        this.btnAddEdit.Enabled = true;
                    }
                }
                else if (this.btnAddEdit.Text == this._btnApplyEdit)
                {
                    if (this._ctrl.EditTerminal(this.txtTerminalId.Text, this.txtName.Text, this.txtSocketListener.Text, socketPort, comPort, baudRate, this.txtPosId.Text, connType))
                    {
                        this.Close();
                    }
                    else
                    {
                        this.lblResult.Text = "Error! The terminal was not edited!";
                        this.lblResult.ForeColor = System.Drawing.Color.Red;
                        this.btnAddEdit.Enabled = true;
                    }
                }
            }
            else
            {
                this.lblResult.Text = "Invalid config! Please check the values!";
                this.lblResult.ForeColor = System.Drawing.Color.Red;
                this.btnAddEdit.Enabled = true;
            }
        }

        /// <summary>
        /// Validation of all the user inputs
        /// </summary>
        /// <param name="connType">the type of connection for the terminal config: TCP / USB / RS232</param>
        /// <param name="socketPort">the socket pot on TCP connection</param>
        /// <param name="comPort">the com port on USB/RS232 connection</param>
        /// <param name="baudRate">serial port baud rate for USB/RS232 connections</param>
        /// <returns>true if valid</returns>
        private bool ValidateInputs(string connType, string socketPort, string comPort, string baudRate)
        {
            // The terminal id must be a positive integer. The POS id may be empty.
            bool valid = (txtTerminalId.Text != string.Empty && IsInputNumber(txtTerminalId.Text) && this.IsPosIdValid(txtPosId.Text));

            if (!valid)
            {
                return valid;
            }

            switch (connType)
            {
                case "TCP":
                    // IsInputNumber must come first, since IsSocketPortValid calls int.Parse and
                    // && skips it for non-numeric text.
                    valid = (IsInputNumber(socketPort) && this.IsSocketPortValid(socketPort));
                    break;
                case "USB":
                    valid = IsInputNumber(comPort);
                    break;
                case "RS232":
                    valid = (IsInputNumber(comPort) && IsInputNumber(baudRate));
                    break;
                // "Please Select", "DelegateCommunication" and any other type are never valid.
                default: valid = false;
                    break;
            }

            return valid;
        }

        /// <summary>
        /// If the posId is not null, it should be int
        /// </summary>
        /// <param name="posId">the cnfigurationPosId</param>
        /// <returns>true if empty PosId or a string, representing an int in the text box</returns>
        private bool IsPosIdValid(string posId)
        {
            // "0" is rejected because IsInputNumber requires a value above zero.
            if (posId != string.Empty)
            {
                if (this.IsInputNumber(posId))
                {
                    return true;
                }
            }
            else if (posId == string.Empty)
            {
                return true;
            }

            //it is not empty but no number in it
            return false;
        }

        /// <summary>
        /// Used to check if the terminalId is unique
        /// </summary>
        /// <param name="terminalId">the xml config value of the terminalId</param>
        /// <returns>true if there are no multiple entries with this same terminalId</returns>
        private bool IsTerminalIdUnique(string terminalId)
        {
            // Ids are compared as exact strings, so "007" and "7" count as different terminals.
            if (this._ctrl.TerminalList.Where(x => x.Id == terminalId).Count() == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used to check if an input can be parsed into an int
        /// </summary>
        /// <param name="input">the value user provides</param>
        /// <returns>true if it is possible to parse the input to an int</returns>
        private bool IsInputNumber(string input)
        {
            int value;
            // The empty check is needed because All is true for an empty string. "+5", "-1", " 5",
            // "0" and "2147483648" all fail.
            bool isInt = input.All(char.IsDigit) && !string.IsNullOrEmpty(input) && int.TryParse(input, out value) && value > 0;
            return isInt;
        }

        /// <summary>
        /// SocketPort has its valid values between 1024 and 65535 (ports 0-1023 are reserved).
        /// </summary>
        /// <param name="socketPort">the text value user enter</param>
        /// <returns>true if the value is positive and not lower than 1024 or bigger than 65535</returns>
        private bool IsSocketPortValid(string socketPort)
        {
            // Accepts 1024 to 65535 inclusive. The text must already be digits or int.Parse
            // throws.
            return int.Parse(socketPort) > 1023 && !(int.Parse(socketPort) > 65535);
        }

        /// <summary>
        /// The comboBox selected value changed -> connectionType changed. 
        /// Depending on that the access of the admin to config fields changes.
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void comboConType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.comboConType.Text)
            {
                case "USB":
                    this.PopulateFieldsBasedOnConnectionType(true, false, false);
                    break;
                case "TCP":
                    this.PopulateFieldsBasedOnConnectionType(false, true, false);
                    break;
                case "RS232":
                    this.PopulateFieldsBasedOnConnectionType(false, false, true);
                    break;
                // This type is not in the designer list. It only appears when
                // PopulateTextBoxesBasedOnXmlConfiguration adds it from a terminal's XML.
                case "DelegateCommunication":
                    this.PopulateFieldsBasedOnConnectionType(false, false, false, true);
                    break;
                default:
                    this.PopulateFieldsBasedOnConnectionType(false, false, false);
                    break;
            }
        }

        /// <summary>
        /// Edits text fields based on the connection type selected
        /// </summary>
        /// <param name="isUsb">bool param c# 4.0</param>
        /// <param name="isTcp">bool param c# 4.0</param>
        /// <param name="isRs232">bool param c# 4.0</param>
        /// <param name="isDelegateCom">bool param - delegated communication, shown read-only</param>
        private void PopulateFieldsBasedOnConnectionType(bool isUsb, bool isTcp, bool isRs232, bool isDelegateCom = false)
        {
            btnAddEdit.Visible = true;
            txtSocketListener.Visible = false;
            // Every change of type overwrites this flag, including the value loaded from the ini
            // file.
            txtSocketListener.Text = (isUsb || isRs232) ? "0" : "1";

            this.comboBoxComport.Visible = ((isTcp != true) && (isUsb || isRs232));
            this.lblComport.Visible = ((isTcp != true) && (isUsb || isRs232));

            this.lblSocketPort.Visible = isTcp;
            this.txtSocketPort.Visible = isTcp;

            this.lblBaudRate.Visible = isRs232;
            this.comboBaudRate.Visible = isRs232;

            // Delegated terminals are view-only. The port is shown disabled and the Add/Apply
            // button is hidden, so the form can only be cancelled.
            if (isDelegateCom)
            {
                comboConType.Enabled = txtSocketPort.Enabled = false;
                txtSocketPort.Visible = lblSocketPort.Visible = true;
                txtName.Enabled = lblName.Enabled = false;
                txtPosId.Enabled = lblPosID.Enabled = false;
                btnAddEdit.Visible = false;
            }
        }

        /// <summary>
        /// Populate the combobox with available com ports in the config window
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void EditConfiguration_Load(object sender, EventArgs e)
        {
            // The "COM" prefix is stripped so entries are plain numbers, for example "COM3"
            // becomes "3", which is what ValidateInputs accepts.
            string[] preSelectedCOMports = SerialPort.GetPortNames().Select(s => s.Replace("COM", "")).ToArray();
            comboBoxComport.Items.AddRange(preSelectedCOMports);
            comboBaudRate.Items.AddRange(this._baudRateValues.ToArray());

            //for add
            if (txtTerminalId.Text == string.Empty)
            {
                txtTerminalId.ReadOnly = false;
                // Index 0 is "Please Select", which hides all port fields until a type is chosen.
                comboConType.SelectedIndex = 0;
            }
            else
            {
                //for edit, GetValuesBasedOnThe terminalId
                txtTerminalId.ReadOnly = true;
                // Ini values are loaded first. Selecting the XML connection type afterwards fires
                // SelectedIndexChanged, which resets txtSocketListener but leaves the port fields
                // as loaded.
                Dictionary<string, string> fieldToValuesFromBaxiIni = this._ctrl.GetValuesFromBaxiIniBasedOnTerminalId(txtTerminalId.Text);
                this.PopulateTextBoxesWithValuesFromBaxiIni(fieldToValuesFromBaxiIni);

                //from terminal xml
                PopulateTextBoxesBasedOnXmlConfiguration(txtTerminalId.Text);
            }
        }

        /// <summary>
        /// Populate the textboxes with values from the XML based on the terminalId
        /// </summary>
        /// <param name="terminalId">the value from the terminalId textbox</param>
        private void PopulateTextBoxesBasedOnXmlConfiguration(string terminalId)
        {
            // The id must exist in TerminalList, otherwise terminal is null and the next line
            // throws.
            Terminal terminal = this._ctrl.TerminalList.FirstOrDefault(n => n.Id == terminalId);
            txtPosId.Text = terminal.PosId;
            txtName.Text = terminal.Name;
            // The combo is a DropDownList, so a type must be in Items before it can be selected.
            if (!this.comboConType.Items.Contains(terminal.ConnectionType))
            {
                this.comboConType.Items.Add(terminal.ConnectionType);
            }
            
            this.comboConType.SelectedItem = terminal.ConnectionType;
        }

        /// <summary>
        /// Populate textboxes
        /// </summary>
        /// <param name="valuesFromBaxiIni">value pair for the specific fields, Ex: Listener=, Value=</param>
        private void PopulateTextBoxesWithValuesFromBaxiIni(Dictionary<string, string> valuesFromBaxiIni)
        {
            string listenerValue = "";
            string socketPortValue = "";
            string comPortValue = "";
            string baudRateValue = "";

            // A missing key leaves the out value null, which shows as an empty box.
            valuesFromBaxiIni.TryGetValue(BaxiIniProperty.SocketListener.ToString(), out listenerValue);
            this.txtSocketListener.Text = listenerValue;

            valuesFromBaxiIni.TryGetValue(BaxiIniProperty.SocketListenerPort.ToString(), out socketPortValue);
            txtSocketPort.Text = socketPortValue;

            valuesFromBaxiIni.TryGetValue(BaxiIniProperty.ComPort.ToString(), out comPortValue);
            comboBoxComport.Text = comPortValue;

            valuesFromBaxiIni.TryGetValue(BaxiIniProperty.BaudRate.ToString(), out baudRateValue);
            // The value must exactly match an entry in _baudRateValues, otherwise nothing is
            // selected and RS232 validation fails.
            comboBaudRate.SelectedItem = baudRateValue;
        }

        /// <summary>
        /// Ends editing with no changes.
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
