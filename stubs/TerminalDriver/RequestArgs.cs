// Stand-in for the payment terminal's driver library: the arguments of its request methods,
// with the fields the agent's conversion layer fills.
namespace BBS.BAXI
{
    public class TransferAmountArgs
    {
        public string OperID = "";
        public int Type1;
        public int Amount1;
        public int Type2;
        public int Amount2;
        public int Type3;
        public int Amount3;
        public string HostData = "";
        public string ArticleDetails = "";
        public string PaymentConditionCode = "";
        public string AuthCode = "";
        public string OptionalData = "";
    }

    public class AdministrationArgs
    {
        public string OperID = "";
        public int AdmCode;
        public string OptionalData = "";
    }

    public class SendTldArgs
    {
        public string TldType = "";
        public byte[] TldField = new byte[0];
    }

    public class SendJsonArgs
    {
        public string JsonData = "";
    }

    public class TransferCardDataArgs
    {
        public int TrackType;
        public string TrackData = "";
    }

    public class BiBTransactionArgs
    {
        public int Amount;
        public string TransactionData = "";
    }

    public class BiBAdministrationArgs
    {
        public int AdmCode;
        public string OperId = "";
    }
}
