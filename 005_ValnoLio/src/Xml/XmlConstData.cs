/*
 * Collects the fixed text used to name message roots, elements and setting keys, as public const
 * strings grouped by family: Dfs13 terminal messages and their fields, control commands and
 * property names, multi-instance and user setting keys, EFT and transaction fields, and
 * multiterminal configuration commands. The class holds no state and has no methods, so there is
 * no call order to respect. Because each member is const, the compiler copies its value into every
 * referencing assembly, so changing a value needs those assemblies rebuilt. Most values equal
 * their member name, but some do not, and it is the value that appears in the text.
 */
namespace ValnoLio.Xml
{
    /// <summary>
    /// Not static, but with only const members there is nothing to create an instance for; each
    /// value is read through the type, as in XmlConstData.NetsRequest.
    /// </summary>
    public class XmlConstData
    {
        /// <summary>
        /// Root TAG for NetsRequest
        /// </summary>
        public const string NetsRequest = "NetsRequest";
        /// <summary>
        /// Differs from NetsRequest only after the Nets prefix, so telling a request from a
        /// response needs a full-string comparison, not a prefix check.
        /// </summary>
        public const string NetsResponse = "NetsResponse";
        public const string MessageHeader = "MessageHeader";
        /// <summary>
        /// The Dfs13 prefix is part of each value, so the text carries Dfs13DisplayText;
        /// DisplayTextId further down is a separate name.
        /// </summary>
        public const string Dfs13DisplayText = "Dfs13DisplayText";
        public const string Dfs13PrintText = "Dfs13PrintText";
        public const string Dfs13SendTld = "Dfs13SendTld";
        public const string Dfs13TldReceived = "Dfs13TldReceived";
        public const string Dfs13SendJson = "Dfs13SendJson";
        public const string Dfs13JsonReceived = "Dfs13JsonReceived";
        public const string Dfs13ResetTimer = "Dfs13ResetTimer";
        public const string Dfs13LocalMode = "Dfs13LocalMode";
        public const string Dfs13LastFinancialResult = "Dfs13LastFinancialResult";
        /// <summary>
        /// Distinct from TerminalReady further down; the strings differ, so one never matches where
        /// the other is expected.
        /// </summary>
        public const string Dfs13TerminalReady = "Dfs13TerminalReady";
        public const string Dfs13BarcodeReader = "Dfs13BarcodeReader";
        public const string Dfs13ActivateBTCompanion = "Dfs13ActivateBTCompanion";
        public const string Text = "Text";
        public const string Source = "Source";
        public const string TextID = "TextID";
        public const string CVM = "CVM";
        public const string ClientID = "ClientID";
        public const string ECRID = "ECRID";
        /// <summary>
        /// Distinct from Dfs13Administration further down, which lacks the Bib part.
        /// </summary>
        public const string Dfs13BibAdministration = "Dfs13BibAdministration";
        public const string OperId = "OperId";
        public const string AdmCode = "AdmCode";
        public const string Amount = "Amount";
        public const string TransactionData = "TransactionData";
        public const string Dfs13BibTransaction = "Dfs13BibTransaction";
        /// <summary>
        /// SrrTld further down is the same text without the Dfs13 prefix and is a separate name.
        /// </summary>
        public const string Dfs13SrrTld = "Dfs13SrrTld";
        /// <summary>
        /// The word Tag appears only in this value; members with a Tag suffix, such as DataTag and
        /// EanTag, leave it out of their text.
        /// </summary>
        public const string Tag = "Tag";
        public const string Dfs13StdRsp = "Dfs13StdRsp";
        public const string Code = "Code";
        public const string Info = "Info";
        public const string Block = "Block";
        /// <summary>
        /// DataTag yields Data, and EanTag below yields the upper-case EAN, so matching must use
        /// these values rather than the member names.
        /// </summary>
        public const string DataTag = "Data";
        public const string Success = "Success";
        public const string TldType = "TldType";
        public const string ArticleTag = "Article";
        public const string EanTag = "EAN";
        public const string MnemonicTag = "Mnemonic";
        public const string ActivationCodeTag = "ActivationCode";
        public const string SerialNumberTag = "SerialNumber";
        public const string ValueTag = "Value";
        public const string Length = "Length";
        public const string Tld = "Tld";
        public const string Json = "Json";
        public const string Dfs13Administration = "Dfs13Administration";
        public const string GuiCommandResponse = "GuiCommandResponse";
        public const string Sub = "Sub";
        public const string Media = "Media";
        public const string Mode = "Mode";
        public const string Line = "Line";
        public const string Cut = "Cut";
        public const string Dfs13TransferAmount = "Dfs13TransferAmount";
        public const string TransactionType = "TransactionType";
        /// <summary>
        /// Amount1, Amount2 and Amount3 are separate names from Amount above, so each slot is
        /// matched on its own digit-suffixed text.
        /// </summary>
        public const string Amount1 = "Amount1";
        public const string Type2 = "Type2";
        public const string Amount2 = "Amount2";
        public const string Type3 = "Type3";
        public const string Amount3 = "Amount3";
        public const string HostData = "HostData";
        public const string ArticleNumber = "ArticleNumber";
        public const string PCC = "PCC";
        public const string AuthorisationCode = "AuthorisationCode";
        public const string OptionalData = "OptionalData";
        public const string XZCounter = "XZCounter";
        public const string Result = "Result";
        public const string ResultData = "ResultData";
        public const string Accumulator = "Accumulator";
        /// <summary>
        /// Differs from IssuerId further down only in the case of the last letter; XML names are
        /// case-sensitive, so the two name different elements.
        /// </summary>
        public const string IssuerID = "IssuerID";
        public const string TruncatedPAN = "TruncatedPAN";
        public const string TimeStamp = "TimeStamp";
        public const string SessionNumber = "SessionNumber";
        public const string StanAuth = "StanAuth";
        public const string SequenceNumber = "SequenceNumber";
        public const string TotalAmount = "TotalAmount";
        public const string RejectionSource = "RejectionSource";
        public const string RejectionReason = "RejectionReason";
        public const string TipAmount = "TipAmount";
        /// <summary>
        /// Likewise differs from TerminalId further down only by case.
        /// </summary>
        public const string TerminalID = "TerminalID";
        /// <summary>
        /// The value is SiteID, not the member name, so text built or read through this member
        /// carries the name SiteID.
        /// </summary>
        public const string AcquirerMerchantID = "SiteID";
        public const string CardIssuerName = "CardIssuerName";
        public const string ResponseCode = "ResponseCode";
        public const string TCC = "TCC";
        public const string AID = "AID";
        public const string TVR = "TVR";
        public const string TSI = "TSI";
        public const string ATC = "ATC";
        public const string AED = "AED";
        public const string IAC = "IAC";
        public const string OrganisationNumber = "OrganisationNumber";
        public const string BankAgent = "BankAgent";
        public const string EncryptedPAN = "EncryptedPAN";
        public const string AccountType = "AccountType";
        public const string Response = "Response";
        public const string ExtendedLocalMode = "ExtendedLocalMode";
        public const string AutoCustomerInfo = "AutoCustomerInfo";
        public const string IndicateEotTransaction = "IndicateEotTransaction";
        public const string TerminalReady = "TerminalReady";
        public const string DisplayTextId = "DisplayTextId";
        public const string EcrCutter = "EcrCutter";
        public const string JoinDisplayText = "JoinDisplayText";
        public const string Dfs13DeviceAttributes = "Dfs13DeviceAttributes";
        public const string NetsData = "NetsData";
        public const string EcrData = "EcrData";
        public const string PrinterWidth = "PrinterWidth";
        public const string DisplayWidth = "DisplayWidth";
        public const string ReceiveBufferSize = "ReceiveBufferSize";
        public const string SrrTld = "SrrTld";
        public const string SurchargeAmount = "SurchargeAmount";
        public const string DuNo = "DuNo";
        /// <summary>
        /// Type is separate from TransactionType, TldType and TransType; each is matched on its
        /// full text.
        /// </summary>
        public const string Type = "Type";
        public const string ItuHandshakeRequest = "ItuHandshakeRequest";
        public const string Dfs13Error = "Dfs13Error";
        public const string ErrorCode = "ErrorCode";
        public const string ErrorString = "ErrorString";
        public const string RejectString = "RejectString";
        public const string RejectCode = "RejectCode";
        public const string Dfs13TransferCardData = "Dfs13TransferCardData";
        /// <summary>
        /// TrackType yields Origin, and the two track members below yield Track2 and Track3 without
        /// the Data suffix.
        /// </summary>
        public const string TrackType = "Origin";
        public const string Track2Data = "Track2";
        public const string Track3Data = "Track3";

