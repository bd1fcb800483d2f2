/*
 * Loads application settings and per-language message text from one XML file, Localization.data,
 * saves the settings back to it, and applies a colour theme to Windows Forms controls. The first
 * access to Instance runs the only read: a Settings child of the root supplies the last language,
 * two flags and the theme colours, and every other child is treated as a language whose
 * LocalizeText entries fill a nested dictionary. GetLocalizedText serves lookups from that
 * dictionary. SaveSettings reloads the file, creates or updates the Settings entries from the
 * static state, and writes the whole document back. A fixed table maps integer language codes to
 * language names, and InitializeTheme walks a control tree, turning the theme's colour strings
 * into colours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace DP_STBL_Editor
{
    /// <summary>
    /// Holds shared state in static members, but those members only receive values from the file
    /// once Instance has been read, so until then the flags are false and CurrentTheme holds null
    /// strings.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Created lazily by Instance; its construction is what triggers ReadLocalizationXML.
        /// </summary>
        private static Settings _instance;
        /// <summary>
        /// Read from the UseHighBit element and written by SaveSettings. Setting it does not save,
        /// so SaveSettings must be called afterwards to persist it.
        /// </summary>
        public static bool UseHighBit { get; set; }
        public static bool WarnOnLengthError { get; set; }
        /// <summary>
        /// Replaced wholesale by ReadTheme during loading. Its colour strings are later parsed back
        /// by ColorTranslator.FromHtml in InitializeTheme.
        /// </summary>
        public static UITheme CurrentTheme { get; set; }

        /// <summary>
        /// Each field stores a colour as an HTML colour string produced by ColorTranslator.ToHtml
        /// or read from the file. Because this is a struct, ReadTheme changes its own copy of
        /// DefaultTheme and never a shared instance.
        /// </summary>
        public struct UITheme
        {
            public string ControlsBackgroundColor;
            public string ControlsHighlightBackgroundColor;
            public string ControlsHighlightFontColor;
            public string FormBackgroundColor;
            public string FormFontColor;
            public string ButtonBackgroundColor;
            public string ButtonFontColor;
            public string GridBorderColor;
            public string MenuBackground;
        }

        /// <summary>
        /// Private, so the only instance comes from Instance, and the file is therefore read at
        /// most once through this path.
        /// </summary>
        private Settings()
        {
            ReadLocalizationXML();
        }

        /// <summary>
        /// Creates the singleton on first access. That first access also loads the file and fills
        /// the static settings.
        /// </summary>
        public static Settings Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new Settings();

                return _instance;
            }
        }

        /// <summary>
        /// Builds a new theme on every call from the system colours in effect at that moment, plus
        /// white for control backgrounds.
        /// </summary>
        public static UITheme DefaultTheme
        {
            get
            {
                return new UITheme()
                {
                    FormBackgroundColor = ColorTranslator.ToHtml(SystemColors.Control),
                    FormFontColor = ColorTranslator.ToHtml(SystemColors.WindowText),
                    ControlsBackgroundColor = ColorTranslator.ToHtml(Color.White),
                    ControlsHighlightBackgroundColor = ColorTranslator.ToHtml(SystemColors.Highlight),
                    ControlsHighlightFontColor = ColorTranslator.ToHtml(SystemColors.HighlightText),
                    ButtonBackgroundColor = ColorTranslator.ToHtml(SystemColors.Control),
                    ButtonFontColor = ColorTranslator.ToHtml(SystemColors.ControlText),
                    GridBorderColor = ColorTranslator.ToHtml(SystemColors.ControlDark),
                    MenuBackground = ColorTranslator.ToHtml(SystemColors.Control)
                };
            }
        }

        /// <summary>
        /// The outer key is an element's local name, such as a language, and the inner key is a
        /// LocalizeText TextKey.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> _messageLocalizationStrings;

        /// <summary>
        /// Stays null until the file supplies a LastLanguage value or the LastLanguage setter
        /// assigns one.
        /// </summary>
        private static string _lastLanguage;

        /// <summary>
        /// Errors are reported in a message box and not rethrown. Languages read before a failure
        /// stay in the dictionary, and languages after it are lost.
        /// </summary>
        private static void ReadLocalizationXML()
        {
            // The dictionary is created before the try, so lookups in GetLocalizedText work even
            // when the file is missing or fails to parse. The default theme is set there too, so
            // SaveSettings has colours to write when the file has no Settings element.
            _messageLocalizationStrings = new Dictionary<string, Dictionary<string, string>>();
            CurrentTheme = DefaultTheme;

            try
            {
                string currentLanguage = "";

                XDocument localizationDoc = XDocument.Load("Localization.data");
                XElement localizationRoot = localizationDoc.Element("Localization");
                // With no Localization root, loading stops here and keeps the empty dictionary and
                // the default theme.
                if (localizationRoot == null)
                    return;

                // A Settings element may sit anywhere among the root's children. Every child with
                // a different name is taken as a language.
                foreach( XElement localizationElement in localizationRoot.Elements())
                {
                    if (localizationElement.Name == "Settings")
                    {
                        XElement lastLanguage = localizationElement.Element("LastLanguage");
                        if (lastLanguage != null)
                        {
                            // A LastLanguage element without a Value attribute makes Attribute
                            // return null. The resulting NullReferenceException lands in the
                            // general catch below.
                            _lastLanguage = lastLanguage.Attribute("Value").Value;
                        }
                        XElement useHighBit = localizationElement.Element("UseHighBit");
                        if (useHighBit != null)
                            UseHighBit = Convert.ToBoolean(useHighBit.Attribute("Value").Value);

                        XElement warnForLengthError = localizationElement.Element("WarnOnLengthError");
                        if (warnForLengthError != null)
                            WarnOnLengthError = Convert.ToBoolean(warnForLengthError.Attribute("Value").Value);

                        XElement uiTheme = localizationElement.Element("UITheme");
                        // Called even when UITheme is absent, so CurrentTheme gets the defaults
                        // from a file whose Settings element has none.
                        CurrentTheme = ReadTheme(uiTheme);
                        // Skips the language handling below, so Settings is never stored as a
                        // language.
                        continue;
                    }
                    currentLanguage = localizationElement.Name.LocalName;
                    // A second element with the same language name replaces the dictionary built
                    // for the first one.
                    _messageLocalizationStrings[currentLanguage] = new Dictionary<string, string>();
                    foreach (XElement localize in localizationElement.Elements("LocalizeText"))
                    {
                        string key = localize.Attribute("TextKey").Value;
                        string value = localize.Attribute("TextValue").Value;
                        // Dictionary.Add throws on a repeated TextKey within one language, and
                        // that aborts the rest of the load.
                        _messageLocalizationStrings[currentLanguage].Add(key, value);
                    }
                    
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show("Localization.data not found for localizing strings.  Please redownload or ensure the file is in the same folder as the EXE.");
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error parsing the Localalization.data file.  Please redownload the file or verify the XML is correct within it.");
            }
        }

        /// <summary>
        /// Starts from DefaultTheme and overrides only those colours whose element is present with
        /// a non-empty Value. For example, a UITheme holding only FormFontColor with Value
        /// "#FF0000" yields the default theme with just that one field changed.
        /// </summary>
        private static UITheme ReadTheme(XElement themeElement)
        {
            UITheme theme = Settings.DefaultTheme;

            if (themeElement == null) //if no theme specified returned the default theme
                return theme;
            string temp = ReadThemeControl(themeElement, "ButtonBackgroundColor");

            if (!String.IsNullOrEmpty(temp))
                theme.ButtonBackgroundColor = temp;

            temp = ReadThemeControl(themeElement, "ButtonFontColor");
            if (!String.IsNullOrEmpty(temp))
                theme.ButtonFontColor = temp;
            temp = ReadThemeControl(themeElement, "ControlsBackgroundColor");

            if (!String.IsNullOrEmpty(temp))
                theme.ControlsBackgroundColor = temp;

            temp = ReadThemeControl(themeElement, "ControlsHighlightBackgroundColor");
            if (!String.IsNullOrEmpty(temp))
                theme.ControlsHighlightBackgroundColor = temp;

            temp = ReadThemeControl(themeElement, "ControlsHighlightFontColor");
            if (!String.IsNullOrEmpty(temp))
                theme.ControlsHighlightFontColor = temp;

            temp = ReadThemeControl(themeElement, "FormBackgroundColor");
            if (!String.IsNullOrEmpty(temp))
                theme.FormBackgroundColor = temp;

            temp = ReadThemeControl(themeElement, "FormFontColor");
            if (!String.IsNullOrEmpty(temp))
                theme.FormFontColor = temp;

            temp = ReadThemeControl(themeElement, "GridBorderColor");
            if (!String.IsNullOrEmpty(temp))
                theme.GridBorderColor = temp;

            temp = ReadThemeControl(themeElement, "MenuBackground");
            if (!String.IsNullOrEmpty(temp))
                theme.MenuBackground = temp;

            return theme;

        }

        /// <summary>
        /// Returns an empty string for a missing element, which ReadTheme takes as "keep the
        /// default". An element with an empty Value has the same effect.
        /// </summary>
        private static string ReadThemeControl(XElement themeElement, string controlName)
        {
            XElement uiControl = themeElement.Element(controlName);
            if (uiControl == null)
                return "";

            return uiControl.Attribute("Value").Value;
        }

        /// <summary>
        /// Returns the stored text when both the language and the key exist. Otherwise it returns
        /// the key prefixed with two asterisks, so textKey "Save" becomes "**Save".
        /// </summary>
        public string GetLocalizedText(string language, string textKey)
        {
            if (!_messageLocalizationStrings.ContainsKey(language) || !_messageLocalizationStrings[language].ContainsKey(textKey))
                return string.Format("**{0}", textKey);
            return _messageLocalizationStrings[language][textKey];
        }

        public string LastLanguage
        {
            get { return _lastLanguage; }
            // Writes the file only when the value actually changes, so assigning the current
            // language again causes no disk access.
            set
            {
                if (_lastLanguage == value)
                    return;
                _lastLanguage = value;
                SaveSettings();
            }
        }

        /// <summary>
        /// Reloads the file rather than building a new document, so the language entries are kept
        /// and only the Settings part is rewritten. Missing Settings, LastLanguage, flag and
        /// UITheme elements are created. Any failure, including a parse error, shows the
        /// file-not-found message.
        /// </summary>
        public static void SaveSettings()
        {
            try
            {

                XDocument localizationDoc = XDocument.Load("Localization.data");
                XElement localizationRoot = localizationDoc.Element("Localization");
                // Creates the root when the loaded document has none, so the Settings element
                // below has a parent.
                if (localizationRoot == null)
                {
                    localizationDoc.Add(new XElement("Localization"));
                    localizationRoot = localizationDoc.Element("Localization");
                }

                XElement settingElement = localizationRoot.Element("Settings");
                if (settingElement == null)
                {
                    localizationRoot.Add(new XElement("Settings"));
                    settingElement = localizationRoot.Element("Settings");
                }

                XElement lastLanguage = settingElement.Element("LastLanguage");
                if (lastLanguage == null)
                {
                    settingElement.Add(new XElement("LastLanguage"));
                    lastLanguage = settingElement.Element("LastLanguage");
                    // A newly created element gets the attribute here, while an existing one has
                    // its attribute updated in the else branch.
                    lastLanguage.Add(new XAttribute("Value", _lastLanguage));
                }
                else
                {
                    var attr = lastLanguage.Attribute("Value");
                    attr.SetValue(_lastLanguage);
                }

                XElement xUseHighBit = settingElement.Element("UseHighBit");
                if (xUseHighBit == null)
                {
                    settingElement.Add(new XElement("UseHighBit"));
                    xUseHighBit = settingElement.Element("UseHighBit");
                    // XAttribute writes a bool as "true" or "false", which Convert.ToBoolean reads
                    // back during loading.
                    xUseHighBit.Add(new XAttribute("Value", UseHighBit));
                }
                else
                {
                    var attr = xUseHighBit.Attribute("Value");
                    attr.SetValue(UseHighBit);
                }

                XElement xWarnOnLengthError = settingElement.Element("WarnOnLengthError");
                if (xWarnOnLengthError == null)
                {
                    settingElement.Add(new XElement("WarnOnLengthError"));
                    xWarnOnLengthError = settingElement.Element("WarnOnLengthError");
                    xWarnOnLengthError.Add(new XAttribute("Value", WarnOnLengthError));
                }
                else
                {
                    var attr = xWarnOnLengthError.Attribute("Value");
                    attr.SetValue(WarnOnLengthError);
                }


                XElement uiTheme = settingElement.Element("UITheme");
                if (uiTheme == null)
                {
                    settingElement.Add(new XElement("UITheme"));
                    uiTheme = settingElement.Element("UITheme");
                }
                // All nine colours are written every time, including those that still equal the
                // defaults, so the file ends up with a complete theme.
                SetUiColor(uiTheme, "ButtonBackgroundColor", CurrentTheme.ButtonBackgroundColor);
                SetUiColor(uiTheme, "ButtonFontColor", CurrentTheme.ButtonFontColor);
                SetUiColor(uiTheme, "ControlsBackgroundColor", CurrentTheme.ControlsBackgroundColor);
                SetUiColor(uiTheme, "ControlsHighlightBackgroundColor", CurrentTheme.ControlsHighlightBackgroundColor);
                SetUiColor(uiTheme, "ControlsHighlightFontColor", CurrentTheme.ControlsHighlightFontColor);
                SetUiColor(uiTheme, "FormBackgroundColor", CurrentTheme.FormBackgroundColor);
                SetUiColor(uiTheme, "FormFontColor", CurrentTheme.FormFontColor);
                SetUiColor(uiTheme, "GridBorderColor", CurrentTheme.GridBorderColor);
                SetUiColor(uiTheme, "MenuBackground", CurrentTheme.MenuBackground);

                // Overwrites the whole file with the modified document.
                localizationDoc.Save("Localization.data");
            }
            catch (Exception)
            {
                MessageBox.Show("Localization.data not found for localizing strings.  Please redownload or ensure the file is in the same folder as the EXE.");
            }
        }

        /// <summary>
        /// Creates the named element with a Value attribute when it is missing, and otherwise
        /// replaces the existing Value.
        /// </summary>
        private static void SetUiColor(XElement themeElement, string elementName, string colorValue)
        {
            if (themeElement == null)
                return;
            XElement xControlElement = themeElement.Element(elementName);

            if (xControlElement == null)
            {
                themeElement.Add(new XElement(elementName));
                xControlElement = themeElement.Element(elementName);
                xControlElement.Add(new XAttribute("Value", colorValue));
            }
            else
            {
                var attr = xControlElement.Attribute("Value");
                attr.SetValue(colorValue);
            }

        }

        /// <summary>
        /// Maps codes 0 to 22 to the language names returned by GetSimsLanguageString and looked up
        /// by GetSimsLanguageCode. Each name appears once, so the reverse lookup is unambiguous.
        /// </summary>
        private static Dictionary<int, string> _languageCodes = new Dictionary<int, string>(){
            {0, "English"},
            {1, "Chinese_S"},
            {2, "Chinese"},
            {3, "Czech"},
            {4, "Danish"},
            {5, "Dutch"},
            {6, "Finnish"},
            {7, "French"},
            {8, "German"},
            {9, "Greek"},
            {10, "Hungarian"},
            {11, "Italian"},
            {12, "Japanese"},
            {13, "Korean"},
            {14, "Norwegian"},
            {15, "Polish"},
            {16, "Portuguese_P"},
            {17, "Portuguese"},
            {18, "Russian"},
            {19, "Spanish"},
            {20, "Spanish_M"},
            {21, "Swedish"},
            {22, "Thai"}
        };

        /// <summary>
        /// Uses the same keys 0 to 22 as _languageCodes but with display labels, and builds a new
        /// dictionary on each call, so callers may modify the result.
        /// </summary>
        public static Dictionary<int, string> GetSimsComboLanguages()
        {
            Dictionary<int, string> ddList = new Dictionary<int,string>();
            ddList.Add(0, "English");
            ddList.Add(1, "中国 (Chinese-Simplified)");
            ddList.Add(2, "中国 (Chinese-Traditional)");
            ddList.Add(3, "čeština (Czech)");
            ddList.Add(4, "Danske (Danish)");
            ddList.Add(5, "Nederlandse (Dutch)");
            ddList.Add(6, "Suomi (Finnish)");
            ddList.Add(7, "Français (French)");
            ddList.Add(8, "Deutsch (German)");
            ddList.Add(9, "Greek (ελληνικά)");
            ddList.Add(10, "Hungarian (Magyar)");
            ddList.Add(11, "Italiano (Italian)");
            ddList.Add(12, "日本語 (Japanese)");
            ddList.Add(13, "한국어 (Korean)");
            ddList.Add(14, "Norsk (Norwegian)");
            ddList.Add(15, "Polskie (Polish)");
            ddList.Add(16, "Português (Portuguese, Portugal)");
            ddList.Add(17, "Português (Portuguese, Brazil)");
            ddList.Add(18, "Pусский (Russian)");
            ddList.Add(19, "Español (Spanish-Spain)");
            ddList.Add(20, "Español (Spanish-Mexico)");
            ddList.Add(21, "Svenska (Swedish)");
            ddList.Add(22, "Thai (ไทย)");
            return ddList;
        }

        /// <summary>
        /// Unknown codes fall back to "English". For example, 99 returns "English", the same name
        /// as code 0.
        /// </summary>
        public static string GetSimsLanguageString(int languageCode)
        {
            if (_languageCodes.ContainsKey(languageCode))
                return _languageCodes[languageCode];

            return "English";
        }

        /// <summary>
        /// Looks for an exact, case-sensitive match on the name. An unknown name, such as "english"
        /// in lower case, returns 0.
        /// </summary>
        public static int GetSimsLanguageCode(string language)
        {
            List<int> languages = _languageCodes.Where(x => x.Value == language).Select(x => x.Key).ToList();
            if (languages == null || languages.Count() < 1)
                return 0;

            return languages[0];

        }

        /// <summary>
        /// Sets the colours of the given control and then themes its children by type. Only
        /// children that are not buttons, grids, menu strips or list views are recursed into, and
        /// such a child receives the form colours through the recursive call.
        /// </summary>
        public static void InitializeTheme(Control form)
        {
            form.BackColor = ColorTranslator.FromHtml(CurrentTheme.FormBackgroundColor);
            form.ForeColor = ColorTranslator.FromHtml(CurrentTheme.FormFontColor);
            // Only controls in the Controls collection are reached, so menu items and other
            // ToolStrip items keep their own colours.
            foreach (Control c in form.Controls)
            {
                if (c is Button)
                {
                    c.BackColor = ColorTranslator.FromHtml(CurrentTheme.ButtonBackgroundColor);
                    c.ForeColor = ColorTranslator.FromHtml(CurrentTheme.ButtonFontColor);
                } 
                else if (c is DataGridView)
                {
                    var dataGridView = c as DataGridView;
                    dataGridView.BackgroundColor = ColorTranslator.FromHtml(CurrentTheme.ControlsBackgroundColor);
                    dataGridView.GridColor = ColorTranslator.FromHtml(CurrentTheme.GridBorderColor);
                    dataGridView.DefaultCellStyle.BackColor = ColorTranslator.FromHtml(CurrentTheme.ControlsBackgroundColor);
                    dataGridView.DefaultCellStyle.ForeColor = ColorTranslator.FromHtml(CurrentTheme.FormFontColor);
                    dataGridView.DefaultCellStyle.SelectionBackColor = ColorTranslator.FromHtml(CurrentTheme.ControlsHighlightBackgroundColor);
                    dataGridView.DefaultCellStyle.SelectionForeColor = ColorTranslator.FromHtml(CurrentTheme.ControlsHighlightFontColor);
                    dataGridView.RowHeadersDefaultCellStyle.BackColor = ColorTranslator.FromHtml(CurrentTheme.ControlsBackgroundColor);
                    dataGridView.RowHeadersDefaultCellStyle.ForeColor = ColorTranslator.FromHtml(CurrentTheme.FormFontColor);

                    // update header column color
                    foreach (DataGridViewColumn column in dataGridView.Columns)
                    {
                        // Only columns that exist at call time are styled, so the grid's columns
                        // must be created before this runs.
                        column.HeaderCell.Style.BackColor = ColorTranslator.FromHtml(Settings.CurrentTheme.ControlsBackgroundColor);
                        column.HeaderCell.Style.ForeColor = ColorTranslator.FromHtml(Settings.CurrentTheme.FormFontColor);
                    }
                }
                else if (c is MenuStrip)
                {
                    var menu = c as MenuStrip;
                    // Only the strip's background is set here; its font colour is left unchanged.
                    menu.BackColor = ColorTranslator.FromHtml(CurrentTheme.MenuBackground);
                }
                else if (c is ListView)
                {
                    var lv = c as ListView;
                    // Uses the same background and font colours as grid cells, so list views and
                    // grids look alike.
                    lv.BackColor = ColorTranslator.FromHtml(CurrentTheme.ControlsBackgroundColor);
                    lv.ForeColor = ColorTranslator.FromHtml(CurrentTheme.FormFontColor);
                }
                else if (c.HasChildren)
                    InitializeTheme(c);
            }
        }
    }
}
