/*
 * Converts XML requests from a client into calls on a BaxiCtrl terminal control, and converts the
 * control's events back into XML responses. SendDown caches the request header's ECRID and
 * VersionNumber, then hands the request to the Handle method for the first child element it
 * recognises; that method fills an args object from XPath lookups and calls the control. A result
 * other than 1 produces a MethodRejected response. Each control event fills a NetsResponse
 * template, has its header stamped by UpdateHeader from the cached values, is queued with
 * SendUpQueue and is flushed. The bBroadcast flag links a received TLD with the next local-mode
 * event.
 */
using System;
using System.Xml;
using BBS.BAXI;
using ValnoLio.Log;
using ValnoLio.Xml;
using PrineTix;
using System.Reflection;
using ValnoLio.Miscellaneous;
using System.Threading;

namespace PrineTix.Conversion
{
    class ConversionLayer : ValnoLio.Miscellaneous.LayerQueue
    {
        /// <summary>
        /// The single control instance, created in the constructor; each request handler calls into
        /// it and each event handler below is subscribed to it.
        /// </summary>
        private BaxiCtrl baxi;
        /// <summary>
        /// Receives each outgoing document, together with its broadcast flag, through the SendUp
        /// override.
        /// </summary>
        private MessageConverter owner;
        /// <summary>
        /// Set by HandleTLDReceivedEvent when received TLD data holds the reboot tag. Read and
        /// cleared by HandleLocalModeEvent, which then sends a broadcast properties response.
        /// </summary>
        private bool bBroadcast = false;
        /// <summary>
        /// Last ECRID attribute seen in a request header. It stays "" until a request carries one,
        /// and a later request without the attribute keeps the earlier value. UpdateHeader uses it
        /// whenever no explicit ECRID is passed.
        /// </summary>
        private string ecrId = "";
        /// <summary>
        /// Last VersionNumber attribute seen in a request header, kept the same way as ecrId.
        /// UpdateHeader writes it into each response header. HandleStdRspEvent sends nothing while
        /// it is non-empty.
        /// </summary>
        private string versionNumber = "";
        /// <summary>
        /// Holds the bank-mode flag from the most recent bank-mode status event.
        /// </summary>
        private bool _isBMStatus = false;

        /// <summary>
        /// Tag bytes that HandleTLDReceivedEvent looks for in incoming TLD data; a match sets
        /// bBroadcast.
        /// </summary>
        private static byte[] TLD_TAG_TERMINAL_REBOOT = new byte[] { 49, 48, 49, 54 };

        /// <summary>
        /// The control is constructed and its events are subscribed here, once per layer. Every
        /// subscribed handler converts its event into a response and flushes the queue itself.
        /// </summary>
        public ConversionLayer(MessageConverter owner)
        {
            this.owner = owner;

            baxi = new BaxiCtrl();

            // Change default directory so that OCX will get activated when DLL is being built from 32bit Delphi Software
            System.IO.Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            // Register events
            baxi.OnDisplayText += new DisplayTextEventHandler(Baxi_OnDisplayText);
            // Each Baxi_On* wrapper delegates to a Handle*Event builder and then calls FlushQueue,
            // so an event's response leaves without waiting for the next request.
            baxi.OnError += new BaxiErrorEventHandler(Baxi_OnError);
            baxi.OnLocalMode += new LocalModeEventHandler(Baxi_OnLocalMode);
            baxi.OnLastFinancialResult += new LastFinancialResultEventHandler(Baxi_OnLastFinancialResult);
            baxi.OnPrintText += new PrintTextEventHandler(Baxi_OnPrintText);
            baxi.OnStdRsp += new StdRspReceivedHandler(Baxi_OnStdRsp);
            baxi.OnTerminalReady += new TerminalReadyEventHandler(Baxi_OnTerminalReady);
            baxi.OnTLDReceived += new TLDReceivedHandler(Baxi_OnTLDReceived);
            baxi.OnJsonReceived += new JsonReceivedHandler(Baxi_OnJsonReceived);
            baxi.OnBarcodeReader += new BarcodeReaderEventHandler(Baxi_OnBarcodeReceived);
            baxi.OnActivateBTCompanion += new ActivateBTCompanionEventHandler(Baxi_OnActivateBTCompanion);
            baxi.OnBankModeTransactionStatus += new BankModeTransactionStatusEventHandler(Baxi_OnBankModeTransactionStatus);
        }

        #region Event handling
        /// <summary>
        /// Copies the header's ECRID attribute into ecrId. SendDown calls this only after
        /// confirming MessageHeader exists, so node is not null there. A missing attribute leaves
        /// the cached value unchanged.
        /// </summary>
        private void CacheEcrId(XmlDocument xml)
        {
            XmlNode node = XPathUtil.XmlXpathNodeGet(xml, "NetsRequest/MessageHeader");
            XmlAttribute attr = node.Attributes["ECRID"];

            if (attr != null)
                ecrId = attr.Value;
        }

        /// <summary>
        /// Same pattern as CacheEcrId for VersionNumber: a missing attribute keeps the previous
        /// value. As a result, a version sent once persists into the headers of all later
        /// responses.
        /// </summary>
        private void CacheVersionNumber(XmlDocument xml)
        {
            XmlNode node = XPathUtil.XmlXpathNodeGet(xml, "NetsRequest/MessageHeader");
            XmlAttribute attr = node.Attributes["VersionNumber"];

            if (attr != null)
                versionNumber = attr.Value;
        }

        // client sends to agent
        protected override void SendDown(XmlDocument xml)
        {
            // Logs the incoming request pretty-printed, before any handling, so a request that
            // later throws is still recorded.
            Logger.Msg("\n" + XmlUtils.PrettyXml(XmlUtils.StringFromXml(xml)));

            // The caches are updated before dispatch, so responses queued while the request is
            // handled already carry this request's ECRID and version.
            if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/MessageHeader"))
            {
                CacheEcrId(xml);
                CacheVersionNumber(xml);
            }

            // Only the first matching element is handled, in the order written here. A request
            // with none of these elements causes nothing but the flush that follows the chain.
            if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/Open"))
            {
                // Open reads TerminalID and ECRID straight from this request rather than from the
                // cache, because HandleOpen needs the ECRID to choose a log prefix.
                string terminalId = XmlUtils.GetNodeValue(xml, "/NetsRequest/MessageHeader/@TerminalID");
                string ecrID = XmlUtils.GetNodeValue(xml, "/NetsRequest/MessageHeader/@ECRID");
                HandleOpen(terminalId, ecrID);
            }
            else if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/Close"))
                HandleClose();
            else if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/Dfs13TransferAmount"))
                HandleTransferAmount(xml);
            else if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/Dfs13Administration"))
                HandleAdministration(xml);
            else if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/Dfs13SendTld"))
                HandleSendTld(xml);
            else if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/Dfs13SendJson"))
                HandleSendJson(xml);
            else if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/Dfs13TransferCardData"))
                HandleTransferCardData(xml);
            else if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/Dfs13BibTransaction"))
                HandleBibTransaction(xml);
            else if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/Dfs13BibAdministration"))
                HandleBibAdministration(xml);
            else if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/BaxiProperties"))
                HandleGetBaxiProperties();
            else if (XPathUtil.XmlXpathMatch(xml, "NetsRequest/SetBaxiProperties"))
                HandleSetBaxiProperties(xml);

            // flush the queue now we are done
            base.FlushQueue();
        }

