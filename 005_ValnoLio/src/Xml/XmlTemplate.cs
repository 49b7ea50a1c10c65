/*
 * Holds the fixed text of a message protocol: XML skeletons for request and response messages,
 * each with every field present but empty, paired with XPath strings that select the message body
 * inside that skeleton (or, for the xLite and transaction responses, single fields and
 * attributes). A skeleton can be parsed into an XmlDocument with XmlUtils.XmlFromString, filled or
 * read through SetNodeValue, SetNodeAttribute and GetNodeValue using these paths, and turned back
 * into text with StringFromXml. Each path is relative to the document node, so it only matches a
 * document whose root element is the one it names. Because those setters never create nodes or
 * attributes, the empty elements and empty attributes in the skeletons are what make a field
 * writable.
 */
using System;
using System.Linq;

namespace ValnoLio.Xml
{
    /// <summary>
    /// Only public const members, so nothing needs an instance. C# copies const values into each
    /// calling assembly at compile time, so a change to a template or path here takes effect
    /// elsewhere only once those callers are rebuilt.
    /// </summary>
    public class XmlTemplate
    {
        //Constants for the XPath accessor
        public const string XlsResponseHeader = "NetsResponse/MessageHeader";
        /// <summary>
        /// SelectSingleNode on an XmlDocument evaluates these paths from the document node, so
        /// XlsRequestHeader finds the header only under a NetsRequest root and XlsResponseHeader
        /// only under NetsResponse. On the wrong root the lookup is null, SetNodeAttribute does
        /// nothing and GetNodeValue returns an empty string. The header holds its data in
        /// attributes, set with SetNodeAttribute(doc, XlsRequestHeader, "ECRID", value); that
        /// method only updates attributes already present, which is why every template declares
        /// ECRID, TerminalID and VersionNumber empty.
        /// </summary>
        public const string XlsRequestHeader = "NetsRequest/MessageHeader";

        /// <summary>
        /// Points at the Dfs13LocalMode container, not at one field. SetNodeValue on this path
        /// would replace all of its children with plain text; a single field is reached by
        /// appending its name, e.g. XlsLocalmode + "/TotalAmount".
        /// </summary>
        public const string XlsLocalmode = "NetsResponse/Dfs13LocalMode";
        /// <summary>
        /// The mix of tabs and spaces is insignificant whitespace that XmlDocument drops on load
        /// unless PreserveWhitespace is set, so after parsing, GetNodeValue on an untouched field
        /// returns an empty string.
        /// </summary>
        public const string Localmode = 
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\" /> \r\n" +
            "  <Dfs13LocalMode>\r\n" +
            "  \t<Result/>\r\n" +
            "  \t<ResultData/>\r\n" +
            "    <Accumulator/>\r\n" +
            "    <IssuerID/>\r\n" +
            "    <TruncatedPAN/>\r\n" +
            "    <TimeStamp/>\r\n" +
            "    <CVM/>\r\n" +
            "    <SessionNumber/>\r\n" +
            "    <StanAuth/>\r\n" +
            "    <SequenceNumber/>\r\n" +
            "    <TotalAmount/>\r\n" +
            "    <RejectionSource/>\r\n" +
            "    <RejectionReason/>\r\n" +
            "    <TipAmount/>\r\n" +
            "    <SurchargeAmount/>\r\n" +
            "    <TerminalID/>\r\n" +
            "    <SiteID/>\r\n" +
            "    <CardIssuerName/>\r\n" +
            "    <ResponseCode/>\r\n" +
            "    <TCC/>\r\n" +
            "    <AID/>\r\n" +
            "    <TVR/>\r\n" +
            "    <TSI/>\r\n" +
            "    <ATC/>\r\n" +
            "    <AED/>\r\n" +
            "    <IAC/>\r\n" +
            "  \t<OrganisationNumber/>\r\n" +
            "  \t<BankAgent/>\r\n" +
            "  \t<EncryptedPAN/>\r\n" +
            "  \t<AccountType/>\r\n" +
            "  \t<OptionalData/>\r\n" +
            "  \t<XZCounter/>\r\n" +
            "  </Dfs13LocalMode>\r\n" +
            "</NetsResponse>";

