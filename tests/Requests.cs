/*
 * Builds request XML documents for tests. Make parses a template string and writes the terminal
 * and ECR ids into the attributes of the request header. Each named builder starts from Make and
 * then fills in its own fields.
 */
using System.Xml;
using ValnoLio.Xml;

namespace Tests
{
    /// <summary>
    /// Request documents from XmlTemplate's templates, with the header and every numeric field set.
    /// </summary>
    public static class Requests
    {
        public static XmlDocument Make(string template, string terminalId, string ecrId)
        {
            XmlDocument xml = XmlUtils.XmlFromString(template);
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsRequestHeader + "/@TerminalID", terminalId);
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsRequestHeader + "/@ECRID", ecrId);
            return xml;
        }

        public static XmlDocument Open(string terminalId, string ecrId)
        {
            return Make(XmlTemplate.Open, terminalId, ecrId);
        }

        public static XmlDocument TransferAmount(string terminalId, string ecrId, int type, int amount)
        {
            XmlDocument xml = Make(XmlTemplate.TransferAmount, terminalId, ecrId);
            // The second and third amount and type fields are set to "0" before the first pair is
            // written, so every numeric field of the transfer holds a number.
            foreach (string field in new[] { "Amount2", "Amount3", "Type2", "Type3" })
                XmlUtils.SetNodeValue(xml, XmlTemplate.XlsTransferAmount + "/" + field, "0");
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsTransferAmount + "/TransactionType", type.ToString());
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsTransferAmount + "/Amount1", amount.ToString());
            return xml;
        }
    }
}