        // agent sends to client
        protected override void SendUp(XmlDocument xml, bool broadcast = false)
        {
            // Logs each outgoing document in the same pretty-printed form used for requests.
            Logger.Msg("\n" + XmlUtils.PrettyXml(XmlUtils.StringFromXml(xml)));
            // The broadcast flag is passed through untouched; only HandleGetBaxiProperties, called
            // from HandleLocalModeEvent, sets it to true here.
            owner.Output(xml, broadcast);

            // flush the queue now we are done
            base.FlushQueue();
        }
        #endregion

        #region Public methods

        // this is for errors that are thrown by our software
        public void RaiseError(int code, string message, string ecrid = "", string terminalId = "")
        {
            // Reports errors raised by this layer, using the same Dfs13Error shape as control
            // errors in HandleErrorEvent. Empty ecrid or terminalId fall back in UpdateHeader; for
            // example, RaiseError(5, "x") with cached ecrId "E1" produces ECRID="E1" and
            // TerminalID set to baxi.TerminalID.
            string xpath = @"NetsResponse/Dfs13Error/";

            XmlDocument xml = XmlUtils.XmlFromString(
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                "<NetsResponse>\r\n" +
                "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                "  <Dfs13Error>\r\n" +
                "    <ErrorCode/>\r\n" +
                "    <ErrorString/>\r\n" +
                "  </Dfs13Error>\r\n" +
                "</NetsResponse>"
            );

            // The code is written as decimal text, so -3 becomes "-3".
            XmlUtils.SetNodeValue(xml, xpath + @"ErrorCode", Convert.ToString(code));
            XmlUtils.SetNodeValue(xml, xpath + @"ErrorString", message);

            // Queued with an explicit header override and flushed at once, because this method is
            // public and may be called outside SendDown.
            SendUpQueue(UpdateHeader(xml, ecrid, terminalId));

            // flush the queue now we are done
            base.FlushQueue();
        }
        #endregion

        #region Private methods

        #region Downstream helpers
        /// <summary>
        /// The control returns 1 for success; any other result builds a MethodRejected response.
        /// The response carries the control's reject code and text, read right after the failing
        /// call. A result of 1 produces no response at all.
        /// </summary>
        private void CheckMethodRejected(int result, string terminalId = "")
        {
            // Logs every result, success or not, as "Result: n = Success/Fail".
            Logger.Msg("Result: " + result + " = " + (result == 1 ? "Success" : "Fail"));
            if (result != 1)
            {            
                // Base path for the two child elements filled below.
                string xpath = @"NetsResponse/MethodRejected/";

                XmlDocument xml = XmlUtils.XmlFromString(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                    "<NetsResponse>\r\n" +
                    "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                    "  <MethodRejected>\r\n" +
                    "    <Code/>\r\n" +
                    "    <Info/>\r\n" +
                    "  </MethodRejected>\r\n" +
                    "</NetsResponse>"
                );

                // MethodRejectCode and MethodRejectInfo are read from the control after the call
                // returned, so they describe the rejection that has just happened.
                XmlUtils.SetNodeValue(xml, xpath + @"Code", baxi.MethodRejectCode.ToString());
                XmlUtils.SetNodeValue(xml, xpath + @"Info", baxi.MethodRejectInfo);

                // ECRID is left empty so the cached ecrId is used, while terminalId is passed when
                // the caller has it. The flush is immediate, like RaiseError.
                SendUpQueue(UpdateHeader(xml, "", terminalId));
                base.FlushQueue();
            }
        }
        #endregion

        #region Receiving Request from client
        /// <summary>
        /// Assigns TerminalID before Open, so the value from the request header is in place when
        /// the connection is opened.
        /// </summary>
        private void HandleOpen(string terminalId, string ecrID)
        {
            baxi.TerminalID = terminalId;
            // Only one fixed ECRID value is copied into LogFilePrefix. HandleSetBaxiProperties
            // later checks for that same prefix value to decide whether to skip its reconnect and
            // response.
            if (ecrID == "RenneVo") baxi.LogFilePrefix = ecrID;
            int result = baxi.Open();
            // Cleared after Open whatever Open returned. This lets HandleSetBaxiProperties
            // reconnect after later property changes.
            baxi.ConnectionManuallyClosed = false;
            Logger.Msg("********************************************************************************");
            Logger.Msg("Open");
            Logger.Msg("********************************************************************************");
            // No terminal id is passed, so a rejection header falls back to baxi.TerminalID, which
            // was set just above.
            CheckMethodRejected(result);
        }

        /// <summary>
        /// Close's return value is not checked, so a failed close produces no MethodRejected
        /// response.
        /// </summary>
        private void HandleClose()
        {
            baxi.Close();
            // Marks the close as requested by the client, which stops HandleSetBaxiProperties from
            // reopening the connection.
            baxi.ConnectionManuallyClosed = true;
            Logger.Msg("********************************************************************************");
            Logger.Msg("Close");
            Logger.Msg("********************************************************************************");
        }