        /// <summary>
        /// Same fields as Localmode under a different container name, but without the trailing
        /// XZCounter, so XlsLocalmode + "/XZCounter" has no counterpart here.
        /// </summary>
        public const string XlsLastFinancialResult = "NetsResponse/Dfs13LastFinancialResult";
        /// <summary>
        /// When the string is parsed with XmlDocument.LoadXml the text is already decoded, so the
        /// declared encoding does not affect parsing; the space after the declaration is whitespace
        /// the parser accepts.
        /// </summary>
        public const string LastFinancialResult =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13LastFinancialResult>\r\n" +
            "  \t<Result/>\r\n" +
            "  \t<ResultData/>\r\n" +
            "    <Accumulator/>\r\n" +
            "    <IssuerID/>\r\n" +
            "    <TruncatedPAN/>\r\n" +
            "    <TimeStamp/>\r\n" +
            "    <CVM/>\r\n" +
            "    <SessionNumber/>\r\n" +
            "    <StanAuth/>\r\n" +
            "    <SequenceNumber/>\r\n" +
            "    <TotalAmount/>\r\n" +
            "    <RejectionSource/>\r\n" +
            "    <RejectionReason/>\r\n" +
            "    <TipAmount/>\r\n" +
            "    <SurchargeAmount/>\r\n" +
            "    <TerminalID/>\r\n" +
            "    <SiteID/>\r\n" +
            "    <CardIssuerName/>\r\n" +
            "    <ResponseCode/>\r\n" +
            "    <TCC/>\r\n" +
            "    <AID/>\r\n" +
            "    <TVR/>\r\n" +
            "    <TSI/>\r\n" +
            "    <ATC/>\r\n" +
            "    <AED/>\r\n" +
            "    <IAC/>\r\n" +
            "  \t<OrganisationNumber/>\r\n" +
            "  \t<BankAgent/>\r\n" +
            "  \t<EncryptedPAN/>\r\n" +
            "  \t<AccountType/>\r\n" +
            "  \t<OptionalData/>\r\n" +
            "  </Dfs13LastFinancialResult>\r\n" +
            "</NetsResponse>";


        /// <summary>
        /// The Open body is an empty element with no attributes. XmlUtils.RemoveAllEmptyElements
        /// removes every element whose InnerXml is empty and that has no attributes, so running it
        /// on this request would strip Open itself and leave only the header.
        /// </summary>
        public const string XlsOpen = "NetsRequest/Open";
        public const string Open =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Open/>\r\n" +
            "</NetsRequest>";

        /// <summary>
        /// Identical to Open apart from the body element name; the path differs only in its last
        /// step.
        /// </summary>
        public const string XlsClose = "NetsRequest/Close";
        public const string Close =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Close/>\r\n" +
            "</NetsRequest>";

        /// <summary>
        /// GetNodeValue returns string.Empty both for a missing node and for an empty one, so
        /// reading ErrorCode from an unfilled template cannot be told apart from reading it from a
        /// document that lacks it.
        /// </summary>
        public const string XlsError = "NetsResponse/Dfs13Error";
        public const string Error =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13Error>\r\n" +
            "    <ErrorCode/>\r\n" +
            "    <ErrorString/>\r\n" +
            "  </Dfs13Error>\r\n" +
            "</NetsResponse>";

        /// <summary>
        /// The deeper indentation of this body, as in DisplayText and IsBMStatus below, is
        /// whitespace only and changes nothing in the parsed document.
        /// </summary>
        public const string XlsStdRsp = "NetsResponse/Dfs13StdRsp";
        public const string StdRsp =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "    <Dfs13StdRsp>\r\n" +
            "      <Response/>\r\n" +
            "    </Dfs13StdRsp>\r\n" +
            "</NetsResponse>";

        /// <summary>
        /// All twelve fields are child elements, each set with SetNodeValue on XlsTransferAmount
        /// plus "/" and the element name. Fields left unset stay as empty elements in the
        /// serialized request unless RemoveAllEmptyElements is applied, which drops them.
        /// </summary>
        public const string XlsTransferAmount = "NetsRequest/Dfs13TransferAmount";
        public const string TransferAmount =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13TransferAmount>\r\n" +
            "    <TransactionType/>\r\n" +
            "    <OperId/>\r\n" +
            "    <Amount1/>\r\n" +
            "    <Amount2/>\r\n" +
            "    <Amount3/>\r\n" +
            "    <Type2/>\r\n" +
            "    <Type3/>\r\n" +
            "    <HostData/>\r\n" +
            "    <ArticleNumber/>\r\n" +
            "    <PCC/>\r\n" +
            "    <AuthorisationCode/>\r\n" +
            "    <OptionalData/>\r\n" +
            "  </Dfs13TransferAmount>\r\n" +
            "</NetsRequest>";

