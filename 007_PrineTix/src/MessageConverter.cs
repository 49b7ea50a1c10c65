/*
 * Passes XML documents in and out through a ConversionLayer built with a reference back to this
 * converter: Input queues a document and flushes the queue at once, Output hands documents to
 * OnOutput subscribers, and RaiseError forwards to the layer.
 */
using PrineTix.Conversion;
using System.Xml;

namespace PrineTix
{
    public class MessageConverter
    {
        public bool IsTerminalConnected { get; set; }
        public string TerminalID { get; set; }

        public event OutputEventHandler OnOutput;

        private ConversionLayer conversionLayer;

        public MessageConverter()
        {
            conversionLayer = new ConversionLayer(this);
        }

        public void Input(XmlDocument xml)
        {
            conversionLayer.SendDownQueue(xml);
            conversionLayer.FlushQueue();
        }

        public void Output(XmlDocument xml, bool broadcast)
        {
            // With no subscribers the document is silently dropped; the null check avoids a
            // NullReferenceException.
            if (OnOutput != null)
                OnOutput(this, xml, broadcast);
        }

        public void RaiseError(int code, string message, string ecrid = "", string terminalId = "")
        {
            conversionLayer.RaiseError(code, message, ecrid, terminalId);
        }
    }
}
