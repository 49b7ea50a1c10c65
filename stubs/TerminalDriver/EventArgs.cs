// Stand-in for the payment terminal's driver library: the events the agent's conversion layer
// subscribes and the data they carry. Only the members the agent reads are here.
namespace BBS.BAXI
{
    public delegate void DisplayTextEventHandler(object sender, DisplayTextEventArgs args);
    public delegate void BaxiErrorEventHandler(object sender, BaxiErrorEventArgs args);
    public delegate void LocalModeEventHandler(object sender, LocalModeEventArgs args);
    public delegate void LastFinancialResultEventHandler(object sender, LastFinancialResultEventArgs args);
    public delegate void PrintTextEventHandler(object sender, PrintTextEventArgs args);
    public delegate void StdRspReceivedHandler(object sender, StdRspReceivedArgs args);
    public delegate void TerminalReadyEventHandler(object sender, TerminalReadyEventArgs args);
    public delegate void TLDReceivedHandler(object sender, TLDReceivedArgs args);
    public delegate void JsonReceivedHandler(object sender, JsonReceivedArgs args);
    public delegate void BarcodeReaderEventHandler(object sender, BarcodeReaderEventArgs args);
    public delegate void ActivateBTCompanionEventHandler(object sender, ActivateBTCompanionEventArgs args);
    public delegate void BankModeTransactionStatusEventHandler(object sender, BankModeTransactionStatusEventArgs args);

    public class DisplayTextEventArgs
    {
        public int DisplaytextSourceID;
        public int DisplaytextID;
        public string DisplayText = "";
    }

    public class BaxiErrorEventArgs
    {
        public int ErrorCode;
        public string ErrorString = "";
    }

    /// <summary>
    /// The result of a transaction; local mode and the last financial result carry the same data.
    /// </summary>
    public class TransactionResultArgs
    {
        public int Result;
        public int AccumulatorUpdate;
        public int IssuerId;
        public string TruncatedPan = "";
        public string Timestamp = "";
        public int VerificationMethod;
        public string SessionNumber = "";
        public string StanAuth = "";
        public string SequenceNumber = "";
        public int TotalAmount;
        public int RejectionSource;
        public string RejectionReason = "";
        public int TipAmount;
        public int SurchargeAmount;
        public string TerminalID = "";
        public string AcquirerMerchantID = "";
        public string CardIssuerName = "";
        public string ResponseCode = "";
        public string TCC = "";
        public string AID = "";
        public string TVR = "";
        public string TSI = "";
        public string ATC = "";
        public string AED = "";
        public string IAC = "";
        public string OrganisationNumber = "";
        public string BankAgent = "";
        public string EncryptedPAN = "";
        public string AccountType = "";
        public string OptionalData = "";
    }

    public class LocalModeEventArgs : TransactionResultArgs
    {
        public int LocalModeResultData;
        public string XZCounter = "";
    }

    public class LastFinancialResultEventArgs : TransactionResultArgs
    {
        public int ResultData;
    }

    public class PrintTextEventArgs
    {
        public string PrintText = "";
    }

    public class StdRspReceivedArgs
    {
        public string Response = "";
    }

    public class TerminalReadyEventArgs
    {
    }

    public class TLDReceivedArgs
    {
        public string TldType = "";
        public byte[] TldData = new byte[0];
    }

    public class JsonReceivedArgs
    {
        public string JsonString = "";
    }

    public class BarcodeReaderEventArgs
    {
        public string BarcodeText = "";
    }

    public class ActivateBTCompanionEventArgs
    {
        public string resultData = "";
        public bool sucess;
    }

    public class BankModeTransactionStatusEventArgs
    {
        public bool isBankMode;
    }
}