        /// <summary>
        /// Unlike the other templates, the Text child is preset with attributes and content. After
        /// loading, GetNodeValue(doc, XlsDisplayText) returns "DEFAULT TEXT", the container's
        /// InnerText. SetNodeValue on XlsDisplayText itself would replace the whole Text element,
        /// attributes included, with bare text; to keep them, target XlsDisplayText + "/Text".
        /// </summary>
        public const string XlsDisplayText = "NetsResponse/Dfs13DisplayText";
        /// <summary>
        /// Source and TextID already exist on Text, so SetNodeAttribute on the Text element can
        /// overwrite them.
        /// </summary>
        public const string DisplayText =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "    <Dfs13DisplayText>\r\n" +
	        "\t      <Text Source=\"1\" TextID=\"1003\">DEFAULT TEXT</Text>\r\n" +
            "    </Dfs13DisplayText>\r\n" +
            "</NetsResponse>";

        /// <summary>
        /// The element is written "&lt;Text /&gt;"; the space makes no difference to the parser and
        /// the element starts empty like other fields.
        /// </summary>
        public const string XlsIsBMStatus = "NetsResponse/Dfs13IsBMStatus";
        public const string IsBMStatus =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "    <Dfs13IsBMStatus>\r\n" +
	        "\t     <Text />\r\n" +
            "    </Dfs13IsBMStatus>\r\n" +
            "</NetsResponse>";

        /// <summary>
        /// A single Text child; set it through XlsPrintText + "/Text" so the child element is kept
        /// rather than replaced by the container's text.
        /// </summary>
        public const string XlsPrintText = "NetsResponse/Dfs13PrintText";
        public const string PrintText =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13PrintText>\r\n" +
            "     <Text/>\r\n" +
            "  </Dfs13PrintText>\r\n" +
            "</NetsResponse>";
        
        /// <summary>
        /// Three fields; BibAdministration below reuses OperId and AdmCode but has no OptionalData
        /// and a different body name, so its paths do not match this template.
        /// </summary>
        public const string XlsAdministration = "NetsRequest/Dfs13Administration";
        public const string Administration =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13Administration>\r\n" +
            "    <OperId/>\r\n" +
            "    <AdmCode/>\r\n" +
            "    <OptionalData/>\r\n" +
            "  </Dfs13Administration>\r\n" +
            "</NetsRequest>";

        /// <summary>
        /// Track2, Track3 and Origin are child elements filled by name under this path.
        /// </summary>
        public const string XlsTransferCardData = "NetsRequest/Dfs13TransferCardData";
        public const string TransferCardData =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13TransferCardData>\r\n" +
            "    <Track2/>\r\n" +
            "    <Track3/>\r\n" +
            "    <Origin/>\r\n" +
            "  </Dfs13TransferCardData>\r\n" +
            "</NetsRequest>";

        /// <summary>
        /// SendJson and JsonReceived share one Data field but differ in root element, so
        /// XlsSendJson + "/Data" selects nothing in a JsonReceived document. SetNodeValue stores
        /// the string as element text, and the writer escapes characters such as &lt; and &amp; on
        /// serialization.
        /// </summary>
        public const string XlsSendJson = "NetsRequest/Dfs13SendJson";
        public const string SendJson =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13SendJson>\r\n" +
            "    <Data/>\r\n" +
            "  </Dfs13SendJson>\r\n" +
            "</NetsRequest>";

        /// <summary>
        /// GetNodeValue returns InnerText, which concatenates the text of all descendants, so any
        /// markup inside Data comes back as text without its tags.
        /// </summary>
        public const string XlsJsonReceived = "NetsResponse/Dfs13JsonReceived";
        public const string JsonReceived =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13JsonReceived>\r\n" +
            "    <Data/>\r\n" +
            "  </Dfs13JsonReceived>\r\n" +
            "</NetsResponse>";

