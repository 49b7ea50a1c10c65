// Stand-in for the payment terminal's driver library and the terminal behind it, which can't be
// had here. It answers each request from what the request carries, synchronously, through the
// same events a terminal raises. Barcode reader, BT companion and bank-mode status need a device
// and are never raised.
using System;
using System.Collections.Generic;
using System.Text;

namespace BBS.BAXI
{
    public class BaxiCtrl
    {
        /// <summary>
        /// The agent's codes (ValnoLio ErrorCodes) for a second Open and for a request while closed.
        /// </summary>
        private const int ALREADY_OPEN = 8003;
        private const int TERMINAL_NOT_CONNECTED = 8013;

        /// <summary>
        /// Local-mode results: a financial transaction done, an administration done.
        /// </summary>
        private const int RESULT_FINANCIAL = 0;
        private const int RESULT_ADMINISTRATION = 1;

        private const int ADM_LAST_FINANCIAL_RESULT = 0x313D;

        private bool isOpen;
        private int sequenceNumber;
        private LocalModeEventArgs lastFinancial;

        public event DisplayTextEventHandler OnDisplayText;
        public event BaxiErrorEventHandler OnError;
        public event LocalModeEventHandler OnLocalMode;
        public event LastFinancialResultEventHandler OnLastFinancialResult;
        public event PrintTextEventHandler OnPrintText;
        public event StdRspReceivedHandler OnStdRsp;
        public event TerminalReadyEventHandler OnTerminalReady;
        public event TLDReceivedHandler OnTLDReceived;
        public event JsonReceivedHandler OnJsonReceived;
        public event BarcodeReaderEventHandler OnBarcodeReader;
        public event ActivateBTCompanionEventHandler OnActivateBTCompanion;
        public event BankModeTransactionStatusEventHandler OnBankModeTransactionStatus;

        public int MethodRejectCode { get; set; }
        public string MethodRejectInfo { get; set; } = "";
        public string TerminalID { get; set; } = "";
        public string LogFilePrefix { get; set; } = "";
        public bool ConnectionManuallyClosed { get; set; }
        public bool BaxiPropertiesManuallySet { get; set; }
        public bool DoCloseConnection { get; set; } = true;
        public int DelegateCommunication { get; set; }

        public int AlwaysUseTotalAmountInExtendedLM { get; set; }
        public int AutoGetCustomerInfo { get; set; }
        public int BaudRate { get; set; }
        public int BluetoothTunnel { get; set; }
        public string ClientID { get; set; } = "";
        public int ComPort { get; set; }
        public int CutterSupport { get; set; }
        public string DeviceString { get; set; } = "";
        public int DisplayWidth { get; set; }
        public string HostIpAddress { get; set; } = "";
        public int HostPort { get; set; }
        public int IndicateEotTransaction { get; set; }
        public int LogAutoDeleteDays { get; set; }
        public string LogFilePath { get; set; } = "";
        public string MsgRouterIpAddress { get; set; } = "";
        public int MsgRouterOn { get; set; }
        public int MsgRouterPort { get; set; }
        public string MultiInstanceConfigFile { get; set; } = "";
        public int PowerCycleCheck { get; set; }
        public int PrinterWidth { get; set; }
        public string SerialDriver { get; set; } = "";
        public int SocketListener { get; set; }
        public string SocketListenerAddress { get; set; } = "";
        public int SocketListenerPort { get; set; }
        public byte[] TerminalDeviceData_TLD { get; set; } = new byte[0];
        public int TerminalReady { get; set; }
        public string TerminalSwVersion { get; set; } = "";
        public string TermType { get; set; } = "";
        public int TidSupervision { get; set; }
        public int TraceLevel { get; set; }
        public int Use2KBuffer { get; set; }
        public int UseDisplayTextID { get; set; }
        public int UseExtendedLocalMode { get; set; }
        public int UseMultiInstance { get; set; }
        public int UseSplitDisplayText { get; set; }
        public string VendorInfoExtended { get; set; } = "";
        public string Version { get; set; } = "";
        public int PreventLoyaltyFromPurchase { get; set; }
        public int EnableEcrForm { get; set; }
        public string EcrFormLanguage { get; set; } = "";
        public int PinByPass { get; set; }
        public int UseMultiCurrency { get; set; }
        public int EnableStoreBox { get; set; }
        public string StoreBoxAPIHost { get; set; } = "";
        public string StoreBoxAuthToken { get; set; } = "";
        public int LinkControlTimeout { get; set; }
        public int SplitAcquiring { get; set; }

        public int Open()
        {
            if (isOpen)
                return Reject(ALREADY_OPEN, "ALREADY_OPEN");
            isOpen = true;
            TerminalReady = 1;
            // The link is up: the terminal reports the open as a done administration, then ready.
            OnLocalMode?.Invoke(this, Result(new LocalModeEventArgs(), RESULT_ADMINISTRATION, 0, ""));
            OnTerminalReady?.Invoke(this, new TerminalReadyEventArgs());
            return 1;
        }