        /// <summary>
        /// Kept as the string "-1", not a number, so it equals a client ID only when the text is
        /// exactly -1 under ordinal comparison; " -1" or "-01" would not match.
        /// </summary>
        public const string BroadCastClientId = "-1";

        public const string ControlCommandClientToServer = "ControlCommandClientToServer";
        public const string Command = "Command";
        public const string MethodRejected = "MethodRejected";
        public const string BaxiProperties = "BaxiProperties";
        /// <summary>
        /// SetBaxiProperties and SetWProperties both start with Set, so a prefix test cannot tell
        /// them apart; compare whole values.
        /// </summary>
        public const string SetBaxiProperties = "SetBaxiProperties";
        public const string SetWProperties = "SetWProperties";
        public const string GetRWProperties = "GetRWProperties";
        public const string Dfs13IsBMStatus = "Dfs13IsBMStatus";
        public const string VersionNumber = "VersionNumber";
        /// <summary>
        /// Version and VersionNumber above are separate names, and a prefix test on Version matches
        /// both.
        /// </summary>
        public const string Version = "Version";
        public const string TerminalType = "TerminalType";
        public const string TerminalSwVersion = "TerminalSwVersion";
        public const string MethodRejectInfo = "MethodRejectInfo";
        public const string TerminalDeviceData_TLD = "TerminalDeviceData_TLD";
        public const string MethodRejectCode = "MethodRejectCode";

