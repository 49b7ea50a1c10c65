/*
 * Main window of a terminal configuration tool. It connects through MultiterminalConfigCtrl to an
 * agent server whose address comes from the app settings, requests the terminal list, and shows it
 * in a filtered, sortable grid with one coloured status cell and four button columns per row. The
 * list arrives through the controller's OnGetListOfTerminalsFromXmlConfig event, possibly off the
 * UI thread, and is marshalled to the UI thread before binding. Connection tests are sent by
 * _ctrl.TestConnection and answered through OnTestConnectionResponse into SetTestConnectionResult,
 * which either reports one test or counts answers during a Refresh Connections pass. The wait
 * cursor also serves as a busy flag: the click handlers act only while Cursor.Current is the
 * default cursor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using MultiterminalXMLHandler;

namespace MultiterminalConfiguration
{
    public class Multiterminal : Form
    {
        /// <summary>
        /// Controller shared with every child form opened from this window; it holds TerminalList
        /// and the per-terminal connection state used for colouring.
        /// </summary>
        private MultiterminalConfigCtrl _ctrl;
        /// <summary>
        /// True while a Refresh Connections pass runs. It switches SetTestConnectionResult from
        /// showing one message per test to counting answers silently.
        /// </summary>
        private bool _isUpdate = false;

        /// <summary>
        /// Each text is both the Name and the HeaderText of a button column. Contains checks the
        /// Name and click dispatch compares the HeaderText, so the four texts must stay distinct.
        /// </summary>
        private string _btnConfigHeaderText = "Edit Config";
        private string _btnOpenIniHeaderText = "Open Ini File";
        private string _btnTestConnectionHeaderText = "Test Connection";
        private string _btnRemoveTerminalText = "Remove Terminal";

        /// <summary>
        /// Result of the latest connect attempt made by the constructor.
        /// </summary>
        public bool IsConnected { get; set; }


        private int _count;
        /// <summary>
        /// Distinct ids that have answered during the current refresh; a new list is created at the
        /// start of each refresh.
        /// </summary>
        private List<string> refreshedTerminals = new List<string>();
        /// <summary>
        /// Paces the refresh loop in btnUpdate_Click. Each response releases one WaitOne, and the
        /// AutoResetEvent clears itself again on release.
        /// </summary>
        private AutoResetEvent responseReceived = new AutoResetEvent(false);

        public Multiterminal()
        {
            InitializeComponent();
            string baxiAgentServerIpAddress = ConfigurationManager.AppSettings["BaxiAgentServerIpAddress"];
            if (String.IsNullOrEmpty(baxiAgentServerIpAddress))
                baxiAgentServerIpAddress = "127.0.0.1";
            // Only a missing key falls back to 6000. A value that is present must parse as an
            // integer, or the constructor throws.
            int baxiAgentServerPort = int.Parse(ConfigurationManager.AppSettings["BaxiAgentServerPort"] ?? "6000");
            _ctrl = new MultiterminalConfigCtrl(baxiAgentServerIpAddress, baxiAgentServerPort);
            IsConnected = _ctrl.ConnectToBaxiAgentServer();
            // Keeps asking until a connect attempt succeeds or the user declines, so the code
            // below runs only with a live connection.
            while (!IsConnected)
            {
                var dialog = MessageBox.Show(@"Could not connect to ValnoLio! Would you like to retry?", @"Error", MessageBoxButtons.YesNo);
                if (dialog == DialogResult.Yes)
                {
                    IsConnected = _ctrl.ConnectToBaxiAgentServer();
                }
                else
                {
                    // Returns before the grid is set up or the list is requested, so nothing else
                    // in the constructor uses the controller.
                    Close();
                    return;
                }
            }
            // Without this, every public Terminal property would get a column; only the designer
            // columns and the added button columns are shown.
            dtaGridViewTerminals.AutoGenerateColumns = false;
            // Index 0 is "10" for the item count, and "-" (no filter) for connection type and
            // status.
            cbItemsToDisplay.SelectedIndex = 0;
            cbConnectionType.SelectedIndex = 0;
            cbStatus.SelectedIndex = 0;

            // The handler is attached before the request, so a quick answer finds it.
            _ctrl.OnGetListOfTerminalsFromXmlConfig += DisplayListOfTerminalsFromXmlConfig;
            _ctrl.RequestListOfTerminalsFromXmlConfig();
        }

        #region Private Methods

        /// <summary>
        /// The wait cursor set here stays until CreateAndPopulateDataGridView finishes with the
        /// first list, so clicks made before then are ignored.
        /// </summary>
        private void Multiterminal_Load(object sender, EventArgs e)
        {
            SetWaitCursor();
        }

        /// <summary>
        /// Handler for event OnGetListOfTerminalsFromXmlConfig
        /// </summary>
        /// <param name="list">Represents a list of terminals</param>
        private void DisplayListOfTerminalsFromXmlConfig(List<Terminal> list)
        {
            // If current thread is not the UI thread
            if (InvokeRequired)
            {
                // Invoke to run first param on UI thread.
                Invoke(new CreateAndPopulateDataGridViewDelegate(CreateAndPopulateDataGridView), list);
                return;
            }

            // Already on the UI thread, so the grid can be built directly.
            CreateAndPopulateDataGridView(list);
        }

        /// <summary>
        /// Same signature as CreateAndPopulateDataGridView, so Invoke can pass the list as its
        /// single argument.
        /// </summary>
        private delegate void CreateAndPopulateDataGridViewDelegate(List<Terminal> list);

        /// <summary>
        /// Method that will create a new instance of SortableBindingList<Terminal>, that will have bound the terminal list. It also creates and populates datagridview. 
        /// </summary>
        /// <param name="terminals">List of terminals</param>
        private void CreateAndPopulateDataGridView(List<Terminal> terminals)
        {
            // Filtering reads the current filter controls, so every rebuild also applies any
            // filter values typed since the last one.
            SortableBindingList<Terminal> sortableBindingList = FilterTerminalList(terminals);

            // Each rebuild creates a new binding list and subscribes it, so recolouring follows
            // whichever list is bound when it raises the event.
            sortableBindingList.DisplayConnectionStatuses += DisplayConnectionStatuses;
            dtaGridViewTerminals.DataSource = sortableBindingList;

            // The Name check keeps repeated rebuilds from adding duplicate columns. Inserting at
            // ColumnCount appends, so on the first build the order is Edit, Open Ini, Test,
            // Remove.
            if (!dtaGridViewTerminals.Columns.Contains(_btnConfigHeaderText))
            {
                DataGridViewButtonColumn buttonColumnConfiguration = new DataGridViewButtonColumn();
                buttonColumnConfiguration.Name = _btnConfigHeaderText;
                buttonColumnConfiguration.HeaderText = _btnConfigHeaderText;
                buttonColumnConfiguration.Text = "Edit";
                buttonColumnConfiguration.UseColumnTextForButtonValue = true;
                dtaGridViewTerminals.Columns.Insert(dtaGridViewTerminals.ColumnCount, buttonColumnConfiguration);
            }
            if (!dtaGridViewTerminals.Columns.Contains(_btnOpenIniHeaderText))
            {
                DataGridViewButtonColumn buttonColumnOpenIni = new DataGridViewButtonColumn();
                buttonColumnOpenIni.Name = _btnOpenIniHeaderText;
                buttonColumnOpenIni.HeaderText = _btnOpenIniHeaderText;
                buttonColumnOpenIni.Text = "Open baxi.ini";
                buttonColumnOpenIni.UseColumnTextForButtonValue = true;
                dtaGridViewTerminals.Columns.Insert(dtaGridViewTerminals.ColumnCount, buttonColumnOpenIni);
            }

            if (!dtaGridViewTerminals.Columns.Contains(_btnTestConnectionHeaderText))
            {
                DataGridViewButtonColumn buttonColumnTestConnection = new DataGridViewButtonColumn();
                buttonColumnTestConnection.Name = _btnTestConnectionHeaderText;
                buttonColumnTestConnection.HeaderText = _btnTestConnectionHeaderText;
                buttonColumnTestConnection.Text = "Test Connection";
                buttonColumnTestConnection.UseColumnTextForButtonValue = true;
                dtaGridViewTerminals.Columns.Insert(dtaGridViewTerminals.ColumnCount, buttonColumnTestConnection);
            }

            if (!dtaGridViewTerminals.Columns.Contains(_btnRemoveTerminalText))
            {
                DataGridViewButtonColumn buttonColumnRemoveTerminal = new DataGridViewButtonColumn();
                buttonColumnRemoveTerminal.Name = _btnRemoveTerminalText;
                buttonColumnRemoveTerminal.HeaderText = _btnRemoveTerminalText;
                buttonColumnRemoveTerminal.Text = "Remove Terminal";
                buttonColumnRemoveTerminal.UseColumnTextForButtonValue = true;
                dtaGridViewTerminals.Columns.Insert(dtaGridViewTerminals.ColumnCount, buttonColumnRemoveTerminal);
            }

            // Colours are set per row after binding, because rows exist only once DataSource has
            // been set.
            DisplayConnectionStatuses();

            // Clears the automatic selection of the first cell so that no row looks chosen.
            // Guarded because Rows[0] does not exist when the list is empty.
            if (dtaGridViewTerminals.Rows.Count > 0)
            {
                dtaGridViewTerminals.Rows[0].Cells[0].Selected = false;
                dtaGridViewTerminals.RowHeadersVisible = false;
            }

            // Ends the busy state, letting the click handlers run again.
            SetDefaultCursor();
        }

        /// <summary>
        /// Method that will display connection statuses by colors.
        /// </summary>
        private void DisplayConnectionStatuses()
        {
            // Cell 0 is the Terminal Id column. The order of checks gives bank mode priority: a
            // terminal that is both connected and in bank mode shows orange, matching the legend
            // swatches.
            if (dtaGridViewTerminals.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dtaGridViewTerminals.Rows)
                {
                    var terminal = (Terminal)row.DataBoundItem;
                    if (_ctrl.GetIsTerminalInBankMode(terminal.Id))
                    {
                        row.Cells[0].Style.BackColor = Color.Orange;
                    }
                    else if (_ctrl.GetIsTerminalConnected(terminal.Id))
                    {
                        row.Cells[0].Style.BackColor = Color.Green;
                    }
                    else
                    {
                        row.Cells[0].Style.BackColor = Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Method that will handle cell content click event
        /// </summary>
        private void dtaGridViewTerminals_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            // Ignores clicks while busy, clicks on text columns, and header clicks, which have
            // RowIndex -1.
            if (Cursor.Current == Cursors.Default && dataGridView.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                var terminalToBeProcessed = (Terminal)dataGridView.Rows[e.RowIndex].DataBoundItem;
                if (dataGridView.Columns[e.ColumnIndex].HeaderText == _btnConfigHeaderText)
                {
                    EditConfiguration editConfigurationForm = new EditConfiguration(terminalToBeProcessed.Id, _ctrl);
                    editConfigurationForm.FormClosed += frm_FormEditConfigClosed;
                    // Non-modal. When the form closes, frm_FormEditConfigClosed reloads the grid
                    // from the controller.
                    editConfigurationForm.Show();
                }
                else if (dataGridView.Columns[e.ColumnIndex].HeaderText == _btnOpenIniHeaderText)
                {
                    EditBaxiConfig editBaxiConfigForm = new EditBaxiConfig(terminalToBeProcessed.Id, _ctrl);
                    // No FormClosed handler is attached, so closing this form does not reload the
                    // grid.
                    editBaxiConfigForm.Show();
                }
                else if (dataGridView.Columns[e.ColumnIndex].HeaderText == _btnRemoveTerminalText)
                    RemoveTerminal(dataGridView.Rows[e.RowIndex]);
                else if (dataGridView.Columns[e.ColumnIndex].HeaderText == _btnTestConnectionHeaderText)
                {
                    SetWaitCursor();
                    // Gray marks the test as pending until SetTestConnectionResult repaints the
                    // cell with the result.
                    dataGridView.Rows[e.RowIndex].Cells[0].Style.BackColor = Color.Gray;
                    TestConnection(dataGridView.Rows[e.RowIndex]);
                }
            }
        }

        #region Cursor Methods

        public void SetWaitCursor()
        {
            // Invoke from the UI thread runs the delegate at once; from another thread it blocks
            // until the UI thread has run it. DoEvents lets the cursor change show before the
            // caller goes on working.
            MethodInvoker action = delegate
            {
                Cursor = Cursors.WaitCursor;
                UseWaitCursor = true;
                dtaGridViewTerminals.Cursor = Cursors.WaitCursor;
                dtaGridViewTerminals.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                // Application.UseWaitCursor affects all open forms, so child forms show the busy
                // cursor too.
                Application.UseWaitCursor = true;
                Application.DoEvents();
            };

            Invoke(action);
        }

        private void SetDefaultCursor()
        {
            MethodInvoker action = delegate
            {
                Cursor = Cursors.Default;
                UseWaitCursor = false;
                dtaGridViewTerminals.Cursor = Cursors.Default;
                dtaGridViewTerminals.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
                Application.UseWaitCursor = false;
                Application.DoEvents();
            };

            Invoke(action);
        }

        #endregion

        /// <summary>
        /// Method that will remove a terminal.
        /// </summary>
        /// <param name="dataGridViewRow">Represents the row corresponding to the terminal selected to be removed.</param>
        private void RemoveTerminal(DataGridViewRow dataGridViewRow)
        {
            DialogResult dialogResult;

            Terminal terminal = (Terminal)dataGridViewRow.DataBoundItem;

            // DelegateCommunication terminals get an OK-only box. Since OK is never Yes, the
            // removal below is skipped for them.
            if (terminal.ConnectionType == BaxiIniProperty.DelegateCommunication.ToString())
                dialogResult = MessageBox.Show(@"This kind of terminal cannot be removed!", @"Remove Information", MessageBoxButtons.OK);
            else
                dialogResult = MessageBox.Show(@"Do you want to remove the item?", @"Remove Confirmation", MessageBoxButtons.YesNo);

            if (dialogResult == DialogResult.Yes)
            {
                // Nothing in this method restores the default cursor; in the shown code, only
                // CreateAndPopulateDataGridView and SetTestConnectionResult call SetDefaultCursor.
                SetWaitCursor();
                _ctrl.RemoveTerminal(terminal);
            }
        }

        /// <summary>
        /// Method that will update the terminal list. The grid will be bound to the current list of terminals.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void frm_FormEditConfigClosed(object sender, FormClosedEventArgs e)
        {
            // Reads the controller's current list, which the closed edit form may have changed.
            List<Terminal> tempList = _ctrl.TerminalList;

            //It Set the datasource to display changes when update a terminal
            dtaGridViewTerminals.DataSource = tempList;

            // With an empty list the grid stays bound to that raw list and is not filtered or
            // recoloured.
            if (tempList.Count > 0)
            {
                CreateAndPopulateDataGridView(tempList);
                btnUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Method that will display message depending on the response from BaxiAgent service. It also will change the color of terminal icon on the list.
        /// </summary>
        /// <param name="terminalId">Represents terminal id</param>
        /// <param name="status">Represents the status of the terminal connection</param>
        public void SetTestConnectionResult(string terminalId, string status)
        {
            // Signalled on the receiving thread before any marshalling. During a refresh the UI
            // thread is blocked in WaitOne inside btnUpdate_Click, so a signal sent from the
            // queued UI part would run only after the loop had ended.
            responseReceived.Set();

            // The rest reads and colours the grid: it runs on the UI thread, queued so that this
            // receive thread goes on to the next response meanwhile.
            if (InvokeRequired)
            {
                BeginInvoke(new MultiterminalConfigCtrl.OnTestConnectionReceived(SetTestConnectionResult), terminalId, status);
                return;
            }

            DialogResult dialogResult = DialogResult.None;
            // During a refresh, status is not used; the colour comes from the controller's state
            // for the terminal.
            if (_isUpdate)
            {
                // The Contains check keeps a repeated answer for one id from being counted twice.
                if (!refreshedTerminals.Contains(terminalId))
                    refreshedTerminals.Add(terminalId);

                // Completion is measured against the grid's rows, which are the filtered and
                // limited rows that were tested. Example: with 3 rows shown, the third distinct id
                // ends the refresh.
                if (refreshedTerminals.Count == dtaGridViewTerminals.Rows.Count)
                {
                    _isUpdate = false;
                    dialogResult = MessageBox.Show(@"Connection list updated successfully");
                    // Clears every subscriber, including the one added by btnUpdate_Click, so
                    // later answers are not handled twice.
                    _ctrl.OnTestConnectionResponse = null;
                }
                else
                {
                    // An intermediate answer gets no message box, but is given OK so that its row
                    // is still recoloured below.
                    dialogResult = DialogResult.OK;
                }
            }
            else
            {
                // MessageBox.Show with text only has a single OK button, so each of these paths
                // reaches the recolouring below.
                if (status.Equals("Connected"))
                    dialogResult = MessageBox.Show(@"Terminal is connected!");
                else if (status.Equals("InBankMode"))
                    dialogResult = MessageBox.Show(@"Terminal is in bank mode!");
                else
                    dialogResult = MessageBox.Show(@"Terminal is not connected!");
                // Drops the subscription added by TestConnection, so each single test gets exactly
                // one message.
                _ctrl.OnTestConnectionResponse = null;
            }

            if (dialogResult == DialogResult.OK)
            {
                foreach (DataGridViewRow row in dtaGridViewTerminals.Rows)
                {
                    var terminal = (Terminal)row.DataBoundItem;
                    if (terminal.Id == terminalId)
                    {
                        // Uses the same colour priority as DisplayConnectionStatuses, with bank
                        // mode checked first.
                        if (_ctrl.GetIsTerminalInBankMode(terminal.Id))
                        {
                            row.Cells[0].Style.BackColor = Color.Orange;
                        }
                        else if (_ctrl.GetIsTerminalConnected(terminal.Id))
                        {
                            row.Cells[0].Style.BackColor = Color.Green;
                        }
                        else
                        {
                            row.Cells[0].Style.BackColor = Color.Red;
                        }
                        break;
                    }
                }

                // Static event shared by every instance of this form; it is signalled once per
                // handled result.
                testConnectionEvent.Set();

                // Restores the default cursor after each answer. While a refresh is still
                // incomplete, the next line sets the wait cursor again. Example: 3 rows with 1
                // answered keeps the wait cursor; after the last answer _isUpdate is already
                // false, so the default cursor stays.
                SetDefaultCursor();

                if (refreshedTerminals.Count != dtaGridViewTerminals.Rows.Count && _isUpdate)
                    SetWaitCursor();
            }
        }

        /// <summary>
        /// Method that will test a connection to the terminal and check if the terminal is connected to the agent service.
        /// </summary>
        /// <param name="row">Represents the row corresponding to the terminal selected to be processed.</param>
        private void TestConnection(DataGridViewRow row)
        {
            // The subscription is added per test and cleared in SetTestConnectionResult, so
            // subscriptions do not build up across tests.
            _ctrl.OnTestConnectionResponse += SetTestConnectionResult;
            UpdateConnectionList(row);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Method that will handle a click on the add terminal event.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void btnAddTerminal_Click(object sender, EventArgs e)
        {
            // Ignored while busy.
            if (Cursor.Current == Cursors.Default)
            {
                EditConfiguration editConfigForm = new EditConfiguration("", _ctrl);
                editConfigForm.FormClosed += frm_FormEditConfigClosed;
                // Modal, so the main window cannot be used until the form closes; FormClosed then
                // reloads the grid.
                editConfigForm.ShowDialog();
            }
        }

        /// <summary>
        /// Method that will handle a click on the refresh connections event.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // A click while a test or refresh runs (wait cursor) changes nothing.
            if (Cursor.Current == Cursors.Default && dtaGridViewTerminals.Rows.Count > 0)
            {
                // Subscribed once for the whole pass; SetTestConnectionResult clears it after the
                // last row answers.
                _ctrl.OnTestConnectionResponse += SetTestConnectionResult;

                _isUpdate = true;
                _count = 0;
                refreshedTerminals = new List<string>();
                SetWaitCursor();
                // Clears any leftover signal, so that an earlier answer cannot release the first
                // wait.
                responseReceived.Reset();
                foreach (DataGridViewRow row in dtaGridViewTerminals.Rows)
                {
                    // Grays every visible row first, so that rows still waiting for an answer
                    // stand out.
                    row.Cells[0].Style.BackColor = Color.Gray;
                }
                dtaGridViewTerminals.Invalidate();
                foreach (DataGridViewRow row in dtaGridViewTerminals.Rows)
                {
                    // Sends one request per row and blocks the UI thread for up to 5000 ms per
                    // row. Example: 4 rows with no answers block for about 20 s. Rows that answer
                    // late are still counted when their queued results run.
                    UpdateConnectionList(row);
                    responseReceived.WaitOne(5000);
                }
            }
        }

        /// <summary>
        /// Method that will update connection list.
        /// </summary>
        /// <param name="row">Represents the row corresponding to the terminal selected to be processed.</param>
        private void UpdateConnectionList(DataGridViewRow row)
        {
            // The result does not come back here; it arrives later through
            // OnTestConnectionResponse.
            Terminal terminal = (Terminal)row.DataBoundItem;
            _ctrl.TestConnection(terminal.Id);
        }

        /// <summary>
        /// Handle the event when form is closed
        /// </summary>
        private void Multiterminal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the agent connection when the form closes. A declined connect retry closes the
            // form before it is shown, which raises no FormClosing; there is no connection then.
            _ctrl.CloseConnectionToBaxi();
        }

        /// <summary>
        /// Filter terminal list. 
        /// </summary>
        /// <param name="list">List to be filtered</param>
        /// <returns>List of terminals, sorted after id and maybe filtered. And the whole list bounded to sortable binding list</returns>
        private SortableBindingList<Terminal> FilterTerminalList(List<Terminal> list)
        {
            // Filters run in sequence, each narrowing the previous result, and are all prefix or
            // exact matches.
            List<Terminal> filteredTerminalList = list;

            // By Id
            if(!string.IsNullOrEmpty(txtTerminalID.Text))
                filteredTerminalList = list.Where(x => x.Id.StartsWith(txtTerminalID.Text)).ToList();

            // By Connection Type
            if (cbConnectionType.SelectedIndex > 0)
            {
                // Compares the item text with Terminal.ConnectionType, so the combo box texts must
                // match the stored values exactly.
                var itemToSelect = cbConnectionType.Items[cbConnectionType.SelectedIndex].ToString();
                filteredTerminalList = filteredTerminalList.Where(x => x.ConnectionType.Equals(itemToSelect)).ToList();
            }

            // By Status
            if (cbStatus.SelectedIndex > 0)
            {
                var itemToSelect = cbStatus.Items[cbStatus.SelectedIndex].ToString();
                // Status flags are strings compared with "True" or "False". "In Progress" selects
                // terminals in bank mode, whatever their connected flag.
                switch (itemToSelect)
                {
                    case "Connected":
                        filteredTerminalList = filteredTerminalList.Where(x => x.IsTerminalConnected.Equals(bool.TrueString)).ToList();
                        break;
                    case "Not Connected":
                        filteredTerminalList = filteredTerminalList.Where(x => x.IsTerminalConnected.Equals(bool.FalseString)).ToList();
                        break;
                    case "In Progress":
                        filteredTerminalList = filteredTerminalList.Where(x => x.IsTerminalInBankMode.Equals(bool.TrueString)).ToList();
                        break;
                }
            }

            // By POS id
            if (!string.IsNullOrEmpty(txtPosId.Text))
                filteredTerminalList = filteredTerminalList.Where(x => x.PosId.StartsWith(txtPosId.Text)).ToList();

            // Order by
            filteredTerminalList = filteredTerminalList.OrderBy(x => x.Id).ToList();

            var itemsToDisplay = cbItemsToDisplay.Items[cbItemsToDisplay.SelectedIndex].ToString();

            if (itemsToDisplay != "All")
                filteredTerminalList = filteredTerminalList.Take(Int32.Parse(itemsToDisplay)).ToList();

            SortableBindingList<Terminal> sortableCollection = new SortableBindingList<Terminal>(filteredTerminalList);
            // Starts the binding list in ascending order, matching the Id ordering above.
            sortableCollection.SetSortingDirection(ListSortDirection.Ascending);
            return sortableCollection;
        }

        #endregion

        private void cbItemsToDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The null check lets this handler run before any list is loaded, such as when the
            // constructor sets SelectedIndex to 0. Changing the count also applies the current
            // filter fields.
            if (_ctrl.TerminalList != null)
                CreateAndPopulateDataGridView(_ctrl.TerminalList);
        }

        /// <summary>
        /// Method that will handle apply filter event.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Filters are applied only here, on a change of item count, or when an edit form
            // closes, not while typing.
            if (_ctrl.TerminalList != null)
                CreateAndPopulateDataGridView(_ctrl.TerminalList);
        }

        private static readonly AutoResetEvent testConnectionEvent = new AutoResetEvent(false);

        #region Windows Form Designer generated code

        private IContainer components;
        private DataGridView dtaGridViewTerminals;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewButtonColumn Configure;
        private DataGridViewButtonColumn OpenIni;
        private BindingSource terminalBindingSource3;
        private Button btnAddTerminal;
        private Button btnUpdate;
        private Label label2;
        private Label label7;
        private Label label8;
        private Label lblNrItem;
        /// <summary>
        /// The entries are turned into a Take count by FilterTerminalList, so any new entry must be
        /// a number or "All".
        /// </summary>
        private ComboBox cbItemsToDisplay;
        private GroupBox gbFilters;
        private TextBox txtTerminalID;
        private Label label100;
        private Label label4;
        private TextBox txtPosId;
        /// <summary>
        /// Item texts are matched against Terminal.ConnectionType; index 0, "-", means no filter.
        /// </summary>
        private ComboBox cbConnectionType;
        private Label label3;
        /// <summary>
        /// Item texts must match the switch cases in FilterTerminalList; any other text filters
        /// nothing.
        /// </summary>
        private ComboBox cbStatus;
        private Label label5;
        private Button btnApply;
        /// <summary>
        /// ColumnId is the first column added to the grid, so row.Cells[0], the cell coloured
        /// everywhere in this class, is the Terminal Id cell.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnId;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnPosId;
        /// <summary>
        /// Colour swatches for the legend; they must match the colours painted by
        /// DisplayConnectionStatuses and SetTestConnectionResult.
        /// </summary>
        private Label label1;
        private Label label9;
        private Label label10;

        protected override void Dispose(bool disposing)
        {
            // Frees the components created by the designer, including terminalBindingSource3.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid with three bound text columns; the four button columns are added later
        /// by CreateAndPopulateDataGridView.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.dtaGridViewTerminals = new DataGridView();
            this.ColumnId = new DataGridViewTextBoxColumn();
            this.ColumnName = new DataGridViewTextBoxColumn();
            this.ColumnPosId = new DataGridViewTextBoxColumn();
            this.Id = new DataGridViewTextBoxColumn();
            this.Configure = new DataGridViewButtonColumn();
            this.OpenIni = new DataGridViewButtonColumn();
            this.btnAddTerminal = new Button();
            this.btnUpdate = new Button();
            this.label2 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.lblNrItem = new Label();
            this.cbItemsToDisplay = new ComboBox();
            this.gbFilters = new GroupBox();
            this.btnApply = new Button();
            this.cbStatus = new ComboBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.txtPosId = new TextBox();
            this.cbConnectionType = new ComboBox();
            this.label3 = new Label();
            this.label100 = new Label();
            this.txtTerminalID = new TextBox();
            this.label1 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.terminalBindingSource3 = new BindingSource(this.components);
            ((ISupportInitialize)(this.dtaGridViewTerminals)).BeginInit();
            this.gbFilters.SuspendLayout();
            ((ISupportInitialize)(this.terminalBindingSource3)).BeginInit();
            this.SuspendLayout();
            // 
            // dtaGridViewTerminals
            // 
            this.dtaGridViewTerminals.AllowUserToAddRows = false;
            this.dtaGridViewTerminals.AllowUserToDeleteRows = false;
            this.dtaGridViewTerminals.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dtaGridViewTerminals.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dtaGridViewTerminals.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dtaGridViewTerminals.BackgroundColor = SystemColors.Control;
            this.dtaGridViewTerminals.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnId,
            this.ColumnName,
            this.ColumnPosId});
            this.dtaGridViewTerminals.GridColor = Color.White;
            this.dtaGridViewTerminals.Location = new Point(15, 170);
            this.dtaGridViewTerminals.Margin = new Padding(4);
            this.dtaGridViewTerminals.MultiSelect = false;
            this.dtaGridViewTerminals.Name = "dtaGridViewTerminals";
            this.dtaGridViewTerminals.ReadOnly = true;
            this.dtaGridViewTerminals.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dtaGridViewTerminals.Size = new Size(775, 335);
            this.dtaGridViewTerminals.TabIndex = 105;
            this.dtaGridViewTerminals.CellContentClick += new DataGridViewCellEventHandler(this.dtaGridViewTerminals_CellContentClick);
            // 
            // ColumnId
            // 
            this.ColumnId.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnId.DataPropertyName = "Id";
            this.ColumnId.HeaderText = "Terminal Id";
            this.ColumnId.Name = "ColumnId";
            this.ColumnId.ReadOnly = true;
            this.ColumnId.Resizable = DataGridViewTriState.False;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.DataPropertyName = "Name";
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Resizable = DataGridViewTriState.False;
            // 
            // ColumnPosId
            // 
            this.ColumnPosId.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnPosId.DataPropertyName = "PosId";
            this.ColumnPosId.HeaderText = "POS Id";
            this.ColumnPosId.Name = "ColumnPosId";
            this.ColumnPosId.ReadOnly = true;
            // 
            // Id
            // 
            this.Id.Name = "Id";
            // 
            // Configure
            // 
            this.Configure.Name = "Configure";
            // 
            // OpenIni
            // 
            this.OpenIni.Name = "OpenIni";
            // 
            // btnAddTerminal
            // 
            this.btnAddTerminal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAddTerminal.Location = new Point(475, 515);
            this.btnAddTerminal.Margin = new Padding(4);
            this.btnAddTerminal.Name = "btnAddTerminal";
            this.btnAddTerminal.Size = new Size(130, 30);
            this.btnAddTerminal.TabIndex = 7;
            this.btnAddTerminal.Text = "Add Terminal";
            this.btnAddTerminal.UseVisualStyleBackColor = true;
            this.btnAddTerminal.Click += new EventHandler(this.btnAddTerminal_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnUpdate.Location = new Point(615, 515);
            this.btnUpdate.Margin = new Padding(4);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(175, 30);
            this.btnUpdate.TabIndex = 8;
            this.btnUpdate.Text = "Refresh Connections";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.BackColor = SystemColors.Control;
            this.label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(35, 520);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(89, 20);
            this.label2.TabIndex = 125;
            this.label2.Text = "Connected";
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.BackColor = SystemColors.Control;
            this.label7.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label7.Location = new Point(315, 520);
            this.label7.Margin = new Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(93, 20);
            this.label7.TabIndex = 110;
            this.label7.Text = "In progress";
            // 
            // label8
            // 
            this.label8.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.BackColor = SystemColors.Control;
            this.label8.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label8.Location = new Point(155, 520);
            this.label8.Margin = new Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(120, 20);
            this.label8.TabIndex = 120;
            this.label8.Text = "Not Connected";
            // 
            // lblNrItem
            // 
            this.lblNrItem.AutoSize = true;
            this.lblNrItem.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblNrItem.Location = new Point(15, 130);
            this.lblNrItem.Name = "lblNrItem";
            this.lblNrItem.Size = new Size(206, 17);
            this.lblNrItem.TabIndex = 13;
            this.lblNrItem.Text = "Number of items to display:";
            // 
            // cbItemsToDisplay
            // 
            this.cbItemsToDisplay.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbItemsToDisplay.FormattingEnabled = true;
            this.cbItemsToDisplay.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50",
            "100",
            "All"});
            this.cbItemsToDisplay.Location = new Point(225, 127);
            this.cbItemsToDisplay.Name = "cbItemsToDisplay";
            this.cbItemsToDisplay.Size = new Size(84, 26);
            this.cbItemsToDisplay.TabIndex = 6;
            this.cbItemsToDisplay.SelectedIndexChanged += new EventHandler(this.cbItemsToDisplay_SelectedIndexChanged);
            // 
            // gbFilters
            // 
            this.gbFilters.Controls.Add(this.btnApply);
            this.gbFilters.Controls.Add(this.cbStatus);
            this.gbFilters.Controls.Add(this.label5);
            this.gbFilters.Controls.Add(this.label4);
            this.gbFilters.Controls.Add(this.txtPosId);
            this.gbFilters.Controls.Add(this.cbConnectionType);
            this.gbFilters.Controls.Add(this.label3);
            this.gbFilters.Controls.Add(this.label100);
            this.gbFilters.Controls.Add(this.txtTerminalID);
            this.gbFilters.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.gbFilters.Location = new Point(15, 15);
            this.gbFilters.Name = "gbFilters";
            this.gbFilters.Size = new Size(775, 100);
            this.gbFilters.TabIndex = 0;
            this.gbFilters.TabStop = false;
            this.gbFilters.Text = "Filters";
            // 
            // btnApply
            // 
            this.btnApply.Location = new Point(655, 30);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(110, 49);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "Filter";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // cbStatus
            // 
            this.cbStatus.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.Items.AddRange(new object[] {
            "-",
            "Connected",
            "Not Connected",
            "In Progress"});
            this.cbStatus.Location = new Point(325, 55);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new Size(140, 26);
            this.cbStatus.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(325, 30);
            this.label5.Name = "label5";
            this.label5.Size = new Size(138, 17);
            this.label5.TabIndex = 102;
            this.label5.Text = "Connection status";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(490, 30);
            this.label4.Name = "label4";
            this.label4.Size = new Size(60, 17);
            this.label4.TabIndex = 103;
            this.label4.Text = "POS ID";
            // 
            // txtPosId
            // 
            this.txtPosId.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtPosId.Location = new Point(490, 55);
            this.txtPosId.Name = "txtPosId";
            this.txtPosId.Size = new Size(140, 24);
            this.txtPosId.TabIndex = 4;
            // 
            // cbConnectionType
            // 
            this.cbConnectionType.DropDownHeight = 110;
            this.cbConnectionType.DropDownWidth = 170;
            this.cbConnectionType.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cbConnectionType.FormattingEnabled = true;
            this.cbConnectionType.IntegralHeight = false;
            this.cbConnectionType.ItemHeight = 18;
            this.cbConnectionType.Items.AddRange(new object[] {
            "-",
            "USB",
            "TCP",
            "RS232",
            "DelegateCommunication"});
            this.cbConnectionType.Location = new Point(175, 55);
            this.cbConnectionType.Name = "cbConnectionType";
            this.cbConnectionType.Size = new Size(125, 26);
            this.cbConnectionType.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(175, 30);
            this.label3.Name = "label3";
            this.label3.Size = new Size(125, 17);
            this.label3.TabIndex = 101;
            this.label3.Text = "Connection type";
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new Point(10, 30);
            this.label100.Name = "label100";
            this.label100.Size = new Size(91, 17);
            this.label100.TabIndex = 100;
            this.label100.Text = "Terminal ID";
            // 
            // txtTerminalID
            // 
            this.txtTerminalID.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtTerminalID.Location = new Point(10, 55);
            this.txtTerminalID.Name = "txtTerminalID";
            this.txtTerminalID.Size = new Size(140, 24);
            this.txtTerminalID.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Green;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(15, 520);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(19, 20);
            this.label1.TabIndex = 126;
            this.label1.Text = "  ";
            // 
            // label9
            // 
            this.label9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Red;
            this.label9.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label9.Location = new Point(135, 520);
            this.label9.Margin = new Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(19, 20);
            this.label9.TabIndex = 127;
            this.label9.Text = "  ";
            // 
            // label10
            // 
            this.label10.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.BackColor = Color.Orange;
            this.label10.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label10.Location = new Point(295, 520);
            this.label10.Margin = new Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(19, 20);
            this.label10.TabIndex = 128;
            this.label10.Text = "  ";
            // 
            // terminalBindingSource3
            // 
            this.terminalBindingSource3.DataSource = typeof(Terminal);
            // 
            // Multiterminal
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(802, 553);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gbFilters);
            this.Controls.Add(this.cbItemsToDisplay);
            this.Controls.Add(this.lblNrItem);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnAddTerminal);
            this.Controls.Add(this.dtaGridViewTerminals);
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Multiterminal";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Terminals Connections";
            this.FormClosing += new FormClosingEventHandler(this.Multiterminal_FormClosing);
            this.Load += new EventHandler(this.Multiterminal_Load);
            ((ISupportInitialize)(this.dtaGridViewTerminals)).EndInit();
            this.gbFilters.ResumeLayout(false);
            this.gbFilters.PerformLayout();
            ((ISupportInitialize)(this.terminalBindingSource3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