        /// <summary>
        /// Maps the Dfs13TransferAmount element onto TransferAmountArgs. Numeric fields go through
        /// Convert.ToInt32, so "1250" becomes 1250, while text such as "12.50" throws
        /// FormatException before the control is called.
        /// </summary>
        private void HandleTransferAmount(XmlDocument xml)
        {
            string xpath = @"NetsRequest/Dfs13TransferAmount/";

            TransferAmountArgs args = new TransferAmountArgs();
            args.OperID = XmlUtils.GetNodeValue(xml, xpath + @"OperId");
            // The XML element TransactionType feeds Type1, while the second and third pairs keep
            // the names Type2/Amount2 and Type3/Amount3.
            args.Type1 = Convert.ToInt32(XmlUtils.GetNodeValue(xml, xpath + @"TransactionType"));
            args.Amount1 = Convert.ToInt32(XmlUtils.GetNodeValue(xml, xpath + @"Amount1"));
            args.Type2 = Convert.ToInt32(XmlUtils.GetNodeValue(xml, xpath + @"Type2"));
            args.Amount2 = Convert.ToInt32(XmlUtils.GetNodeValue(xml, xpath + @"Amount2"));
            args.Type3 = Convert.ToInt32(XmlUtils.GetNodeValue(xml, xpath + @"Type3"));
            args.Amount3 = Convert.ToInt32(XmlUtils.GetNodeValue(xml, xpath + @"Amount3"));
            args.HostData = XmlUtils.GetNodeValue(xml, xpath + @"HostData");
            // Several element names differ from the argument names: ArticleNumber goes to
            // ArticleDetails, PCC to PaymentConditionCode, and AuthorisationCode to AuthCode.
            args.ArticleDetails = XmlUtils.GetNodeValue(xml, xpath + @"ArticleNumber");
            args.PaymentConditionCode = XmlUtils.GetNodeValue(xml, xpath + @"PCC");
            args.AuthCode = XmlUtils.GetNodeValue(xml, xpath + @"AuthorisationCode");
            args.OptionalData = XmlUtils.GetNodeValue(xml, xpath + @"OptionalData");

            int result = baxi.TransferAmount(args);

            // The request's own TerminalID is passed on, so a rejected transfer is answered with
            // the terminal named in the request.
            string terminalId = XmlUtils.GetNodeValue(xml, "/NetsRequest/MessageHeader/@TerminalID");

            CheckMethodRejected(result, terminalId);
        }

        /// <summary>
        /// Maps Dfs13Administration onto AdministrationArgs. AdmCode must be integer text, or
        /// Convert.ToInt32 throws.
        /// </summary>
        private void HandleAdministration(XmlDocument xml)
        {
            string xpath = @"NetsRequest/Dfs13Administration/";

            AdministrationArgs args = new AdministrationArgs();
            args.OperID = XmlUtils.GetNodeValue(xml, xpath + @"OperId");
            args.AdmCode = Convert.ToInt32(XmlUtils.GetNodeValue(xml, xpath + @"AdmCode"));
            args.OptionalData = XmlUtils.GetNodeValue(xml, xpath + @"OptionalData");

            int result = baxi.Administration(args);

            // Logged after the call returns, so the line appears after any events the call raised
            // during its run.
            Logger.Msg("args: AdmCode: '" + args.AdmCode + "' OperID: '" + args.OperID + "' OptionalData: '" + args.OptionalData + "'");
            CheckMethodRejected(result);
        }

        /// <summary>
        /// Forwards a TLD block. The Data text is turned back into raw bytes in two steps,
        /// StringToSeparators and then StringToBytes. This is the reverse order of the conversions
        /// HandleTLDReceivedEvent applies to incoming TLD data.
        /// </summary>
        private void HandleSendTld(XmlDocument xml)
        {
            string xpath = @"NetsRequest/Dfs13SendTld/";

            SendTldArgs args = new SendTldArgs();
            string tldType = XmlUtils.GetNodeValue(xml, xpath + @"TldType");
            string strData = XmlUtils.GetNodeValue(xml, xpath + @"Data");

            args.TldField = Misc.StringToBytes(Misc.StringToSeparators(strData));

            // The TldType text is passed through unchanged.
            args.TldType = tldType;

            int result = baxi.SendTLD(args);

            CheckMethodRejected(result);
        }

        /// <summary>
        /// Passes the Data element's text to the control as the JSON payload, without parsing or
        /// checking it.
        /// </summary>
        private void HandleSendJson(XmlDocument xml)
        {
            string xpath = @"NetsRequest/Dfs13SendJson/";

            SendJsonArgs args = new SendJsonArgs();          
            args.JsonData = XmlUtils.GetNodeValue(xml, xpath + @"Data");
     
            int result = baxi.SendJson(args);

            CheckMethodRejected(result);
        }

        /// <summary>
        /// The Origin element becomes the integer TrackType, and Track2 becomes TrackData.
        /// </summary>
        private void HandleTransferCardData(XmlDocument xml)
        {
            string xpath = @"NetsRequest/Dfs13TransferCardData/";

            TransferCardDataArgs args = new TransferCardDataArgs();

            args.TrackType = Convert.ToInt32(XmlUtils.GetNodeValue(xml, xpath + @"Origin"));
            args.TrackData = XmlUtils.GetNodeValue(xml, xpath + @"Track2");

            int result = baxi.TransferCardData(args);

            CheckMethodRejected(result);
        }

        /// <summary>
        /// The Amount element must be integer text; TransactionData is passed on as text.
        /// </summary>
        private void HandleBibTransaction(XmlDocument xml)
        {
            string xpath = @"NetsRequest/Dfs13BibTransaction/";
            
            BiBTransactionArgs args = new BiBTransactionArgs();

            args.Amount = Convert.ToInt32(XmlUtils.GetNodeValue(xml, xpath + @"Amount"));
            args.TransactionData = XmlUtils.GetNodeValue(xml, xpath + @"TransactionData");

            int result = baxi.BiBTransaction(args);

            CheckMethodRejected(result);
        }

        /// <summary>
        /// Same pattern as HandleAdministration, using BiBAdministrationArgs. AdmCode is parsed as
        /// an integer and OperId is read from the OperId element.
        /// </summary>
        private void HandleBibAdministration(XmlDocument xml)
        {
            string xpath = @"NetsRequest/Dfs13BibAdministration/";

            BiBAdministrationArgs args = new BiBAdministrationArgs();

            args.AdmCode = Convert.ToInt32(XmlUtils.GetNodeValue(xml, xpath + @"AdmCode"));
            args.OperId = XmlUtils.GetNodeValue(xml, xpath + @"OperId");

            int result = baxi.BiBAdministration(args);

            CheckMethodRejected(result);
        }