        /// <summary>
        /// Request counterpart of TldReceived; both carry TldType and Data in the same order.
        /// </summary>
        public const string XlsSendTld = "NetsRequest/Dfs13SendTld";
        public const string SendTld =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13SendTld>\r\n" +
            "     <TldType/>\r\n" +
            "     <Data/>\r\n" +
            "  </Dfs13SendTld>\r\n" +
            "</NetsRequest>";

        /// <summary>
        /// Same two fields as SendTld, under a NetsResponse root.
        /// </summary>
        public const string XlsTldReceived = "NetsResponse/Dfs13TldReceived";
        public const string TldReceived =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13TldReceived>\r\n" +
            "     <TldType/>\r\n" +
            "     <Data/>\r\n" +
            "  </Dfs13TldReceived>\r\n" +
            "</NetsResponse>";

        /// <summary>
        /// The body is empty with no attributes, so the message is known only by the element's
        /// presence: SelectSingleNode with this path returns the node, while GetNodeValue returns
        /// an empty string whether it is there or not.
        /// </summary>
        public const string XlsTerminalReady = "NetsResponse/Dfs13TerminalReady";
        public const string TerminalReady =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13TerminalReady/>\r\n" +
            "</NetsResponse>";
                
        /// <summary>
        /// One Data field, addressed as XlsBarcodeReader + "/Data".
        /// </summary>
        public const string XlsBarcodeReader = "NetsResponse/Dfs13BarcodeReader";
        public const string BarcodeReader =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13BarcodeReader>\r\n" +
            "     <Data/>\r\n" +
            "  </Dfs13BarcodeReader>\r\n" +
            "</NetsResponse>";
        
        /// <summary>
        /// ResultData and Success are child elements, not attributes, so they are read with
        /// GetNodeValue on this path plus the element name.
        /// </summary>
        public const string XlsActivateBTCompanion = "NetsResponse/Dfs13ActivateBTCompanion";
        public const string ActivateBTCompanion =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13ActivateBTCompanion>\r\n" +
            "     <ResultData/>\r\n" +
	        "     <Success/>\r\n" +
            "  </Dfs13ActivateBTCompanion>\r\n" +
            "</NetsResponse>";

        /// <summary>
        /// Amount and TransactionData are the two fields of this request, both child elements.
        /// </summary>
        public const string XlsBibTransaction = "NetsRequest/Dfs13BibTransaction";
        public const string BibTransaction =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13BibTransaction>\r\n" +
            "    <Amount/>\r\n" +
            "    <TransactionData/>\r\n" +
            "  </Dfs13BibTransaction>\r\n" +
            "</NetsRequest>";

        /// <summary>
        /// Carries only OperId and AdmCode, one field fewer than the Administration template above.
        /// </summary>
        public const string XlsBibAdministration = "NetsRequest/Dfs13BibAdministration";
        public const string BibAdministration =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <Dfs13BibAdministration>\r\n" +
            "    <OperId/>\r\n" +
            "    <AdmCode/>\r\n" +
            "  </Dfs13BibAdministration>\r\n" +
            "</NetsRequest>";

  

        /// <summary>
        /// Code and Info are the fields; this body name has no Dfs13 prefix, so a path built with
        /// one finds nothing.
        /// </summary>
        public const string XlsMethodRejected = "NetsResponse/MethodRejected";
        public const string MethodRejected =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <MethodRejected>\r\n" +
            "    <Code/>\r\n" +
            "    <Info/>\r\n" +
            "  </MethodRejected>\r\n" +
            "</NetsResponse>";

        /// <summary>
        /// Request and response both use a BaxiProperties element and differ only in root, so this
        /// path matches the request and XlsBaxiProperties the response. The request body is empty
        /// and attribute-free, so RemoveAllEmptyElements would delete it.
        /// </summary>
        public const string XlsGetBaxiProperties = "NetsRequest/BaxiProperties";
        public const string GetBaxiProperties =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <BaxiProperties/>\r\n" +
            "</NetsRequest>";

        #region Response

