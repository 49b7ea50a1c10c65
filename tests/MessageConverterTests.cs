/*
 * Drives a MessageConverter directly, without a socket, and records each document it gives to
 * OnOutput in the list output, in order. xUnit builds a new instance for each test, so each test
 * starts with a new converter and an empty list. The checks read output right after Input returns.
 */
using System.Collections.Generic;
using System.Xml;
using PrineTix;
using ValnoLio.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Requests through the terminal's converter, as the agent joins it, to the terminal stand-in.
    /// </summary>
    public class MessageConverterTests
    {
        private readonly List<XmlDocument> output = new List<XmlDocument>();
        private readonly MessageConverter converter = new MessageConverter();

        public MessageConverterTests()
        {
            // The field initializers have already built the converter, but Init runs before any
            // Input.
            TestFiles.Init();
            converter.OnOutput += (sender, xml, broadcast) => output.Add(xml);
        }

        [Fact]
        public void OpenThenTransferAmountGivesLocalModeWithTheAmount()
        {
            converter.Input(Requests.Open("71558801", "ECR7"));
            converter.Input(Requests.TransferAmount("71558801", "ECR7", 48, 255));

            // FindLast takes the latest LocalMode reply, even if several replies of other kinds
            // came after it.
            XmlDocument localMode = output.FindLast(x => x.SelectSingleNode(XmlTemplate.XlsLocalmode) != null);
            Assert.Equal("255", XmlUtils.GetNodeValue(localMode, XmlTemplate.XlsLocalmode + "/TotalAmount"));
            Assert.Equal("71558801", XmlUtils.GetNodeValue(localMode, XmlTemplate.XlsResponseHeader + "/@TerminalID"));
            Assert.Equal("ECR7", XmlUtils.GetNodeValue(localMode, XmlTemplate.XlsResponseHeader + "/@ECRID"));
            Assert.Contains(output, x => x.SelectSingleNode(XmlTemplate.XlsPrintText) != null);
        }

        [Fact]
        public void SetPropertiesPassesOverAnUnknownNameAndTheTokenStaysOutOfTheLog()
        {
            converter.Input(Requests.Open("71558801", "ECR8"));
            XmlDocument set = Requests.Make(XmlTemplate.SetBaxiProperties, "71558801", "ECR8");
            // PrinterWidht is a name the converter does not know. The token after it must still be
            // set, and the set must still be answered.
            set.SelectSingleNode(XmlTemplate.XlsSetBaxiProperties).InnerXml =
                "<PrinterWidht>40</PrinterWidht><StoreBoxAuthToken>tok-5f3a9c</StoreBoxAuthToken>";
            converter.Input(set);
            Assert.Contains(output, x => x.SelectSingleNode(XmlTemplate.XlsSetBaxiPropertiesResponse) != null);

            converter.Input(Requests.Make(XmlTemplate.GetBaxiProperties, "71558801", "ECR8"));
            XmlDocument properties = output.FindLast(x => x.SelectSingleNode(XmlTemplate.XlsBaxiProperties) != null);
            Assert.Equal("tok-5f3a9c", XmlUtils.GetNodeValue(properties, XmlTemplate.XlsBaxiProperties + "/StoreBoxAuthToken"));

            // LogUntil returns the log once the masked token element appears in it. The token's
            // value must not appear anywhere in that log.
            string log = TestFiles.LogUntil("<StoreBoxAuthToken>DATAREMOVED</StoreBoxAuthToken>");
            Assert.Contains("<StoreBoxAuthToken>DATAREMOVED</StoreBoxAuthToken>", log);
            Assert.DoesNotContain("tok-5f3a9c", log);
        }

        [Fact]
        public void TransferAmountBeforeOpenIsRejected()
        {
            converter.Input(Requests.TransferAmount("71558801", "ECR7", 48, 100));

            // Assert.Single also proves the rejection is the only output, so no terminal work was
            // started.
            XmlDocument rejected = Assert.Single(output);
            Assert.Equal("8013", XmlUtils.GetNodeValue(rejected, XmlTemplate.XlsMethodRejected + "/Code"));
            Assert.Equal("TERMINAL_NOT_CONNECTED", XmlUtils.GetNodeValue(rejected, XmlTemplate.XlsMethodRejected + "/Info"));
        }
    }
}