        /// <summary>
        /// Reports the control's current settings in a BaxiProperties response. It does not flush.
        /// On a client request, SendDown's flush sends it; after a reboot TLD, the local-mode event
        /// wrapper does. The broadcast argument is true only on that second path.
        /// </summary>
        private void HandleGetBaxiProperties(bool broadcast=false)
        {
            string xpath = @"NetsResponse/BaxiProperties/";
      
            XmlDocument xml = XmlUtils.XmlFromString(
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
                "    <UseMultiCurrency/>\r\n" +
                "    <DelegateCommunication/>\r\n" +
                "    <LinkControlTimeout/>\r\n" +
                "    <EnableStoreBox/>\r\n" +
                "    <StoreBoxAPIHost/>\r\n" +
                "    <StoreBoxAuthToken/>\r\n" +
                "    <SplitAcquiring/>\r\n" +
                "   </BaxiProperties>\r\n" +
                "</NetsResponse>"
            );
    
            // Each element is filled from the control property of the same name, mostly via
            // ToString, so the text form is whatever that property's type produces.
            XmlUtils.SetNodeValue(xml, xpath + @"AlwaysUseTotalAmountInExtendedLM", baxi.AlwaysUseTotalAmountInExtendedLM.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"AutoGetCustomerInfo", baxi.AutoGetCustomerInfo.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"BaudRate", baxi.BaudRate.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"BluetoothTunnel", baxi.BluetoothTunnel.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"ClientID", baxi.ClientID);
            XmlUtils.SetNodeValue(xml, xpath + @"ComPort", baxi.ComPort.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"CutterSupport", baxi.CutterSupport.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"DeviceString", baxi.DeviceString);
            XmlUtils.SetNodeValue(xml, xpath + @"DisplayWidth", baxi.DisplayWidth.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"HostIpAddress", baxi.HostIpAddress);
            XmlUtils.SetNodeValue(xml, xpath + @"HostPort", baxi.HostPort.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"IndicateEotTransaction", baxi.IndicateEotTransaction.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"LogAutoDeleteDays", baxi.LogAutoDeleteDays.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"LogFilePath", baxi.LogFilePath);
            XmlUtils.SetNodeValue(xml, xpath + @"LogFilePrefix", baxi.LogFilePrefix);
            XmlUtils.SetNodeValue(xml, xpath + @"MethodRejectCode", baxi.MethodRejectCode.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"MethodRejectInfo", baxi.MethodRejectInfo);
            XmlUtils.SetNodeValue(xml, xpath + @"MsgRouterIpAddress", baxi.MsgRouterIpAddress);
            XmlUtils.SetNodeValue(xml, xpath + @"MsgRouterOn", baxi.MsgRouterOn.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"MsgRouterPort", baxi.MsgRouterPort.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"MultiInstanceConfigFile", baxi.MultiInstanceConfigFile);
            XmlUtils.SetNodeValue(xml, xpath + @"PowerCycleCheck", baxi.PowerCycleCheck.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"PrinterWidth", baxi.PrinterWidth.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"SerialDriver", baxi.SerialDriver);
            XmlUtils.SetNodeValue(xml, xpath + @"SocketListener", baxi.SocketListener.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"SocketListenerAddress", baxi.SocketListenerAddress);
            XmlUtils.SetNodeValue(xml, xpath + @"SocketListenerPort", baxi.SocketListenerPort.ToString());
            // Raw TLD bytes go through the same BytesToString and SeparatorsToString conversion
            // used for received TLD events.
            XmlUtils.SetNodeValue(xml, xpath + @"TerminalDeviceData_TLD", Misc.SeparatorsToString(Misc.BytesToString(baxi.TerminalDeviceData_TLD)));
            XmlUtils.SetNodeValue(xml, xpath + @"TerminalID", baxi.TerminalID);
            XmlUtils.SetNodeValue(xml, xpath + @"TerminalReady", baxi.TerminalReady.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"TerminalSwVersion", baxi.TerminalSwVersion);
            // Unlike its neighbours, the TerminalType element is filled from the property named
            // TermType.
            XmlUtils.SetNodeValue(xml, xpath + @"TerminalType", baxi.TermType);
            XmlUtils.SetNodeValue(xml, xpath + @"TidSupervision", baxi.TidSupervision.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"TraceLevel", baxi.TraceLevel.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"Use2KBuffer", baxi.Use2KBuffer.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"UseDisplayTextID", baxi.UseDisplayTextID.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"UseExtendedLocalMode", baxi.UseExtendedLocalMode.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"UseMultiInstance", baxi.UseMultiInstance.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"UseSplitDisplayText", baxi.UseSplitDisplayText.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"VendorInfoExtended", baxi.VendorInfoExtended);
            // Version is already a string, so it only goes through SeparatorsToString.
            XmlUtils.SetNodeValue(xml, xpath + @"Version", Misc.SeparatorsToString(baxi.Version));
            XmlUtils.SetNodeValue(xml, xpath + @"PreventLoyaltyFromPurchase", baxi.PreventLoyaltyFromPurchase.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"EnableEcrForm", baxi.EnableEcrForm.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"EcrFormLanguage", baxi.EcrFormLanguage);
            XmlUtils.SetNodeValue(xml, xpath + @"PinByPass", baxi.PinByPass.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"UseMultiCurrency", baxi.UseMultiCurrency.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"DelegateCommunication", baxi.DelegateCommunication.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"EnableStoreBox", baxi.EnableStoreBox.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"StoreBoxAPIHost", baxi.StoreBoxAPIHost.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"StoreBoxAuthToken", baxi.StoreBoxAuthToken.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"LinkControlTimeout", baxi.LinkControlTimeout.ToString());
            XmlUtils.SetNodeValue(xml, xpath + @"SplitAcquiring", baxi.SplitAcquiring.ToString());

            Logger.Debug("Sending up");
            // Header filled from baxi.TerminalID and the cached values; the broadcast flag goes
            // with the document into the queue.
            SendUpQueue(UpdateHeader(xml), broadcast);
        }