        /// <summary>
        /// Each property is its own empty child element. SetNodeValue on XlsBaxiProperties +
        /// "/ComPort", for instance, sets that one property; a name not in this list selects
        /// nothing and the setter ignores it, since it never creates nodes.
        /// </summary>
        public const string XlsBaxiProperties = "NetsResponse/BaxiProperties";
        /// <summary>
        /// XPath matches element names case-sensitively, so names such as TerminalDeviceData_TLD
        /// must be written in paths exactly as here.
        /// </summary>
        public const string BaxiProperties =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <BaxiProperties>\r\n" +
            "    <Version/>\r\n" +
            "    <TerminalType/>\r\n" +
            "    <TerminalID/>\r\n" +
            "    <TerminalSwVersion/>\r\n" +
            "    <MethodRejectInfo/>\r\n" +
            "    <TerminalDeviceData_TLD/>\r\n" +
            "    <MethodRejectCode/>\r\n" +
            "    <LogFilePrefix/>\r\n" +
            "    <LogFilePath/>\r\n" +
            "    <HostIpAddress/>\r\n" +
            "    <VendorInfoExtended/>\r\n" +
            "    <DeviceString/>\r\n" +
            "    <MultiInstanceConfigFile/>\r\n" +
            "    <ClientID/>\r\n" +
            "    <TraceLevel/>\r\n" +
            "    <BaudRate/>\r\n" +
            "    <ComPort/>\r\n" +
            "    <HostPort/>\r\n" +
            "    <IndicateEotTransaction/>\r\n" +
            "    <CutterSupport/>\r\n" +
            "    <PrinterWidth/>\r\n" +
            "    <DisplayWidth/>\r\n" +
            "    <PowerCycleCheck/>\r\n" +
            "    <TidSupervision/>\r\n" +
            "    <AutoGetCustomerInfo/>\r\n" +
            "    <TerminalReady/>\r\n" +
            "    <UseDisplayTextID/>\r\n" +
            "    <UseExtendedLocalMode/>\r\n" +
            "    <SerialDriver/>\r\n" +
            "    <MsgRouterOn/>\r\n" +
            "    <MsgRouterIpAddress/>\r\n" +
            "    <MsgRouterPort/>\r\n" +
            "    <UseSplitDisplayText/>\r\n" +
            "    <Use2KBuffer/>\r\n" +
            "    <SocketListener/>\r\n" +
            "    <SocketListenerAddress/>\r\n" +
            "    <SocketListenerPort/>\r\n" +
            "    <LogAutoDeleteDays/>\r\n" +
            "    <AlwaysUseTotalAmountInExtendedLM/>\r\n" +
            "    <UseMultiInstance/>\r\n" +
            "    <BluetoothTunnel/>\r\n" +
            "    <PreventLoyaltyFromPurchase/>\r\n" +
            "    <EnableEcrForm/>\r\n" +
            "    <EcrFormLanguage/>\r\n" +
            "    <PinByPass/>\r\n" +
            "    <DelegateCommunication/>\r\n" +
            "    <LinkControlTimeout/>\r\n" +
            "    <EnableStoreBox/>\r\n" +
            "    <StoreBoxAPIHost/>\r\n" +
            "    <StoreBoxAuthToken/>\r\n" +
            "    <SplitAcquiring/>\r\n" +
            "   </BaxiProperties>\r\n" +
            "</NetsResponse>";

        #endregion Response

        /// <summary>
        /// Both SetBaxiProperties templates have an empty body element with no children, so any
        /// property elements must be added, for example with XmlUtils.AddNode, whose parent path
        /// has to select a node because the new child is appended to whatever it returns.
        /// </summary>
        public const string XlsSetBaxiProperties = "NetsRequest/SetBaxiProperties";
        public const string SetBaxiProperties =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <SetBaxiProperties/>\r\n" +
            "</NetsRequest>";

        #region SetBaxiPropertiesResponse
        /// <summary>
        /// Matches only the response template, whose root is NetsResponse.
        /// </summary>
        public const string XlsSetBaxiPropertiesResponse = "NetsResponse/SetBaxiProperties";
        public const string SetBaxiPropertiesResponse =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <SetBaxiProperties/>\r\n" +
            "</NetsResponse>";
        #endregion SetBaxiPropertiesResponse

