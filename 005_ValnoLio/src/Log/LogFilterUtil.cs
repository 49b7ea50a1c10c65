/*
 * Masks the contents of XML-like tags in log text by plain string search, without parsing XML. For
 * each "<name>…</name>" pair, the content is either replaced whole by a fixed word or keeps a few
 * leading and trailing characters with the middle replaced. The public wrappers catch any
 * exception and return a failure sentence in place of the text, so the caller gets a string either
 * way. Logger's writer calls maskWholeTag once per sensitive tag name before each message is
 * written.
 */
using System.Text;

namespace ValnoLio.Log
{
    
    internal static class LogFilterUtil
    {
        /// <summary>
        /// Function masks whole xml tag data in log texts.
        /// S<data>REPLACEMEDATA</data>
        /// becomes
        /// S<data>DATAREMOVED</data>
        /// </summary>
        private static string maskWholeTag(string text, string tagName, string replacementText)
        {
            // Tags match only in this exact, case-sensitive form: "<PAN>" is found, but "<pan>"
            // and "<PAN id='1'>" are not.
            string startTag = "<" + tagName + ">";
            string endTag = "</" + tagName + ">";
            int startTagLength = startTag.Length;
            int startIdx = 0;
            // Each pass finds the next start tag at or after startIdx, then the first end tag
            // after it, and rebuilds text with the content between them replaced. For example,
            // "<data>A</data><data>B</data>" becomes "<data>DATAREMOVED</data><data>B</data>"
            // after the first pass, and the next search finds the second tag.
            while ((startIdx = text.IndexOf(startTag, startIdx)) != -1)
            {
                int endIdx = text.IndexOf(endTag, startIdx);
                if (endIdx == -1)
                {
                    // An unclosed start tag ends the scan, so any later complete tags of the same
                    // name are left as they are.
                    break;
                }
                text = text.Substring(0, startIdx + startTagLength) + replacementText + text.Substring(endIdx);
                // Moving one character on steps past the start tag just handled, so the next
                // IndexOf finds the following occurrence.
                startIdx++;
            }
            return text;
        }

        public static string maskWholeTag(string text, string tagName)
        {
            try
            {
                // If text is null, the IndexOf call throws, and the caller gets back the failure
                // sentence instead.
                return maskWholeTag(text, tagName, "DATAREMOVED");
            }
            catch (System.Exception e)
            {
                return "Failure during mask of log text: " + e.Message;
            }
        }
        
        public static string maskTagPANStyle(string text, string tagName)
        {
            try
            {
                // Keeps the first 6 and the last 4 characters of each tag's content and replaces
                // the rest with "*". Content of 10 characters or fewer follows maskPartOfText's
                // rules.
                return maskPartOfTag(text, tagName, "*", 6, 4);
            }
            catch (System.Exception e)
            {
                return "Failure during mask of log text: " + e.Message;
            }
        }

        /// <summary>
        /// Function masks parts of xml tag data in log texts.
        /// <PAN>1234567890123456</PAN>
        /// becomes
        /// <PAN>123456******3456</PAN>
        /// </summary>
        private static string maskPartOfTag(string text, string tagName, string replacementCharacter, uint nbrUnmaskedBegin, uint nbrUnmaskedEnd)
        {
            string startTag = "<" + tagName + ">";
            string endTag = "</" + tagName + ">";
            int startTagLength = startTag.Length;
            int startIdx = 0;
            while ((startIdx = text.IndexOf(startTag, startIdx)) != -1)
            {
                int endIdx = text.IndexOf(endTag, startIdx);
                if (endIdx == -1)
                {
                    break;
                }
                // The content between the two tags is empty when the tags are adjacent, and
                // maskPartOfText then returns an empty string.
                string unmaskedText = text.Substring(startIdx + startTagLength, endIdx - (startIdx + startTagLength));

                string maskedText = maskPartOfText(unmaskedText, replacementCharacter, nbrUnmaskedBegin, nbrUnmaskedEnd);
                text = text.Substring(0, startIdx + startTagLength) + maskedText + text.Substring(endIdx);
                startIdx++;
            }
            return text;
        }

        public static string maskPartOfText(string unmaskedText, string replacementCharacter, uint nbrUnmaskedBegin, uint nbrUnmaskedEnd)
        {
            string maskedText = string.Empty;
            // For "1234567890123456" with 6 and 4, nbrMasked is 16 - 6 - 4 = 6, giving
            // "123456******3456".
            int nbrMasked = unmaskedText.Length - (int)nbrUnmaskedBegin - (int)nbrUnmaskedEnd;
            // Zero counts as enough: content of exactly nbrUnmaskedBegin + nbrUnmaskedEnd
            // characters comes back unchanged, with no stars.
            if (nbrMasked > -1)
            {
                string head = unmaskedText.Substring(0, (int)nbrUnmaskedBegin);
                string tail = unmaskedText.Substring(unmaskedText.Length - (int)nbrUnmaskedEnd, (int)nbrUnmaskedEnd);
                maskedText = head + getMaskString(nbrMasked, replacementCharacter) + tail;
            }
            else
            {
                // Text too short to keep both ends is hidden completely: "12345678" with 6 and 4
                // gives nbrMasked -2, so the result is "********".
                maskedText = getMaskString(unmaskedText.Length, replacementCharacter);
            }

            return maskedText;

        }

        private static string getMaskString(int maskedLength, string replacementCharacter)
        {
            // replacementCharacter is appended maskedLength times, so a longer string lengthens
            // the mask; a length of zero gives "".
            StringBuilder sb = new StringBuilder(maskedLength);
            for (int idx = 0; idx < maskedLength; idx++)
            {
                sb.Append(replacementCharacter);
            }
            return sb.ToString();
        }
        
    }
}
