using System.ComponentModel;
using System.Windows.Forms;

namespace XmlProtocolSampleApp
{
  public partial class BaxiProperties : Form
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
      if (disposing && components != null) 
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
            this.lblLogFilePrefix = new System.Windows.Forms.Label();
            this.txtLogFilePrefix = new System.Windows.Forms.TextBox();
            this.lblLogFilePath = new System.Windows.Forms.Label();
            this.lblTraceLevel = new System.Windows.Forms.Label();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblComPort = new System.Windows.Forms.Label();
            this.lblHostPort = new System.Windows.Forms.Label();
            this.lblHostIpAddress = new System.Windows.Forms.Label();
            this.lblVendorInfoExtended = new System.Windows.Forms.Label();
            this.lblDisplayWidth = new System.Windows.Forms.Label();
            this.lblPrinterWidth = new System.Windows.Forms.Label();
            this.lblCutterSupport = new System.Windows.Forms.Label();
            this.lblIndicateEotTransaction = new System.Windows.Forms.Label();
            this.txtLogFilePath = new System.Windows.Forms.TextBox();
            this.txtBaudRate = new System.Windows.Forms.TextBox();
            this.txtTraceLevel = new System.Windows.Forms.TextBox();
            this.txtVendorInfoExtended = new System.Windows.Forms.TextBox();
            this.txtHostIpAddress = new System.Windows.Forms.TextBox();
            this.txtHostPort = new System.Windows.Forms.TextBox();
            this.txtComPort = new System.Windows.Forms.TextBox();
            this.txtDisplayWidth = new System.Windows.Forms.TextBox();
            this.txtPrinterWidth = new System.Windows.Forms.TextBox();
            this.txtCutterSupport = new System.Windows.Forms.TextBox();
            this.txtIndicateEotTransaction = new System.Windows.Forms.TextBox();
            this.lblClientID = new System.Windows.Forms.Label();
            this.lblAlwaysUseTotalAmountInExtendedLM = new System.Windows.Forms.Label();
            this.lblMsgRouterPort = new System.Windows.Forms.Label();
            this.lblMsgRouterOn = new System.Windows.Forms.Label();
            this.lblUseSplitDisplayText = new System.Windows.Forms.Label();
            this.lblUseExtendedLocalMode = new System.Windows.Forms.Label();
            this.lblUseDisplayTextID = new System.Windows.Forms.Label();
            this.lblTerminalReady = new System.Windows.Forms.Label();
            this.lblAutoGetCustomerInfo = new System.Windows.Forms.Label();
            this.lblTidSupervision = new System.Windows.Forms.Label();
            this.lblPowerCycleCheck = new System.Windows.Forms.Label();
            this.txtClientID = new System.Windows.Forms.TextBox();
            this.txtAlwaysUseTotalAmountInExtendedLM = new System.Windows.Forms.TextBox();
            this.txtMsgRouterPort = new System.Windows.Forms.TextBox();
            this.txtMsgRouterOn = new System.Windows.Forms.TextBox();
            this.txtUseSplitDisplayText = new System.Windows.Forms.TextBox();
            this.txtUseExtendedLocalMode = new System.Windows.Forms.TextBox();
            this.txtUseDisplayTextID = new System.Windows.Forms.TextBox();
            this.txtTerminalReady = new System.Windows.Forms.TextBox();
            this.txtAutoGetCustomerInfo = new System.Windows.Forms.TextBox();
            this.txtTidSupervision = new System.Windows.Forms.TextBox();
            this.txtPowerCycleCheck = new System.Windows.Forms.TextBox();
            this.txtTerminalID = new System.Windows.Forms.TextBox();
            this.txtMethodRejectInfo = new System.Windows.Forms.TextBox();
            this.txtMethodRejectCode = new System.Windows.Forms.TextBox();
            this.txtTerminalType = new System.Windows.Forms.TextBox();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.txtBluetoothTunnel = new System.Windows.Forms.TextBox();
            this.txtSocketListenerPort = new System.Windows.Forms.TextBox();
            this.txtSocketListener = new System.Windows.Forms.TextBox();
            this.lblTerminalID = new System.Windows.Forms.Label();
            this.lblMethodRejectInfo = new System.Windows.Forms.Label();
            this.lblMethodRejectCode = new System.Windows.Forms.Label();
            this.lblTermType = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblBluetoothTunnel = new System.Windows.Forms.Label();
            this.lblSocketListenerPort = new System.Windows.Forms.Label();
            this.lblSocketListener = new System.Windows.Forms.Label();
            this.txtTerminalSwVersion = new System.Windows.Forms.TextBox();
            this.lblTerminalDeviceData_TLD = new System.Windows.Forms.Label();
            this.lblTerminalSwVersion = new System.Windows.Forms.Label();
            this.gbWProperties = new System.Windows.Forms.GroupBox();
            this.txtLinkControlTimeout = new System.Windows.Forms.TextBox();
            this.lblLinkControlTimeout = new System.Windows.Forms.Label();
            this.lblStoreBoxAuthToken = new System.Windows.Forms.Label();
            this.lblStoreBoxAPIHost = new System.Windows.Forms.Label();
            this.lblEnableStoreBox = new System.Windows.Forms.Label();
            this.txtStoreBoxAuthToken = new System.Windows.Forms.TextBox();
            this.txtStoreBoxAPIHost = new System.Windows.Forms.TextBox();
            this.txtEnableStoreBox = new System.Windows.Forms.TextBox();
            this.lblUse2KBuffer = new System.Windows.Forms.Label();
            this.txtUse2KBuffer = new System.Windows.Forms.TextBox();
            this.txtPinByPass = new System.Windows.Forms.TextBox();
            this.lblPinByPass = new System.Windows.Forms.Label();
            this.txtPreventLoyaltyFromPurchase = new System.Windows.Forms.TextBox();
            this.txtEcrFormLanguage = new System.Windows.Forms.TextBox();
            this.txtEnableEcrForm = new System.Windows.Forms.TextBox();
            this.lblUseMultiInstance = new System.Windows.Forms.Label();
            this.txtMultiInstanceConfigFile = new System.Windows.Forms.TextBox();
            this.txtUseMultiInstance = new System.Windows.Forms.TextBox();
            this.lblPreventLoyaltyFromPurchase = new System.Windows.Forms.Label();
            this.lblMultiInstanceConfigFile = new System.Windows.Forms.Label();
            this.lblEcrFormLanguage = new System.Windows.Forms.Label();
            this.lblEnableEcrForm = new System.Windows.Forms.Label();
            this.lblLogAutoDeleteDays = new System.Windows.Forms.Label();
            this.txtLogAutoDeleteDays = new System.Windows.Forms.TextBox();
            this.txtSocketListenerAddress = new System.Windows.Forms.TextBox();
            this.lblSocketListenerAddress = new System.Windows.Forms.Label();
            this.lblDeviceString = new System.Windows.Forms.Label();
            this.lblSerialDriver = new System.Windows.Forms.Label();
            this.txtDeviceString = new System.Windows.Forms.TextBox();
            this.txtSerialDriver = new System.Windows.Forms.TextBox();
            this.txtMsgRouterIpAddress = new System.Windows.Forms.TextBox();
            this.lblMsgRouterIpAddress = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.gbRProperties = new System.Windows.Forms.GroupBox();
            this.txtDelegateCommunication = new System.Windows.Forms.TextBox();
            this.lblDelegateCommunication = new System.Windows.Forms.Label();
            this.txtTerminalDeviceData_TLD = new System.Windows.Forms.RichTextBox();
            this.lblSplitAcquiring = new System.Windows.Forms.Label();
            this.txtSplitAcquiring = new System.Windows.Forms.TextBox();
            this.gbWProperties.SuspendLayout();
            this.gbRProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLogFilePrefix
            // 
            this.lblLogFilePrefix.AutoSize = true;
            this.lblLogFilePrefix.Location = new System.Drawing.Point(13, 23);
            this.lblLogFilePrefix.Name = "lblLogFilePrefix";
            this.lblLogFilePrefix.Size = new System.Drawing.Size(70, 13);
            this.lblLogFilePrefix.TabIndex = 50;
            this.lblLogFilePrefix.Text = "LogFile Prefix";
            // 
            // txtLogFilePrefix
            // 
            this.txtLogFilePrefix.Location = new System.Drawing.Point(152, 20);
            this.txtLogFilePrefix.Name = "txtLogFilePrefix";
            this.txtLogFilePrefix.Size = new System.Drawing.Size(100, 20);
            this.txtLogFilePrefix.TabIndex = 1;
            // 
            // lblLogFilePath
            // 
            this.lblLogFilePath.AutoSize = true;
            this.lblLogFilePath.Location = new System.Drawing.Point(13, 49);
            this.lblLogFilePath.Name = "lblLogFilePath";
            this.lblLogFilePath.Size = new System.Drawing.Size(66, 13);
            this.lblLogFilePath.TabIndex = 51;
            this.lblLogFilePath.Text = "LogFile Path";
            // 
            // lblTraceLevel
            // 
            this.lblTraceLevel.AutoSize = true;
            this.lblTraceLevel.Location = new System.Drawing.Point(13, 75);
            this.lblTraceLevel.Name = "lblTraceLevel";
            this.lblTraceLevel.Size = new System.Drawing.Size(64, 13);
            this.lblTraceLevel.TabIndex = 52;
            this.lblTraceLevel.Text = "Trace Level";
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(300, 23);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(58, 13);
            this.lblBaudRate.TabIndex = 69;
            this.lblBaudRate.Text = "Baud Rate";
            // 
            // lblComPort
            // 
            this.lblComPort.AutoSize = true;
            this.lblComPort.Location = new System.Drawing.Point(300, 49);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(50, 13);
            this.lblComPort.TabIndex = 70;
            this.lblComPort.Text = "Com Port";
            // 
            // lblHostPort
            // 
            this.lblHostPort.AutoSize = true;
            this.lblHostPort.Location = new System.Drawing.Point(13, 179);
            this.lblHostPort.Name = "lblHostPort";
            this.lblHostPort.Size = new System.Drawing.Size(51, 13);
            this.lblHostPort.TabIndex = 56;
            this.lblHostPort.Text = "Host Port";
            // 
            // lblHostIpAddress
            // 
            this.lblHostIpAddress.AutoSize = true;
            this.lblHostIpAddress.Location = new System.Drawing.Point(13, 205);
            this.lblHostIpAddress.Name = "lblHostIpAddress";
            this.lblHostIpAddress.Size = new System.Drawing.Size(83, 13);
            this.lblHostIpAddress.TabIndex = 57;
            this.lblHostIpAddress.Text = "Host IP Address";
            // 
            // lblVendorInfoExtended
            // 
            this.lblVendorInfoExtended.AutoSize = true;
            this.lblVendorInfoExtended.Location = new System.Drawing.Point(13, 231);
            this.lblVendorInfoExtended.Name = "lblVendorInfoExtended";
            this.lblVendorInfoExtended.Size = new System.Drawing.Size(110, 13);
            this.lblVendorInfoExtended.TabIndex = 58;
            this.lblVendorInfoExtended.Text = "Vendor Info Extended";
            // 
            // lblDisplayWidth
            // 
            this.lblDisplayWidth.AutoSize = true;
            this.lblDisplayWidth.Location = new System.Drawing.Point(13, 335);
            this.lblDisplayWidth.Name = "lblDisplayWidth";
            this.lblDisplayWidth.Size = new System.Drawing.Size(72, 13);
            this.lblDisplayWidth.TabIndex = 62;
            this.lblDisplayWidth.Text = "Display Width";
            // 
            // lblPrinterWidth
            // 
            this.lblPrinterWidth.AutoSize = true;
            this.lblPrinterWidth.Location = new System.Drawing.Point(13, 309);
            this.lblPrinterWidth.Name = "lblPrinterWidth";
            this.lblPrinterWidth.Size = new System.Drawing.Size(68, 13);
            this.lblPrinterWidth.TabIndex = 61;
            this.lblPrinterWidth.Text = "Printer Width";
            // 
            // lblCutterSupport
            // 
            this.lblCutterSupport.AutoSize = true;
            this.lblCutterSupport.Location = new System.Drawing.Point(13, 283);
            this.lblCutterSupport.Name = "lblCutterSupport";
            this.lblCutterSupport.Size = new System.Drawing.Size(75, 13);
            this.lblCutterSupport.TabIndex = 60;
            this.lblCutterSupport.Text = "Cutter Support";
            // 
            // lblIndicateEotTransaction
            // 
            this.lblIndicateEotTransaction.AutoSize = true;
            this.lblIndicateEotTransaction.Location = new System.Drawing.Point(13, 257);
            this.lblIndicateEotTransaction.Name = "lblIndicateEotTransaction";
            this.lblIndicateEotTransaction.Size = new System.Drawing.Size(129, 13);
            this.lblIndicateEotTransaction.TabIndex = 59;
            this.lblIndicateEotTransaction.Text = "Indicate EOT Transaction";
            // 
            // txtLogFilePath
            // 
            this.txtLogFilePath.Location = new System.Drawing.Point(152, 46);
            this.txtLogFilePath.Name = "txtLogFilePath";
            this.txtLogFilePath.Size = new System.Drawing.Size(100, 20);
            this.txtLogFilePath.TabIndex = 2;
            // 
            // txtBaudRate
            // 
            this.txtBaudRate.Location = new System.Drawing.Point(517, 20);
            this.txtBaudRate.Name = "txtBaudRate";
            this.txtBaudRate.Size = new System.Drawing.Size(100, 20);
            this.txtBaudRate.TabIndex = 20;
            // 
            // txtTraceLevel
            // 
            this.txtTraceLevel.Location = new System.Drawing.Point(152, 72);
            this.txtTraceLevel.Name = "txtTraceLevel";
            this.txtTraceLevel.Size = new System.Drawing.Size(100, 20);
            this.txtTraceLevel.TabIndex = 3;
            // 
            // txtVendorInfoExtended
            // 
            this.txtVendorInfoExtended.Location = new System.Drawing.Point(152, 228);
            this.txtVendorInfoExtended.Name = "txtVendorInfoExtended";
            this.txtVendorInfoExtended.Size = new System.Drawing.Size(100, 20);
            this.txtVendorInfoExtended.TabIndex = 9;
            // 
            // txtHostIpAddress
            // 
            this.txtHostIpAddress.Location = new System.Drawing.Point(152, 202);
            this.txtHostIpAddress.Name = "txtHostIpAddress";
            this.txtHostIpAddress.Size = new System.Drawing.Size(100, 20);
            this.txtHostIpAddress.TabIndex = 8;
            // 
            // txtHostPort
            // 
            this.txtHostPort.Location = new System.Drawing.Point(152, 176);
            this.txtHostPort.Name = "txtHostPort";
            this.txtHostPort.Size = new System.Drawing.Size(100, 20);
            this.txtHostPort.TabIndex = 7;
            // 
            // txtComPort
            // 
            this.txtComPort.Location = new System.Drawing.Point(517, 46);
            this.txtComPort.Name = "txtComPort";
            this.txtComPort.Size = new System.Drawing.Size(100, 20);
            this.txtComPort.TabIndex = 21;
            // 
            // txtDisplayWidth
            // 
            this.txtDisplayWidth.Location = new System.Drawing.Point(152, 332);
            this.txtDisplayWidth.Name = "txtDisplayWidth";
            this.txtDisplayWidth.Size = new System.Drawing.Size(100, 20);
            this.txtDisplayWidth.TabIndex = 13;
            // 
            // txtPrinterWidth
            // 
            this.txtPrinterWidth.Location = new System.Drawing.Point(152, 306);
            this.txtPrinterWidth.Name = "txtPrinterWidth";
            this.txtPrinterWidth.Size = new System.Drawing.Size(100, 20);
            this.txtPrinterWidth.TabIndex = 12;
            // 
            // txtCutterSupport
            // 
            this.txtCutterSupport.Location = new System.Drawing.Point(152, 280);
            this.txtCutterSupport.Name = "txtCutterSupport";
            this.txtCutterSupport.Size = new System.Drawing.Size(100, 20);
            this.txtCutterSupport.TabIndex = 11;
            // 
            // txtIndicateEotTransaction
            // 
            this.txtIndicateEotTransaction.Location = new System.Drawing.Point(152, 254);
            this.txtIndicateEotTransaction.Name = "txtIndicateEotTransaction";
            this.txtIndicateEotTransaction.Size = new System.Drawing.Size(100, 20);
            this.txtIndicateEotTransaction.TabIndex = 10;
            // 
            // lblClientID
            // 
            this.lblClientID.AutoSize = true;
            this.lblClientID.Location = new System.Drawing.Point(13, 465);
            this.lblClientID.Name = "lblClientID";
            this.lblClientID.Size = new System.Drawing.Size(44, 13);
            this.lblClientID.TabIndex = 67;
            this.lblClientID.Text = "ClientID";
            // 
            // lblAlwaysUseTotalAmountInExtendedLM
            // 
            this.lblAlwaysUseTotalAmountInExtendedLM.AutoSize = true;
            this.lblAlwaysUseTotalAmountInExtendedLM.Location = new System.Drawing.Point(300, 257);
            this.lblAlwaysUseTotalAmountInExtendedLM.Name = "lblAlwaysUseTotalAmountInExtendedLM";
            this.lblAlwaysUseTotalAmountInExtendedLM.Size = new System.Drawing.Size(209, 13);
            this.lblAlwaysUseTotalAmountInExtendedLM.TabIndex = 78;
            this.lblAlwaysUseTotalAmountInExtendedLM.Text = "Always Use Total  Amount In Extended LM";
            // 
            // lblMsgRouterPort
            // 
            this.lblMsgRouterPort.AutoSize = true;
            this.lblMsgRouterPort.Location = new System.Drawing.Point(300, 309);
            this.lblMsgRouterPort.Name = "lblMsgRouterPort";
            this.lblMsgRouterPort.Size = new System.Drawing.Size(84, 13);
            this.lblMsgRouterPort.TabIndex = 80;
            this.lblMsgRouterPort.Text = "Msg Router Port";
            // 
            // lblMsgRouterOn
            // 
            this.lblMsgRouterOn.AutoSize = true;
            this.lblMsgRouterOn.Location = new System.Drawing.Point(300, 283);
            this.lblMsgRouterOn.Name = "lblMsgRouterOn";
            this.lblMsgRouterOn.Size = new System.Drawing.Size(79, 13);
            this.lblMsgRouterOn.TabIndex = 79;
            this.lblMsgRouterOn.Text = "Msg Router On";
            // 
            // lblUseSplitDisplayText
            // 
            this.lblUseSplitDisplayText.AutoSize = true;
            this.lblUseSplitDisplayText.Location = new System.Drawing.Point(13, 387);
            this.lblUseSplitDisplayText.Name = "lblUseSplitDisplayText";
            this.lblUseSplitDisplayText.Size = new System.Drawing.Size(110, 13);
            this.lblUseSplitDisplayText.TabIndex = 64;
            this.lblUseSplitDisplayText.Text = "Use Split Display Text";
            // 
            // lblUseExtendedLocalMode
            // 
            this.lblUseExtendedLocalMode.AutoSize = true;
            this.lblUseExtendedLocalMode.Location = new System.Drawing.Point(300, 231);
            this.lblUseExtendedLocalMode.Name = "lblUseExtendedLocalMode";
            this.lblUseExtendedLocalMode.Size = new System.Drawing.Size(133, 13);
            this.lblUseExtendedLocalMode.TabIndex = 77;
            this.lblUseExtendedLocalMode.Text = "Use Extended Local Mode";
            // 
            // lblUseDisplayTextID
            // 
            this.lblUseDisplayTextID.AutoSize = true;
            this.lblUseDisplayTextID.Location = new System.Drawing.Point(13, 361);
            this.lblUseDisplayTextID.Name = "lblUseDisplayTextID";
            this.lblUseDisplayTextID.Size = new System.Drawing.Size(95, 13);
            this.lblUseDisplayTextID.TabIndex = 63;
            this.lblUseDisplayTextID.Text = "Use DisplayTextID";
            // 
            // lblTerminalReady
            // 
            this.lblTerminalReady.AutoSize = true;
            this.lblTerminalReady.Location = new System.Drawing.Point(300, 179);
            this.lblTerminalReady.Name = "lblTerminalReady";
            this.lblTerminalReady.Size = new System.Drawing.Size(81, 13);
            this.lblTerminalReady.TabIndex = 75;
            this.lblTerminalReady.Text = "Terminal Ready";
            // 
            // lblAutoGetCustomerInfo
            // 
            this.lblAutoGetCustomerInfo.AutoSize = true;
            this.lblAutoGetCustomerInfo.Location = new System.Drawing.Point(13, 439);
            this.lblAutoGetCustomerInfo.Name = "lblAutoGetCustomerInfo";
            this.lblAutoGetCustomerInfo.Size = new System.Drawing.Size(117, 13);
            this.lblAutoGetCustomerInfo.TabIndex = 66;
            this.lblAutoGetCustomerInfo.Text = "Auto-Get Customer Info";
            // 
            // lblTidSupervision
            // 
            this.lblTidSupervision.AutoSize = true;
            this.lblTidSupervision.Location = new System.Drawing.Point(13, 413);
            this.lblTidSupervision.Name = "lblTidSupervision";
            this.lblTidSupervision.Size = new System.Drawing.Size(83, 13);
            this.lblTidSupervision.TabIndex = 65;
            this.lblTidSupervision.Text = "TID Supervision";
            // 
            // lblPowerCycleCheck
            // 
            this.lblPowerCycleCheck.AutoSize = true;
            this.lblPowerCycleCheck.Location = new System.Drawing.Point(300, 205);
            this.lblPowerCycleCheck.Name = "lblPowerCycleCheck";
            this.lblPowerCycleCheck.Size = new System.Drawing.Size(100, 13);
            this.lblPowerCycleCheck.TabIndex = 76;
            this.lblPowerCycleCheck.Text = "Power Cycle Check";
            // 
            // txtClientID
            // 
            this.txtClientID.Location = new System.Drawing.Point(152, 462);
            this.txtClientID.Name = "txtClientID";
            this.txtClientID.Size = new System.Drawing.Size(100, 20);
            this.txtClientID.TabIndex = 18;
            // 
            // txtAlwaysUseTotalAmountInExtendedLM
            // 
            this.txtAlwaysUseTotalAmountInExtendedLM.Location = new System.Drawing.Point(517, 254);
            this.txtAlwaysUseTotalAmountInExtendedLM.Name = "txtAlwaysUseTotalAmountInExtendedLM";
            this.txtAlwaysUseTotalAmountInExtendedLM.Size = new System.Drawing.Size(100, 20);
            this.txtAlwaysUseTotalAmountInExtendedLM.TabIndex = 29;
            // 
            // txtMsgRouterPort
            // 
            this.txtMsgRouterPort.Location = new System.Drawing.Point(517, 306);
            this.txtMsgRouterPort.Name = "txtMsgRouterPort";
            this.txtMsgRouterPort.Size = new System.Drawing.Size(100, 20);
            this.txtMsgRouterPort.TabIndex = 31;
            // 
            // txtMsgRouterOn
            // 
            this.txtMsgRouterOn.Location = new System.Drawing.Point(517, 280);
            this.txtMsgRouterOn.Name = "txtMsgRouterOn";
            this.txtMsgRouterOn.Size = new System.Drawing.Size(100, 20);
            this.txtMsgRouterOn.TabIndex = 30;
            // 
            // txtUseSplitDisplayText
            // 
            this.txtUseSplitDisplayText.Location = new System.Drawing.Point(152, 384);
            this.txtUseSplitDisplayText.Name = "txtUseSplitDisplayText";
            this.txtUseSplitDisplayText.Size = new System.Drawing.Size(100, 20);
            this.txtUseSplitDisplayText.TabIndex = 15;
            // 
            // txtUseExtendedLocalMode
            // 
            this.txtUseExtendedLocalMode.Location = new System.Drawing.Point(517, 228);
            this.txtUseExtendedLocalMode.Name = "txtUseExtendedLocalMode";
            this.txtUseExtendedLocalMode.Size = new System.Drawing.Size(100, 20);
            this.txtUseExtendedLocalMode.TabIndex = 28;
            // 
            // txtUseDisplayTextID
            // 
            this.txtUseDisplayTextID.Location = new System.Drawing.Point(152, 358);
            this.txtUseDisplayTextID.Name = "txtUseDisplayTextID";
            this.txtUseDisplayTextID.Size = new System.Drawing.Size(100, 20);
            this.txtUseDisplayTextID.TabIndex = 14;
            // 
            // txtTerminalReady
            // 
            this.txtTerminalReady.Location = new System.Drawing.Point(517, 176);
            this.txtTerminalReady.Name = "txtTerminalReady";
            this.txtTerminalReady.Size = new System.Drawing.Size(100, 20);
            this.txtTerminalReady.TabIndex = 26;
            // 
            // txtAutoGetCustomerInfo
            // 
            this.txtAutoGetCustomerInfo.Location = new System.Drawing.Point(152, 436);
            this.txtAutoGetCustomerInfo.Name = "txtAutoGetCustomerInfo";
            this.txtAutoGetCustomerInfo.Size = new System.Drawing.Size(100, 20);
            this.txtAutoGetCustomerInfo.TabIndex = 17;
            // 
            // txtTidSupervision
            // 
            this.txtTidSupervision.Location = new System.Drawing.Point(152, 410);
            this.txtTidSupervision.Name = "txtTidSupervision";
            this.txtTidSupervision.Size = new System.Drawing.Size(100, 20);
            this.txtTidSupervision.TabIndex = 16;
            // 
            // txtPowerCycleCheck
            // 
            this.txtPowerCycleCheck.Location = new System.Drawing.Point(517, 202);
            this.txtPowerCycleCheck.Name = "txtPowerCycleCheck";
            this.txtPowerCycleCheck.Size = new System.Drawing.Size(100, 20);
            this.txtPowerCycleCheck.TabIndex = 27;
            // 
            // txtTerminalID
            // 
            this.txtTerminalID.Enabled = false;
            this.txtTerminalID.Location = new System.Drawing.Point(162, 124);
            this.txtTerminalID.Name = "txtTerminalID";
            this.txtTerminalID.Size = new System.Drawing.Size(181, 20);
            this.txtTerminalID.TabIndex = 45;
            // 
            // txtMethodRejectInfo
            // 
            this.txtMethodRejectInfo.Enabled = false;
            this.txtMethodRejectInfo.Location = new System.Drawing.Point(162, 98);
            this.txtMethodRejectInfo.Name = "txtMethodRejectInfo";
            this.txtMethodRejectInfo.Size = new System.Drawing.Size(181, 20);
            this.txtMethodRejectInfo.TabIndex = 44;
            // 
            // txtMethodRejectCode
            // 
            this.txtMethodRejectCode.Enabled = false;
            this.txtMethodRejectCode.Location = new System.Drawing.Point(162, 72);
            this.txtMethodRejectCode.Name = "txtMethodRejectCode";
            this.txtMethodRejectCode.Size = new System.Drawing.Size(181, 20);
            this.txtMethodRejectCode.TabIndex = 43;
            // 
            // txtTerminalType
            // 
            this.txtTerminalType.Enabled = false;
            this.txtTerminalType.Location = new System.Drawing.Point(162, 46);
            this.txtTerminalType.Name = "txtTerminalType";
            this.txtTerminalType.Size = new System.Drawing.Size(181, 20);
            this.txtTerminalType.TabIndex = 42;
            // 
            // txtVersion
            // 
            this.txtVersion.Enabled = false;
            this.txtVersion.Location = new System.Drawing.Point(162, 20);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(181, 20);
            this.txtVersion.TabIndex = 41;
            // 
            // txtBluetoothTunnel
            // 
            this.txtBluetoothTunnel.Location = new System.Drawing.Point(517, 150);
            this.txtBluetoothTunnel.Name = "txtBluetoothTunnel";
            this.txtBluetoothTunnel.Size = new System.Drawing.Size(100, 20);
            this.txtBluetoothTunnel.TabIndex = 25;
            // 
            // txtSocketListenerPort
            // 
            this.txtSocketListenerPort.Location = new System.Drawing.Point(517, 98);
            this.txtSocketListenerPort.Name = "txtSocketListenerPort";
            this.txtSocketListenerPort.Size = new System.Drawing.Size(100, 20);
            this.txtSocketListenerPort.TabIndex = 23;
            // 
            // txtSocketListener
            // 
            this.txtSocketListener.Location = new System.Drawing.Point(517, 72);
            this.txtSocketListener.Name = "txtSocketListener";
            this.txtSocketListener.Size = new System.Drawing.Size(100, 20);
            this.txtSocketListener.TabIndex = 22;
            // 
            // lblTerminalID
            // 
            this.lblTerminalID.AutoSize = true;
            this.lblTerminalID.Location = new System.Drawing.Point(19, 127);
            this.lblTerminalID.Name = "lblTerminalID";
            this.lblTerminalID.Size = new System.Drawing.Size(58, 13);
            this.lblTerminalID.TabIndex = 92;
            this.lblTerminalID.Text = "TerminalID";
            // 
            // lblMethodRejectInfo
            // 
            this.lblMethodRejectInfo.AutoSize = true;
            this.lblMethodRejectInfo.Location = new System.Drawing.Point(19, 101);
            this.lblMethodRejectInfo.Name = "lblMethodRejectInfo";
            this.lblMethodRejectInfo.Size = new System.Drawing.Size(98, 13);
            this.lblMethodRejectInfo.TabIndex = 91;
            this.lblMethodRejectInfo.Text = "Method Reject Info";
            // 
            // lblMethodRejectCode
            // 
            this.lblMethodRejectCode.AutoSize = true;
            this.lblMethodRejectCode.Location = new System.Drawing.Point(19, 75);
            this.lblMethodRejectCode.Name = "lblMethodRejectCode";
            this.lblMethodRejectCode.Size = new System.Drawing.Size(105, 13);
            this.lblMethodRejectCode.TabIndex = 90;
            this.lblMethodRejectCode.Text = "Method Reject Code";
            // 
            // lblTermType
            // 
            this.lblTermType.AutoSize = true;
            this.lblTermType.Location = new System.Drawing.Point(19, 49);
            this.lblTermType.Name = "lblTermType";
            this.lblTermType.Size = new System.Drawing.Size(68, 13);
            this.lblTermType.TabIndex = 89;
            this.lblTermType.Text = "Sofie version";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(19, 23);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(42, 13);
            this.lblVersion.TabIndex = 88;
            this.lblVersion.Text = "Version";
            // 
            // lblBluetoothTunnel
            // 
            this.lblBluetoothTunnel.AutoSize = true;
            this.lblBluetoothTunnel.Location = new System.Drawing.Point(300, 153);
            this.lblBluetoothTunnel.Name = "lblBluetoothTunnel";
            this.lblBluetoothTunnel.Size = new System.Drawing.Size(88, 13);
            this.lblBluetoothTunnel.TabIndex = 74;
            this.lblBluetoothTunnel.Text = "Bluetooth Tunnel";
            // 
            // lblSocketListenerPort
            // 
            this.lblSocketListenerPort.AutoSize = true;
            this.lblSocketListenerPort.Location = new System.Drawing.Point(300, 101);
            this.lblSocketListenerPort.Name = "lblSocketListenerPort";
            this.lblSocketListenerPort.Size = new System.Drawing.Size(103, 13);
            this.lblSocketListenerPort.TabIndex = 72;
            this.lblSocketListenerPort.Text = "Socket Listener Port";
            // 
            // lblSocketListener
            // 
            this.lblSocketListener.AutoSize = true;
            this.lblSocketListener.Location = new System.Drawing.Point(300, 75);
            this.lblSocketListener.Name = "lblSocketListener";
            this.lblSocketListener.Size = new System.Drawing.Size(81, 13);
            this.lblSocketListener.TabIndex = 71;
            this.lblSocketListener.Text = "Socket Listener";
            // 
            // txtTerminalSwVersion
            // 
            this.txtTerminalSwVersion.Enabled = false;
            this.txtTerminalSwVersion.Location = new System.Drawing.Point(162, 150);
            this.txtTerminalSwVersion.Name = "txtTerminalSwVersion";
            this.txtTerminalSwVersion.Size = new System.Drawing.Size(181, 20);
            this.txtTerminalSwVersion.TabIndex = 46;
            // 
            // lblTerminalDeviceData_TLD
            // 
            this.lblTerminalDeviceData_TLD.AutoSize = true;
            this.lblTerminalDeviceData_TLD.Location = new System.Drawing.Point(19, 205);
            this.lblTerminalDeviceData_TLD.Name = "lblTerminalDeviceData_TLD";
            this.lblTerminalDeviceData_TLD.Size = new System.Drawing.Size(134, 13);
            this.lblTerminalDeviceData_TLD.TabIndex = 94;
            this.lblTerminalDeviceData_TLD.Text = "Terminal Device Data TLD";
            // 
            // lblTerminalSwVersion
            // 
            this.lblTerminalSwVersion.AutoSize = true;
            this.lblTerminalSwVersion.Location = new System.Drawing.Point(19, 153);
            this.lblTerminalSwVersion.Name = "lblTerminalSwVersion";
            this.lblTerminalSwVersion.Size = new System.Drawing.Size(130, 13);
            this.lblTerminalSwVersion.TabIndex = 93;
            this.lblTerminalSwVersion.Text = "Terminal Software Version";
            // 
            // gbWProperties
            // 
            this.gbWProperties.Controls.Add(this.txtSplitAcquiring);
            this.gbWProperties.Controls.Add(this.lblSplitAcquiring);
            this.gbWProperties.Controls.Add(this.txtLinkControlTimeout);
            this.gbWProperties.Controls.Add(this.lblLinkControlTimeout);
            this.gbWProperties.Controls.Add(this.lblStoreBoxAuthToken);
            this.gbWProperties.Controls.Add(this.lblStoreBoxAPIHost);
            this.gbWProperties.Controls.Add(this.lblEnableStoreBox);
            this.gbWProperties.Controls.Add(this.txtStoreBoxAuthToken);
            this.gbWProperties.Controls.Add(this.txtStoreBoxAPIHost);
            this.gbWProperties.Controls.Add(this.txtEnableStoreBox);
            this.gbWProperties.Controls.Add(this.lblUse2KBuffer);
            this.gbWProperties.Controls.Add(this.txtUse2KBuffer);
            this.gbWProperties.Controls.Add(this.txtPinByPass);
            this.gbWProperties.Controls.Add(this.lblPinByPass);
            this.gbWProperties.Controls.Add(this.txtPreventLoyaltyFromPurchase);
            this.gbWProperties.Controls.Add(this.txtEcrFormLanguage);
            this.gbWProperties.Controls.Add(this.txtEnableEcrForm);
            this.gbWProperties.Controls.Add(this.lblUseMultiInstance);
            this.gbWProperties.Controls.Add(this.txtMultiInstanceConfigFile);
            this.gbWProperties.Controls.Add(this.txtUseMultiInstance);
            this.gbWProperties.Controls.Add(this.lblPreventLoyaltyFromPurchase);
            this.gbWProperties.Controls.Add(this.lblMultiInstanceConfigFile);
            this.gbWProperties.Controls.Add(this.lblEcrFormLanguage);
            this.gbWProperties.Controls.Add(this.lblEnableEcrForm);
            this.gbWProperties.Controls.Add(this.lblLogAutoDeleteDays);
            this.gbWProperties.Controls.Add(this.txtLogAutoDeleteDays);
            this.gbWProperties.Controls.Add(this.txtSocketListenerAddress);
            this.gbWProperties.Controls.Add(this.lblSocketListenerAddress);
            this.gbWProperties.Controls.Add(this.lblDeviceString);
            this.gbWProperties.Controls.Add(this.lblSerialDriver);
            this.gbWProperties.Controls.Add(this.txtDeviceString);
            this.gbWProperties.Controls.Add(this.txtSerialDriver);
            this.gbWProperties.Controls.Add(this.txtMsgRouterIpAddress);
            this.gbWProperties.Controls.Add(this.lblMsgRouterIpAddress);
            this.gbWProperties.Controls.Add(this.btnClose);
            this.gbWProperties.Controls.Add(this.btnSave);
            this.gbWProperties.Controls.Add(this.lblLogFilePrefix);
            this.gbWProperties.Controls.Add(this.txtLogFilePrefix);
            this.gbWProperties.Controls.Add(this.lblLogFilePath);
            this.gbWProperties.Controls.Add(this.lblTraceLevel);
            this.gbWProperties.Controls.Add(this.lblBaudRate);
            this.gbWProperties.Controls.Add(this.lblComPort);
            this.gbWProperties.Controls.Add(this.lblHostPort);
            this.gbWProperties.Controls.Add(this.lblHostIpAddress);
            this.gbWProperties.Controls.Add(this.lblVendorInfoExtended);
            this.gbWProperties.Controls.Add(this.lblIndicateEotTransaction);
            this.gbWProperties.Controls.Add(this.txtBluetoothTunnel);
            this.gbWProperties.Controls.Add(this.lblCutterSupport);
            this.gbWProperties.Controls.Add(this.txtSocketListenerPort);
            this.gbWProperties.Controls.Add(this.lblPrinterWidth);
            this.gbWProperties.Controls.Add(this.txtSocketListener);
            this.gbWProperties.Controls.Add(this.lblClientID);
            this.gbWProperties.Controls.Add(this.lblDisplayWidth);
            this.gbWProperties.Controls.Add(this.txtLogFilePath);
            this.gbWProperties.Controls.Add(this.txtTraceLevel);
            this.gbWProperties.Controls.Add(this.txtBaudRate);
            this.gbWProperties.Controls.Add(this.txtComPort);
            this.gbWProperties.Controls.Add(this.txtHostPort);
            this.gbWProperties.Controls.Add(this.lblBluetoothTunnel);
            this.gbWProperties.Controls.Add(this.txtHostIpAddress);
            this.gbWProperties.Controls.Add(this.lblSocketListenerPort);
            this.gbWProperties.Controls.Add(this.txtVendorInfoExtended);
            this.gbWProperties.Controls.Add(this.lblSocketListener);
            this.gbWProperties.Controls.Add(this.txtIndicateEotTransaction);
            this.gbWProperties.Controls.Add(this.txtClientID);
            this.gbWProperties.Controls.Add(this.txtCutterSupport);
            this.gbWProperties.Controls.Add(this.txtAlwaysUseTotalAmountInExtendedLM);
            this.gbWProperties.Controls.Add(this.txtPrinterWidth);
            this.gbWProperties.Controls.Add(this.txtMsgRouterPort);
            this.gbWProperties.Controls.Add(this.txtDisplayWidth);
            this.gbWProperties.Controls.Add(this.txtMsgRouterOn);
            this.gbWProperties.Controls.Add(this.lblPowerCycleCheck);
            this.gbWProperties.Controls.Add(this.txtUseSplitDisplayText);
            this.gbWProperties.Controls.Add(this.lblTidSupervision);
            this.gbWProperties.Controls.Add(this.txtUseExtendedLocalMode);
            this.gbWProperties.Controls.Add(this.txtPowerCycleCheck);
            this.gbWProperties.Controls.Add(this.txtUseDisplayTextID);
            this.gbWProperties.Controls.Add(this.txtTidSupervision);
            this.gbWProperties.Controls.Add(this.txtTerminalReady);
            this.gbWProperties.Controls.Add(this.txtAutoGetCustomerInfo);
            this.gbWProperties.Controls.Add(this.lblAutoGetCustomerInfo);
            this.gbWProperties.Controls.Add(this.lblTerminalReady);
            this.gbWProperties.Controls.Add(this.lblUseDisplayTextID);
            this.gbWProperties.Controls.Add(this.lblAlwaysUseTotalAmountInExtendedLM);
            this.gbWProperties.Controls.Add(this.lblUseExtendedLocalMode);
            this.gbWProperties.Controls.Add(this.lblMsgRouterPort);
            this.gbWProperties.Controls.Add(this.lblUseSplitDisplayText);
            this.gbWProperties.Controls.Add(this.lblMsgRouterOn);
            this.gbWProperties.Location = new System.Drawing.Point(12, 13);
            this.gbWProperties.Name = "gbWProperties";
            this.gbWProperties.Size = new System.Drawing.Size(643, 622);
            this.gbWProperties.TabIndex = 72;
            this.gbWProperties.TabStop = false;
            this.gbWProperties.Text = "W Properties";
            // 
            // txtLinkControlTimeout
            // 
            this.txtLinkControlTimeout.Location = new System.Drawing.Point(152, 514);
            this.txtLinkControlTimeout.Name = "txtLinkControlTimeout";
            this.txtLinkControlTimeout.Size = new System.Drawing.Size(100, 20);
            this.txtLinkControlTimeout.TabIndex = 95;
            // 
            // lblLinkControlTimeout
            // 
            this.lblLinkControlTimeout.AutoSize = true;
            this.lblLinkControlTimeout.Location = new System.Drawing.Point(13, 517);
            this.lblLinkControlTimeout.Name = "lblLinkControlTimeout";
            this.lblLinkControlTimeout.Size = new System.Drawing.Size(98, 13);
            this.lblLinkControlTimeout.TabIndex = 94;
            this.lblLinkControlTimeout.Text = "LinkControlTimeout";
            // 
            // lblStoreBoxAuthToken
            // 
            this.lblStoreBoxAuthToken.AutoSize = true;
            this.lblStoreBoxAuthToken.Location = new System.Drawing.Point(302, 543);
            this.lblStoreBoxAuthToken.Name = "lblStoreBoxAuthToken";
            this.lblStoreBoxAuthToken.Size = new System.Drawing.Size(103, 13);
            this.lblStoreBoxAuthToken.TabIndex = 93;
            this.lblStoreBoxAuthToken.Text = "StoreBoxAuthToken";
            // 
            // lblStoreBoxAPIHost
            // 
            this.lblStoreBoxAPIHost.AutoSize = true;
            this.lblStoreBoxAPIHost.Location = new System.Drawing.Point(302, 517);
            this.lblStoreBoxAPIHost.Name = "lblStoreBoxAPIHost";
            this.lblStoreBoxAPIHost.Size = new System.Drawing.Size(89, 13);
            this.lblStoreBoxAPIHost.TabIndex = 92;
            this.lblStoreBoxAPIHost.Text = "StoreBoxAPIHost";
            // 
            // lblEnableStoreBox
            // 
            this.lblEnableStoreBox.AutoSize = true;
            this.lblEnableStoreBox.Location = new System.Drawing.Point(300, 491);
            this.lblEnableStoreBox.Name = "lblEnableStoreBox";
            this.lblEnableStoreBox.Size = new System.Drawing.Size(83, 13);
            this.lblEnableStoreBox.TabIndex = 91;
            this.lblEnableStoreBox.Text = "EnableStoreBox";
            // 
            // txtStoreBoxAuthToken
            // 
            this.txtStoreBoxAuthToken.Location = new System.Drawing.Point(517, 543);
            this.txtStoreBoxAuthToken.Name = "txtStoreBoxAuthToken";
            this.txtStoreBoxAuthToken.Size = new System.Drawing.Size(100, 20);
            this.txtStoreBoxAuthToken.TabIndex = 90;
            // 
            // txtStoreBoxAPIHost
            // 
            this.txtStoreBoxAPIHost.Location = new System.Drawing.Point(517, 517);
            this.txtStoreBoxAPIHost.Name = "txtStoreBoxAPIHost";
            this.txtStoreBoxAPIHost.Size = new System.Drawing.Size(100, 20);
            this.txtStoreBoxAPIHost.TabIndex = 89;
            // 
            // txtEnableStoreBox
            // 
            this.txtEnableStoreBox.Location = new System.Drawing.Point(517, 488);
            this.txtEnableStoreBox.Name = "txtEnableStoreBox";
            this.txtEnableStoreBox.Size = new System.Drawing.Size(100, 20);
            this.txtEnableStoreBox.TabIndex = 88;
            // 
            // lblUse2KBuffer
            // 
            this.lblUse2KBuffer.AutoSize = true;
            this.lblUse2KBuffer.Location = new System.Drawing.Point(13, 491);
            this.lblUse2KBuffer.Name = "lblUse2KBuffer";
            this.lblUse2KBuffer.Size = new System.Drawing.Size(73, 13);
            this.lblUse2KBuffer.TabIndex = 68;
            this.lblUse2KBuffer.Text = "Use 2K Buffer";
            // 
            // txtUse2KBuffer
            // 
            this.txtUse2KBuffer.Location = new System.Drawing.Point(152, 488);
            this.txtUse2KBuffer.Name = "txtUse2KBuffer";
            this.txtUse2KBuffer.Size = new System.Drawing.Size(100, 20);
            this.txtUse2KBuffer.TabIndex = 19;
            // 
            // txtPinByPass
            // 
            this.txtPinByPass.Location = new System.Drawing.Point(152, 540);
            this.txtPinByPass.Name = "txtPinByPass";
            this.txtPinByPass.Size = new System.Drawing.Size(100, 20);
            this.txtPinByPass.TabIndex = 38;
            // 
            // lblPinByPass
            // 
            this.lblPinByPass.AutoSize = true;
            this.lblPinByPass.Location = new System.Drawing.Point(13, 540);
            this.lblPinByPass.Name = "lblPinByPass";
            this.lblPinByPass.Size = new System.Drawing.Size(60, 13);
            this.lblPinByPass.TabIndex = 87;
            this.lblPinByPass.Text = "Pin ByPass";
            // 
            // txtPreventLoyaltyFromPurchase
            // 
            this.txtPreventLoyaltyFromPurchase.Location = new System.Drawing.Point(517, 410);
            this.txtPreventLoyaltyFromPurchase.Name = "txtPreventLoyaltyFromPurchase";
            this.txtPreventLoyaltyFromPurchase.Size = new System.Drawing.Size(100, 20);
            this.txtPreventLoyaltyFromPurchase.TabIndex = 35;
            // 
            // txtEcrFormLanguage
            // 
            this.txtEcrFormLanguage.Location = new System.Drawing.Point(517, 462);
            this.txtEcrFormLanguage.Name = "txtEcrFormLanguage";
            this.txtEcrFormLanguage.Size = new System.Drawing.Size(100, 20);
            this.txtEcrFormLanguage.TabIndex = 37;
            // 
            // txtEnableEcrForm
            // 
            this.txtEnableEcrForm.Location = new System.Drawing.Point(517, 436);
            this.txtEnableEcrForm.Name = "txtEnableEcrForm";
            this.txtEnableEcrForm.Size = new System.Drawing.Size(100, 20);
            this.txtEnableEcrForm.TabIndex = 36;
            // 
            // lblUseMultiInstance
            // 
            this.lblUseMultiInstance.AutoSize = true;
            this.lblUseMultiInstance.Location = new System.Drawing.Point(300, 361);
            this.lblUseMultiInstance.Name = "lblUseMultiInstance";
            this.lblUseMultiInstance.Size = new System.Drawing.Size(95, 13);
            this.lblUseMultiInstance.TabIndex = 82;
            this.lblUseMultiInstance.Text = "Use Multi Instance";
            // 
            // txtMultiInstanceConfigFile
            // 
            this.txtMultiInstanceConfigFile.Location = new System.Drawing.Point(517, 384);
            this.txtMultiInstanceConfigFile.Name = "txtMultiInstanceConfigFile";
            this.txtMultiInstanceConfigFile.Size = new System.Drawing.Size(100, 20);
            this.txtMultiInstanceConfigFile.TabIndex = 34;
            // 
            // txtUseMultiInstance
            // 
            this.txtUseMultiInstance.Location = new System.Drawing.Point(517, 358);
            this.txtUseMultiInstance.Name = "txtUseMultiInstance";
            this.txtUseMultiInstance.Size = new System.Drawing.Size(100, 20);
            this.txtUseMultiInstance.TabIndex = 33;
            // 
            // lblPreventLoyaltyFromPurchase
            // 
            this.lblPreventLoyaltyFromPurchase.AutoSize = true;
            this.lblPreventLoyaltyFromPurchase.Location = new System.Drawing.Point(300, 413);
            this.lblPreventLoyaltyFromPurchase.Name = "lblPreventLoyaltyFromPurchase";
            this.lblPreventLoyaltyFromPurchase.Size = new System.Drawing.Size(154, 13);
            this.lblPreventLoyaltyFromPurchase.TabIndex = 84;
            this.lblPreventLoyaltyFromPurchase.Text = "Prevent Loyalty From Purchase";
            // 
            // lblMultiInstanceConfigFile
            // 
            this.lblMultiInstanceConfigFile.AutoSize = true;
            this.lblMultiInstanceConfigFile.Location = new System.Drawing.Point(300, 387);
            this.lblMultiInstanceConfigFile.Name = "lblMultiInstanceConfigFile";
            this.lblMultiInstanceConfigFile.Size = new System.Drawing.Size(125, 13);
            this.lblMultiInstanceConfigFile.TabIndex = 83;
            this.lblMultiInstanceConfigFile.Text = "Multi Instance Config File";
            // 
            // lblEcrFormLanguage
            // 
            this.lblEcrFormLanguage.AutoSize = true;
            this.lblEcrFormLanguage.Location = new System.Drawing.Point(300, 465);
            this.lblEcrFormLanguage.Name = "lblEcrFormLanguage";
            this.lblEcrFormLanguage.Size = new System.Drawing.Size(106, 13);
            this.lblEcrFormLanguage.TabIndex = 86;
            this.lblEcrFormLanguage.Text = "ECR Form Language";
            // 
            // lblEnableEcrForm
            // 
            this.lblEnableEcrForm.AutoSize = true;
            this.lblEnableEcrForm.Location = new System.Drawing.Point(300, 439);
            this.lblEnableEcrForm.Name = "lblEnableEcrForm";
            this.lblEnableEcrForm.Size = new System.Drawing.Size(91, 13);
            this.lblEnableEcrForm.TabIndex = 85;
            this.lblEnableEcrForm.Text = "Enable ECR Form";
            // 
            // lblLogAutoDeleteDays
            // 
            this.lblLogAutoDeleteDays.AutoSize = true;
            this.lblLogAutoDeleteDays.Location = new System.Drawing.Point(13, 101);
            this.lblLogAutoDeleteDays.Name = "lblLogAutoDeleteDays";
            this.lblLogAutoDeleteDays.Size = new System.Drawing.Size(111, 13);
            this.lblLogAutoDeleteDays.TabIndex = 53;
            this.lblLogAutoDeleteDays.Text = "Log Auto Delete Days";
            // 
            // txtLogAutoDeleteDays
            // 
            this.txtLogAutoDeleteDays.Location = new System.Drawing.Point(152, 98);
            this.txtLogAutoDeleteDays.Name = "txtLogAutoDeleteDays";
            this.txtLogAutoDeleteDays.Size = new System.Drawing.Size(100, 20);
            this.txtLogAutoDeleteDays.TabIndex = 4;
            // 
            // txtSocketListenerAddress
            // 
            this.txtSocketListenerAddress.Location = new System.Drawing.Point(517, 124);
            this.txtSocketListenerAddress.Name = "txtSocketListenerAddress";
            this.txtSocketListenerAddress.Size = new System.Drawing.Size(100, 20);
            this.txtSocketListenerAddress.TabIndex = 24;
            // 
            // lblSocketListenerAddress
            // 
            this.lblSocketListenerAddress.AutoSize = true;
            this.lblSocketListenerAddress.Location = new System.Drawing.Point(300, 127);
            this.lblSocketListenerAddress.Name = "lblSocketListenerAddress";
            this.lblSocketListenerAddress.Size = new System.Drawing.Size(122, 13);
            this.lblSocketListenerAddress.TabIndex = 73;
            this.lblSocketListenerAddress.Text = "Socket Listener Address";
            // 
            // lblDeviceString
            // 
            this.lblDeviceString.AutoSize = true;
            this.lblDeviceString.Location = new System.Drawing.Point(13, 127);
            this.lblDeviceString.Name = "lblDeviceString";
            this.lblDeviceString.Size = new System.Drawing.Size(71, 13);
            this.lblDeviceString.TabIndex = 54;
            this.lblDeviceString.Text = "Device String";
            // 
            // lblSerialDriver
            // 
            this.lblSerialDriver.AutoSize = true;
            this.lblSerialDriver.Location = new System.Drawing.Point(13, 153);
            this.lblSerialDriver.Name = "lblSerialDriver";
            this.lblSerialDriver.Size = new System.Drawing.Size(64, 13);
            this.lblSerialDriver.TabIndex = 55;
            this.lblSerialDriver.Text = "Serial Driver";
            // 
            // txtDeviceString
            // 
            this.txtDeviceString.Location = new System.Drawing.Point(152, 124);
            this.txtDeviceString.Name = "txtDeviceString";
            this.txtDeviceString.Size = new System.Drawing.Size(100, 20);
            this.txtDeviceString.TabIndex = 5;
            // 
            // txtSerialDriver
            // 
            this.txtSerialDriver.Location = new System.Drawing.Point(152, 150);
            this.txtSerialDriver.Name = "txtSerialDriver";
            this.txtSerialDriver.Size = new System.Drawing.Size(100, 20);
            this.txtSerialDriver.TabIndex = 6;
            // 
            // txtMsgRouterIpAddress
            // 
            this.txtMsgRouterIpAddress.Location = new System.Drawing.Point(517, 332);
            this.txtMsgRouterIpAddress.Name = "txtMsgRouterIpAddress";
            this.txtMsgRouterIpAddress.Size = new System.Drawing.Size(100, 20);
            this.txtMsgRouterIpAddress.TabIndex = 32;
            // 
            // lblMsgRouterIpAddress
            // 
            this.lblMsgRouterIpAddress.AutoSize = true;
            this.lblMsgRouterIpAddress.Location = new System.Drawing.Point(300, 335);
            this.lblMsgRouterIpAddress.Name = "lblMsgRouterIpAddress";
            this.lblMsgRouterIpAddress.Size = new System.Drawing.Size(116, 13);
            this.lblMsgRouterIpAddress.TabIndex = 81;
            this.lblMsgRouterIpAddress.Text = "Msg Router IP Address";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(542, 581);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 40;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(434, 581);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 39;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbRProperties
            // 
            this.gbRProperties.Controls.Add(this.txtDelegateCommunication);
            this.gbRProperties.Controls.Add(this.lblDelegateCommunication);
            this.gbRProperties.Controls.Add(this.txtTerminalDeviceData_TLD);
            this.gbRProperties.Controls.Add(this.lblVersion);
            this.gbRProperties.Controls.Add(this.lblTermType);
            this.gbRProperties.Controls.Add(this.lblMethodRejectCode);
            this.gbRProperties.Controls.Add(this.txtTerminalSwVersion);
            this.gbRProperties.Controls.Add(this.lblMethodRejectInfo);
            this.gbRProperties.Controls.Add(this.lblTerminalDeviceData_TLD);
            this.gbRProperties.Controls.Add(this.lblTerminalID);
            this.gbRProperties.Controls.Add(this.lblTerminalSwVersion);
            this.gbRProperties.Controls.Add(this.txtVersion);
            this.gbRProperties.Controls.Add(this.txtTerminalID);
            this.gbRProperties.Controls.Add(this.txtTerminalType);
            this.gbRProperties.Controls.Add(this.txtMethodRejectInfo);
            this.gbRProperties.Controls.Add(this.txtMethodRejectCode);
            this.gbRProperties.Location = new System.Drawing.Point(678, 13);
            this.gbRProperties.Name = "gbRProperties";
            this.gbRProperties.Size = new System.Drawing.Size(349, 563);
            this.gbRProperties.TabIndex = 99;
            this.gbRProperties.TabStop = false;
            this.gbRProperties.Text = "R Properties";
            // 
            // txtDelegateCommunication
            // 
            this.txtDelegateCommunication.Enabled = false;
            this.txtDelegateCommunication.Location = new System.Drawing.Point(162, 176);
            this.txtDelegateCommunication.Name = "txtDelegateCommunication";
            this.txtDelegateCommunication.Size = new System.Drawing.Size(181, 20);
            this.txtDelegateCommunication.TabIndex = 95;
            // 
            // lblDelegateCommunication
            // 
            this.lblDelegateCommunication.AutoSize = true;
            this.lblDelegateCommunication.Location = new System.Drawing.Point(19, 179);
            this.lblDelegateCommunication.Name = "lblDelegateCommunication";
            this.lblDelegateCommunication.Size = new System.Drawing.Size(125, 13);
            this.lblDelegateCommunication.TabIndex = 96;
            this.lblDelegateCommunication.Text = "Delegate Communication";
            // 
            // txtTerminalDeviceData_TLD
            // 
            this.txtTerminalDeviceData_TLD.Enabled = false;
            this.txtTerminalDeviceData_TLD.Location = new System.Drawing.Point(22, 228);
            this.txtTerminalDeviceData_TLD.Name = "txtTerminalDeviceData_TLD";
            this.txtTerminalDeviceData_TLD.Size = new System.Drawing.Size(240, 124);
            this.txtTerminalDeviceData_TLD.TabIndex = 47;
            this.txtTerminalDeviceData_TLD.Text = "";
            // 
            // lblSplitAcquiring
            // 
            this.lblSplitAcquiring.AutoSize = true;
            this.lblSplitAcquiring.Location = new System.Drawing.Point(13, 566);
            this.lblSplitAcquiring.Name = "lblSplitAcquiring";
            this.lblSplitAcquiring.Size = new System.Drawing.Size(74, 13);
            this.lblSplitAcquiring.TabIndex = 96;
            this.lblSplitAcquiring.Text = "Split Acquiring\r\n";
            // 
            // txtSplitAcquiring
            // 
            this.txtSplitAcquiring.Location = new System.Drawing.Point(152, 566);
            this.txtSplitAcquiring.Name = "txtSplitAcquiring";
            this.txtSplitAcquiring.Size = new System.Drawing.Size(100, 20);
            this.txtSplitAcquiring.TabIndex = 97;
            // 
            // BaxiProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1039, 624);
            this.Controls.Add(this.gbRProperties);
            this.Controls.Add(this.gbWProperties);
            this.Name = "BaxiProperties";
            this.Text = "BaxiProperties";
            this.gbWProperties.ResumeLayout(false);
            this.gbWProperties.PerformLayout();
            this.gbRProperties.ResumeLayout(false);
            this.gbRProperties.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label lblLogFilePrefix;
        private System.Windows.Forms.TextBox txtLogFilePrefix;
        private System.Windows.Forms.Label lblLogFilePath;
        private System.Windows.Forms.Label lblTraceLevel;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.Label lblHostPort;
        private System.Windows.Forms.Label lblHostIpAddress;
        private System.Windows.Forms.Label lblVendorInfoExtended;
        private System.Windows.Forms.Label lblDisplayWidth;
        private System.Windows.Forms.Label lblPrinterWidth;
        private System.Windows.Forms.Label lblCutterSupport;
        private System.Windows.Forms.Label lblIndicateEotTransaction;
        private System.Windows.Forms.TextBox txtLogFilePath;
        private System.Windows.Forms.TextBox txtBaudRate;
        private System.Windows.Forms.TextBox txtTraceLevel;
        private System.Windows.Forms.TextBox txtVendorInfoExtended;
        private System.Windows.Forms.TextBox txtHostIpAddress;
        private System.Windows.Forms.TextBox txtHostPort;
        private System.Windows.Forms.TextBox txtComPort;
        private System.Windows.Forms.TextBox txtDisplayWidth;
        private System.Windows.Forms.TextBox txtPrinterWidth;
        private System.Windows.Forms.TextBox txtCutterSupport;
        private System.Windows.Forms.TextBox txtIndicateEotTransaction;
        private System.Windows.Forms.Label lblClientID;
        private System.Windows.Forms.Label lblAlwaysUseTotalAmountInExtendedLM;
        private System.Windows.Forms.Label lblMsgRouterPort;
        private System.Windows.Forms.Label lblMsgRouterOn;
        private System.Windows.Forms.Label lblUseSplitDisplayText;
        private System.Windows.Forms.Label lblUseExtendedLocalMode;
        private System.Windows.Forms.Label lblUseDisplayTextID;
        private System.Windows.Forms.Label lblTerminalReady;
        private System.Windows.Forms.Label lblAutoGetCustomerInfo;
        private System.Windows.Forms.Label lblTidSupervision;
        private System.Windows.Forms.Label lblPowerCycleCheck;
        private System.Windows.Forms.TextBox txtClientID;
        private System.Windows.Forms.TextBox txtAlwaysUseTotalAmountInExtendedLM;
        private System.Windows.Forms.TextBox txtMsgRouterPort;
        private System.Windows.Forms.TextBox txtMsgRouterOn;
        private System.Windows.Forms.TextBox txtUseSplitDisplayText;
        private System.Windows.Forms.TextBox txtUseExtendedLocalMode;
        private System.Windows.Forms.TextBox txtUseDisplayTextID;
        private System.Windows.Forms.TextBox txtTerminalReady;
        private System.Windows.Forms.TextBox txtAutoGetCustomerInfo;
        private System.Windows.Forms.TextBox txtTidSupervision;
        private System.Windows.Forms.TextBox txtPowerCycleCheck;
        private System.Windows.Forms.TextBox txtTerminalID;
        private System.Windows.Forms.TextBox txtMethodRejectInfo;
        private System.Windows.Forms.TextBox txtMethodRejectCode;
        private System.Windows.Forms.TextBox txtTerminalType;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.TextBox txtBluetoothTunnel;
        private System.Windows.Forms.TextBox txtSocketListenerPort;
        private System.Windows.Forms.TextBox txtSocketListener;
        private System.Windows.Forms.Label lblTerminalID;
        private System.Windows.Forms.Label lblMethodRejectInfo;
        private System.Windows.Forms.Label lblMethodRejectCode;
        private System.Windows.Forms.Label lblTermType;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblBluetoothTunnel;
        private System.Windows.Forms.Label lblSocketListenerPort;
        private System.Windows.Forms.Label lblSocketListener;
        private System.Windows.Forms.TextBox txtTerminalSwVersion;
        private System.Windows.Forms.Label lblTerminalDeviceData_TLD;
        private System.Windows.Forms.Label lblTerminalSwVersion;
        private System.Windows.Forms.GroupBox gbWProperties;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private GroupBox gbRProperties;
        private RichTextBox txtTerminalDeviceData_TLD;
        private TextBox txtMsgRouterIpAddress;
        private Label lblMsgRouterIpAddress;
        private Label lblDeviceString;
        private Label lblSerialDriver;
        private TextBox txtDeviceString;
        private TextBox txtSerialDriver;
        private TextBox txtSocketListenerAddress;
        private Label lblSocketListenerAddress;
        private Label lblLogAutoDeleteDays;
        private TextBox txtLogAutoDeleteDays;
        private TextBox txtPinByPass;
        private Label lblPinByPass;
        private TextBox txtPreventLoyaltyFromPurchase;
        private TextBox txtEcrFormLanguage;
        private TextBox txtEnableEcrForm;
        private Label lblUseMultiInstance;
        private TextBox txtMultiInstanceConfigFile;
        private TextBox txtUseMultiInstance;
        private Label lblPreventLoyaltyFromPurchase;
        private Label lblMultiInstanceConfigFile;
        private Label lblEcrFormLanguage;
        private Label lblEnableEcrForm;
        private Label lblUse2KBuffer;
        private TextBox txtUse2KBuffer;
        private TextBox txtDelegateCommunication;
        private Label lblDelegateCommunication;
        private TextBox txtEnableStoreBox;
        private TextBox txtStoreBoxAPIHost;
        private TextBox txtStoreBoxAuthToken;
        private Label lblEnableStoreBox;
        private Label lblStoreBoxAPIHost;
        private Label lblStoreBoxAuthToken;
        private Label lblLinkControlTimeout;
        private TextBox txtLinkControlTimeout;
        private TextBox txtSplitAcquiring;
        private Label lblSplitAcquiring;
    }
}