        #region XpRsp
        public const string XlsxLiteSuccess = "xLiteRs/EftData/@Success";
        public const string XlsxLiteStatus = "xLiteRs/EftData/@Status";
        public const string XlsxLiteMessage = "xLiteRs/EftData/@Message";
        public const string XlsxLiteAmount = "xLiteRs/EftData/@Amount";
        public const string XlsxLiteEftTime = "xLiteRs/EftData/@EFTTime";
        public const string XlsxLiteTimeStamp = "xLiteRs/@TimeStamp";
        public const string XlsxLiteCardNumber = "xLiteRs/EftData/@CardNumber";
        public const string XlsxLiteCustomerReceipt = "xLiteRs/EftData/@CustomerReceipt";
        public const string XlsxLiteControlReceipt = "xLiteRs/EftData/@ControlReceipt";
        public const string XlsxLiteUsageIsPayment = "xLiteRs/EftData/@UsageIsPayment";
        public const string XlsxLiteAuthCode = "xLiteRs/EftData/@AuthCode";
        public const string XlsxLiteCVM = "xLiteRs/EftData/@CVM";
        public const string XlsxLiteEnableCheckPerson = "xLiteRs/EftData/@EnableCheckPerson";
        public const string XlsxLiteEnableSignature = "xLiteRs/EftData/@EnableSignature";
        public const string XlsxLiteManisonFileID = "xLiteRs/EftData/@ManisonFileID";
        public const string XlsxLiteTransactionData = "xLiteRs/EftData/@TransactionData";

        /// <summary>
        /// Plain text rather than XPath, despite the Xls prefix. This one uses CRLF line breaks
        /// while XlsxLiteInterruptedIncomingInfo uses bare LF, so the two never compare equal as
        /// exact strings.
        /// </summary>
        public const string XlsxLiteInterrupted = "BAX:\r\n\r\nInterrupted\r\nCommandFailed\r\n";
        /// <summary>
        /// This wording is the last line of XlsxLiteInterruptedIncomingInfo, so a containment test
        /// with it also matches that message.
        /// </summary>
        public const string XlsxLiteProblemReadingInfo = "Problem with reading incoming information";
        public const string XlsxLiteInterruptedIncomingInfo = "BAX:\n\nInterrupted\nProblem with reading incoming information\n";

        /// <summary>
        /// Selects EftData, which holds all its data in attributes and has no content; GetNodeValue
        /// on it returns an empty string, so values are read through the attribute paths above or
        /// written with SetNodeAttribute(doc, XlsxLiteResponse, name, value).
        /// </summary>
        public const string XlsxLiteResponse = "xLiteRs/EftData";

        /// <summary>
        /// Unlike the Nets templates, this one has no MessageHeader and a lower-case utf-8
        /// declaration. Attributes without a path constant, such as EFTId, PosTime, CardValid and
        /// the root's PosSeqNumber, can still be set with SetNodeAttribute because they are
        /// declared here, empty.
        /// </summary>
        public const string xLiteRs =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
            "<xLiteRs TimeStamp=\"\" PosSeqNumber=\"\">\r\n" +
            "  <EftData Success=\"\" Status=\"\" Message=\"\" Amount=\"\" EFTId=\"\" PosTime=\"\" \r\n" +
            "    EFTTime=\"\" CardNumber=\"\" CardValid=\"\" AID_Version=\"\" CardName=\"\" UsageMethod=\"\" UsageMethodName=\"\" \r\n" +
            "    UsageIsPayment=\"\" BranchCode=\"\" AppCrypt=\"\" AuthCode=\"\" CVM=\"\" EnableCheckPerson=\"\" EnableSignature=\"\" \r\n" +
            "    ManisonFileID=\"\"  TransactionData=\"\" CustomerReceipt=\"\" ControlReceipt=\"\" />\r\n"+
            "</xLiteRs>\r\n";

        #endregion XpRsp

        #region KeepAlive
        /// <summary>
        /// Selects KeepAlive under a NetsResponse root, so it matches XmlProtocolKeepAlive but not
        /// KeepAliveRequest, whose root is NetsRequest.
        /// </summary>
        public const string XlsxKeepAlive = "NetsResponse/KeepAlive";
        /// <summary>
        /// The body is empty with no attributes, so only its presence carries meaning.
        /// </summary>
        public const string KeepAliveRequest =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <KeepAlive />\r\n" +
            "</NetsRequest>";

        /// <summary>
        /// Same empty body as the request; detection has to test for the node itself, because
        /// GetNodeValue returns an empty string either way.
        /// </summary>
        public const string XmlProtocolKeepAlive =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <KeepAlive />\r\n" +
            "</NetsResponse>";

        #endregion KeepAlive