        /// <summary>
        /// Applies client-supplied settings by reflection. Each child element of SetBaxiProperties
        /// names a public property of the control, matched case-sensitively; for example,
        /// &lt;HostPort&gt;9670&lt;/HostPort&gt; sets HostPort to 9670. Only int and string
        /// properties are assigned. int.Parse throws on non-numeric text, which ends the loop
        /// without a response.
        /// </summary>
        private void HandleSetBaxiProperties(XmlDocument xml)
        {
            string xpath = @"NetsRequest/SetBaxiProperties";

            bool bLogPrefix = false; 
            // Non-element children such as comments have names like "#comment", which match no
            // property, so the continue below skips them.
            XmlNodeList propertyNodes = XPathUtil.XmlXpathNodeGet(xml, xpath).ChildNodes;
            foreach (XmlNode node in propertyNodes)
            {
                string name = node.Name;
                string value = node.InnerText;

                // A name that is no property of the terminal is passed over.
                PropertyInfo prop = baxi.GetType().GetProperty(name);
                if (prop == null)
                    continue;
                // The old value is read before assignment, for the change log and for the prefix
                // check below.
                string oldValue = Convert.ToString(prop.GetValue(baxi, null));

                // A property of any type other than int or string is left unchanged, so its log
                // line shows the same old and new value.
                if (prop.PropertyType == typeof(int))
                    prop.SetValue(baxi, int.Parse(value), null);
                else if (prop.PropertyType == typeof(string))
                    prop.SetValue(baxi, value, null);                

                // The StoreBoxAuthToken value is masked as *** in both halves of the log line.
                bool isSecret = prop.Name.Equals("StoreBoxAuthToken");
                Logger.Msg("Baxi." + prop.Name + " changed from " + (isSecret ? "***" : oldValue) + " to " + (isSecret ? "***" : prop.GetValue(baxi, null)));

                // Checks the value the prefix held before this request, the one HandleOpen may
                // have set. For example, if the prefix held that value and the request sets it to
                // "X", the property still changes, but the reconnect and the response below are
                // skipped for the whole request.
                if (oldValue.Equals("RenneVo") && prop.Name.Equals("LogFilePrefix"))
                {
                    bLogPrefix = true;
                }
            }

            // Runs once after all properties are applied, so several changes in one request cause
            // a single reconnect.
            if (!bLogPrefix)
            {
                // Tells the control that its settings came from the client.
                baxi.BaxiPropertiesManuallySet = true;

                // Only reset when connection isn't manually closed
                if (!baxi.ConnectionManuallyClosed)
                {
                    // With DelegateCommunication set to 1, DoCloseConnection is turned off for the
                    // Close/Open pair and set back to true afterwards. The results of Close and
                    // Open are not checked.
                    if (baxi.DelegateCommunication == 1)
                    {
                        baxi.DoCloseConnection = false;
                    }
                    baxi.Close();
                    baxi.Open();
                    baxi.DoCloseConnection = true;
                }

                // TerminalID for the reply comes from the request header, not from the property
                // values just applied.
                string terminalId = XmlUtils.GetNodeValue(xml, "/NetsRequest/MessageHeader/@TerminalID");

                XmlDocument responseXml = XmlUtils.XmlFromString(
              "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
              "<NetsResponse>\r\n" +
              "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
              "  <SetBaxiProperties/>\r\n" +
              "</NetsResponse>"
                );

                // Set after the reopen, so a TerminalID child element in this request is
                // overridden by the header value for later calls. The reopen itself used the child
                // element's value.
                baxi.TerminalID = terminalId;            
                Logger.Debug("Sending up");
                // The empty SetBaxiProperties element is the acknowledgement. SendDown's flush
                // sends it.
                SendUpQueue(UpdateHeader(responseXml, "", terminalId));
            }

        }


        #endregion
        #region Receive events from baxi

        /// <summary>
        /// Each event wrapper builds its response and then flushes. An event does not pass through
        /// SendDown, so without this flush its response would wait in the queue.
        /// </summary>
        private void Baxi_OnDisplayText(object obj, DisplayTextEventArgs args)
        {
            HandleDisplayTextEvent(obj, args);
            FlushQueue();
        }

        /// <summary>
        /// Bank-mode status events follow the same build-then-flush pattern as the other wrappers.
        /// </summary>
        private void Baxi_OnBankModeTransactionStatus(object obj, BankModeTransactionStatusEventArgs args)
        {
            HandleIsBMStatusEvent(obj, args);
            FlushQueue();
        }

        /// <summary>
        /// Errors reported by the control are flushed straight away, the same as RaiseError's own
        /// errors.
        /// </summary>
        private void Baxi_OnError(object obj, BaxiErrorEventArgs args)
        {
            HandleErrorEvent(obj, args);
            FlushQueue();
        }

        /// <summary>
        /// The flush here also sends the properties response that HandleLocalModeEvent may queue
        /// after a reboot TLD.
        /// </summary>
        private void Baxi_OnLocalMode(object obj, LocalModeEventArgs args)
        {
            HandleLocalModeEvent(obj, args);
            FlushQueue();
        }

        private void Baxi_OnLastFinancialResult(object obj, LastFinancialResultEventArgs args)
        {
            HandleLastFinancialResultEvent(obj, args);
            FlushQueue();
        }

        private void Baxi_OnPrintText(object obj, PrintTextEventArgs args)
        {
            HandlePrinterTextEvent(obj, args);
            FlushQueue();
        }

        private void Baxi_OnStdRsp(object obj, StdRspReceivedArgs args)
        {
            HandleStdRspEvent(obj, args);
            FlushQueue();
        }

        private void Baxi_OnTerminalReady(object obj, TerminalReadyEventArgs args)
        {
            HandleTerminalReadyEvent(obj, args);
            FlushQueue();
        }
        private void Baxi_OnTLDReceived(object obj, TLDReceivedArgs args)
        {
            HandleTLDReceivedEvent(obj, args);
            FlushQueue();
        }

        private void Baxi_OnJsonReceived(object obj, JsonReceivedArgs args)
        {
            HandleJsonReceivedEvent(obj, args);
            FlushQueue();
        }

        private void Baxi_OnBarcodeReceived(object obj, BarcodeReaderEventArgs args)
        {
            HandleBarcodeReaderReceivedEvent(obj, args);
            FlushQueue();
        }

        private void Baxi_OnActivateBTCompanion(object obj, ActivateBTCompanionEventArgs args)
        {
            HandleActivateBTCompanionEvent(obj, args);
            FlushQueue();
        }

        /// <summary>
        /// Reports bank-mode status as Dfs13IsBMStatus/Text. The bool becomes "True" or "False"
        /// through Convert.ToString, and is also kept in _isBMStatus.
        /// </summary>
        private void HandleIsBMStatusEvent(object obj, BankModeTransactionStatusEventArgs args)
        {
            string xpath = @"NetsResponse/Dfs13IsBMStatus/";

            XmlDocument xml = XmlUtils.XmlFromString(
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                "<NetsResponse>\r\n" +
                "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                "    <Dfs13IsBMStatus>\r\n" +
                "	     <Text />\r\n" +
                "    </Dfs13IsBMStatus>\r\n" +
                "</NetsResponse>");

            XmlUtils.SetNodeValue(xml, xpath + @"Text", Convert.ToString(args.isBankMode));
            _isBMStatus = args.isBankMode;

            SendUpQueue(UpdateHeader(xml));
        }