        public int Close()
        {
            isOpen = false;
            TerminalReady = 0;
            return 1;
        }

        public int TransferAmount(TransferAmountArgs args)
        {
            if (!isOpen)
                return NotOpen();
            string amount = Money(args.Amount1);
            OnDisplayText?.Invoke(this, new DisplayTextEventArgs { DisplaytextSourceID = 1, DisplaytextID = 1003, DisplayText = "AMOUNT " + amount });
            var receipt = new StringBuilder();
            receipt.AppendLine("TERMINAL " + TerminalID);
            receipt.AppendLine("TYPE " + args.Type1.ToString("X2") + "  AMOUNT " + amount);
            if (args.Amount2 != 0)
                receipt.AppendLine("TYPE " + args.Type2.ToString("X2") + "  AMOUNT " + Money(args.Amount2));
            if (args.Amount3 != 0)
                receipt.AppendLine("TYPE " + args.Type3.ToString("X2") + "  AMOUNT " + Money(args.Amount3));
            OnPrintText?.Invoke(this, new PrintTextEventArgs { PrintText = receipt.ToString() });
            lastFinancial = Result(new LocalModeEventArgs(), RESULT_FINANCIAL, args.Amount1, args.OptionalData);
            OnLocalMode?.Invoke(this, lastFinancial);
            return 1;
        }

        public int Administration(AdministrationArgs args)
        {
            if (!isOpen)
                return NotOpen();
            OnPrintText?.Invoke(this, new PrintTextEventArgs { PrintText = "TERMINAL " + TerminalID + Environment.NewLine + "ADMINISTRATION " + args.AdmCode.ToString("X4") + Environment.NewLine });
            if (args.AdmCode == ADM_LAST_FINANCIAL_RESULT)
            {
                LocalModeEventArgs last = lastFinancial ?? new LocalModeEventArgs { TerminalID = TerminalID };
                OnLastFinancialResult?.Invoke(this, Result(new LastFinancialResultEventArgs(), last.Result, last.TotalAmount, last.OptionalData, last));
            }
            else
            {
                OnLocalMode?.Invoke(this, Result(new LocalModeEventArgs(), RESULT_ADMINISTRATION, 0, args.OptionalData));
            }
            return 1;
        }

        /// <summary>
        /// Answers each field sent: the terminal id for its tag, the sent data for any other.
        /// </summary>
        public int SendTLD(SendTldArgs args)
        {
            if (!isOpen)
                return NotOpen();
            var answer = new List<byte>();
            foreach (KeyValuePair<string, byte[]> field in TLDParser.Fields(args.TldField))
            {
                byte[] value = field.Key == Encoding.ASCII.GetString(TLDParser.TLD_TAG_TERMINAL_ID) ? Encoding.ASCII.GetBytes(TerminalID) : field.Value;
                answer.AddRange(TLDParser.Field(field.Key, value));
            }
            OnTLDReceived?.Invoke(this, new TLDReceivedArgs { TldType = args.TldType, TldData = answer.ToArray() });
            return 1;
        }

        public int SendJson(SendJsonArgs args)
        {
            if (!isOpen)
                return NotOpen();
            OnJsonReceived?.Invoke(this, new JsonReceivedArgs { JsonString = args.JsonData });
            return 1;
        }

        public int TransferCardData(TransferCardDataArgs args)
        {
            return StandardResponse("CARDDATA " + args.TrackType + " " + args.TrackData.Length);
        }

        public int BiBTransaction(BiBTransactionArgs args)
        {
            return StandardResponse("BIBTRANSACTION " + args.Amount);
        }

        public int BiBAdministration(BiBAdministrationArgs args)
        {
            return StandardResponse("BIBADMINISTRATION " + args.AdmCode.ToString("X4"));
        }

        private int StandardResponse(string response)
        {
            if (!isOpen)
                return NotOpen();
            OnStdRsp?.Invoke(this, new StdRspReceivedArgs { Response = response });
            return 1;
        }

        private int NotOpen()
        {
            return Reject(TERMINAL_NOT_CONNECTED, "TERMINAL_NOT_CONNECTED");
        }

        private int Reject(int code, string info)
        {
            MethodRejectCode = code;
            MethodRejectInfo = info;
            return 0;
        }

        private T Result<T>(T args, int result, int totalAmount, string optionalData, TransactionResultArgs from = null) where T : TransactionResultArgs
        {
            args.Result = result;
            args.TotalAmount = totalAmount;
            args.OptionalData = optionalData;
            args.TerminalID = from != null ? from.TerminalID : TerminalID;
            args.Timestamp = from != null ? from.Timestamp : DateTime.Now.ToString("yyyyMMddHHmmss");
            args.SequenceNumber = from != null ? from.SequenceNumber : (++sequenceNumber).ToString("D6");
            return args;
        }

        private static string Money(int cents)
        {
            return (cents / 100) + "." + (cents % 100).ToString("D2");
        }
    }
}