        // OPI transaction response
        #region XP4Rsp
        public const string XlsOPIIssuerId = "TransactionResponse/IssuerId";
        /// <summary>
        /// These paths start at TransactionResponse, the root of OPIResponse, which has no
        /// NetsResponse wrapper or MessageHeader; each selects one child element, so GetNodeValue
        /// returns that field's text directly.
        /// </summary>
        public const string XlsOPISequenceNo = "TransactionResponse/SequenceNo";
        public const string XlsOPITransType = "TransactionResponse/TransType";
        public const string XlsOPIPAN = "TransactionResponse/PAN";
        public const string XlsOPIRRN = "TransactionResponse/RRN";
        public const string XlsOPIOfflineFlag = "TransactionResponse/OfflineFlag";
        public const string XlsOPIAuthCode = "TransactionResponse/AuthCode";
        /// <summary>
        /// XlsEntryMode, XlsMerchantId and XlsTerminalID lack the OPI prefix but still point into
        /// TransactionResponse.
        /// </summary>
        public const string XlsEntryMode = "TransactionResponse/EntryMode";
        public const string XlsMerchantId = "TransactionResponse/MerchantId";
        /// <summary>
        /// The path spells TerminalId with a lower-case d to match the element in OPIResponse;
        /// "TerminalID" would select nothing.
        /// </summary>
        public const string XlsTerminalID = "TransactionResponse/TerminalId";
        public const string XlsOPIRespCode = "TransactionResponse/RespCode";
        public const string XlsOPIRespText = "TransactionResponse/RespText";
        public const string XlsOPIPrintData = "TransactionResponse/PrintData";
        public const string XlsOPITransToken = "TransactionResponse/TransToken";
        /// <summary>
        /// Selects the whole response; its InnerText is the concatenated text of every field, not a
        /// single value.
        /// </summary>
        public const string XlsOPITransactionResponse = "TransactionResponse";

        /// <summary>
        /// ExpiryDate, DCCIndicator, BillingAmount and BillingCurrency have no path constant but
        /// can be reached as XlsOPITransactionResponse + "/" + name.
        /// </summary>
        public const string OPIResponse =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<TransactionResponse>\r\n" +
            "  \t<SequenceNo/>\r\n" +
            "  \t<TransType/>\r\n" +
            "    <RespCode/>\r\n" +
            "    <RespText/>\r\n" +
            "    <RRN/>\r\n" +
            "    <OfflineFlag/>\r\n" +
            "    <TransToken/>\r\n" +
            "    <IssuerId/>\r\n" +
            "    <PAN/>\r\n" +
            "    <ExpiryDate/>\r\n" +
            "    <AuthCode/>\r\n" +
            "    <EntryMode/>\r\n" +
            "    <DCCIndicator/>\r\n" +
            "    <BillingAmount/>\r\n" +
            "    <BillingCurrency/>  \r\n" +
            "    <MerchantId/>\r\n" +
            "    <TerminalId/>\r\n" +
            "    <PrintData/>\r\n" +
            "</TransactionResponse>";

        #endregion XP4Rsp


        // Multiterminal
        #region Multiterminal
        public const string XlsMultiterminalConfigRequest = "NetsRequest/MultiterminalConfigRequest";
        #region Get list of terminals from xml configuration
        /// <summary>
        /// Which command a request holds is given by the wrapper's child element, here
        /// GetListOfTerminalsFromXmlConfig, as with AddNewTerminal, EditTerminal, RemoveTerminal
        /// and TestConnectionTerminal below.
        /// </summary>
        public const string XmlGetListOfTerminalsFromXmlConfigRequest =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <MultiterminalConfigRequest>\r\n" +
            "    <GetListOfTerminalsFromXmlConfig />\r\n" +
            "  </MultiterminalConfigRequest>\r\n" +
            "</NetsRequest>";

