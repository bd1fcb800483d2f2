/*
 * Builds package files in the test folder, runs the main window's package handlers through the
 * modal dialogs they open, and checks which tables are listed, loaded or exported. The rows are
 * read back through the grid's save data or the XML importer.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DP_STBL_Editor.Tests.TestHelper;

namespace DP_STBL_Editor.Tests
{
    /// <summary>
    /// Tables read out of a package: Open From Package and Export All STBL.
    /// </summary>
    public class PackageTests : EditorTest
    {
        /// <summary>
        /// The three tables share the table type and differ only in the top byte of the instance:
        /// 0x00, 0x07 and 0x08. The 0x07 table is zlib-compressed, the 0x08 table is marked
        /// deleted, and the last resource has another type.
        /// </summary>
        private string WritePackage(string name = "test.package") => Write(name, Package(
            (0x220557DA, 0x0012345678ABCDEF, Stbl((1, "Hello"), (2, "Bye")), 0),
            (0x220557DA, 0x0712345678ABCDEF, Stbl((1, "Bonjour"), (2, "Au revoir")), 0x5A42),
            (0x220557DA, 0x0812345678ABCDEF, Stbl((1, "Hallo")), 0xFFE0),
            (0x00B2D882, 0x0000000000000001, new byte[] { 1, 2, 3 }, 0)));

        [Fact]
        public void OpenFromPackageListsTablesByLanguageAndLoadsTheChosenOne()
        {
            string package = WritePackage();
            string[] listed = null;
            Modal(() => Click(Form, "mnuOpenFromPackage_Click"), f => ChooseFile(f, package), list =>
            {
                ListView tables = Field<ListView>(list, "lstStbl");
                listed = tables.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                tables.Items.Cast<ListViewItem>().First(i => i.Text.Contains("French")).Selected = true;
                PressOk(list);
            });
            // Only the stored table (top byte 0x00) and the compressed one (0x07) are listed; the
            // deleted table and the other type are not.
            Assert.Equal(new[] { "English", "Français (French)" }, listed);
            Assert.Equal(Table((1, "Bonjour"), (2, "Au revoir")), Saved);
            // The instance is kept as sixteen hex digits, with the language byte included.
            Assert.Equal("0712345678ABCDEF", Field<string>(Form, "_currentStblInstanceID"));
        }

        [Fact]
        public void OpenFromPackageWarnsOfSizeErrorsAndRefusesOtherFiles()
        {
            byte[] table = Stbl((1, "First"), (1, "Repeated"));
            // Byte 17 is the lowest byte of the header's total text length, so the declared length
            // becomes one more than the entries hold.
            table[17]++;
            string package = Write("bad.package", Package((0x220557DA, 0x0012345678ABCDEF, table, 0)));
            bool warn = Settings.WarnOnLengthError;
            Settings.WarnOnLengthError = true;
            try
            {
                // One message is counted across the size error and the repeated key 1, and the
                // first text of key 1 is kept.
                Assert.Equal(1, Modal(() => Click(Form, "mnuOpenFromPackage_Click"), f => ChooseFile(f, package), PressOk));
                Assert.Equal(Table((1, "First")), Saved);
            }
            finally
            {
                Settings.WarnOnLengthError = warn;
            }

            string text = Path.Combine(Dir, "text.package");
            // The text repeated four times is 168 bytes, longer than the 96-byte header, and
            // opening it shows one message.
            File.WriteAllText(text, string.Concat(Enumerable.Repeat("A text file longer than a package header. ", 4)));
            Assert.Equal(1, Modal(() => Click(Form, "mnuOpenFromPackage_Click"), f => ChooseFile(f, text)));
        }

        [Fact]
        public void ExportAllWritesOneXmlPerTable()
        {
            string package = WritePackage();
            int messages = Modal(() => Click(Form, "ExportAllStblClick"), f =>
            {
                Field<TextBox>(f, "tbStblFilename").Text = package;
                Field<TextBox>(f, "tbStblLocation").Text = Dir;
                PressOk(f);
            });
            Assert.Equal(1, messages);
            // One file is written per listed table, named by type, group 00000000 and instance;
            // the deleted table gets no file.
            Assert.Equal(new[] { "S4_220557DA_00000000_0012345678ABCDEF.xml", "S4_220557DA_00000000_0712345678ABCDEF.xml" },
                Directory.GetFiles(Dir, "*.xml").Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(Table((1, "Bonjour"), (2, "Au revoir")),
                FileInputOutput.ImportFromXML(Path.Combine(Dir, "S4_220557DA_00000000_0712345678ABCDEF.xml"), true)[FileInputOutput.MergeType.Update]);
        }
    }
}
