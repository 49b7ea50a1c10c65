/*
 * Declares two ways to hand XML output to listeners, the delegate adding a broadcast flag.
 */
using System.Xml;

namespace PrineTix
{
    public interface IConverterEvents
    {
        void OnOutput(object sender, XmlDocument xml);
    }

    public delegate void OutputEventHandler(object sender, XmlDocument xml, bool broadcast);
}