        /// <summary>
        /// This response wrapper is shared by the terminal list and connection test responses.
        /// </summary>
        public const string XlsMultiterminalConfigResponse = "NetsResponse/MultiterminalConfigResponse";
        /// <summary>
        /// The list element holds only whitespace, dropped on load, so it parses as empty. Entries
        /// can be added with XmlUtils.AddNode on this path plus "/GetListOfTerminalsFromXmlConfig";
        /// the import is deep, so attributes and children come along. Left empty,
        /// RemoveAllEmptyElements would remove it.
        /// </summary>
        public const string XmlGetListOfTerminalsFromXmlConfigResponse =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <MultiterminalConfigResponse>\r\n" +
            "    <GetListOfTerminalsFromXmlConfig>\r\n" +
            "    </GetListOfTerminalsFromXmlConfig>\r\n" +
            "  </MultiterminalConfigResponse>\r\n" +
            "</NetsResponse>";
        #endregion Get list of terminals from xml configuration

        #region Add new terminal
        /// <summary>
        /// The path ends at the element and every value is an attribute, so values go in with
        /// SetNodeAttribute(doc, XlsMultiterminalConfigAddNewTerminal, "Name", value).
        /// </summary>
        public const string XlsMultiterminalConfigAddNewTerminal = "NetsRequest/MultiterminalConfigRequest/AddNewTerminal";
        /// <summary>
        /// All eight attributes are declared empty because SetNodeAttribute only updates attributes
        /// that already exist; one left out here could not be set.
        /// </summary>
        public const string XmlMultiterminalAddNewTerminal =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <MultiterminalConfigRequest>\r\n" +
            "    <AddNewTerminal Id=\"\" Name=\"\" PosId=\"\" ConnectionType=\"\" SocketListener=\"\" SocketListenerPort=\"\" ComPort=\"\" BaudRate=\"\" /> \r\n" +
            "  </MultiterminalConfigRequest>\r\n" +
            "</NetsRequest>";
        #endregion Add new terminal

        #region Edit terminal
        /// <summary>
        /// Same eight attributes as AddNewTerminal under a different element name.
        /// </summary>
        public const string XlsMultiterminalConfigEditTerminal = "NetsRequest/MultiterminalConfigRequest/EditTerminal";
        public const string XmlMultiterminalEditTerminal =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <MultiterminalConfigRequest>\r\n" +
            "    <EditTerminal Id=\"\" Name=\"\" PosId=\"\" ConnectionType=\"\" SocketListener=\"\" SocketListenerPort=\"\" ComPort=\"\" BaudRate=\"\" /> \r\n" +
            "  </MultiterminalConfigRequest>\r\n" +
            "</NetsRequest>";
        #endregion Edit terminal

        #region Remove terminal
        /// <summary>
        /// RemoveTerminal declares only Id, Name, PosId and ConnectionType, so setting
        /// SocketListener, ports or BaudRate on it has no effect.
        /// </summary>
        public const string XlsMultiterminalConfigRemoveTerminal = "NetsRequest/MultiterminalConfigRequest/RemoveTerminal";
        public const string XmlMultiterminalRemoveTerminal =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <MultiterminalConfigRequest>\r\n" +
            "    <RemoveTerminal Id=\"\" Name=\"\" PosId=\"\" ConnectionType=\"\" /> \r\n" +
            "  </MultiterminalConfigRequest>\r\n" +
            "</NetsRequest>";
        #endregion Remove terminal

        #region Test connection terminal
        // Test connection terminal TCT
        public const string XlsMultiterminalConfigTestConnectionTerminalRequest = "NetsRequest/MultiterminalConfigRequest/TestConnectionTerminal";
        /// <summary>
        /// The request and response paths differ in root and wrapper name, so each matches only its
        /// own template.
        /// </summary>
        public const string XlsMultiterminalConfigTestConnectionTerminalResponse = "NetsResponse/MultiterminalConfigResponse/TestConnectionTerminal";
        /// <summary>
        /// The request carries only the terminal Id.
        /// </summary>
        public const string XmlMultiterminalTestConnectionTerminalRequest =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsRequest>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <MultiterminalConfigRequest>\r\n" +
            "    <TestConnectionTerminal Id=\"\" /> \r\n" +
            "  </MultiterminalConfigRequest>\r\n" +
            "</NetsRequest>";

        public const string XmlMultiterminalTestConnectionTerminalResponse =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
            "<NetsResponse>\r\n" +
            "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
            "  <MultiterminalConfigResponse>\r\n" +
            "    <TestConnectionTerminal Id=\"\" Status=\"\" /> \r\n" +
            "  </MultiterminalConfigResponse>\r\n" +
            "</NetsResponse>";
        #endregion Test connection terminal
        #endregion Multiterminal
    }
}
