/*
 * Checks helpers of the shared library without the agent. A date written to text reads back as the
 * same date. An element added under a path keeps its child value. A path that matches nothing
 * reads as "" or -1.
 */
using System;
using System.Xml;
using ValnoLio.Miscellaneous;
using ValnoLio.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The shared library's date text and XML helpers.
    /// </summary>
    public class CommonLibraryTests
    {
        [Fact]
        public void DateTextReadsBackAsTheSameDate()
        {
            // The date has seconds, so the round trip must keep them as well as the date and the
            // hour and minute.
            DateTime now = new DateTime(2026, 12, 14, 9, 5, 7);
            Assert.Equal(now, Misc.StringToDateTime(Misc.DateTimeToString(now)));
        }

        [Fact]
        public void AddedNodeKeepsItsChildren()
        {
            XmlDocument request = XmlUtils.XmlFromString(XmlTemplate.SetBaxiProperties);
            XmlDocument property = XmlUtils.XmlFromString("<PrinterWidth>40</PrinterWidth>");

            XmlUtils.AddNode(request, XmlTemplate.XlsSetBaxiProperties, property.DocumentElement);
            Assert.Equal("40", XmlUtils.GetNodeValue(request, XmlTemplate.XlsSetBaxiProperties + "/PrinterWidth"));
        }

        [Fact]
        public void PathThatMatchesNothingGivesTheEmptyValues()
        {
            XmlDocument request = XmlUtils.XmlFromString(XmlTemplate.SetBaxiProperties);
            Assert.Equal("", XPathUtil.XmlXPathNodeValue_String(request, "NetsRequest/Missing"));
            // The int reader gives -1 for no match, not 0, so 0 stays a real value.
            Assert.Equal(-1, XPathUtil.XmlXPathNodeValue_Int(request, "NetsRequest/Missing"));
        }
    }
}