        // Multi Instance Settings
        public const string LogFilePrefix = "LogFilePrefix";
        /// <summary>
        /// Like the rest of this class, these are only key names and carry no setting value;
        /// Setting holds its values in static fields instead.
        /// </summary>
        public const string LogFilePath = "LogFilePath";
        public const string HostIpAddress = "HostIpAddress";
        public const string VendorInfoExtended = "VendorInfoExtended";
        public const string DeviceString = "DeviceString";
        public const string MultiInstanceConfigFile = "MultiInstanceConfigFile";
        // User Settings
        public const string TraceLevel = "TraceLevel";
        public const string BaudRate = "BaudRate";
        // Extra User Settings
        public const string ComPort = "ComPort";
        /// <summary>
        /// HostPort is a separate key from SocketListenerPort and MsgRouterPort below, each naming
        /// a different port setting.
        /// </summary>
        public const string HostPort = "HostPort";
        public const string CutterSupport = "CutterSupport";
        public const string PowerCycleCheck = "PowerCycleCheck";
        public const string TidSupervision = "TidSupervision";
        public const string AutoGetCustomerInfo = "AutoGetCustomerInfo";
        public const string UseDisplayTextID = "UseDisplayTextID";
        public const string UseExtendedLocalMode = "UseExtendedLocalMode";
        public const string SerialDriver = "SerialDriver";
        public const string MsgRouterOn = "MsgRouterOn";
        public const string MsgRouterIpAddress = "MsgRouterIpAddress";
        public const string MsgRouterPort = "MsgRouterPort";
        public const string UseSplitDisplayText = "UseSplitDisplayText";
        public const string Use2KBuffer = "Use2KBuffer";
        public const string SocketListener = "SocketListener";
        public const string SocketListenerAddress = "SocketListenerAddress";
        public const string SocketListenerPort = "SocketListenerPort";
        public const string LogAutoDeleteDays = "LogAutoDeleteDays";
        public const string AlwaysUseTotalAmountInExtendedLM = "AlwaysUseTotalAmountInExtendedLM";
        public const string UseMultiInstance = "UseMultiInstance";
        public const string BluetoothTunnel = "BluetoothTunnel";
        public const string PreventLoyaltyFromPurchase = "PreventLoyaltyFromPurchase";
        public const string EnableEcrForm = "EnableEcrForm";
        public const string EcrFormLanguage = "EcrFormLanguage";
        public const string PinByPass = "PinByPass";
        public const string UseMultiCurrency = "UseMultiCurrency";
        /// <summary>
        /// Same text as the name of the Setting.DelegateCommunication field, but nothing in either
        /// class ties this key to that field.
        /// </summary>
        public const string DelegateCommunication = "DelegateCommunication";
        public const string EnableStoreBox = "EnableStoreBox";
        public const string StoreBoxAPIHost = "StoreBoxAPIHost";
        public const string StoreBoxAuthToken = "StoreBoxAuthToken";
        public const string LinkControlTimeout = "LinkControlTimeout";
        public const string SplitAcquiring = "SplitAcquiring";
        