        /// <summary>
        /// Copies a local-mode result field by field into Dfs13LocalMode. Numeric arguments go
        /// through Convert.ToString; string arguments are set as they are.
        /// </summary>
        private void HandleLocalModeEvent(object obj, LocalModeEventArgs args)
        {
            string xpath = @"NetsResponse/Dfs13LocalMode/";

            XmlDocument xml = XmlUtils.XmlFromString(
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                "<NetsResponse>\r\n" +
                "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\" /> \r\n" +
                "  <Dfs13LocalMode>\r\n" +
                "  	<Result/>\r\n" +
                "  	<ResultData/>\r\n" +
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
                "  	<OrganisationNumber/>\r\n" +
                "  	<BankAgent/>\r\n" +
                "  	<EncryptedPAN/>\r\n" +
                "  	<AccountType/>\r\n" + 
                "  	<OptionalData/>\r\n" +
                "  	<XZCounter/>\r\n" +
                "  </Dfs13LocalMode>\r\n" +
                "</NetsResponse>");

            XmlUtils.SetNodeValue(xml, xpath + @"Result", Convert.ToString(args.Result));
            // ResultData is taken from LocalModeResultData, while the last-financial-result
            // builder reads a property named ResultData.
            XmlUtils.SetNodeValue(xml, xpath + @"ResultData", Convert.ToString(args.LocalModeResultData));
            XmlUtils.SetNodeValue(xml, xpath + @"Accumulator", Convert.ToString(args.AccumulatorUpdate));
            XmlUtils.SetNodeValue(xml, xpath + @"IssuerID", Convert.ToString(args.IssuerId));
            XmlUtils.SetNodeValue(xml, xpath + @"TruncatedPAN", args.TruncatedPan);
            XmlUtils.SetNodeValue(xml, xpath + @"TimeStamp", args.Timestamp);
            XmlUtils.SetNodeValue(xml, xpath + @"CVM", Convert.ToString(args.VerificationMethod));
            XmlUtils.SetNodeValue(xml, xpath + @"SessionNumber", args.SessionNumber);
            XmlUtils.SetNodeValue(xml, xpath + @"StanAuth", args.StanAuth);
            XmlUtils.SetNodeValue(xml, xpath + @"SequenceNumber", args.SequenceNumber);
            XmlUtils.SetNodeValue(xml, xpath + @"TotalAmount", Convert.ToString(args.TotalAmount));
            XmlUtils.SetNodeValue(xml, xpath + @"RejectionSource", Convert.ToString(args.RejectionSource));
            XmlUtils.SetNodeValue(xml, xpath + @"RejectionReason", args.RejectionReason);
            XmlUtils.SetNodeValue(xml, xpath + @"TipAmount", Convert.ToString(args.TipAmount));
            XmlUtils.SetNodeValue(xml, xpath + @"SurchargeAmount", Convert.ToString(args.SurchargeAmount));
            XmlUtils.SetNodeValue(xml, xpath + @"TerminalID", args.TerminalID);
            // The SiteID element is filled from AcquirerMerchantID, the same mapping the
            // last-financial-result builder uses.
            XmlUtils.SetNodeValue(xml, xpath + @"SiteID", args.AcquirerMerchantID);
            XmlUtils.SetNodeValue(xml, xpath + @"CardIssuerName", args.CardIssuerName);
            XmlUtils.SetNodeValue(xml, xpath + @"ResponseCode", args.ResponseCode);
            XmlUtils.SetNodeValue(xml, xpath + @"TCC", args.TCC);
            XmlUtils.SetNodeValue(xml, xpath + @"AID", args.AID);
            XmlUtils.SetNodeValue(xml, xpath + @"TVR", args.TVR);
            XmlUtils.SetNodeValue(xml, xpath + @"TSI", args.TSI);
            XmlUtils.SetNodeValue(xml, xpath + @"ATC", args.ATC);
            XmlUtils.SetNodeValue(xml, xpath + @"AED", args.AED);
            XmlUtils.SetNodeValue(xml, xpath + @"IAC", args.IAC);
            XmlUtils.SetNodeValue(xml, xpath + @"OrganisationNumber", args.OrganisationNumber);
            XmlUtils.SetNodeValue(xml, xpath + @"BankAgent", args.BankAgent);
            XmlUtils.SetNodeValue(xml, xpath + @"EncryptedPAN", args.EncryptedPAN);
            XmlUtils.SetNodeValue(xml, xpath + @"AccountType", args.AccountType);
            XmlUtils.SetNodeValue(xml, xpath + @"OptionalData", args.OptionalData);
            // XZCounter appears only in this response, not in Dfs13LastFinancialResult.
            XmlUtils.SetNodeValue(xml, xpath + @"XZCounter", args.XZCounter);

            // If a reboot TLD arrived earlier, this waits 2500 ms on the calling thread and then
            // queues a properties response with broadcast true. It then clears the flag, so one
            // reboot TLD causes at most one broadcast. Both documents go out in the wrapper's
            // single flush.
            SendUpQueue(UpdateHeader(xml));
            if(bBroadcast){
                Thread.Sleep(2500);
                HandleGetBaxiProperties(true);
                bBroadcast = false;
            }
        }

