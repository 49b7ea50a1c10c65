/*
 * Provides a modal dialog for composing a TLD payload as text. Each preset button appends one or
 * more records, such as "3001 US 0000 US RS ", to the field box and overwrites the type box with
 * INFO, REQ or CMD. Clicks accumulate, so several records can be chained, while the type reflects
 * only the last click; Clear empties both boxes. After the dialog closes through OK or Cancel, a
 * caller reads GetTLDType for the type text and GetTLDField, which turns the spaced placeholders
 * into ASCII unit and record separator bytes and returns the UTF-8 bytes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

namespace XmlProtocolSampleApp
{
	/// <summary>
	/// Tabs group the presets by their leading digits, as the group box and tab texts show: 10xx
	/// terminal info, 20xx value-added service, 21xx customer dialog, 22xx digital asset, 30xx card
	/// info and 50xx ECR commands.
	/// </summary>
	public class FormSendTLD : Form
	{
		/// <summary>
		/// Holds the bytes produced by the last parseTextBoxTLDField run. It is null until
		/// GetTLDField is first called and is replaced on every call, so it does not follow later
		/// edits until GetTLDField is called again.
		/// </summary>
		private byte[] _currentTldField;
		private IContainer components;
		private TextBox textBox_TLDTypeString;

		private TextBox textBoxTLDField;

		private Label labelTLDField;

		private Button buttonOK;

		private Button buttonCancel;
		
		private Button buttonClearField;

		private Label labelTLDType;

		private Label label1;

		private TabControl tabECRCmd;

		private TabPage tabPage1;

		private GroupBox groupBoxTerminalInfo;

		private TabPage tabPage2;

		private GroupBox groupBoxCardInfo;

		private Button buttonGetCardInfo;

		private Button buttonSetGroupId;

		private TabPage tabPage3;

		private GroupBox groupBoxPSP_VAS;

		private Button buttonGetCustomerInfoSignature;

		private Button buttonGetECRInfo;

		private Button buttonGetPSPCommand;

		private Button buttonGetInfo1;

		private Button buttonGetCustomerID;

		private Button buttonPAN;

		private Button buttonIssuerID;

		private Button buttonBankAgent;

		private Button buttonTCC;

		private Button buttonTrack2;

		private Button buttonCardFee;

		private Button buttonCardRest;

		private Button buttonCountryCode;

		private Button buttonRequest3000_3005;

		private Button buttonCardValidation;

		private TabPage tabPageCustomerDialog;

		private GroupBox groupBox1;

		private Button buttonCustomerDialogueHeader;

		private Button buttonKeyboardMaxChar;

		private Button buttonKeyboardMinChar;

		private Button buttonCardInputFormat;

		private Button buttonKeyboardInputFormat;

		private Button buttonTextID;

		private Button buttonITUServiceTextIdSet;

		private Button buttonITULanguageCodeSet;

		private Button buttonPSP_VAS_ID;

		private TabPage tabPage4;

		private Button buttonDigitalAssetHeader;

		private Button buttonDigitalAssetType;

		private Button buttonPromptForCard;

		private Button buttonDigitalAssetAction;

		private Button buttonRequestingAgentProvidedData;

		private Button buttonPromptUserEntry;

		private Button buttonAddOnTransactionType;

		private Button buttonEncryptionDescriptor;

		private GroupBox groupBox2;

		private GroupBox groupBox3;

		private Button buttonTrack3;

		private Button buttonChipLoyaltyInfo;
		
		private TabPage tabPage5;
		private Button buttonECRCmdEnvelope;
		private Button buttonPinpadBacklight;
		private Button buttonPinShieldBacklight;
		private Button buttonCardReaderBacklight;

		/// <summary>
		/// ASCII unit separator (0x1F). parseTextBoxTLDField substitutes it for each " US" token
		/// between the parts of a record.
		/// </summary>
		internal byte[] US = new byte[1] { 31 };

		/// <summary>
		/// ASCII record separator (0x1E), substituted for each " RS" token that ends a record, and
		/// for the one inside the 2206 preset's data.
		/// </summary>
		internal byte[] RS = new byte[1] { 30 };

		public FormSendTLD()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Attached to Load in InitializeComponent, but it does nothing.
		/// </summary>
		private void FormSendTLD_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Order matters here. The placeholders are matched together with their leading space, so
		/// they must be replaced before the final pass strips every space; stripping spaces first
		/// would leave plain "US" and "RS" letters. A token with no space before it, as in
		/// "1000US", stays as literal letters, which is why the form's label demands spaces. Spaces
		/// inside a data value are dropped too. Example: "1014 US 0002 US en RS " becomes "1014\x1F
		/// 0002\x1F en\x1E " and then "1014\x1F0002\x1Fen\x1E", which is 13 bytes.
		/// </summary>
		private void parseTextBoxTLDField()
		{
			string text = textBoxTLDField.Text;
			string unitSeparator = Encoding.UTF8.GetString(US);
			string recordSeparator = Encoding.UTF8.GetString(RS);
			text = text.Replace(" US", unitSeparator);
			text = text.Replace(" RS", recordSeparator);
			text = text.Replace(" ", "");
			_currentTldField = Encoding.UTF8.GetBytes(text);
		}

		/// <summary>
		/// Returns the type box text exactly as shown, untrimmed; it is empty after Clear.
		/// </summary>
		public string GetTLDType()
		{
			return textBox_TLDTypeString.Text;
		}

		/// <summary>
		/// Re-parses the field box on each call, so the result follows the box's current text,
		/// including manual edits made after clicking presets.
		/// </summary>
		public byte[] GetTLDField()
		{
			parseTextBoxTLDField();
			return _currentTldField;
		}

		/// <summary>
		/// Each preset follows the pattern tag, US, a four-digit count, US, data, RS. In every
		/// preset here the count equals the number of data characters, e.g. "0003" with "001" and
		/// "0000" with an empty value. Appending with += keeps the records added by earlier clicks.
		/// </summary>
		private void buttonITUTestInfo_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1000 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonITUStatusInfo_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1001 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonTerminalID_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1002 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonSiteID_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1003 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonITUVersion_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1004 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonITUSWVersion_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1005 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonITUTimeStampPowerOn1_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1006 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonITUTimeStampPowerOn2_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1007 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonITUTimeStampPowerOff1_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1008 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonITUTimeStampPowerOff2_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1009 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonITUPhysicalSerialNumber_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1010 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonITUProtocolVersionNumber_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1011 US 0000 US RS ";
			textBox_TLDTypeString.Text = "INFO";
		}

		private void buttonITUPSPConnectionStatus_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1012 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		/// <summary>
		/// Wired to the ITULanguageCodeSet (1014) button. Its count 0002 matches the two-character
		/// value "en", and it sets the type to CMD rather than REQ.
		/// </summary>
		private void buttonSetTermLang_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1014 US 0002 US en RS ";
			textBox_TLDTypeString.Text = "CMD";
		}

		private void buttonITUServiceTextIdSet_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "1015 US 0000 US RS ";
			textBox_TLDTypeString.Text = "CMD";
		}

		private void buttonSetGroupId_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3000 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonPAN_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3001 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonIssuerID_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3002 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonCountryCode_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3003 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonCardRest_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3004 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonCardFee_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3005 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonGetEnCardNo_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3007 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttongetEncCardNo_andIssuer_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3008 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonTrack2_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3009 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonTrack3_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3013 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonTCC_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3011 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonBankAgent_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3012 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		/// <summary>
		/// Bound to the button labelled RequestAllTags. It appends the single tag 3999, not a
		/// series of records for 3000 to 3005.
		/// </summary>
		private void buttonRequest3000_3005_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3999 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonGetECRInfo_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2000 US 0003 US 001 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonGetCustomerID_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2001 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonGetPSPCommand_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2002 US 0003 US 001 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonGetInfo1_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2006 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonPSP_VAS_ID_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2008 US 0003 US 001 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		/// <summary>
		/// Empties both boxes. Apart from editing the text by hand, this is the only way to discard
		/// records appended by earlier clicks.
		/// </summary>
		private void buttonClearField_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text = "";
			textBox_TLDTypeString.Text = "";
		}

		private void buttonGetCardInfo_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3010 US 0003 US 001 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		/// <summary>
		/// Appends seven records at once: 2008, 2002, 2011, 2012, 2013, 2006 and 2007. Each carries
		/// its own count, e.g. "0005" for "12500" and "0001" for "1".
		/// </summary>
		private void buttonGetCustomerInfoSignature_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2008 US 0003 US 004 RS 2002 US 0003 US 003 RS 2011 US 0001 US 1 RS 2012 US 0001 US 0 RS 2013 US 0005 US 12500 RS 2006 US 0005 US 12345 RS 2007 US 0005 US 12345 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonGetCustomerDialoge_Click(object sender, System.EventArgs e)
		{
			// Concatenates the six records that the 2100 to 2105 buttons append one at a time, in
			// the same order and with the same values.
			textBoxTLDField.Text += "2100 US 0003 US 001 RS 2101 US 0003 US 002 RS 2102 US 0001 US 1 RS 2103 US 0001 US 2 RS 2104 US 0003 US 008 RS 2105 US 0003 US 008 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonCardValidation_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2015 US 0000 US RS";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonCustomerDialogueHeader_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2100 US 0003 US 001 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonTextID_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2101 US 0003 US 002 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonKeyboardInputFormat_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2102 US 0001 US 1 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonCardInputFormat_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2103 US 0001 US 2 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonKeyboardMinChar_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2104 US 0003 US 008 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonKeyboardMaxChar_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2105 US 0003 US 008 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonDigitalAssetHeader_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2200 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonDigitalAssetType_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2203 US 0003 US 998 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonEncryptionDescriptor_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2201 US 0001 US 0 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonDigitalAssetAction_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2204 US 0003 US 001 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonRequestingAgentProvidedData_Click(object sender, System.EventArgs e)
		{
			// The count 0007 matches the seven-character value "0010808".
			textBoxTLDField.Text += "2207 US 0007 US 0010808 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonPromptForCard_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2205 US 0001 US 1 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonPromptUserEntry_Click(object sender, System.EventArgs e)
		{
			// The data holds an inner " RS ", so after parsing it contains a record separator byte
			// of its own. The count 0023 covers 10 characters, that separator and 12 more
			// characters: 10 + 1 + 12 = 23.
			textBoxTLDField.Text += "2206 US 0023 US 9;;;0;1;;; RS 8;1;5;1;5;;; RS";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonAddOnTransactionType_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "2202 US 0001 US 0 RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		private void buttonChipLoyaltyInfo_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "3014 US 0000 US RS ";
			textBox_TLDTypeString.Text = "REQ";
		}

		/// <summary>
		/// Appends a 5000 record with a zero count and switches the type to CMD. The 5001 to 5003
		/// backlight presets each carry the one-character value "1".
		/// </summary>
		private void buttonECRCmdEnvelope_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "5000 US 0000 US RS";
			textBox_TLDTypeString.Text = "CMD";
		}

		private void buttonPinpadBacklight_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "5001 US 0001 US 1 RS ";
			textBox_TLDTypeString.Text = "CMD";
		}

		private void buttonCardReaderBacklight_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "5002 US 0001 US 1 RS ";
			textBox_TLDTypeString.Text = "CMD";
		}

		private void buttonPinShieldBacklight_Click(object sender, System.EventArgs e)
		{
			textBoxTLDField.Text += "5003 US 0001 US 1 RS ";
			textBox_TLDTypeString.Text = "CMD";
		}

		/// <summary>
		/// Releases the designer container only when disposing is true, then lets Form dispose its
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds six tabs whose group boxes hold the preset buttons, and wires each button's Click
		/// to one of the handlers above. buttonOK and buttonCancel have no handlers; their
		/// DialogResult values close a dialog shown with ShowDialog and report OK or Cancel. Layout
		/// is suspended during setup and resumed at the end, so the controls are positioned in a
		/// single pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox_TLDTypeString = new System.Windows.Forms.TextBox();
			this.textBoxTLDField = new System.Windows.Forms.TextBox();
			this.labelTLDField = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonClearField = new System.Windows.Forms.Button();
			this.labelTLDType = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabECRCmd = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBoxTerminalInfo = new System.Windows.Forms.GroupBox();
			this.buttonITUServiceTextIdSet = new System.Windows.Forms.Button();
			this.buttonITULanguageCodeSet = new System.Windows.Forms.Button();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBoxPSP_VAS = new System.Windows.Forms.GroupBox();
			this.buttonPSP_VAS_ID = new System.Windows.Forms.Button();
			this.buttonCardValidation = new System.Windows.Forms.Button();
			this.buttonGetCustomerInfoSignature = new System.Windows.Forms.Button();
			this.buttonGetECRInfo = new System.Windows.Forms.Button();
			this.buttonGetPSPCommand = new System.Windows.Forms.Button();
			this.buttonGetInfo1 = new System.Windows.Forms.Button();
			this.buttonGetCustomerID = new System.Windows.Forms.Button();
			this.tabPageCustomerDialog = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonKeyboardMaxChar = new System.Windows.Forms.Button();
			this.buttonKeyboardMinChar = new System.Windows.Forms.Button();
			this.buttonCardInputFormat = new System.Windows.Forms.Button();
			this.buttonKeyboardInputFormat = new System.Windows.Forms.Button();
			this.buttonTextID = new System.Windows.Forms.Button();
			this.buttonCustomerDialogueHeader = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBoxCardInfo = new System.Windows.Forms.GroupBox();
			this.buttonChipLoyaltyInfo = new System.Windows.Forms.Button();
			this.buttonGetCardInfo = new System.Windows.Forms.Button();
			this.buttonRequest3000_3005 = new System.Windows.Forms.Button();
			this.buttonBankAgent = new System.Windows.Forms.Button();
			this.buttonTCC = new System.Windows.Forms.Button();
			this.buttonTrack3 = new System.Windows.Forms.Button();
			this.buttonTrack2 = new System.Windows.Forms.Button();
			this.buttonCardFee = new System.Windows.Forms.Button();
			this.buttonCardRest = new System.Windows.Forms.Button();
			this.buttonCountryCode = new System.Windows.Forms.Button();
			this.buttonIssuerID = new System.Windows.Forms.Button();
			this.buttonPAN = new System.Windows.Forms.Button();
			this.buttonSetGroupId = new System.Windows.Forms.Button();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.buttonRequestingAgentProvidedData = new System.Windows.Forms.Button();
			this.buttonPromptUserEntry = new System.Windows.Forms.Button();
			this.buttonPromptForCard = new System.Windows.Forms.Button();
			this.buttonDigitalAssetHeader = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonEncryptionDescriptor = new System.Windows.Forms.Button();
			this.buttonAddOnTransactionType = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.buttonDigitalAssetType = new System.Windows.Forms.Button();
			this.buttonDigitalAssetAction = new System.Windows.Forms.Button();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.buttonPinShieldBacklight = new System.Windows.Forms.Button();
			this.buttonCardReaderBacklight = new System.Windows.Forms.Button();
			this.buttonPinpadBacklight = new System.Windows.Forms.Button();
			this.buttonECRCmdEnvelope = new System.Windows.Forms.Button();
			this.tabECRCmd.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBoxTerminalInfo.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBoxPSP_VAS.SuspendLayout();
			this.tabPageCustomerDialog.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBoxCardInfo.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.SuspendLayout();
			// textBox_TLDTypeString
			this.textBox_TLDTypeString.Location = new System.Drawing.Point(75, 371);
			this.textBox_TLDTypeString.Name = "textBox_TLDTypeString";
			this.textBox_TLDTypeString.Size = new System.Drawing.Size(62, 20);
			this.textBox_TLDTypeString.TabIndex = 6;
			// textBoxTLDField
			this.textBoxTLDField.Location = new System.Drawing.Point(75, 402);
			this.textBoxTLDField.Name = "textBoxTLDField";
			this.textBoxTLDField.Size = new System.Drawing.Size(748, 20);
			this.textBoxTLDField.TabIndex = 8;
			// labelTLDField
			this.labelTLDField.AutoSize = true;
			this.labelTLDField.Location = new System.Drawing.Point(16, 409);
			this.labelTLDField.Name = "labelTLDField";
			this.labelTLDField.Size = new System.Drawing.Size(53, 13);
			this.labelTLDField.TabIndex = 9;
			this.labelTLDField.Text = "TLD Field";
			// buttonOK
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(354, 447);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "OK";
			// buttonCancel
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(450, 447);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.Text = "Cancel";
			// buttonClearField
			this.buttonClearField.Location = new System.Drawing.Point(75, 447);
			this.buttonClearField.Name = "buttonClearField";
			this.buttonClearField.Size = new System.Drawing.Size(98, 23);
			this.buttonClearField.TabIndex = 22;
			this.buttonClearField.Text = "Clear";
			this.buttonClearField.UseVisualStyleBackColor = true;
			this.buttonClearField.Click += new System.EventHandler(this.buttonClearField_Click);
			// labelTLDType
			this.labelTLDType.AutoSize = true;
			this.labelTLDType.Location = new System.Drawing.Point(38, 374);
			this.labelTLDType.Name = "labelTLDType";
			this.labelTLDType.Size = new System.Drawing.Size(31, 13);
			this.labelTLDType.TabIndex = 7;
			this.labelTLDType.Text = "Type";
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(278, 386);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(228, 13);
			this.label1.TabIndex = 23;
			this.label1.Text = "The separators must be surrounded by spaces!";
			// tabECRCmd
			this.tabECRCmd.Controls.Add(this.tabPage1);
			this.tabECRCmd.Controls.Add(this.tabPage3);
			this.tabECRCmd.Controls.Add(this.tabPageCustomerDialog);
			this.tabECRCmd.Controls.Add(this.tabPage2);
			this.tabECRCmd.Controls.Add(this.tabPage4);
			this.tabECRCmd.Controls.Add(this.tabPage5);
			this.tabECRCmd.Location = new System.Drawing.Point(12, 12);
			this.tabECRCmd.Name = "tabECRCmd";
			this.tabECRCmd.SelectedIndex = 0;
			this.tabECRCmd.Size = new System.Drawing.Size(811, 353);
			this.tabECRCmd.TabIndex = 27;
			// tabPage1
			this.tabPage1.Controls.Add(this.groupBoxTerminalInfo);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(803, 327);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "TerminalInfo";
			this.tabPage1.UseVisualStyleBackColor = true;
			// groupBoxTerminalInfo
			this.groupBoxTerminalInfo.Controls.Add(this.buttonITUServiceTextIdSet);
			this.groupBoxTerminalInfo.Controls.Add(this.buttonITULanguageCodeSet);
			this.groupBoxTerminalInfo.Location = new System.Drawing.Point(6, 6);
			this.groupBoxTerminalInfo.Name = "groupBoxTerminalInfo";
			this.groupBoxTerminalInfo.Size = new System.Drawing.Size(791, 315);
			this.groupBoxTerminalInfo.TabIndex = 25;
			this.groupBoxTerminalInfo.TabStop = false;
			this.groupBoxTerminalInfo.Text = "Terminal Info Group 10xx";
			// buttonITUServiceTextIdSet
			this.buttonITUServiceTextIdSet.Location = new System.Drawing.Point(6, 48);
			this.buttonITUServiceTextIdSet.Name = "buttonITUServiceTextIdSet";
			this.buttonITUServiceTextIdSet.Size = new System.Drawing.Size(169, 23);
			this.buttonITUServiceTextIdSet.TabIndex = 16;
			this.buttonITUServiceTextIdSet.Text = "ITUServiceTextIdSet (1015)";
			this.buttonITUServiceTextIdSet.UseVisualStyleBackColor = true;
			this.buttonITUServiceTextIdSet.Click += new System.EventHandler(this.buttonITUServiceTextIdSet_Click);
			// buttonITULanguageCodeSet
			this.buttonITULanguageCodeSet.Location = new System.Drawing.Point(6, 19);
			this.buttonITULanguageCodeSet.Name = "buttonITULanguageCodeSet";
			this.buttonITULanguageCodeSet.Size = new System.Drawing.Size(169, 23);
			this.buttonITULanguageCodeSet.TabIndex = 16;
			this.buttonITULanguageCodeSet.Text = "ITULanguageCodeSet (1014)";
			this.buttonITULanguageCodeSet.UseVisualStyleBackColor = true;
			this.buttonITULanguageCodeSet.Click += new System.EventHandler(this.buttonSetTermLang_Click);
			// tabPage3
			this.tabPage3.Controls.Add(this.groupBoxPSP_VAS);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(803, 327);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "VasIdInfo";
			this.tabPage3.UseVisualStyleBackColor = true;
			// groupBoxPSP_VAS
			this.groupBoxPSP_VAS.Controls.Add(this.buttonPSP_VAS_ID);
			this.groupBoxPSP_VAS.Controls.Add(this.buttonCardValidation);
			this.groupBoxPSP_VAS.Controls.Add(this.buttonGetCustomerInfoSignature);
			this.groupBoxPSP_VAS.Controls.Add(this.buttonGetECRInfo);
			this.groupBoxPSP_VAS.Controls.Add(this.buttonGetPSPCommand);
			this.groupBoxPSP_VAS.Controls.Add(this.buttonGetInfo1);
			this.groupBoxPSP_VAS.Controls.Add(this.buttonGetCustomerID);
			this.groupBoxPSP_VAS.Location = new System.Drawing.Point(6, 6);
			this.groupBoxPSP_VAS.Name = "groupBoxPSP_VAS";
			this.groupBoxPSP_VAS.Size = new System.Drawing.Size(478, 299);
			this.groupBoxPSP_VAS.TabIndex = 26;
			this.groupBoxPSP_VAS.TabStop = false;
			this.groupBoxPSP_VAS.Text = "PSP Value Added Service Group 20xx";
			// buttonPSP_VAS_ID
			this.buttonPSP_VAS_ID.Location = new System.Drawing.Point(61, 164);
			this.buttonPSP_VAS_ID.Name = "buttonPSP_VAS_ID";
			this.buttonPSP_VAS_ID.Size = new System.Drawing.Size(207, 23);
			this.buttonPSP_VAS_ID.TabIndex = 22;
			this.buttonPSP_VAS_ID.Text = "PSP_VAS_ID (2008)";
			this.buttonPSP_VAS_ID.UseVisualStyleBackColor = true;
			this.buttonPSP_VAS_ID.Click += new System.EventHandler(this.buttonPSP_VAS_ID_Click);
			// buttonCardValidation
			this.buttonCardValidation.Location = new System.Drawing.Point(61, 135);
			this.buttonCardValidation.Name = "buttonCardValidation";
			this.buttonCardValidation.Size = new System.Drawing.Size(207, 23);
			this.buttonCardValidation.TabIndex = 22;
			this.buttonCardValidation.Text = "CardValidation (2015)";
			this.buttonCardValidation.UseVisualStyleBackColor = true;
			this.buttonCardValidation.Click += new System.EventHandler(this.buttonCardValidation_Click);
			// buttonGetCustomerInfoSignature
			this.buttonGetCustomerInfoSignature.Location = new System.Drawing.Point(29, 203);
			this.buttonGetCustomerInfoSignature.Name = "buttonGetCustomerInfoSignature";
			this.buttonGetCustomerInfoSignature.Size = new System.Drawing.Size(230, 23);
			this.buttonGetCustomerInfoSignature.TabIndex = 22;
			this.buttonGetCustomerInfoSignature.Text = "PSPCommand(GenerateSignatureToken)";
			this.buttonGetCustomerInfoSignature.UseVisualStyleBackColor = true;
			this.buttonGetCustomerInfoSignature.Click += new System.EventHandler(this.buttonGetCustomerInfoSignature_Click);
			// buttonGetECRInfo
			this.buttonGetECRInfo.Location = new System.Drawing.Point(6, 19);
			this.buttonGetECRInfo.Name = "buttonGetECRInfo";
			this.buttonGetECRInfo.Size = new System.Drawing.Size(262, 23);
			this.buttonGetECRInfo.TabIndex = 18;
			this.buttonGetECRInfo.Text = "VAS(CustomerInfo) (2000)";
			this.buttonGetECRInfo.UseVisualStyleBackColor = true;
			this.buttonGetECRInfo.Click += new System.EventHandler(this.buttonGetECRInfo_Click);
			// buttonGetPSPCommand
			this.buttonGetPSPCommand.Location = new System.Drawing.Point(38, 48);
			this.buttonGetPSPCommand.Name = "buttonGetPSPCommand";
			this.buttonGetPSPCommand.Size = new System.Drawing.Size(230, 23);
			this.buttonGetPSPCommand.TabIndex = 20;
			this.buttonGetPSPCommand.Text = "PSPCommand(GET) (2002)";
			this.buttonGetPSPCommand.UseVisualStyleBackColor = true;
			this.buttonGetPSPCommand.Click += new System.EventHandler(this.buttonGetPSPCommand_Click);
			// buttonGetInfo1
			this.buttonGetInfo1.Location = new System.Drawing.Point(61, 106);
			this.buttonGetInfo1.Name = "buttonGetInfo1";
			this.buttonGetInfo1.Size = new System.Drawing.Size(207, 23);
			this.buttonGetInfo1.TabIndex = 21;
			this.buttonGetInfo1.Text = "InformationField1 (2006)";
			this.buttonGetInfo1.UseVisualStyleBackColor = true;
			this.buttonGetInfo1.Click += new System.EventHandler(this.buttonGetInfo1_Click);
			// buttonGetCustomerID
			this.buttonGetCustomerID.Location = new System.Drawing.Point(61, 77);
			this.buttonGetCustomerID.Name = "buttonGetCustomerID";
			this.buttonGetCustomerID.Size = new System.Drawing.Size(207, 23);
			this.buttonGetCustomerID.TabIndex = 19;
			this.buttonGetCustomerID.Text = "Customer ID (2001)";
			this.buttonGetCustomerID.UseVisualStyleBackColor = true;
			this.buttonGetCustomerID.Click += new System.EventHandler(this.buttonGetCustomerID_Click);
			// tabPageCustomerDialog
			this.tabPageCustomerDialog.Controls.Add(this.groupBox1);
			this.tabPageCustomerDialog.Location = new System.Drawing.Point(4, 22);
			this.tabPageCustomerDialog.Name = "tabPageCustomerDialog";
			this.tabPageCustomerDialog.Size = new System.Drawing.Size(803, 327);
			this.tabPageCustomerDialog.TabIndex = 3;
			this.tabPageCustomerDialog.Text = "CustomerDialog";
			this.tabPageCustomerDialog.UseVisualStyleBackColor = true;
			// groupBox1
			this.groupBox1.Controls.Add(this.buttonKeyboardMaxChar);
			this.groupBox1.Controls.Add(this.buttonKeyboardMinChar);
			this.groupBox1.Controls.Add(this.buttonCardInputFormat);
			this.groupBox1.Controls.Add(this.buttonKeyboardInputFormat);
			this.groupBox1.Controls.Add(this.buttonTextID);
			this.groupBox1.Controls.Add(this.buttonCustomerDialogueHeader);
			this.groupBox1.Location = new System.Drawing.Point(25, 17);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(447, 234);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Customer Dialog Group 21xx";
			// buttonKeyboardMaxChar
			this.buttonKeyboardMaxChar.Location = new System.Drawing.Point(63, 184);
			this.buttonKeyboardMaxChar.Name = "buttonKeyboardMaxChar";
			this.buttonKeyboardMaxChar.Size = new System.Drawing.Size(181, 27);
			this.buttonKeyboardMaxChar.TabIndex = 1;
			this.buttonKeyboardMaxChar.Text = "KeyboardMaxChar (2105)";
			this.buttonKeyboardMaxChar.UseVisualStyleBackColor = true;
			this.buttonKeyboardMaxChar.Click += new System.EventHandler(this.buttonKeyboardMaxChar_Click);
			// buttonKeyboardMinChar
			this.buttonKeyboardMinChar.Location = new System.Drawing.Point(63, 151);
			this.buttonKeyboardMinChar.Name = "buttonKeyboardMinChar";
			this.buttonKeyboardMinChar.Size = new System.Drawing.Size(181, 27);
			this.buttonKeyboardMinChar.TabIndex = 1;
			this.buttonKeyboardMinChar.Text = "KeyboardMinChar (2104)";
			this.buttonKeyboardMinChar.UseVisualStyleBackColor = true;
			this.buttonKeyboardMinChar.Click += new System.EventHandler(this.buttonKeyboardMinChar_Click);
			// buttonCardInputFormat
			this.buttonCardInputFormat.Location = new System.Drawing.Point(63, 118);
			this.buttonCardInputFormat.Name = "buttonCardInputFormat";
			this.buttonCardInputFormat.Size = new System.Drawing.Size(181, 27);
			this.buttonCardInputFormat.TabIndex = 1;
			this.buttonCardInputFormat.Text = "CardInputFormat (2103)";
			this.buttonCardInputFormat.UseVisualStyleBackColor = true;
			this.buttonCardInputFormat.Click += new System.EventHandler(this.buttonCardInputFormat_Click);
			// buttonKeyboardInputFormat
			this.buttonKeyboardInputFormat.Location = new System.Drawing.Point(63, 85);
			this.buttonKeyboardInputFormat.Name = "buttonKeyboardInputFormat";
			this.buttonKeyboardInputFormat.Size = new System.Drawing.Size(181, 27);
			this.buttonKeyboardInputFormat.TabIndex = 1;
			this.buttonKeyboardInputFormat.Text = "KeyboardInputFormat (2102)";
			this.buttonKeyboardInputFormat.UseVisualStyleBackColor = true;
			this.buttonKeyboardInputFormat.Click += new System.EventHandler(this.buttonKeyboardInputFormat_Click);
			// buttonTextID
			this.buttonTextID.Location = new System.Drawing.Point(63, 52);
			this.buttonTextID.Name = "buttonTextID";
			this.buttonTextID.Size = new System.Drawing.Size(181, 27);
			this.buttonTextID.TabIndex = 1;
			this.buttonTextID.Text = "TextID (2101)";
			this.buttonTextID.UseVisualStyleBackColor = true;
			this.buttonTextID.Click += new System.EventHandler(this.buttonTextID_Click);
			// buttonCustomerDialogueHeader
			this.buttonCustomerDialogueHeader.Location = new System.Drawing.Point(16, 19);
			this.buttonCustomerDialogueHeader.Name = "buttonCustomerDialogueHeader";
			this.buttonCustomerDialogueHeader.Size = new System.Drawing.Size(228, 27);
			this.buttonCustomerDialogueHeader.TabIndex = 1;
			this.buttonCustomerDialogueHeader.Text = "CustomerDialogueHeader (2100)";
			this.buttonCustomerDialogueHeader.UseVisualStyleBackColor = true;
			this.buttonCustomerDialogueHeader.Click += new System.EventHandler(this.buttonCustomerDialogueHeader_Click);
			// tabPage2
			this.tabPage2.Controls.Add(this.groupBoxCardInfo);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(803, 327);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "CardInfo";
			this.tabPage2.UseVisualStyleBackColor = true;
			// groupBoxCardInfo
			this.groupBoxCardInfo.Controls.Add(this.buttonChipLoyaltyInfo);
			this.groupBoxCardInfo.Controls.Add(this.buttonGetCardInfo);
			this.groupBoxCardInfo.Controls.Add(this.buttonRequest3000_3005);
			this.groupBoxCardInfo.Controls.Add(this.buttonBankAgent);
			this.groupBoxCardInfo.Controls.Add(this.buttonTCC);
			this.groupBoxCardInfo.Controls.Add(this.buttonTrack3);
			this.groupBoxCardInfo.Controls.Add(this.buttonTrack2);
			this.groupBoxCardInfo.Controls.Add(this.buttonCardFee);
			this.groupBoxCardInfo.Controls.Add(this.buttonCardRest);
			this.groupBoxCardInfo.Controls.Add(this.buttonCountryCode);
			this.groupBoxCardInfo.Controls.Add(this.buttonIssuerID);
			this.groupBoxCardInfo.Controls.Add(this.buttonPAN);
			this.groupBoxCardInfo.Controls.Add(this.buttonSetGroupId);
			this.groupBoxCardInfo.Location = new System.Drawing.Point(6, 6);
			this.groupBoxCardInfo.Name = "groupBoxCardInfo";
			this.groupBoxCardInfo.Size = new System.Drawing.Size(474, 299);
			this.groupBoxCardInfo.TabIndex = 27;
			this.groupBoxCardInfo.TabStop = false;
			this.groupBoxCardInfo.Text = "Card Info Group 30xx";
			// buttonChipLoyaltyInfo
			this.buttonChipLoyaltyInfo.Location = new System.Drawing.Point(53, 194);
			this.buttonChipLoyaltyInfo.Name = "buttonChipLoyaltyInfo";
			this.buttonChipLoyaltyInfo.Size = new System.Drawing.Size(153, 23);
			this.buttonChipLoyaltyInfo.TabIndex = 16;
			this.buttonChipLoyaltyInfo.Text = "ChipLoyalty (3014)";
			this.buttonChipLoyaltyInfo.UseVisualStyleBackColor = true;
			this.buttonChipLoyaltyInfo.Click += new System.EventHandler(this.buttonChipLoyaltyInfo_Click);
			// buttonGetCardInfo
			this.buttonGetCardInfo.Location = new System.Drawing.Point(12, 19);
			this.buttonGetCardInfo.Name = "buttonGetCardInfo";
			this.buttonGetCardInfo.Size = new System.Drawing.Size(355, 23);
			this.buttonGetCardInfo.TabIndex = 15;
			this.buttonGetCardInfo.Text = "GetCardInfoHeader (3010)";
			this.buttonGetCardInfo.UseVisualStyleBackColor = true;
			this.buttonGetCardInfo.Click += new System.EventHandler(this.buttonGetCardInfo_Click);
			// buttonRequest3000_3005
			this.buttonRequest3000_3005.Location = new System.Drawing.Point(52, 236);
			this.buttonRequest3000_3005.Name = "buttonRequest3000_3005";
			this.buttonRequest3000_3005.Size = new System.Drawing.Size(315, 23);
			this.buttonRequest3000_3005.TabIndex = 12;
			this.buttonRequest3000_3005.Text = "RequestAllTags (3999)";
			this.buttonRequest3000_3005.UseVisualStyleBackColor = true;
			this.buttonRequest3000_3005.Click += new System.EventHandler(this.buttonRequest3000_3005_Click);
			// buttonBankAgent
			this.buttonBankAgent.Location = new System.Drawing.Point(212, 164);
			this.buttonBankAgent.Name = "buttonBankAgent";
			this.buttonBankAgent.Size = new System.Drawing.Size(153, 23);
			this.buttonBankAgent.TabIndex = 12;
			this.buttonBankAgent.Text = "BankAgent (3012)";
			this.buttonBankAgent.UseVisualStyleBackColor = true;
			this.buttonBankAgent.Click += new System.EventHandler(this.buttonBankAgent_Click);
			// buttonTCC
			this.buttonTCC.Location = new System.Drawing.Point(212, 135);
			this.buttonTCC.Name = "buttonTCC";
			this.buttonTCC.Size = new System.Drawing.Size(153, 23);
			this.buttonTCC.TabIndex = 12;
			this.buttonTCC.Text = "TCC (3011)";
			this.buttonTCC.UseVisualStyleBackColor = true;
			this.buttonTCC.Click += new System.EventHandler(this.buttonTCC_Click);
			// buttonTrack3
			this.buttonTrack3.Location = new System.Drawing.Point(214, 106);
			this.buttonTrack3.Name = "buttonTrack3";
			this.buttonTrack3.Size = new System.Drawing.Size(153, 23);
			this.buttonTrack3.TabIndex = 12;
			this.buttonTrack3.Text = "Track3 (3013)";
			this.buttonTrack3.UseVisualStyleBackColor = true;
			this.buttonTrack3.Click += new System.EventHandler(this.buttonTrack3_Click);
			// buttonTrack2
			this.buttonTrack2.Location = new System.Drawing.Point(214, 77);
			this.buttonTrack2.Name = "buttonTrack2";
			this.buttonTrack2.Size = new System.Drawing.Size(153, 23);
			this.buttonTrack2.TabIndex = 12;
			this.buttonTrack2.Text = "Track2 (3009)";
			this.buttonTrack2.UseVisualStyleBackColor = true;
			this.buttonTrack2.Click += new System.EventHandler(this.buttonTrack2_Click);
			// buttonCardFee
			this.buttonCardFee.Location = new System.Drawing.Point(214, 48);
			this.buttonCardFee.Name = "buttonCardFee";
			this.buttonCardFee.Size = new System.Drawing.Size(153, 23);
			this.buttonCardFee.TabIndex = 12;
			this.buttonCardFee.Text = "CardFee (3005)";
			this.buttonCardFee.UseVisualStyleBackColor = true;
			this.buttonCardFee.Click += new System.EventHandler(this.buttonCardFee_Click);
			// buttonCardRest
			this.buttonCardRest.Location = new System.Drawing.Point(53, 164);
			this.buttonCardRest.Name = "buttonCardRest";
			this.buttonCardRest.Size = new System.Drawing.Size(153, 23);
			this.buttonCardRest.TabIndex = 12;
			this.buttonCardRest.Text = "CardRestrictions (3004)";
			this.buttonCardRest.UseVisualStyleBackColor = true;
			this.buttonCardRest.Click += new System.EventHandler(this.buttonCardRest_Click);
			// buttonCountryCode
			this.buttonCountryCode.Location = new System.Drawing.Point(53, 135);
			this.buttonCountryCode.Name = "buttonCountryCode";
			this.buttonCountryCode.Size = new System.Drawing.Size(153, 23);
			this.buttonCountryCode.TabIndex = 12;
			this.buttonCountryCode.Text = "CountryCode (3003)";
			this.buttonCountryCode.UseVisualStyleBackColor = true;
			this.buttonCountryCode.Click += new System.EventHandler(this.buttonCountryCode_Click);
			// buttonIssuerID
			this.buttonIssuerID.Location = new System.Drawing.Point(53, 106);
			this.buttonIssuerID.Name = "buttonIssuerID";
			this.buttonIssuerID.Size = new System.Drawing.Size(153, 23);
			this.buttonIssuerID.TabIndex = 12;
			this.buttonIssuerID.Text = "IssuerID (3002)";
			this.buttonIssuerID.UseVisualStyleBackColor = true;
			this.buttonIssuerID.Click += new System.EventHandler(this.buttonIssuerID_Click);
			// buttonPAN
			this.buttonPAN.Location = new System.Drawing.Point(53, 77);
			this.buttonPAN.Name = "buttonPAN";
			this.buttonPAN.Size = new System.Drawing.Size(153, 23);
			this.buttonPAN.TabIndex = 12;
			this.buttonPAN.Text = "PAN (3001)";
			this.buttonPAN.UseVisualStyleBackColor = true;
			this.buttonPAN.Click += new System.EventHandler(this.buttonPAN_Click);
			// buttonSetGroupId
			this.buttonSetGroupId.Location = new System.Drawing.Point(53, 48);
			this.buttonSetGroupId.Name = "buttonSetGroupId";
			this.buttonSetGroupId.Size = new System.Drawing.Size(153, 23);
			this.buttonSetGroupId.TabIndex = 12;
			this.buttonSetGroupId.Text = "ICCGroupId (3000)";
			this.buttonSetGroupId.UseVisualStyleBackColor = true;
			this.buttonSetGroupId.Click += new System.EventHandler(this.buttonSetGroupId_Click);
			// tabPage4
			this.tabPage4.Controls.Add(this.buttonRequestingAgentProvidedData);
			this.tabPage4.Controls.Add(this.buttonPromptUserEntry);
			this.tabPage4.Controls.Add(this.buttonPromptForCard);
			this.tabPage4.Controls.Add(this.buttonDigitalAssetHeader);
			this.tabPage4.Controls.Add(this.groupBox2);
			this.tabPage4.Controls.Add(this.groupBox3);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(803, 327);
			this.tabPage4.TabIndex = 4;
			this.tabPage4.Text = "DigitalAsset";
			this.tabPage4.UseVisualStyleBackColor = true;
			// buttonRequestingAgentProvidedData
			this.buttonRequestingAgentProvidedData.Location = new System.Drawing.Point(141, 211);
			this.buttonRequestingAgentProvidedData.Name = "buttonRequestingAgentProvidedData";
			this.buttonRequestingAgentProvidedData.Size = new System.Drawing.Size(161, 21);
			this.buttonRequestingAgentProvidedData.TabIndex = 5;
			this.buttonRequestingAgentProvidedData.Text = "DA :: data_ra_to_dam (2207)";
			this.buttonRequestingAgentProvidedData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonRequestingAgentProvidedData.UseVisualStyleBackColor = true;
			this.buttonRequestingAgentProvidedData.Click += new System.EventHandler(this.buttonRequestingAgentProvidedData_Click);
			// buttonPromptUserEntry
			this.buttonPromptUserEntry.Location = new System.Drawing.Point(141, 267);
			this.buttonPromptUserEntry.Name = "buttonPromptUserEntry";
			this.buttonPromptUserEntry.Size = new System.Drawing.Size(161, 22);
			this.buttonPromptUserEntry.TabIndex = 4;
			this.buttonPromptUserEntry.Text = "Prompt :: Consumer kbd (2206)";
			this.buttonPromptUserEntry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonPromptUserEntry.UseVisualStyleBackColor = true;
			this.buttonPromptUserEntry.Click += new System.EventHandler(this.buttonPromptUserEntry_Click);
			// buttonPromptForCard
			this.buttonPromptForCard.Location = new System.Drawing.Point(141, 238);
			this.buttonPromptForCard.Name = "buttonPromptForCard";
			this.buttonPromptForCard.Size = new System.Drawing.Size(161, 23);
			this.buttonPromptForCard.TabIndex = 3;
			this.buttonPromptForCard.Text = "Prompt :: Consumer card (2205)";
			this.buttonPromptForCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonPromptForCard.UseVisualStyleBackColor = true;
			this.buttonPromptForCard.Click += new System.EventHandler(this.buttonPromptForCard_Click);
			// buttonDigitalAssetHeader
			this.buttonDigitalAssetHeader.Location = new System.Drawing.Point(59, 38);
			this.buttonDigitalAssetHeader.Name = "buttonDigitalAssetHeader";
			this.buttonDigitalAssetHeader.Size = new System.Drawing.Size(245, 23);
			this.buttonDigitalAssetHeader.TabIndex = 0;
			this.buttonDigitalAssetHeader.Text = "DigitalAssetHeader (2200)";
			this.buttonDigitalAssetHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDigitalAssetHeader.UseVisualStyleBackColor = true;
			this.buttonDigitalAssetHeader.Click += new System.EventHandler(this.buttonDigitalAssetHeader_Click);
			// groupBox2
			this.groupBox2.Controls.Add(this.buttonEncryptionDescriptor);
			this.groupBox2.Controls.Add(this.buttonAddOnTransactionType);
			this.groupBox2.Location = new System.Drawing.Point(25, 132);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(299, 173);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Optional";
			// buttonEncryptionDescriptor
			this.buttonEncryptionDescriptor.Location = new System.Drawing.Point(58, 48);
			this.buttonEncryptionDescriptor.Name = "buttonEncryptionDescriptor";
			this.buttonEncryptionDescriptor.Size = new System.Drawing.Size(219, 23);
			this.buttonEncryptionDescriptor.TabIndex = 7;
			this.buttonEncryptionDescriptor.Text = "Apacs :: encryption descriptor (2201)";
			this.buttonEncryptionDescriptor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonEncryptionDescriptor.UseVisualStyleBackColor = true;
			this.buttonEncryptionDescriptor.Click += new System.EventHandler(this.buttonEncryptionDescriptor_Click);
			// buttonAddOnTransactionType
			this.buttonAddOnTransactionType.Location = new System.Drawing.Point(58, 19);
			this.buttonAddOnTransactionType.Name = "buttonAddOnTransactionType";
			this.buttonAddOnTransactionType.Size = new System.Drawing.Size(219, 23);
			this.buttonAddOnTransactionType.TabIndex = 6;
			this.buttonAddOnTransactionType.Text = "Apacs :: type (2202)";
			this.buttonAddOnTransactionType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAddOnTransactionType.UseVisualStyleBackColor = true;
			this.buttonAddOnTransactionType.Click += new System.EventHandler(this.buttonAddOnTransactionType_Click);
			// groupBox3
			this.groupBox3.Controls.Add(this.buttonDigitalAssetType);
			this.groupBox3.Controls.Add(this.buttonDigitalAssetAction);
			this.groupBox3.Location = new System.Drawing.Point(25, 17);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(299, 109);
			this.groupBox3.TabIndex = 9;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Mandatory";
			// buttonDigitalAssetType
			this.buttonDigitalAssetType.Location = new System.Drawing.Point(80, 50);
			this.buttonDigitalAssetType.Name = "buttonDigitalAssetType";
			this.buttonDigitalAssetType.Size = new System.Drawing.Size(197, 23);
			this.buttonDigitalAssetType.TabIndex = 1;
			this.buttonDigitalAssetType.Text = "DA :: type (2203)";
			this.buttonDigitalAssetType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDigitalAssetType.UseVisualStyleBackColor = true;
			this.buttonDigitalAssetType.Click += new System.EventHandler(this.buttonDigitalAssetType_Click);
			// buttonDigitalAssetAction
			this.buttonDigitalAssetAction.Location = new System.Drawing.Point(84, 79);
			this.buttonDigitalAssetAction.Name = "buttonDigitalAssetAction";
			this.buttonDigitalAssetAction.Size = new System.Drawing.Size(195, 23);
			this.buttonDigitalAssetAction.TabIndex = 2;
			this.buttonDigitalAssetAction.Text = "DA :: action (2204)";
			this.buttonDigitalAssetAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDigitalAssetAction.UseVisualStyleBackColor = true;
			this.buttonDigitalAssetAction.Click += new System.EventHandler(this.buttonDigitalAssetAction_Click);
			// tabPage5
			this.tabPage5.Controls.Add(this.buttonPinShieldBacklight);
			this.tabPage5.Controls.Add(this.buttonCardReaderBacklight);
			this.tabPage5.Controls.Add(this.buttonPinpadBacklight);
			this.tabPage5.Controls.Add(this.buttonECRCmdEnvelope);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage5.Size = new System.Drawing.Size(803, 327);
			this.tabPage5.TabIndex = 5;
			this.tabPage5.Text = "ECRCmd";
			this.tabPage5.UseVisualStyleBackColor = true;
			// buttonPinShieldBacklight
			this.buttonPinShieldBacklight.Location = new System.Drawing.Point(71, 111);
			this.buttonPinShieldBacklight.Name = "buttonPinShieldBacklight";
			this.buttonPinShieldBacklight.Size = new System.Drawing.Size(322, 23);
			this.buttonPinShieldBacklight.TabIndex = 1;
			this.buttonPinShieldBacklight.Text = "Set PinShield backlight (5003)";
			this.buttonPinShieldBacklight.UseVisualStyleBackColor = true;
			this.buttonPinShieldBacklight.Click += new System.EventHandler(this.buttonPinShieldBacklight_Click);
			// buttonCardReaderBacklight
			this.buttonCardReaderBacklight.Location = new System.Drawing.Point(71, 82);
			this.buttonCardReaderBacklight.Name = "buttonCardReaderBacklight";
			this.buttonCardReaderBacklight.Size = new System.Drawing.Size(322, 23);
			this.buttonCardReaderBacklight.TabIndex = 1;
			this.buttonCardReaderBacklight.Text = "Set CardReader backlight (5002)";
			this.buttonCardReaderBacklight.UseVisualStyleBackColor = true;
			this.buttonCardReaderBacklight.Click += new System.EventHandler(this.buttonCardReaderBacklight_Click);
			// buttonPinpadBacklight
			this.buttonPinpadBacklight.Location = new System.Drawing.Point(71, 53);
			this.buttonPinpadBacklight.Name = "buttonPinpadBacklight";
			this.buttonPinpadBacklight.Size = new System.Drawing.Size(322, 23);
			this.buttonPinpadBacklight.TabIndex = 1;
			this.buttonPinpadBacklight.Text = "Set PinPad backlight (5001)";
			this.buttonPinpadBacklight.UseVisualStyleBackColor = true;
			this.buttonPinpadBacklight.Click += new System.EventHandler(this.buttonPinpadBacklight_Click);
			// buttonECRCmdEnvelope
			this.buttonECRCmdEnvelope.Location = new System.Drawing.Point(25, 21);
			this.buttonECRCmdEnvelope.Name = "buttonECRCmdEnvelope";
			this.buttonECRCmdEnvelope.Size = new System.Drawing.Size(368, 25);
			this.buttonECRCmdEnvelope.TabIndex = 0;
			this.buttonECRCmdEnvelope.Text = "buttonECRCmdEnvelope (5000)";
			this.buttonECRCmdEnvelope.UseVisualStyleBackColor = true;
			this.buttonECRCmdEnvelope.Click += new System.EventHandler(this.buttonECRCmdEnvelope_Click);
			// FormSendTLD
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(835, 494);
			this.Controls.Add(this.tabECRCmd);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonClearField);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelTLDField);
			this.Controls.Add(this.textBoxTLDField);
			this.Controls.Add(this.labelTLDType);
			this.Controls.Add(this.textBox_TLDTypeString);
			this.Name = "FormSendTLD";
			this.Text = "FormSendTLD";
			this.Load += new System.EventHandler(this.FormSendTLD_Load);
			this.tabECRCmd.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBoxTerminalInfo.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.groupBoxPSP_VAS.ResumeLayout(false);
			this.tabPageCustomerDialog.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBoxCardInfo.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