        /// <summary>
        /// The value xLiteRs starts lower-case and is shorter than the member name.
        /// </summary>
        public const string XLiteResponse = "xLiteRs";

        public const string EftData = "EftData";
        public const string CustomerReceipt = "CustomerReceipt";
        public const string ControlReceipt = "ControlReceipt";
        public const string Status = "Status";
        public const string Message = "Message";
        /// <summary>
        /// The value uses upper-case EFT, unlike the member name EftTime.
        /// </summary>
        public const string EftTime = "EFTTime";
        public const string CardNumber = "CardNumber";
        public const string UsageIsPayment = "UsageIsPayment";
        /// <summary>
        /// AuthCode and AuthorisationCode above are two different names, as are SequenceNo below
        /// and SequenceNumber above.
        /// </summary>
        public const string AuthCode = "AuthCode";

        public const string EnableCheckPerson = "EnableCheckPerson";
        public const string EnableSignature = "EnableSignature";
        public const string ManisonFileID = "ManisonFileID";

        public const string TransactionResponse = "TransactionResponse";
        public const string TransactionRequest = "TransactionRequest";
        public const string SequenceNo = "SequenceNo";
        /// <summary>
        /// TransType is its own name, separate from TransactionType above.
        /// </summary>
        public const string TransType = "TransType";
        public const string PAN = "PAN";
        public const string ExpiryDate = "ExpiryDate";
        public const string TransToken = "TransToken";
        public const string EntryMode = "EntryMode";
        public const string IssuerId = "IssuerId";
        /// <summary>
        /// RespCode and RespText are separate from ResponseCode above; a lookup for one will not
        /// find the other.
        /// </summary>
        public const string RespCode = "RespCode";
        public const string RespText = "RespText";
        public const string RRN = "RRN";
        public const string OfflineFlag = "OfflineFlag";
        public const string MerchantId = "MerchantId";
        public const string TerminalId = "TerminalId";
        public const string PrintData = "PrintData";

        public const string Id = "Id";
        public const string Name = "Name";
        public const string PosId = "PosId";
        public const string ConnectionType = "ConnectionType";
        public const string KeepAlive = "KeepAlive";
        public const string MultiterminalConfigRequest = "MultiterminalConfigRequest";
        public const string MultiterminalConfigResponse = "MultiterminalConfigResponse";
        /// <summary>
        /// The five terminal operations from here to TestConnectionTerminal are separate command
        /// names next to the config request and response names above.
        /// </summary>
        public const string GetListOfTerminalsFromXmlConfig = "GetListOfTerminalsFromXmlConfig";
        public const string AddNewTerminal = "AddNewTerminal";
        public const string EditTerminal = "EditTerminal";
        public const string RemoveTerminal = "RemoveTerminal";
        public const string TestConnectionTerminal = "TestConnectionTerminal";

        public const string InBankMode = "InBankMode";
        /// <summary>
        /// NotConnected ends with Connected, so a Contains or EndsWith test for Connected also
        /// matches it; compare with equality.
        /// </summary>
        public const string Connected = "Connected";
        public const string NotConnected = "NotConnected";
    }
}
