/*
 * Holds the version, encoding and standalone values of an XML declaration, and for seven special
 * characters a *NAME* marker string next to its integer character code.
 */
namespace ValnoLio.Xml
{
    public class XmlFormat
    {
        public const string XmlVersion = "1.0";
        public const string XmlEncoding = "UTF-8";
        public const string XmlStandAlone = "yes";

        public const string RsStr = "*RS*";
        public const string UsStr = "*US*";
        public const string FsStr = "*FS*";
        public const string NpStr = "*NP*";
        public const string SoStr = "*SO*";
        public const string LessStr = "*LESS*";
        public const string MoreStr = "*MORE*";
        /// <summary>
        /// ASCII codes; 60 and 62 are &lt; and &gt;, and the rest are control characters that XML
        /// 1.0 text forbids.
        /// </summary>
        public const int US = 31;
        public const int RS = 30;
        public const int FS = 28;
        public const int NP = 12;
        public const int SO = 14;
        public const int LESS = 60;
        public const int MORE = 62;
    }
}
