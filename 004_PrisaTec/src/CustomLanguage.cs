/*
 * Pairs a Language value with a list of default and translated text pairs, using plain settable
 * properties and no logic.
 */
using System.Collections.Generic;

namespace PrisaTec
{
    public class CustomLanguage
    {
        public Language Language { get; set; }
        public List<TranslatedText> ListOfTranslatedText { get; set; }
    }

    public class TranslatedText
    {
        public string Default { get; set; }
        public string Translated { get; set; }
    }
}