        /// <summary>
        /// Same field mapping as HandleLocalModeEvent, without XZCounter, and with ResultData taken
        /// from args.ResultData.
        /// </summary>
        private void HandleLastFinancialResultEvent(object obj, LastFinancialResultEventArgs args)
        {
            string xpath = @"NetsResponse/Dfs13LastFinancialResult/";

            XmlDocument xml = XmlUtils.XmlFromString(
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                "<NetsResponse>\r\n" +
                "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                "  <Dfs13LastFinancialResult>\r\n" +
                "  	<Result/>\r\n" +
                "  	<ResultData/>\r\n" +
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
                "  	<OrganisationNumber/>\r\n" +
                "  	<BankAgent/>\r\n" +
                "  	<EncryptedPAN/>\r\n" +
                "  	<AccountType/>\r\n" +
                "  	<OptionalData/>\r\n" +
                "  </Dfs13LastFinancialResult>\r\n" +
                "</NetsResponse>");

            XmlUtils.SetNodeValue(xml, xpath + @"Result", Convert.ToString(args.Result));
            XmlUtils.SetNodeValue(xml, xpath + @"ResultData", Convert.ToString(args.ResultData));
            XmlUtils.SetNodeValue(xml, xpath + @"Accumulator", Convert.ToString(args.AccumulatorUpdate));
            XmlUtils.SetNodeValue(xml, xpath + @"IssuerID", Convert.ToString(args.IssuerId));
            XmlUtils.SetNodeValue(xml, xpath + @"TruncatedPAN", args.TruncatedPan);
            XmlUtils.SetNodeValue(xml, xpath + @"TimeStamp", args.Timestamp);
            XmlUtils.SetNodeValue(xml, xpath + @"CVM", Convert.ToString(args.VerificationMethod));
            XmlUtils.SetNodeValue(xml, xpath + @"SessionNumber", args.SessionNumber);
            XmlUtils.SetNodeValue(xml, xpath + @"StanAuth", args.StanAuth);
            XmlUtils.SetNodeValue(xml, xpath + @"SequenceNumber", args.SequenceNumber);
            XmlUtils.SetNodeValue(xml, xpath + @"TotalAmount", Convert.ToString(args.TotalAmount));
            XmlUtils.SetNodeValue(xml, xpath + @"RejectionSource", Convert.ToString(args.RejectionSource));
            XmlUtils.SetNodeValue(xml, xpath + @"RejectionReason", args.RejectionReason);
            XmlUtils.SetNodeValue(xml, xpath + @"TipAmount", Convert.ToString(args.TipAmount));
            XmlUtils.SetNodeValue(xml, xpath + @"SurchargeAmount", Convert.ToString(args.SurchargeAmount));
            XmlUtils.SetNodeValue(xml, xpath + @"TerminalID", args.TerminalID);
            XmlUtils.SetNodeValue(xml, xpath + @"SiteID", args.AcquirerMerchantID);
            XmlUtils.SetNodeValue(xml, xpath + @"CardIssuerName", args.CardIssuerName);
            XmlUtils.SetNodeValue(xml, xpath + @"ResponseCode", args.ResponseCode);
            XmlUtils.SetNodeValue(xml, xpath + @"TCC", args.TCC);
            XmlUtils.SetNodeValue(xml, xpath + @"AID", args.AID);
            XmlUtils.SetNodeValue(xml, xpath + @"TVR", args.TVR);
            XmlUtils.SetNodeValue(xml, xpath + @"TSI", args.TSI);
            XmlUtils.SetNodeValue(xml, xpath + @"ATC", args.ATC);
            XmlUtils.SetNodeValue(xml, xpath + @"AED", args.AED);
            XmlUtils.SetNodeValue(xml, xpath + @"IAC", args.IAC);
            XmlUtils.SetNodeValue(xml, xpath + @"OrganisationNumber", args.OrganisationNumber);
            XmlUtils.SetNodeValue(xml, xpath + @"BankAgent", args.BankAgent);
            XmlUtils.SetNodeValue(xml, xpath + @"EncryptedPAN", args.EncryptedPAN);
            XmlUtils.SetNodeValue(xml, xpath + @"AccountType", args.AccountType);
            XmlUtils.SetNodeValue(xml, xpath + @"OptionalData", args.OptionalData);

            SendUpQueue(UpdateHeader(xml));
        }

        /// <summary>
        /// Wraps an error reported by the control in the same Dfs13Error shape as RaiseError, but
        /// the header takes only the fallback values.
        /// </summary>
        private void HandleErrorEvent(object obj, BaxiErrorEventArgs args)
        {
            string xpath = @"NetsResponse/Dfs13Error/";

            XmlDocument xml = XmlUtils.XmlFromString(
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                "<NetsResponse>\r\n" +
                "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                "  <Dfs13Error>\r\n" +
                "    <ErrorCode/>\r\n" +
                "    <ErrorString/>\r\n" +
                "  </Dfs13Error>\r\n" +
                "</NetsResponse>");

            XmlUtils.SetNodeValue(xml, xpath + @"ErrorCode", Convert.ToString(args.ErrorCode));
            XmlUtils.SetNodeValue(xml, xpath + @"ErrorString", args.ErrorString);

            SendUpQueue(UpdateHeader(xml));
        }

        /// <summary>
        /// The template's Source, TextID and "DEFAULT TEXT" placeholders are all overwritten.
        /// Source and TextID come from integer event fields converted to text.
        /// </summary>
        private void HandleDisplayTextEvent(object obj, DisplayTextEventArgs args)
        {
            string xpath = @"NetsResponse/Dfs13DisplayText/";

            XmlDocument xml = XmlUtils.XmlFromString(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                    "<NetsResponse>\r\n" +
                    "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                    "    <Dfs13DisplayText>\r\n" +
                    "	      <Text Source=\"1\" TextID=\"1003\">DEFAULT TEXT</Text>\r\n" +
                    "    </Dfs13DisplayText>\r\n" +
                    "</NetsResponse>"
            );

            XmlUtils.SetNodeAttribute(xml, xpath + @"Text", "Source", Convert.ToString(args.DisplaytextSourceID));
            XmlUtils.SetNodeAttribute(xml, xpath + @"Text", "TextID", Convert.ToString(args.DisplaytextID));
            XmlUtils.SetNodeValue(xml, xpath + @"Text", args.DisplayText);

            SendUpQueue(UpdateHeader(xml));
        }

        /// <summary>
        /// Receipt text goes through SeparatorsToString before it is placed in the Text element.
        /// </summary>
        private void HandlePrinterTextEvent(object obj, PrintTextEventArgs args)
        {
            string xpath = @"NetsResponse/Dfs13PrintText/";

            XmlDocument xml = XmlUtils.XmlFromString(
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                "<NetsResponse>\r\n" +
                "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                "  <Dfs13PrintText>\r\n" +
                "     <Text/>\r\n" +
                "  </Dfs13PrintText>\r\n" +
                "</NetsResponse>");

            XmlUtils.SetNodeValue(xml, xpath + @"Text", Misc.SeparatorsToString(args.PrintText));


            SendUpQueue(UpdateHeader(xml));
        }

