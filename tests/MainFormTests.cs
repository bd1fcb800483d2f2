/*
 * xUnit tests that drive MainForm through the EditorTest base and the TestHelper helpers. Field,
 * SetField, Click and Call reach private controls, fields and handlers by name, so renaming any of
 * them breaks these tests. Modal runs an action that opens dialogs and handles each one with the
 * given callbacks, returning a count that the tests compare. Open with no argument loads the rows
 * 0x1111 "Hello", 0x2222 "World" and 0x3333 "Third row". Saved is the editor's current table,
 * compared with tables built by Table.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DP_STBL_Editor.Tests.TestHelper;

namespace DP_STBL_Editor.Tests
{
    /// <summary>
    /// The jobs of the main window on one table: open, edit, find, save, import and export.
    /// </summary>
    public class MainFormTests : EditorTest
    {
        [Fact]
        public void StartShowsEnglishTextsAndSavedOptions()
        {
            MenuStrip menu = Field<MenuStrip>(Form, "mnuMainMenuStrip");
            Assert.Equal("STBL Editor", Form.Text);
            Assert.Equal(new[] { "File", "Tools", "Options" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            // A "**" prefix marks a text whose key is missing, so this shows that every submenu
            // item found its English text.
            Assert.DoesNotContain(menu.Items.Cast<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()), i => i.Text.StartsWith("**"));
            Assert.Equal("Instance ID", Grid.Columns[1].HeaderText);
            Assert.NotNull(Field<Button>(Form, "btnFindStringNext").Image);
            Assert.NotNull(((DataGridViewImageColumn)Grid.Columns[3]).Image);
            // At start, the check marks on these menu items follow the saved Settings values.
            Assert.Equal(Settings.UseHighBit, Field<ToolStripMenuItem>(Form, "mnuUseHighBit").Checked);
            Assert.Equal(Settings.WarnOnLengthError, Field<ToolStripMenuItem>(Form, "mnuWarnSizeErrors").Checked);
        }

        [Fact]
        public void OpenLoadsTheTableIntoTheGrid()
        {
            Assert.Equal(0, Open());
            // The Index column is one-based and in hex, so row 1 shows "0x2"; the instance is
            // shown as eight hex digits.
            Assert.Equal(new object[] { "0x2", "0x00002222", "World" }, Grid.Rows[1].Cells.Cast<DataGridViewCell>().Take(3).Select(c => c.Value));
            Assert.Equal(Table((0x1111, "Hello"), (0x2222, "World"), (0x3333, "Third row")), Saved);
            Assert.True(MenuEnabled("mnuSaveAs") && MenuEnabled("mnuExportToAll"));
        }

        [Fact]
        public void SaveWritesTheGridBackWithoutDeletedRows()
        {
            Open();
            // _contextRow picks the row that the context-menu handlers act on.
            SetField(Form, "_contextRow", 0);
            Click(Form, "ctxMenuDelete_Click");
            // A text still being typed is saved too.
            Grid.CurrentCell = Grid.Rows[2].Cells[2];
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = "Typed";
            Click(Form, "mnuSave_Click");
            // The file is read back with the editor's own loader, so it shows exactly what Save
            // wrote.
            var saved = FileInputOutput.LoadStblFile(Path.Combine(Dir, "S4_220557DA_00000000_0012345678ABCDEF.stbl"));
            Assert.Equal(Table((0x2222, "World"), (0x3333, "Typed")), saved[FileInputOutput.MergeType.Update]);
            // The deleted row leaves the grid on save, and Save stays disabled until the next
            // change.
            Assert.Equal(2, Grid.Rows.Count);
            Assert.False(MenuEnabled("mnuSave"));
        }

        [Fact]
        public void ImportFillsAnEmptyEditor()
        {
            string xml = WriteXml("new.xml", "<TextStringDefinition InstanceID=\"0x00000010\" TextString=\"Ten\" />");
            Assert.Equal(1, Modal(() => Click(Form, "mnuImport_Click"), f => ChooseFile(f, xml)));
            Assert.Equal(Table((0x10, "Ten")), Saved);
            Assert.True(MenuEnabled("mnuSave"));
        }

        [Fact]
        public void ImportChangesOnlyTheRowsItNames()
        {
            Open();
            // The current cell is another row's Index cell, as after a click on it.
            Grid.CurrentCell = Grid.Rows[1].Cells[0];
            string xml = WriteXml("changes.xml", "<TextStringDefinition InstanceID=\"0x00003333\" TextString=\"Third changed\" />"
                + "<TextStringDefinition InstanceID=\"0x00004444\" TextString=\"New row\" /><DeleteInstanceID InstanceID=\"0x00001111\" />");
            Modal(() => Click(Form, "mnuImport_Click"), f => ChooseFile(f, xml));
            // 0x3333 is changed, 0x4444 is added and 0x1111 is dropped from the table.
            Assert.Equal(Table((0x2222, "World"), (0x3333, "Third changed"), (0x4444, "New row")), Saved);
            // The deleted row stays in the grid marked red, and the added row is appended as row 3
            // in yellow.
            Assert.Equal(Color.Red, Grid.Rows[0].Cells[2].Style.BackColor);
            Assert.Equal(Color.Yellow, Grid.Rows[3].Cells[2].Style.BackColor);

            // A text cell left in edit mode does not put its old text back when it is left.
            Grid.CurrentCell = Grid.Rows[1].Cells[2];
            Grid.BeginEdit(true);
            xml = WriteXml("second.xml", "<TextStringDefinition InstanceID=\"0x00002222\" TextString=\"Second changed\" />");
            Modal(() => Click(Form, "mnuImport_Click"), f => ChooseFile(f, xml));
            // Moving the current cell ends the open edit, which must not write its stale text over
            // the imported one.
            Grid.CurrentCell = Grid.Rows[0].Cells[0];
            Assert.Equal("Second changed", Saved[0x2222]);
        }

        [Fact]
        public void ExportWritesTheGridAsXml()
        {
            Open();
            string xml = Path.Combine(Dir, "export.xml");
            Assert.Equal(1, Modal(() => Click(Form, "mnuExport_Click"), f => ChooseFile(f, xml)));
            // Reading the exported file back with the importer must give the same table.
            Assert.Equal(Saved, FileInputOutput.ImportFromXML(xml, true)[FileInputOutput.MergeType.Update]);
        }

        [Fact]
        public void CloseEmptiesTheEditor()
        {
            Open();
            Click(Form, "mnuClose_Click");
            Assert.Equal(0, Grid.Rows.Count);
            Assert.Empty(Saved);
            // With the editor emptied, Close, Save As and Export to All are disabled.
            Assert.False(MenuEnabled("mnuClose") || MenuEnabled("mnuSaveAs") || MenuEnabled("mnuExportToAll"));
        }

        [Fact]
        public void EditingATextStoresItOnce()
        {
            Open();
            Grid.CurrentCell = Grid.Rows[1].Cells[2];
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = "Typed";
            // EndEdit commits the typed text to the table once.
            Grid.EndEdit();
            Assert.Equal("Typed", Saved[0x2222]);
            Assert.True(MenuEnabled("mnuSave"));

            // The edit icon in column 3 opens the text editor.
            Grid.CurrentCell = Grid.Rows[2].Cells[3];
            // The event arguments name column 3 and row 2, the edit icon of the third row.
            Modal(() => Call(Form, "DataGridMouseClick", new DataGridViewCellMouseEventArgs(3, 2, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0))), f =>
            {
                Field<TextBox>(f, "tbText").Text = "Via icon";
                Field<Button>(f, "btnOk").PerformClick();
            });
            Assert.Equal(Table((0x1111, "Hello"), (0x2222, "Typed"), (0x3333, "Via icon")), Saved);
            // This light green marks a text changed by editing.
            Assert.Equal(Color.FromArgb(200, 255, 200), Grid.Rows[2].Cells[2].Style.BackColor);
        }

        [Fact]
        public void InsertRowTakesATypedOrGeneratedID()
        {
            Open();
            SetField(Form, "_contextRow", 0);
            Modal(() => Click(Form, "ctxMenuInsert_Click"), f =>
            {
                Field<TextBox>(f, "tbInstanceID").Text = "0x00ABCDEF";
                Field<TextBox>(f, "tbText").Text = "Typed row";
                Field<Button>(f, "btnOk").PerformClick();
            });
            // The typed "0x00ABCDEF" is stored under the key 0xABCDEF, and the new row is appended
            // as row 3 in yellow.
            Assert.Equal("Typed row", Saved[0xABCDEF]);
            Assert.Equal(Color.Yellow, Grid.Rows[3].Cells[2].Style.BackColor);

            // The generator refuses a string of under 20 characters.
            int messages = Modal(() => Click(Form, "ctxMenuInsert_Click"), f =>
            {
                Field<TextBox>(f, "tbText").Text = "Generated row";
                Field<Button>(f, "btnGenerate").PerformClick();
                Field<Button>(f, "btnOk").PerformClick();
            }, fnv =>
            {
                TextBox seed = Field<TextBox>(fnv, "txtString");
                seed.Text = "too short";
                PressOk(fnv);
                seed.Text = "a string of twenty or more chars";
                PressOk(fnv);
            });
            // Only the short string raised a message; the second string was accepted.
            Assert.Equal(1, messages);
            // The row is stored under the ID generated from the accepted string.
            Assert.Equal("Generated row", Saved[0xC9D05E40]);
        }

        [Fact]
        public void DeleteMarksARowAndUndeleteRestoresIt()
        {
            Open();
            SetField(Form, "_contextRow", 1);
            Click(Form, "ctxMenuDelete_Click");
            Assert.Equal(Color.Red, Grid.Rows[1].Cells[2].Style.BackColor);
            Assert.False(Saved.ContainsKey(0x2222));
            SetField(Form, "_contextRow", 1);
            Click(Form, "ctxMenuUndelete_Click");
            Assert.Equal(Color.Empty, Grid.Rows[1].Cells[2].Style.BackColor);
            Assert.Equal("World", Saved[0x2222]);
        }

        [Fact]
        public void GoToRowRefusesNumbersOutOfRangeOrNotNumbers()
        {
            Open();
            // Each entry records that the dialog did not close with OK after a refused input: "99"
            // is out of range and "abc" is not a number.
            bool[] stayedOpen = new bool[2];
            int messages = Modal(() => Click(Form, "ctxMenuGoToRow_Click"), f =>
            {
                NumberInputDialog dialog = (NumberInputDialog)f;
                dialog.TextInput = "99";
                PressOk(dialog);
                stayedOpen[0] = dialog.DialogResult != DialogResult.OK;
                dialog.TextInput = "abc";
                PressOk(dialog);
                stayedOpen[1] = dialog.DialogResult != DialogResult.OK;
                dialog.TextInput = "3";
                PressOk(dialog);
            });
            Assert.Equal(new[] { true, true }, stayedOpen);
            Assert.Equal(1, messages);
            // Go-to is one-based: "3" selects grid row 2.
            Assert.True(Grid.Rows[2].Selected);
        }

        [Fact]
        public void FindGoesToAnInstanceAndThroughMatchingTexts()
        {
            Open(Write("find.stbl", Stbl((0x1111, "Hello"), (0x2222, "World"), (0x3333, "hello again"))));
            TextBox instance = Field<TextBox>(Form, "tbFindInstanceID");
            // A partial instance text is enough to find row 1 (0x2222); the box turns red when
            // nothing matches.
            instance.Text = "000022";
            Click(Form, "btnInstanceFind_Click");
            Assert.True(Grid.Rows[1].Selected);
            Assert.Equal(Color.Black, instance.ForeColor);
            instance.Text = "99";
            Click(Form, "btnInstanceFind_Click");
            Assert.Equal(Color.Red, instance.ForeColor);

            // The text search ignores case, so "HELLO" matches rows 0 and 2.
            Field<TextBox>(Form, "tbFindText").Text = "HELLO";
            Click(Form, "btnFindStringNext_Click");
            Click(Form, "btnFindStringNext_Click");
            // _currentFoundIndex reads 1 and 3 for the matches in rows 0 and 2.
            Assert.Equal(3, Field<long>(Form, "_currentFoundIndex"));
            Click(Form, "btnFindStringPrev_Click");
            Assert.Equal(1, Field<long>(Form, "_currentFoundIndex"));
            Click(Form, "btnFindStringPrev_Click");
            // With no earlier match, Previous is disabled.
            Assert.False(Field<Button>(Form, "btnFindStringPrev").Enabled);
        }
    }
}
