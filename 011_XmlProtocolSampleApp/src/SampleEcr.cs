/*
 * A Windows Forms point-of-sale screen that builds a basket of fixed-price items and sends card
 * payments, admin commands, JSON, TLD and property requests through an XmlProtocolController, then
 * shows what the controller reports back. Connection settings are read from app settings in the
 * constructor and handed to the controller on the first Open, which also subscribes the form's
 * callbacks. Callbacks that may arrive off the UI thread are marshalled with Invoke onto private
 * Add methods that write to the display, print and local-mode boxes. The product list, the flag
 * marking a pending Open, and the pending confirmation dialog are state shared across these
 * handlers. The action buttons call into the controller, which exists only after Open has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using System.Globalization;

namespace XmlProtocolSampleApp
{
    public partial class SampleEcr : Form
    {

        /// <summary>
        /// Plain settings bag filled in buttonOpen_Click and passed to the XmlProtocolController
        /// constructor. AgentPort holds the already-parsed integer, which is 0 when the setting was
        /// not a number.
        /// </summary>
        public class TerminalConnectionConfiguration
        {
            public TerminalConnectionType ConnectionType { get; set; }
            public string TerminalId { get; set; }
            public string EcrId { get; set; }
            public string AgentIP { get; set; }
            public int AgentPort { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
        }

        /// <summary>
        /// Chosen in buttonOpen_Click: a ConnectionType setting of exactly "cloud" gives BAXICLOUD,
        /// and any other value or a missing key gives BAXIAGENT.
        /// </summary>
        public enum TerminalConnectionType
        {
            BAXIAGENT = 0,
            BAXICLOUD = 1,
        }

        /// <summary>
        /// Created on the first Open and kept for the form's lifetime. It is null until then, so
        /// the handlers that call it rely on Open having been clicked.
        /// </summary>
        private XmlProtocolController _ctrl = null;
        /// <summary>
        /// Holds the most recently shown operator confirmation dialog. It is reset to null on the
        /// first Open.
        /// </summary>
        private Form pendingUserDialog = null;

        // Setup Terminal connection
        private TerminalConnectionType _terminalConnectionType;
        private string _terminalId;
        private string _ecrId;
        private string _agentIP;
        private string _agentPort;
        /// <summary>
        /// Parsed from _agentPort in the constructor. It stays 0 if that text is not an integer.
        /// </summary>
        private int _agentPortInt;
        private string _username;
        private string _password;
        /* Added Baxi Json as optional data in form*/
        private FormSendJson formSendJson = null;
        /// <summary>
        /// These dialog forms, like formSendJson, are built once in the constructor and shown again
        /// with ShowDialog on each click.
        /// </summary>
        private FormSendTLD formSendTld = null;
        private FormSetBaxiProps formSetBaxiProps = null;

        /* List of products */
        List<Tuple<string, int, int>> _products = new List<Tuple<string, int, int>>();
        /* Card Payment type */
        public int Type1;
        /// <summary>
        /// True from an Open call until the next local-mode or display-text callback. That first
        /// reply sets the connection label and then clears the flag.
        /// </summary>
        private bool _isOpenRequest = false;
        /// <summary>
        /// Hex text taken from the selected admin entry, such as "3130". GetAdmCode parses it into
        /// AdmCode.
        /// </summary>
        private string AdminCode;
        private int AdmCode;

        /* Setup */
        public SampleEcr()
        {
            // Each setting falls back to a built-in value when its key is absent. The ?? only
            // covers a missing key, so an empty value in the config stays empty.
            _terminalId = System.Configuration.ConfigurationManager.AppSettings["TerminalId"] ?? "71558801";
            _ecrId = System.Configuration.ConfigurationManager.AppSettings["EcrId"] ?? "XMLProtocolSample";
            _agentIP = System.Configuration.ConfigurationManager.AppSettings["AgentIP"] ?? "127.0.0.1";
            _agentPort = System.Configuration.ConfigurationManager.AppSettings["AgentPort"] ?? "6000";
            _username = System.Configuration.ConfigurationManager.AppSettings["Username"] ?? "";
            _password = System.Configuration.ConfigurationManager.AppSettings["Password"] ?? "";
            // TryParse leaves _agentPortInt at 0 for non-numeric port text instead of throwing.
            int.TryParse(_agentPort, out _agentPortInt);

            // Must run before the combo box code below, since it creates comboBoxType2.
            InitializeComponent();
            // Each entry pairs the shown label with the hex admin code that btnAdminType_Click
            // parses. The first entry is a placeholder with an empty code, which the click handler
            // rejects by its index 0.
            var adminTypes = new List<KeyValuePair<string, string>>();
            adminTypes.Add(new KeyValuePair<string, string>("Select Admin Type", ""));
            adminTypes.Add(new KeyValuePair<string, string>("30 Reconciliation", "3130"));
            adminTypes.Add(new KeyValuePair<string, string>("31 KLAR", "3131"));
            adminTypes.Add(new KeyValuePair<string, string>("32 AVBRYT", "3132"));
            adminTypes.Add(new KeyValuePair<string, string>("33 FEIL", "3133"));
            adminTypes.Add(new KeyValuePair<string, string>("34 ANNULER", "3134"));
            adminTypes.Add(new KeyValuePair<string, string>("35 Balance", "3135"));
            adminTypes.Add(new KeyValuePair<string, string>("36 X-reports", "3136"));
            adminTypes.Add(new KeyValuePair<string, string>("37 Z-report", "3137"));
            adminTypes.Add(new KeyValuePair<string, string>("38 Send Offline", "3138"));
            adminTypes.Add(new KeyValuePair<string, string>("39 Turnover Report", "3139"));
            adminTypes.Add(new KeyValuePair<string, string>("40 Print EOT", "313A"));
            adminTypes.Add(new KeyValuePair<string, string>("41 Test Comms.", "3135"));
            adminTypes.Add(new KeyValuePair<string, string>("42 Finished", "313B"));
            adminTypes.Add(new KeyValuePair<string, string>("43 Last Financial Receipt", "313C"));
            adminTypes.Add(new KeyValuePair<string, string>("44 Last Financial Result", "313D"));
            adminTypes.Add(new KeyValuePair<string, string>("45 Software Download", "313E"));
            adminTypes.Add(new KeyValuePair<string, string>("46 Dataset Download", "313F"));

            /* Load the Admin Type */
            comboBoxType2.DataSource = null;
            // Items cannot be changed while a DataSource is bound, so the binding is dropped
            // before clearing.
            comboBoxType2.Items.Clear();

            comboBoxType2.DataSource = adminTypes.ToList();

            comboBoxType2.Text = "Select Admin Type";
            // With Key shown and Value as the value member, SelectedItem stays a KeyValuePair,
            // which btnAdminType_Click casts back.
            comboBoxType2.DisplayMember = "Key";
            comboBoxType2.ValueMember = "Value";
            // Appends the terminal id, ECR id and agent address from the settings to the window
            // title.
            this.Text = this.Text + " ITU: " + _terminalId + " ECR: " + _ecrId + " Agent: " + _agentIP + ":" + _agentPort;

            /* Create Form */
            formSendJson = new FormSendJson();
            formSendTld = new FormSendTLD();
            formSetBaxiProps = new FormSetBaxiProps();
        }

        /* Delegates that called by XmlProtocolController. xmlProtocolLib use them to handover actions from lib to the application */
        #region Xml Protocol OnXX event handler
        private delegate void AddLocalModeDelegate(String info, bool append = true);
        /// <summary>
        /// The controller may call this from a non-UI thread. Invoke then runs AddLocalModeInfo on
        /// the UI thread and blocks the caller until it returns; callers already on the UI thread
        /// take the direct call.
        /// </summary>
        private void ShowInfoInLocalModeArea(string info, bool append = true)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddLocalModeDelegate(AddLocalModeInfo), new object[] { info, append });
                return;
            }
            AddLocalModeInfo(info, append);
        }

        private void AddLocalModeInfo(string info, bool append = true)
        {
            // Only the first local-mode text after Open decides the label: text containing
            // "Result: 1" means Connected, anything else Disconnected. The flag is cleared either
            // way, so later messages leave the label alone.
            if (_isOpenRequest)
            {
                lblConnectionStatus.Text = info.Contains("Result: 1") ? "Connected" : "Disconnected";
                _isOpenRequest = false;
            }
            if (append)
            {
                richtxtLocalMode.AppendText(info);
            }
            else
            {
                richtxtLocalMode.Text = info;
            }
            
        }
        private delegate void AddLastFinancialResultDelegate(String info, bool append = true);
        /// <summary>
        /// Uses the same marshalling as ShowInfoInLocalModeArea. Last financial results land in the
        /// same local-mode box.
        /// </summary>
        private void ShowInfoInLastFinancialResult(string info, bool append = true)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddLastFinancialResultDelegate(AddLastFinancialResult), new object[] { info, append });
                return;
            }
            AddLastFinancialResult(info, append);
        }

        private void AddLastFinancialResult(string info, bool append = true)
        {
            if (append)
            {
                richtxtLocalMode.AppendText(info);
            }
            else
            {
                richtxtLocalMode.Text = info;
            }
        }
        private delegate void AddPrintTextDelegate(String info, bool append = true);
        /// <summary>
        /// Marshals print text onto the UI thread for the receipt box.
        /// </summary>
        private void ShowInfoInPrintTextArea(string info, bool append = true)
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new AddPrintTextDelegate(AddPrintTextInfo), new object[] { info, append });
                return;
            }
            AddPrintTextInfo(info, append);
        }

        private void AddPrintTextInfo(string info, bool append = true)
        {
            if (append)
            {
                richtxtReceiptText.AppendText(info);
            }
            else
            {
                richtxtReceiptText.Text = info;
            }
        }
        private delegate void AddDisplayTextDelegate(String info, bool append = true);
        private void ShowInfoInDisplayTextArea(string info, bool append = true)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddDisplayTextDelegate(AddDisplayTextInfo), new object[] { info, append });
                return;
            }
            AddDisplayTextInfo(info, append);
        }

        private void AddDisplayTextInfo(string info, bool append = true)
        {
            // Shares _isOpenRequest with AddLocalModeInfo, so whichever of the two receives the
            // first reply after Open sets the label. Here the status is Connected only if the text
            // contains "ALREADY_OPEN".
            if (_isOpenRequest)
            {
                lblConnectionStatus.Text = info.Contains("ALREADY_OPEN") ? "Connected" : "Disconnected";
                _isOpenRequest = false;
            }
            // Appends only when the box already has text, so the first message after a clear
            // replaces the contents.
            if (append && richtxtDisplayText.Text != "")
            {
                richtxtDisplayText.AppendText(info);
            }
            else
            {
                richtxtDisplayText.Text = info;
            }
            
        }

        private delegate void AddActivateOperatorConfirmationDelegate(int messageType, string info);
        /// <summary>
        /// Marshals pin bypass requests onto the UI thread so the dialog is created there.
        /// </summary>
        private void ShowOperatorConfirmationDialog(int messageType, string infoText)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddActivateOperatorConfirmationDelegate(ActivateOperatorConfirmationDialog), new object[] { messageType, infoText });
                return;
            }
            ActivateOperatorConfirmationDialog(messageType, infoText);
        }

        /// <summary>
        /// Appends one line with the response code to the local-mode box.
        /// </summary>
        private void AddStdRspData(string respCode)
        {
            richtxtLocalMode.AppendText("AddStdRspData = " + respCode + "\n");
        }


        private delegate void AddStdRespDataDelegate(string respCode);
        private void ShowOnStdRsp(string respCode)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddStdRespDataDelegate(AddStdRspData), new object[] { respCode });
                return;
            }
            AddStdRspData(respCode);
        }

        /// <summary>
        /// Appends one line with the received TLD text to the local-mode box.
        /// </summary>
        private void AddTldData(string receivedTld)
        {
            richtxtLocalMode.AppendText("TLD " + receivedTld + "\n");
        }

        private delegate void AddTLDReceivedDelegate(string receivedTLD);
        private void ShowOnTLDReceived(string receivedTld)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddTLDReceivedDelegate(AddTldData), new object[] { receivedTld });
                return;
            }
            AddTldData(receivedTld);
        }

        /* Socket error handler*/
        private delegate void AddSocketErrorInfoDelegate(string info, bool append = true);
        /// <summary>
        /// Runs when the controller reports a socket disconnect, marshalled like the other
        /// callbacks.
        /// </summary>
        private void SocketDisconnectedReceived(string info, bool append = true)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddSocketErrorInfoDelegate(AddSocketErrorInfo), new object[] { info, append });
                return;
            }
            AddSocketErrorInfo(info, append);
        }

        private void AddSocketErrorInfo(string info, bool append = true)
        {
            //Clear prior results
            ClearRichTextBoxes();
            // Clearing the text boxes also drops the basket and resets both combo boxes, so a
            // disconnect discards the current sale entirely.
            ClearTextBoxes();
            lblConnectionStatus.Text = "Disconnected";
            if (append && richtxtDisplayText.Text != "")
            {
                richtxtDisplayText.AppendText(info);
            }
            else
            {
                richtxtDisplayText.Text = info;
            }

        }

        private void ActivateOperatorConfirmationDialog(int messageType, string infoText)
        {
            // Passed to ConfirmationDialog; its unit and handling belong to that class.
            const int CONFIRMATION_TIMEOUT = 10;
            ConfirmationDialog dialog = new ConfirmationDialog(messageType, infoText, CONFIRMATION_TIMEOUT);
            dialog.AddButtonClickListener(new EventHandler(OperatorConfirmationDialogButton_Click));
            pendingUserDialog = dialog;
            // Show rather than ShowDialog keeps this form responsive while the terminal waits for
            // the operator's answer.
            dialog.Show();
        }

        public void OperatorConfirmationDialogButton_Click(object sender, EventArgs e)
        {
            try
            {
                Button clickedButton = (Button)sender;
                var currentDialog = (ConfirmationDialog)clickedButton.FindForm();

                // The accept button answers true and any other button answers false, each with the
                // message type the dialog was opened for.
                if (currentDialog.AcceptButton == clickedButton)
                {
                    _ctrl.SendConfirmationRequestReply(currentDialog.MessageType, true);
                }
                else
                {
                    _ctrl.SendConfirmationRequestReply(currentDialog.MessageType, false);
                }

                // Disposing closes the dialog once the reply has been sent.
                currentDialog.Dispose();
            }
            catch (NullReferenceException)
            {
                // A NullReferenceException here, for instance when the button no longer sits on a
                // form, is written to the console and no reply is sent.
                Console.WriteLine("Confirmation dialog had been disposed");
            }
        }

        /// <summary>
        /// Close operator confirmation dialog if the cancel request has been responded,
        /// so that pinpad is not locked
        /// </summary>
        /// <param name="info"></param>
        /// <param name="append"></param>
        private void CheckPendingUserDialog(string info, bool append)
        {
            if (pendingUserDialog != null && this.InvokeRequired)
            {
                this.Invoke(new AddDisposePendingUserDialogDelegate(DisposePendingUserDialog), new object[] { pendingUserDialog });
                pendingUserDialog = null;
            }
        }

        private delegate void AddDisposePendingUserDialogDelegate(Form pendingUserDialog);
        private void DisposePendingUserDialog(Form pendingUserDialog)
        {
            pendingUserDialog.Dispose();
        }
        #endregion
        /* Form widget controler */
        #region Form widget event controller
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Resets the sale: basket, amounts, optional JSON, combo selections and all three
            // output areas.
            ClearTextBoxes();
            ClearRichTextBoxes();
        }

        void ClearTextBoxes()
        {
            // The basket is replaced before richtxtItems is emptied, so the TextChanged
            // recalculation sees no products and the total stays blank.
            _products = new List<Tuple<string, int, int>>();
            txtTotalAmount.Text = "";
            textCashBackAmount.Text = "";
            richtxtItems.Text = "";
            textBoxOptionalData.Text = "";
            // Index 0 selects "30 Purchase" in comboBoxType1 and the "Select Admin Type"
            // placeholder in comboBoxType2.
            comboBoxType1.SelectedIndex = 0;
            comboBoxType2.SelectedIndex = 0;
        }

        void ClearRichTextBoxes()
        {
            richtxtDisplayText.Clear();
            richtxtLocalMode.Clear();
            richtxtReceiptText.Clear();
        }

        private void btnApple_Click(object sender, EventArgs e)
        {
            // Prices are in cents, so Apple at 100 shows as 1.00.
            AddProduct("Apple", 100);
            BuildProductList();
        }

        private void btnOrange_Click(object sender, EventArgs e)
        {
            AddProduct("Orange", 50);
            BuildProductList();
        }

        private void btnBeer_Click(object sender, EventArgs e)
        {
            AddProduct("Beer", 150);
            BuildProductList();
        }

        private void btnJuice_Click(object sender, EventArgs e)
        {
            AddProduct("Juice", 55);
            BuildProductList();
        }

        /// <summary>
        /// Recomputes the total in cents from _products whenever the item list text changes, which
        /// BuildProductList causes. For example, two Apples (100) and one Juice (55) give 2*100 +
        /// 1*55 = 255. A zero total blanks the box, so btnCardPayment_Click treats an empty basket
        /// as a missing amount.
        /// </summary>
        private void richtxtItems_TextChanged(object sender, EventArgs e)
        {
            int totalCost = 0;
            foreach (Tuple<string, int, int> t in this._products)
            {
                totalCost += t.Item2 * t.Item3;
            }

            if (totalCost == 0)
                txtTotalAmount.Text = "";
            else
                txtTotalAmount.Text = totalCost.ToString();
        }

        /// <summary>
        /// Cost $ is stored in cent/penny (Int)   
        /// </summary>
        /// <param name="name"></param>
        /// <param name="price"></param>
        void AddProduct(string name, int price)
        {
            // Tuples are immutable, so an existing entry is removed and re-added with quantity +
            // 1. This moves it to the end of the list and takes the price from this call.
            Tuple<string, int, int> product = _products.FirstOrDefault(x => x.Item1 == name);
            if (product != null)
            {
                int quantity = product.Item3 + 1;
                _products.Remove(product);
                product = new Tuple<string, int, int>(name, price, quantity);
                _products.Add(product);
            }
            else
            {
                product = new Tuple<string, int, int>(name, price, 1);
                _products.Add(product);
            }
        }

        /// <summary>
        /// Rebuilds the whole text from _products. Each += fires TextChanged, but every
        /// recalculation gives the same total because _products is already complete.
        /// </summary>
        void BuildProductList()
        {
            richtxtItems.Text = string.Empty;
            foreach (Tuple<string, int, int> product in _products)
            {
                // Prices and line totals are cents times 0.01 in "F" format, and the integer
                // quantity also uses "F". In a culture with a dot separator, two Apples render as
                // "1.00  X  2.00 = 2.00".
                richtxtItems.Text += String.Format(
                                                "{0} \n" +
                                                "{1}  X  {2} = {3}\n",
                                                product.Item1,
                                                (product.Item2 * 0.01).ToString("F"),
                                                product.Item3.ToString("F"),
                                                (product.Item3 * product.Item2 * 0.01).ToString("F")
                                                );
            }
        }

        /*
         * Convert card payment type to byte value
         */
        public byte GetType1Code()
        {
            // Reads the first two characters of the combo text as hex, so "3E Bonus" gives 0x3E =
            // 62. Text shorter than two characters throws ArgumentOutOfRangeException, and non-hex
            // text such as the initial prompt throws FormatException.
            return Convert.ToByte(comboBoxType1.Text.Substring(0, 2), 16);
        }

        /*
         * Get Json data
         */
        public string GetOptionalData()
        {
            // Returned exactly as typed; it is not checked to be JSON here.
            return textBoxOptionalData.Text;
        }

        /* Handler for 16 card payment types */
        private void btnCardPayment_Click(object sender, EventArgs e)
        {
            // Cashback is split off because it needs the cashback amount, while the other types
            // need the basket total. SelectedIndex is -1 when the text was typed rather than
            // picked from the list.
            if (comboBoxType1.SelectedIndex != -1 && comboBoxType1.SelectedItem.ToString() != "33 Cashback")
            { // we need to check selected index exclude Cashback - Itu 164, we must check total amount, not purchase
                if (!String.IsNullOrEmpty(txtTotalAmount.Text))
                {
                    ClearRichTextBoxes();
                    Type1 = GetType1Code();
                    // The payment type code as decimal text. Example: "30 Purchase" is sent as "48".
                    string transactionType = Type1.ToString();
                    string json = GetOptionalData();
                    // Amounts go to the controller as the raw box text, with the total in cents;
                    // the cashback text may be empty here.
                    _ctrl.CardPayment(txtTotalAmount.Text, transactionType, textCashBackAmount.Text, json);
                }
                else
                    MessageBox.Show("Please select at least one product!");
            }
            else if (comboBoxType1.SelectedIndex != -1 && comboBoxType1.SelectedItem.ToString() == "33 Cashback")
            {
                if (!String.IsNullOrEmpty(textCashBackAmount.Text))
                {
                    ClearRichTextBoxes();
                    Type1 = GetType1Code();
                    string transactionType = Type1.ToString();
                    string json = GetOptionalData();
                    // Cashback goes through CashBack, and the purchase total may be empty on this
                    // path.
                    _ctrl.CashBack(txtTotalAmount.Text, transactionType, textCashBackAmount.Text, json);
                }
                else
                    MessageBox.Show("Please enter cashback amount!");
            }
            else
                MessageBox.Show("Please select card payement type!");
        }
        /*
         * Handler for send json button
         */
        private void btnSendJson_Click(object sender, EventArgs e)
        {
            // Sends only when the dialog closes with OK; any other result leaves the controller
            // untouched.
            if (formSendJson.ShowDialog(this) == DialogResult.OK)
            {
                _ctrl.SendJson(formSendJson.GetJsonData());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearRichTextBoxes();
            // Output is cleared first so the controller's replies to the cancel start in empty
            // boxes.
            _ctrl.AdminCancel();
        }

        private void btnTransferCardData_Click(object sender, EventArgs e)
        {
            // The loyalty track text is sent as typed; an empty box stops here with a message.
            if (!String.IsNullOrEmpty(txtCardData.Text))
            {
                ClearRichTextBoxes();
                _ctrl.TransferCardData(txtCardData.Text);
            }
            else
                MessageBox.Show("Please input card data");
        }

        /// <summary>
        /// Parses AdminCode as hex, so "3130" gives 0x3130 = 12592. Any parse failure, including
        /// the placeholder's empty value, is logged to the console and yields 0.
        /// </summary>
        public int GetAdmCode()
        {
            int iAdmCode;

            try
            {
                iAdmCode = int.Parse(AdminCode, NumberStyles.HexNumber);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                return 0;
            }

            return iAdmCode;
        }

        private void btnAdminType_Click(object sender, EventArgs e)
        {
            // Index 0 is the placeholder entry; any other index is cast back to the bound
            // KeyValuePair.
            if (comboBoxType2.SelectedIndex != 0)
            {
                KeyValuePair<string, string> selectedItem = (KeyValuePair<string, string>)comboBoxType2.SelectedItem;
                AdminCode = selectedItem.Value;
                AdmCode = GetAdmCode();
                _ctrl.AdminType(AdmCode);
            }
            else
                MessageBox.Show("Please select at least one Admin Type!");
        }

        /* TLD data */
        private void btnSendTld_Click(object sender, EventArgs e)
        {
            // The TLD type and field are read from the dialog only after OK.
            if (formSendTld.ShowDialog(this) == DialogResult.OK)
            {
                _ctrl.SendTld(formSendTld.GetTLDType(), formSendTld.GetTLDField());
            }
        }

        #endregion
        #region terminal function
        /* Handler for button close connection */
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The UI is cleared even when no controller exists yet; the label changes only after
            // an actual CloseConnection.
            ClearRichTextBoxes();
            ClearTextBoxes();
            if (_ctrl != null)
            {
                _ctrl.CloseConnection();
                lblConnectionStatus.Text = "Disconnected";
            }

        }

        /* Handler for open connection button */
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            ClearRichTextBoxes();
            ClearTextBoxes();
            // A later Open goes through the controller already built, on its connection and with
            // its handlers, so none is left open or attached twice.
            if (_ctrl != null)
            {
                _ctrl.OpenConnection();
                _isOpenRequest = true;
                return;
            }
            TerminalConnectionConfiguration connectionConfig =
                            new TerminalConnectionConfiguration();
            connectionConfig.AgentIP = _agentIP;
            connectionConfig.AgentPort = _agentPortInt;
            // Matches "cloud" exactly and case-sensitively; any other value, or no key, selects
            // the agent connection.
            connectionConfig.ConnectionType =
                ConfigurationManager.AppSettings["ConnectionType"] == "cloud"
                ? TerminalConnectionType.BAXICLOUD
                : TerminalConnectionType.BAXIAGENT;
            connectionConfig.EcrId = _ecrId;
            connectionConfig.TerminalId = _terminalId;
            connectionConfig.Username = _username;
            connectionConfig.Password = _password;
            // The controller is built on the first Open, and the handlers below are attached to
            // that instance.
            _ctrl = new XmlProtocolController(connectionConfig);

            // Register all Callback from lib
            _ctrl.OnDisplayTextReceived += new XmlProtocolController.DisplayTextInfoReceivedEvent(ShowInfoInDisplayTextArea);
            // Method rejections and errors share the display-text handler with ordinary display
            // text. They go to the same box and can also settle a pending Open status.
            _ctrl.OnMethodRejectedReceived += new XmlProtocolController.DisplayTextInfoReceivedEvent(ShowInfoInDisplayTextArea);
            _ctrl.OnErrorReceived += new XmlProtocolController.DisplayTextInfoReceivedEvent(ShowInfoInDisplayTextArea);


            _ctrl.OnPrintTextReceived += new XmlProtocolController.PrintTextInfoReceivedEvent(ShowInfoInPrintTextArea);


            _ctrl.OnLocalModeReceived += new XmlProtocolController.LocalModeInfoReceivedEvent(ShowInfoInLocalModeArea);
            _ctrl.OnLastFinancialResult += new XmlProtocolController.LastFinancialResultInfoReceivedEvent(ShowInfoInLastFinancialResult);
            // Terminal-ready and JSON messages reuse the local-mode handler, so during a pending
            // Open they can also decide the connection label.
            _ctrl.OnTerminalReadyReceived += new XmlProtocolController.LocalModeInfoReceivedEvent(ShowInfoInLocalModeArea);
            _ctrl.OnJsonReceived += new XmlProtocolController.LocalModeInfoReceivedEvent(ShowInfoInLocalModeArea);
            _ctrl.OnStdRsp += new XmlProtocolController.StdRspReceived(ShowOnStdRsp);
            _ctrl.OnTLDReceived += new XmlProtocolController.StdRspTLDReceived(ShowOnTLDReceived);
            // A socket drop clears the whole sale and form through AddSocketErrorInfo.
            _ctrl.OnSocketDisconnectedReceived += new XmlProtocolController.LocalModeInfoReceivedEvent(SocketDisconnectedReceived);

            // Pin bypass requests open the confirmation dialog, whose button reply goes back
            // through SendConfirmationRequestReply.
            _ctrl.OnPinBypassRequestReceived += new XmlProtocolController.OperatorConfirmationRequestReceivedEvent(ShowOperatorConfirmationDialog);

            pendingUserDialog =null;
            _ctrl.OpenConnection();
            // The flag is set after OpenConnection returns; the next local-mode or display-text
            // callback reads it.
            _isOpenRequest = true;
        }
        private void btnGetBaxiProps_Click(object sender, EventArgs e)
        {
            // Results come back through the registered callbacks, not as a return value.
            _ctrl.GetBaxiProps();
        }

        private void btnSetBaxiProps_Click(object sender, EventArgs e)
        {
            if (formSetBaxiProps.ShowDialog(this) == DialogResult.OK)
            {
                // The XML text from the dialog is passed on unchanged after OK.
                _ctrl.SetBaxiProps(formSetBaxiProps.GetXmlData());
            }
        }

        #endregion
    }
}