        /// <summary>
        /// Builds a Dfs13StdRsp response, but queues it only while the cached versionNumber is
        /// empty. UpdateHeader has just written that value into the header, so the check below is
        /// the same as testing versionNumber. For example, once a request has carried
        /// VersionNumber="2", standard responses are no longer sent.
        /// </summary>
        private void HandleStdRspEvent(object obj, StdRspReceivedArgs args)
        {
            string xpath = @"NetsResponse/Dfs13StdRsp/";

            XmlDocument xml = XmlUtils.XmlFromString(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                    "<NetsResponse>\r\n" +
                    "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                    "    <Dfs13StdRsp>\r\n" +
                    "      <Response/>\r\n" +
                    "    </Dfs13StdRsp>\r\n" +
                    "</NetsResponse>"
            );

            XmlUtils.SetNodeValue(xml, xpath + @"Response", Convert.ToString(args.Response));

            xml = UpdateHeader(xml);
            if (xml.SelectSingleNode("/NetsResponse/MessageHeader/@VersionNumber").Value == string.Empty)
            {
                SendUpQueue(xml);
            }
        }

        /// <summary>
        /// Sends an empty Dfs13TerminalReady element; the header carries the only data.
        /// </summary>
        private void HandleTerminalReadyEvent(object obj, TerminalReadyEventArgs args)
        {
            XmlDocument xml = XmlUtils.XmlFromString(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                    "<NetsResponse>\r\n" +
                    "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                    "  <Dfs13TerminalReady/>\r\n" +
                    "</NetsResponse>"
            );

            SendUpQueue(UpdateHeader(xml));
        }

        /// <summary>
        /// Reports received TLD data as text. The tag search below works on the raw bytes, not on
        /// the converted text.
        /// </summary>
        private void HandleTLDReceivedEvent(object obj, TLDReceivedArgs args)
        {
            string xpath = @"NetsResponse/Dfs13TldReceived/";

            string value = Misc.SeparatorsToString(Misc.BytesToString(args.TldData));

            XmlDocument xml = XmlUtils.XmlFromString(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                    "<NetsResponse>\r\n" +
                    "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                    "  <Dfs13TldReceived>\r\n" +
                    "     <TldType/>\r\n" +
                    "     <Data/>\r\n" +
                    "  </Dfs13TldReceived>\r\n" +
                    "</NetsResponse>"
            );

            XmlUtils.SetNodeValue(xml, xpath + @"Data", value);
                                   
            // NUL characters are removed from the type, so "AB\0\0" becomes "AB".
            XmlUtils.SetNodeValue(xml, xpath + @"TldType", args.TldType.Replace('\0'.ToString(), ""));

            byte[] bytes = null;
            // Only the presence of the reboot tag matters; the bytes found are ignored. The flag
            // takes effect at the next local-mode event, not here.
            if (BBS.BAXI.TLDParser.GetTLDTag(TLD_TAG_TERMINAL_REBOOT, args.TldData, out bytes))
                bBroadcast = true;

            SendUpQueue(UpdateHeader(xml));
        }

        /// <summary>
        /// NUL characters are removed from the JSON text before it is placed in the Data element.
        /// </summary>
        private void HandleJsonReceivedEvent(object obj, JsonReceivedArgs args)
        {
            string xpath = @"NetsResponse/Dfs13JsonReceived/";

            XmlDocument xml = XmlUtils.XmlFromString(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                    "<NetsResponse>\r\n" +
                    "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                    "  <Dfs13JsonReceived>\r\n" +
                    "    <Data/>\r\n" +
                    "  </Dfs13JsonReceived>\r\n" +
                    "</NetsResponse>"
            );

            XmlUtils.SetNodeValue(xml, xpath + @"Data", args.JsonString.Replace('\0'.ToString(), ""));

            SendUpQueue(UpdateHeader(xml));
        }

        /// <summary>
        /// Barcode text is stripped of NUL characters in the same way as JSON and TLD types.
        /// </summary>
        private void HandleBarcodeReaderReceivedEvent(object obj, BarcodeReaderEventArgs args)
        {
            string xpath = @"NetsResponse/Dfs13BarcodeReader/";

            XmlDocument xml = XmlUtils.XmlFromString(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                    "<NetsResponse>\r\n" +
                    "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                    "  <Dfs13BarcodeReader>\r\n" +
                    "     <Data/>\r\n" +
                    "  </Dfs13BarcodeReader>\r\n" +
                    "</NetsResponse>"
            );

            XmlUtils.SetNodeValue(xml, xpath + @"Data", args.BarcodeText.Replace('\0'.ToString(), ""));

            SendUpQueue(UpdateHeader(xml));
        }

        /// <summary>
        /// Both event fields are converted to text with Convert.ToString, using the argument names
        /// exactly as spelled.
        /// </summary>
        private void HandleActivateBTCompanionEvent(object obj, ActivateBTCompanionEventArgs args)
        {
            string xpath = @"NetsResponse/Dfs13ActivateBTCompanion/";

            XmlDocument xml = XmlUtils.XmlFromString(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                    "<NetsResponse>\r\n" +
                    "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                    "  <Dfs13ActivateBTCompanion>\r\n" +
                    "     <ResultData/>\r\n" +
                    "     <Success/>\r\n" +
                    "  </Dfs13ActivateBTCompanion>\r\n" +
                    "</NetsResponse>"
            );

            XmlUtils.SetNodeValue(xml, xpath + @"ResultData", Convert.ToString(args.resultData));
            XmlUtils.SetNodeValue(xml, xpath + @"Success", Convert.ToString(args.sucess));

            SendUpQueue(UpdateHeader(xml));
        }
        #endregion // Receive events from baxi

        #region Utility methods
        /// <summary>
        /// Changes the given document in place and returns it for chaining. An empty
        /// terminalIdParam falls back to baxi.TerminalID, and an empty ecrIdParam to the cached
        /// ecrId. VersionNumber has no override and takes versionNumber, which may be "". For
        /// example, UpdateHeader(xml, "", "T9") with ecrId "E1" writes TerminalID="T9" and
        /// ECRID="E1".
        /// </summary>
        private XmlDocument UpdateHeader(XmlDocument xml, string ecrIdParam = "", string terminalIdParam="")
        {
            XmlUtils.SetNodeAttribute(xml, "NetsResponse/MessageHeader", "TerminalID", terminalIdParam != "" ? terminalIdParam : baxi.TerminalID);
            XmlUtils.SetNodeAttribute(xml, "NetsResponse/MessageHeader", "ECRID", ecrIdParam != "" ? ecrIdParam : ecrId);
            XmlUtils.SetNodeAttribute(xml, "NetsResponse/MessageHeader", "VersionNumber", versionNumber);

            return xml;
        }
        #endregion // Utility methods
        #endregion // Private methods
     
    }
}
