/*
 * Keeps the current UI language and resolves text keys through the Settings instance. For keys
 * starting with "Filter", a lookup result beginning with "**" is replaced by a built-in
 * file-dialog filter. There are four such filters: stbl, xml, txt and package.
 */
namespace DP_STBL_Editor
{
    public static class LocalizationHelper
    {
        public static string CurrentLanguage { get; private set; }

        /// <summary>
        /// The current language to reference for text localization
        /// </summary>
        public static void SetLanguage(string language) => CurrentLanguage = language;

        /// <summary>
        /// Returns a localized text string.
        /// </summary>
        public static string GetLocalizeText(string textKey)
        {      
            string localizedText = Settings.Instance.GetLocalizedText(CurrentLanguage, textKey);
            // Both conditions must hold. Other keys return their "**" text unchanged, and so does
            // a Filter key not listed below.
            if (localizedText.StartsWith("**") && textKey.StartsWith("Filter"))
            {   //Return default filters
                switch (textKey)
                {
                    case "FilterStbl":
                        localizedText = "*STBL|*.stbl";
                        break;
                    case "FilterXml":
                        localizedText = "*XML|*.xml";
                        break;
                    case "FilterText":
                        localizedText = "*Txt|*.txt";
                        break;
                    case "FilterPackage":
                        localizedText = "*Package|*.package";
                        break;
                }
            }
            return localizedText;
        }
    }
}
