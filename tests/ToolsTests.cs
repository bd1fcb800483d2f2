/*
 * Runs Save As, the Tools conversions and batch edits, and the Options toggles against a shown
 * main window. Each test checks the files written and the settings saved to Localization.data in
 * the working folder. Tests that change a static setting or that file restore it in a finally
 * block, because every test shares them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static DP_STBL_Editor.Tests.TestHelper;

namespace DP_STBL_Editor.Tests
{
    /// <summary>
    /// Save As, the Tools menu and the Options menu.
    /// </summary>
    public class ToolsTests : EditorTest
    {
        /// <summary>
        /// Left in place, these files would break the Assert.Single count of a later Save As test.
        /// </summary>
        public override void Dispose()
        {
            // Save As writes into the working folder.
            foreach (string file in Directory.GetFiles(".", "S4_220557DA_*.stbl"))
                File.Delete(file);
            base.Dispose();
        }

        /// <summary>
        /// Reads the Value attribute of the single named element under Settings as it was last
        /// saved to disk, not the value held in memory.
        /// </summary>
        private static string SavedSetting(string name) =>
            XDocument.Load("Localization.data").Root.Element("Settings").Descendants(name).Single().Attribute("Value").Value;

        [Fact]
        public void SaveAsNamesTheFileByLanguageInstanceAndHighBit()
        {
            Open();
            string[] offered = null;
            bool highBit = Settings.UseHighBit;
            // With UseHighBit on, the group in the saved name becomes 80000000.
            Settings.UseHighBit = true;
            try
            {
                Modal(() => Click(Form, "mnuSaveAs_Click"), f =>
                {
                    SaveAsDialog dialog = (SaveAsDialog)f;
                    offered = new[] { dialog.LanguageID.ToString(), dialog.InstanceID };
                    dialog.LanguageID = 7;
                    dialog.InstanceID = "ABC";
                    PressOk(dialog);
                });
            }
            finally
            {
                Settings.UseHighBit = highBit;
            }
            // The dialog offers language 0 and the instance without its top language byte, both
            // taken from 0012345678ABCDEF in the opened file's name.
            Assert.Equal(new[] { "0", "12345678ABCDEF" }, offered);
            // Language 7 becomes the top byte and ABC is zero-padded to fourteen digits, giving
            // 0700000000000ABC; the high bit gives group 80000000.
            string name = "S4_220557DA_80000000_0700000000000ABC.stbl";
            Assert.Equal(Saved, FileInputOutput.LoadStblFile(name)[FileInputOutput.MergeType.Update]);
            Assert.Equal("0700000000000ABC", Call(Form, "GetInstanceIDFromFilename", name));
            // A name of another layout gives no instance.
            Assert.Equal("0000000000000000", Call(Form, "GetInstanceIDFromFilename", "S4_220557DA_00000000_0012345678.stbl"));
            Assert.Equal("0000000000000000", Call(Form, "GetInstanceIDFromFilename", "the strings of my mod, version 2.stbl"));

            // An instance left at zeros saves nothing.
            Modal(() => Click(Form, "mnuSaveAs_Click"), f =>
            {
                ((SaveAsDialog)f).InstanceID = "0";
                PressOk(f);
            });
            Assert.Single(Directory.GetFiles(".", "S4_220557DA_*.stbl"));
        }

        [Fact]
        public void SaveToAllLanguagesWritesACopyPerLanguage()
        {
            Open();
            // Saving to all languages shows one message.
            Assert.Equal(1, Modal(() => Click(Form, "mnuSaveAsAll_Click")));
            string[] names = Directory.GetFiles(".", "S4_220557DA_00000000_*12345678ABCDEF.stbl").Select(Path.GetFileName).OrderBy(n => n).ToArray();
            // Each language key becomes the instance's top byte as two hex digits. The names are
            // sorted, so this holds while the keys come in ascending order.
            Assert.Equal(Settings.GetSimsComboLanguages().Keys.Select(k => $"S4_220557DA_00000000_{k:X2}12345678ABCDEF.stbl"), names);
            // The last copy holds the same rows as the grid.
            Assert.Equal(Saved, FileInputOutput.LoadStblFile(names.Last())[FileInputOutput.MergeType.Update]);
        }

        [Fact]
        public void CreateDifferenceXmlTurnsTheGridIntoTheBaseline()
        {
            Open();
            // The grid holds 0x1111 Hello, 0x2222 World and 0x3333 Third row; the baseline keeps
            // 0x1111, changes 0x2222 and has 0x5555 instead of 0x3333.
            string baseline = Write("baseline.stbl", Stbl((0x1111, "Hello"), (0x2222, "Changed"), (0x5555, "Added")));
            string xml = Path.Combine(Dir, "difference.xml");
            Action<Form> answer = f =>
            {
                Field<TextBox>(f, "tbStblFilename").Text = baseline;
                Field<TextBox>(f, "tbXmlFilename").Text = xml;
                PressOk(f);
            };
            Assert.Equal(1, Modal(() => Click(Form, "mnuCreateDifference_Click"), answer));
            var difference = FileInputOutput.ImportFromXML(xml, true);
            // Unchanged 0x1111 is left out; changed and added keys are updates, and 0x3333, absent
            // from the baseline, is a deletion.
            Assert.Equal(Table((0x2222, "Changed"), (0x5555, "Added")), difference[FileInputOutput.MergeType.Update]);
            Assert.Equal(new uint[] { 0x3333 }, difference[FileInputOutput.MergeType.Delete]);

            // A baseline that is not a table is reported twice, and no XML is written.
            File.Delete(xml);
            File.WriteAllText(baseline, "text");
            Assert.Equal(2, Modal(() => Click(Form, "mnuCreateDifference_Click"), answer));
            Assert.False(File.Exists(xml));
        }

        [Fact]
        public void BatchApplyChangesEveryTableAndSkipsFilesThatAreNotTables()
        {
            Write("a.stbl", Stbl((1, "One"), (2, "Two"), (3, "Three")));
            Write("bad.stbl", new byte[] { 1, 2, 3, 4, 5, 6 });
            Write("c.stbl", Stbl((2, "Deux")));
            // The difference changes key 2, adds key 4 and deletes key 1.
            string xml = WriteXml("difference.xml", "<TextStringDefinition InstanceID=\"0x00000002\" TextString=\"Two changed\" />"
                + "<TextStringDefinition InstanceID=\"0x00000004\" TextString=\"Four\" /><DeleteInstanceID InstanceID=\"0x00000001\" />");
            int messages = Modal(() => Click(Form, "mnuBatchApplyDifference_Click"), f =>
            {
                Field<TextBox>(f, "tbDifferenceFilename").Text = xml;
                Field<TextBox>(f, "tbStblLocation").Text = Dir;
                // This dialog is run with btnChange rather than its accept button.
                Field<Button>(f, "btnChange").PerformClick();
            });
            // Two messages are counted across the run, which includes the six-byte bad.stbl.
            Assert.Equal(2, messages);
            Assert.Equal(Table((2, "Two changed"), (3, "Three"), (4, "Four")), FileInputOutput.LoadStblFile(Path.Combine(Dir, "a.stbl"))[FileInputOutput.MergeType.Update]);
            // c.stbl has no key 1, so the deletion changes nothing there, while key 2 is changed
            // and key 4 added.
            Assert.Equal(Table((2, "Two changed"), (4, "Four")), FileInputOutput.LoadStblFile(Path.Combine(Dir, "c.stbl"))[FileInputOutput.MergeType.Update]);
            // bad.stbl keeps its six bytes, so it was not rewritten.
            Assert.Equal(6, new FileInfo(Path.Combine(Dir, "bad.stbl")).Length);
        }

        [Fact]
        public void ConvertBetweenXmlAndForumTable()
        {
            string xml = WriteXml("source.xml", "<TextStringDefinition InstanceID=\"0x0000000A\" TextString=\"Привет\" />");
            string text = Path.Combine(Dir, "table.txt");
            Assert.True(FileInputOutput.ConvertXmlToForumTableStructure(xml, text));
            // The third column starts empty, under the Translated Text String header.
            Assert.Equal(new[] { "[Table]", "Instance ID || Text String || Translated Text String", "0x0000000A || Привет || ", "[/Table]" }, File.ReadAllLines(text));

            // Lines outside the table and rows that are not hex IDs are left out; the third column is kept,
            // from the first row of a repeated ID.
            File.WriteAllLines(text, new[] { "Translated by me", "[Table]", "0x0000000A || Hello || Здравствуйте ||", "zz || x || y", "0x0000000A || Hello || Again ||", "[/Table]" });
            string back = Path.Combine(Dir, "back.xml");
            Assert.True(FileInputOutput.ConvertForumTableStructureToXml(text, back));
            // The XML text of 0xA is the third column of its first row, not the source text Hello.
            Assert.Equal(Table((0xA, "Здравствуйте")), FileInputOutput.ImportFromXML(back, true)[FileInputOutput.MergeType.Update]);

            bool converted = true;
            // An XML with no definitions returns false and shows one message.
            Assert.Equal(1, Modal(() => converted = FileInputOutput.ConvertXmlToForumTableStructure(WriteXml("empty.xml", ""), text)));
            Assert.False(converted);
        }

        [Fact]
        public void SetLanguageSwitchesTheTextsAndSavesTheChoice()
        {
            ToolStripMenuItem file = Field<ToolStripMenuItem>(Form, "mnuFile");
            int startsAt = -1;
            try
            {
                Modal(() => Click(Form, "mnuSetLanguage_Click"), f =>
                {
                    // Index 7 is the choice saved as French.
                    Field<ComboBox>(f, "cbLanguage").SelectedIndex = 7;
                    PressOk(f);
                });
                Assert.Equal("**MenuFile", file.Text);
                Assert.Equal("French", SavedSetting("LastLanguage"));
            }
            finally
            {
                // English is put back so that later tests see English texts and a saved English
                // choice.
                Modal(() => Click(Form, "mnuSetLanguage_Click"), f =>
                {
                    ComboBox languages = Field<ComboBox>(f, "cbLanguage");
                    startsAt = languages.SelectedIndex;
                    languages.SelectedIndex = 0;
                    PressOk(f);
                });
            }
            // The dialog reopened at index 7, the language chosen before.
            Assert.Equal(7, startsAt);
            Assert.Equal("File", file.Text);
            Assert.Equal("English", SavedSetting("LastLanguage"));
        }

        [Fact]
        public void SetThemeAppliesAndSavesTheColours()
        {
            try
            {
                Modal(() => Click(Form, "mnuSetTheme_Click"), f =>
                {
                    // The dialog takes the colour from the button's BackColor when OK is pressed.
                    Field<Button>(f, "btnFormBackground").BackColor = Color.Red;
                    Field<Button>(f, "btnOK").PerformClick();
                });
                Assert.Equal(Color.Red.ToArgb(), Form.BackColor.ToArgb());
                // The colour is saved by its name.
                Assert.Equal("Red", SavedSetting("FormBackgroundColor"));
            }
            finally
            {
                // The chosen theme is already on disk, so the default is both restored and saved.
                Settings.CurrentTheme = Settings.DefaultTheme;
                Settings.SaveSettings();
            }
        }

        [Fact]
        public void OptionTogglesFlipAndAreSaved()
        {
            // Each option's menu item is paired with the settings element it saves.
            foreach (var option in new[] { ("mnuUseHighBit", "UseHighBit"), ("mnuWarnSizeErrors", "WarnOnLengthError") })
            {
                ToolStripMenuItem item = Field<ToolStripMenuItem>(Form, option.Item1);
                bool before = item.Checked;
                Click(Form, option.Item1 + "_Click");
                Assert.Equal(!before, item.Checked);
                // Booleans are saved in lower case.
                Assert.Equal((!before).ToString().ToLower(), SavedSetting(option.Item2));
                // A second click restores both the check mark and the saved value.
                Click(Form, option.Item1 + "_Click");
                Assert.Equal(before.ToString().ToLower(), SavedSetting(option.Item2));
            }

            // A file without a Settings element, read at a fresh start, is given one.
            string original = File.ReadAllText("Localization.data");
            bool highBit = Settings.UseHighBit;
            Settings.UITheme theme = Settings.CurrentTheme;
            try
            {
                XDocument file = XDocument.Parse(original);
                file.Root.Element("Settings").Remove();
                file.Save("Localization.data");
                // Clearing the private static _instance makes the next Settings access read the
                // file again.
                typeof(Settings).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                Settings.CurrentTheme = default(Settings.UITheme);
                using (MainForm form = new MainForm())
                    Assert.Equal(0, Modal(() => Click(form, "mnuUseHighBit_Click")));
                // The flipped value is found on disk, so a Settings element was written.
                Assert.Equal((!highBit).ToString().ToLower(), SavedSetting("UseHighBit"));
            }
            finally
            {
                // The file text and the static values are put back for later tests.
                File.WriteAllText("Localization.data", original);
                Settings.UseHighBit = highBit;
                Settings.CurrentTheme = theme;
            }
        }

        /// <summary>
        /// Offset 0 breaks the STBL magic, offset 4 sets the version to 4, and offset 17 is the
        /// lowest byte of the total text length; each case gives one message and an empty grid.
        /// </summary>
        [Theory]
        [InlineData(0, (byte)'X')]
        [InlineData(4, 4)]
        [InlineData(17, 99)]
        public void OpenReportsAFileThatIsNotAVersion5Table(int offset, byte value)
        {
            byte[] table = Stbl((1, "One"));
            table[offset] = value;
            Assert.Equal(1, Open(Write("bad.stbl", table)));
            Assert.Equal(0, Grid.Rows.Count);
        }

        [Fact]
        public void OpenReportsARepeatedIDAndKeepsItsFirstText()
        {
            // The repeated key 1 gives one message, and its second text is dropped.
            Assert.Equal(1, Open(Write("twice.stbl", Stbl((1, "First"), (1, "Second"), (2, "Two")))));
            Assert.Equal(Table((1, "First"), (2, "Two")), Saved);
        }
    }
}
