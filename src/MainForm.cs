/*
 * Runs a string-table editor window: instance IDs with texts are loaded from an .stbl file, a
 * package resource or XML, shown in a grid, edited and written back. Each entry is held twice, as
 * a RowDetail in _stblDetails and as a grid row added by hand, and the two are matched by their
 * InstanceID hex strings. Open, import, insert, delete and save pass entries through
 * MergeDataWithTable, which fills an empty grid directly or else paints deleted rows red, changed
 * texts green and new ones yellow. Deleting only sets a flag, which GetSaveDataFromGridView
 * honours, and each save rebuilds both stores from the written data.
 */
namespace DP_STBL_Editor
{
    using DP_STBL_Editor.PackageResources;
    using DP_STBL_Editor.PackageTools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using DP_STBL_Editor.Properties;

    public class MainForm : Form
    {
        /// <summary>
        /// Path used by Save. It is cleared by Close, by Open From Package and by an Open whose
        /// dialog is cancelled, and Save then goes to Save As. After Save As it holds a bare
        /// generated name with no folder.
        /// </summary>
        private string _filename;
        /// <summary>
        /// Expected as 16 hex digits: the first two are the language code and the other fourteen
        /// the instance, as Save As and Save To All Languages read it. It is set from the opened
        /// file's name or from the package resource, and Close leaves it as it is.
        /// </summary>
        private string _currentStblInstanceID;
        /// <summary>
        /// Model list with one RowDetail per grid row, in the same order and including rows flagged
        /// deleted. Open, Close and each save replace it with a new list, and it is never bound to
        /// the grid.
        /// </summary>
        private BindingList<RowDetail> _stblDetails;

        /// <summary>
        /// Grid row index under the last right-click, or -1 when there is none. The context
        /// commands do nothing at -1.
        /// </summary>
        private int _contextRow = -1;
        /// <summary>
        /// Index-column value, parsed from hex, of the last text-search hit, or -1 before any hit.
        /// It backs CurrentFindTextIndex.
        /// </summary>
        private long _currentFoundIndex = -1;
        /// <summary>
        /// Set as soon as a cell starts changing and cleared when the edit is committed through
        /// dgvStbl_CellValueChanged. Save, Save As and leaving the grid check it so they can commit
        /// first.
        /// </summary>
        private bool _cellIsDirty = false;
        /// <summary>
        /// True while a merge runs, and the edit-icon click handler ignores clicks while it is set.
        /// </summary>
        private bool _isLoading = false;

        /// <summary>
        /// Every write through this property also enables the Prev button when the value is 0 or
        /// more and disables it at -1. Writing the field directly would skip that.
        /// </summary>
        private long CurrentFindTextIndex
        {
            get
            {
                return _currentFoundIndex;
            }
            set
            {
                btnFindStringPrev.Enabled = (value > -1);
                _currentFoundIndex = value;
            }
        }

        public MainForm()
        {
            this.InitializeComponent();
            // Every top-level item is cast to ToolStripMenuItem, which holds for File, Tools and
            // Options; an item of another kind added to the strip would make this cast throw. The
            // image margin is hidden on every drop-down.
            foreach (ToolStripMenuItem mnu in this.mnuMainMenuStrip.Items)
            {
                ((ToolStripDropDownMenu)mnu.DropDown).ShowImageMargin = false;
                // Options keeps a check margin because Use High-bit Group and Warn on Size Errors
                // show check marks.
                if (mnu.Name == "mnuOptions")
                    ((ToolStripDropDownMenu)mnu.DropDown).ShowCheckMargin = true;
            }
            this.InitializeLocalization();
            this.InitializeTheme();

            // The two option check marks start from the stored settings, and their click handlers
            // keep them in step afterwards.
            mnuUseHighBit.Checked = Settings.UseHighBit;
            mnuWarnSizeErrors.Checked = Settings.WarnOnLengthError;
            this.InitializeDataGridView();
            // The list exists from the start, so Import XML works before any table is opened. It
            // is made after the grid's binding so that the grid stays unbound.
            _stblDetails = new BindingList<RowDetail>();
        }

        private void InitializeTheme()
        {
            Settings.InitializeTheme(this);
            // A new style replaces the row-header style. Alignment, font and wrap mode are copied
            // from the current style, so only the four colours change; they are parsed from the
            // theme's HTML colour strings.
            this.dgvStbl.RowHeadersDefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = dgvStbl.RowHeadersDefaultCellStyle.Alignment,
                BackColor = ColorTranslator.FromHtml(Settings.CurrentTheme.ControlsBackgroundColor),
                Font = dgvStbl.RowHeadersDefaultCellStyle.Font,
                ForeColor = ColorTranslator.FromHtml(Settings.CurrentTheme.FormFontColor),
                SelectionBackColor = ColorTranslator.FromHtml(Settings.CurrentTheme.ControlsHighlightBackgroundColor),
                SelectionForeColor = ColorTranslator.FromHtml(Settings.CurrentTheme.ControlsHighlightFontColor),
                WrapMode = dgvStbl.RowHeadersDefaultCellStyle.WrapMode
            };

            this.dgvStbl.BackgroundColor = ColorTranslator.FromHtml(Settings.CurrentTheme.ControlsBackgroundColor);
        }

        private void InitializeLocalization()
        {
            // The stored language is tried first. When that leaves CurrentLanguage empty, English
            // is set and written back to the settings, so the next start finds a usable value.
            LocalizationHelper.SetLanguage(Settings.Instance.LastLanguage);
            if (string.IsNullOrEmpty(LocalizationHelper.CurrentLanguage))
            {
                LocalizationHelper.SetLanguage("English");
                Settings.Instance.LastLanguage = LocalizationHelper.CurrentLanguage;
            }

            // This method runs again after the language is changed, so every text set here is
            // refreshed then. The grid column headers are set only in InitializeDataGridView and
            // are not refreshed.
            Text = LocalizationHelper.GetLocalizeText("MainFormCaption");
            lblFindInstance.Text = String.Format("{0}:", LocalizationHelper.GetLocalizeText("FindInstanceLabel"));
            // The menu texts below are assigned by position, so the indices must follow the
            // designer's AddRange order. File items 0-7 are Open, Open From Package, Save, Save
            // As, Save To All Languages, Import, Export and Close, and Tools, Options and the
            // context menu each use 0-3. Reordering items in the designer shifts their captions.
            lblFindText.Text = String.Format("{0}:", LocalizationHelper.GetLocalizeText("FindTextLabel"));

            ((ToolStripMenuItem)mnuMainMenuStrip.Items[0]).Text = LocalizationHelper.GetLocalizeText("MenuFile");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[0]).DropDownItems[0].Text = LocalizationHelper.GetLocalizeText("MenuFileOpen");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[0]).DropDownItems[1].Text = LocalizationHelper.GetLocalizeText("MenuFileOpenPackage");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[0]).DropDownItems[2].Text = LocalizationHelper.GetLocalizeText("MenuFileSave");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[0]).DropDownItems[3].Text = LocalizationHelper.GetLocalizeText("MenuFileSaveAs");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[0]).DropDownItems[4].Text = LocalizationHelper.GetLocalizeText("MenuFileExportToAll");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[0]).DropDownItems[5].Text = LocalizationHelper.GetLocalizeText("MenuFileImportXml");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[0]).DropDownItems[6].Text = LocalizationHelper.GetLocalizeText("MenuFileExportXml");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[0]).DropDownItems[7].Text = LocalizationHelper.GetLocalizeText("MenuFileClose");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[1]).Text = LocalizationHelper.GetLocalizeText("MenuForum");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[1]).DropDownItems[0].Text = LocalizationHelper.GetLocalizeText("MenuFileCreateDiffXml");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[1]).DropDownItems[1].Text = LocalizationHelper.GetLocalizeText("MenuFileBatchApply");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[1]).DropDownItems[2].Text = LocalizationHelper.GetLocalizeText("MenuForumConvert");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[1]).DropDownItems[3].Text = LocalizationHelper.GetLocalizeText("MenuExportStbl");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[2]).Text = LocalizationHelper.GetLocalizeText("MenuOptions");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[2]).DropDownItems[0].Text = LocalizationHelper.GetLocalizeText("MenuOptionsLanguage");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[2]).DropDownItems[1].Text = LocalizationHelper.GetLocalizeText("MenuOptionsTheme");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[2]).DropDownItems[2].Text = LocalizationHelper.GetLocalizeText("MenuOptionsUseHighBit");
            ((ToolStripMenuItem)mnuMainMenuStrip.Items[2]).DropDownItems[3].Text = LocalizationHelper.GetLocalizeText("MenuOptionsWarnSize");

            ((ToolStripMenuItem)ctxMenu.Items[0]).Text = LocalizationHelper.GetLocalizeText("ContextInsertRow");
            ((ToolStripMenuItem)ctxMenu.Items[1]).Text = LocalizationHelper.GetLocalizeText("ContextDeleteRow");
            ((ToolStripMenuItem)ctxMenu.Items[2]).Text = LocalizationHelper.GetLocalizeText("ContextUndeleteRow");
            ((ToolStripMenuItem)ctxMenu.Items[3]).Text = LocalizationHelper.GetLocalizeText("ContextGoToRow");

            // FileInputOutput is given the same language, so its own texts follow the form's.
            FileInputOutput.SetLanguage(LocalizationHelper.CurrentLanguage);

            // The instance find button reuses the label's text key as its tooltip.
            this.toolTipButton.SetToolTip(btnInstanceFind, LocalizationHelper.GetLocalizeText("FindInstanceLabel"));
            this.toolTipButton.SetToolTip(btnFindStringNext, LocalizationHelper.GetLocalizeText("FindTextNextTooltip"));
            this.toolTipButton.SetToolTip(btnFindStringPrev, LocalizationHelper.GetLocalizeText("FindTextPrevTooltip"));
        }

        private void InitializeDataGridView()
        {
            // Columns are addressed by position 0 to 2, which are the Index, InstanceID and
            // TextString columns in designer order. The Lookup image column keeps its empty
            // header.
            dgvStbl.DataSource = _stblDetails;
            dgvStbl.Columns[0].HeaderText = LocalizationHelper.GetLocalizeText("DataGridIndexHeader");
            dgvStbl.Columns[1].HeaderText = LocalizationHelper.GetLocalizeText("DataGridInstanceIDHeader");
            dgvStbl.Columns[2].HeaderText = LocalizationHelper.GetLocalizeText("DataGridTextStringHeader");
        }

        /// <summary>
        /// Takes a map whose Update entry is a Dictionary&lt;uint, string&gt; of ID to text and
        /// whose Delete entry is a List&lt;uint&gt; of IDs. Either entry may be absent and is then
        /// treated as empty, and the casts below fail if a caller stores other types under these
        /// keys.
        /// </summary>
        private void MergeDataWithTable(Dictionary<FileInputOutput.MergeType, object> mergeData)
        {
            // Commits a cell still in edit mode, which would otherwise put its old text back over
            // the merged text when it is left.
            this.dgvStbl.EndEdit();
            // _isLoading blocks edit-icon clicks while rows are being added and restyled.
            this._isLoading = true;
            Dictionary<uint, string> updateData = new Dictionary<uint, string>();
            List<uint> deleteData = new List<uint>();

            if (mergeData.ContainsKey(FileInputOutput.MergeType.Update))
                updateData = (Dictionary<uint, string>)mergeData[FileInputOutput.MergeType.Update];

            if (mergeData.ContainsKey(FileInputOutput.MergeType.Delete))
                deleteData = (List<uint>)mergeData[FileInputOutput.MergeType.Delete];

            this.progressBar.Minimum = 0;
            this.progressBar.Value = 0;

            // A map with neither key returns here, before the progress bar is shown.
            if (mergeData.Count == 0)
                // Nothing to show
                return;

            this.progressBar.Visible = true;

            // An empty grid takes the append-only path, which skips lookups and colouring. Open,
            // Open From Package and both saves clear the grid first, so their loads always land
            // there. A filled grid matches each ID against the existing rows.
            if (dgvStbl.Rows.Count < 1)
                MergeDataOnlyNew(updateData);
            else
                MergeDataWithExisting(deleteData, updateData);

            // Any merge that gets this far enables Export and Create Difference, even when it only
            // loaded a file.
            this.mnuExport.Enabled = true;
            this.mnuCreateDifference.Enabled = true;
            this._isLoading = false;
        }

        /// <summary>
        /// Runs two passes, first every Delete ID and then every Update pair. IDs not found in the
        /// delete pass are ignored, while IDs not found in the update pass are appended. The first
        /// row affected is scrolled into view, and any appended row moves the view to the end.
        /// </summary>
        private void MergeDataWithExisting(List<uint> deleteData, Dictionary<uint, string> updateData)
        {
            int rowLoop = 0;
            bool firstHighlightRow = true;


            this.progressBar.Maximum = deleteData.Count;
            this.progressBar.Value = 0;
            foreach (uint instanceID in deleteData)
            {
                progressBar.Value = rowLoop + 1;
                RowDetail row = this._stblDetails.FirstOrDefault(x => x.InstanceInt == instanceID);
                if (row != null)
                {
                    // The RowDetail and its grid row are found separately: the model by
                    // InstanceInt and the grid row by comparing its InstanceID cell with
                    // Tools.GetHexStringForUint32 of the ID. This relies on the cells having been
                    // written with that same formatter.
                    DataGridViewRow viewRow = dgvStbl.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => (string)x.Cells["InstanceID"].Value == Tools.GetHexStringForUint32(instanceID));
                    // Deleting only flags the entry. It stays in both stores, coloured red, until
                    // a save rebuilds them without it, and ctxMenuUndelete can clear the flag
                    // before then.
                    row.DeletedRow = true;
                    if (firstHighlightRow)
                    {
                        this.dgvStbl.FirstDisplayedScrollingRowIndex = viewRow.Index;
                        firstHighlightRow = false;
                    }
                    viewRow.Cells["TextString"].Style = new DataGridViewCellStyle { BackColor = Color.Red, ForeColor = Color.Black };
                }
            }

            this.progressBar.Maximum = updateData.Count;
            this.progressBar.Value = 0;
            foreach (KeyValuePair<uint, string> kv in updateData)
            {
                progressBar.Value = rowLoop + 1;
                RowDetail row = this._stblDetails.FirstOrDefault(x => x.InstanceInt == kv.Key);
                if (row != null)
                {
                    DataGridViewRow viewRow = dgvStbl.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => (string)x.Cells["InstanceID"].Value == Tools.GetHexStringForUint32(kv.Key));
                    // An entry whose text is unchanged gets no colour and no scroll. The
                    // DeletedRow flag is not touched here, so updating a deleted entry changes its
                    // text but leaves it deleted.
                    if (row.TextString != kv.Value)
                    {
                        if (firstHighlightRow)
                        {
                            var idx = viewRow.Index;
                            // Only the first changed row is selected and scrolled to; later ones
                            // are only coloured.
                            if (idx >= 0)
                            {
                                this.dgvStbl.Rows[idx].Selected = true;
                                this.dgvStbl.FirstDisplayedScrollingRowIndex = idx;
                                firstHighlightRow = false;
                            }
                        }
                        // Light green (200, 255, 200) marks a changed text, as it does in
                        // DataGridMouseClick and dgvStbl_CellValueChanged.
                        viewRow.Cells["TextString"].Style = new DataGridViewCellStyle { BackColor = Color.FromArgb(200, 255, 200), ForeColor = Color.Black };
                        RowDetail matchRow = this._stblDetails.Where(r => r.InstanceID == Tools.GetHexStringForUint32(kv.Key)).FirstOrDefault();
                        if (matchRow != null)
                        {
                            int updateIndex = this._stblDetails.IndexOf(matchRow);
                            this._stblDetails[updateIndex].TextString = kv.Value;
                        }
                        // The model entry already holds the new text when this cell is set. The
                        // CellValueChanged event raised here therefore changes nothing more, by
                        // the rule stated on that handler.
                        viewRow.Cells["TextString"].Value = kv.Value;
                    }
                }
                else
                {
                    // The new Index counts every entry in _stblDetails, deleted ones included, so
                    // Index values stay unique and rise down the grid, which the text search
                    // relies on. Example: 12 entries, 2 of them deleted, give the new row Index
                    // 0xD.
                    int newIndex = this._stblDetails.Count;

                    RowDetail newDetail = new RowDetail
                    {
                        Index = String.Format("0x{0}", (newIndex + 1).ToString("X")),
                        InstanceID = Tools.GetHexStringForUint32(kv.Key),
                        InstanceInt = kv.Key,
                        TextString = kv.Value,
                        DeletedRow = false
                    };
                    this._stblDetails.Add(newDetail);

                    DataGridViewRow newViewRow = new DataGridViewRow();
                    // The grid row gets the same three values as the RowDetail, and its fourth
                    // cell, Lookup, is left unset.
                    newViewRow.CreateCells(dgvStbl, String.Format("0x{0}", (newIndex + 1).ToString("X")), Tools.GetHexStringForUint32(kv.Key), kv.Value);
                    this.dgvStbl.Rows.Add(newViewRow);
                    // The new grid row is looked up again by ID so it can be coloured yellow.
                    DataGridViewRow newCellViewRow = dgvStbl.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => (string)x.Cells["InstanceID"].Value == Tools.GetHexStringForUint32(kv.Key));
                    newCellViewRow.Cells["TextString"].Style = new DataGridViewCellStyle { BackColor = Color.Yellow, ForeColor = Color.Black };
                    // The appended row is always the last, so it is selected and scrolled to.
                    // Clearing firstHighlightRow stops later changed rows from taking the scroll.
                    var rowIdx = this.dgvStbl.Rows.Count - 1;
                    this.dgvStbl.Rows[rowIdx].Selected = true;
                    this.dgvStbl.Rows[rowIdx].Cells["TextString"].Selected = true;
                    this.dgvStbl.FirstDisplayedScrollingRowIndex = rowIdx;
                    firstHighlightRow = false;
                }
                rowLoop ++;
            }

            this.progressBar.Visible = false;
        }

        /// <summary>
        /// Appends every pair, in the dictionary's enumeration order, to both stores and numbers
        /// Index from 0x1 in hex: the tenth entry gets 0xA and the sixteenth 0x10. It does not look
        /// for existing IDs, which is why it runs only on an empty grid.
        /// </summary>
        private void MergeDataOnlyNew(Dictionary<uint, string> updateData)
        {
            this.progressBar.Maximum = updateData.Count;
            var rowLoop = 0;
            foreach (KeyValuePair<uint, string> kv in updateData)
            {
                this.progressBar.Value = rowLoop + 1;

                _stblDetails.Add(new RowDetail
                {
                    Index = String.Format("0x{0}", (rowLoop + 1).ToString("X")),
                    InstanceID = Tools.GetHexStringForUint32(kv.Key),
                    InstanceInt = kv.Key,
                    TextString = kv.Value,
                    DeletedRow = false
                });
                DataGridViewRow viewRow = new DataGridViewRow();
                viewRow.CreateCells(dgvStbl, String.Format("0x{0}", (rowLoop + 1).ToString("X")), Tools.GetHexStringForUint32(kv.Key), kv.Value);
                this.dgvStbl.Rows.Add(viewRow);
                rowLoop++;
            }
            this.progressBar.Visible = false;
        }

        /// <summary>
        /// Builds the data to save or export from the model list, not from grid cells. A pending
        /// cell edit must therefore be committed into its RowDetail first, which Save and Save As
        /// do by calling dgvStbl_CellValueChanged. Entries flagged deleted are left out.
        /// </summary>
        private Dictionary<uint, string> GetSaveDataFromGridView()
        {
            Dictionary<uint, string> data = new Dictionary<uint, string>();
            foreach (RowDetail row in this._stblDetails)
            {
                if (row.DeletedRow)
                {
                    continue;
                }
                // Add would throw on a repeated ID. Merges append only IDs not already present,
                // which keeps the keys unique.
                data.Add(row.InstanceInt, row.TextString);
            }
            return data;
        }

        /// <summary>
        /// Save, Export and Create Difference follow the flag. Close, Save As and the find boxes
        /// follow the row count through EnableRowCountBasedOptions.
        /// </summary>
        private void EnableSave(bool enabled)
        {
            mnuSave.Enabled = enabled;
            mnuExport.Enabled = enabled;
            this.mnuCreateDifference.Enabled = enabled;
            this.EnableRowCountBasedOptions();
        }

        private void EnableRowCountBasedOptions()
        {
            // The count includes red rows flagged deleted, so a table whose rows are all deleted
            // still counts as filled.
            bool hasRows = dgvStbl.Rows.Count > 0;
            this.mnuClose.Enabled = hasRows;
            this.tbFindText.Enabled = hasRows;
            this.tbFindInstanceID.Enabled = hasRows;
            this.mnuSaveAs.Enabled = hasRows;
        }

        private void mnuCreateDifference_Click(object sender, EventArgs e)
        {
            CreateDifferenceXMLDialog xmlDialog = new CreateDifferenceXMLDialog();
            DialogResult result = xmlDialog.ShowDialog();
            if (result != DialogResult.OK)
                return;
            // The current entries, deleted ones left out, are passed along with the table and XML
            // file names chosen in the dialog.
            FileInputOutput.CreateXmlDifferenceForStblComparisons(GetSaveDataFromGridView(), xmlDialog.StblFilename, xmlDialog.XmlFilename);
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            // Both stores are emptied and _filename is cleared, so a later Save goes to Save As.
            // EnableSave(false) then also disables the row-count items, because the grid is now
            // empty.
            _stblDetails = new BindingList<RowDetail>();
            dgvStbl.Rows.Clear();

            _filename = "";
            this.mnuExportToAll.Enabled = false;
            EnableSave(false);
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog
            {
                Filter = LocalizationHelper.GetLocalizeText("FilterXml"),
                Title = LocalizationHelper.GetLocalizeText("ExportToXmlCaption")
            };

            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Writes the current entries, deleted ones left out, and confirms with a message.
                // Cancelling the dialog does nothing.
                FileInputOutput.ExportToXML(dlg.FileName, GetSaveDataFromGridView());
                MessageBox.Show(LocalizationHelper.GetLocalizeText("MessageExportComplete"));
            }
        }

        private void mnuImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                Filter = LocalizationHelper.GetLocalizeText("FilterXml"),
                Title = LocalizationHelper.GetLocalizeText("ImportFromXmlCaption")
            };

            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Works with or without a loaded table: on an empty grid the entries are simply
                // added, and on a filled one they are merged and coloured. When the import returns
                // an empty map, nothing is merged and Save stays as it was.
                Dictionary<FileInputOutput.MergeType, object> tableData = FileInputOutput.ImportFromXML(dlg.FileName, false);
                if (tableData.Count > 0)
                {
                    MergeDataWithTable(tableData);
                    EnableSave(true);
                }
                // Runs even when nothing was merged, so the find boxes and Close match the grid.
                EnableRowCountBasedOptions();
            }
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            _filename = "";
            OpenFileDialog dlg = new OpenFileDialog
            {
                Filter = LocalizationHelper.GetLocalizeText("FilterStbl"),
                Title = LocalizationHelper.GetLocalizeText("OpenStblCaption")
            };
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                _filename = dlg.FileName;
                // The instance string comes from the file name. A name not in the S4_ layout gives
                // all zeros, and Save As then leaves its fields at their defaults.
                this._currentStblInstanceID = GetInstanceIDFromFilename(this._filename);

                this.mnuExportToAll.Enabled = true;

                // Both stores are emptied before loading, so the merge takes the append-only path
                // and no rows are coloured.
                _stblDetails = new BindingList<RowDetail>();
                dgvStbl.Rows.Clear();
                Dictionary<FileInputOutput.MergeType, object> tableData = FileInputOutput.LoadStblFile(_filename);
                MergeDataWithTable(tableData);
                EnableRowCountBasedOptions();

                tbFindInstanceID.Focus();
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            // Saving in place needs a name ending in .stbl, compared without case. An empty name,
            // as after Close or Open From Package, or any other extension goes to Save As.
            if (string.IsNullOrEmpty(_filename) || !Path.GetExtension(_filename).Equals(".stbl", StringComparison.OrdinalIgnoreCase))
            {
                this.mnuSaveAs_Click(sender, e);
            }
            else
            {
                // A cell still being edited is committed into its RowDetail first, because the
                // save data is read from the model list.
                if (this._cellIsDirty || this.dgvStbl.IsCurrentCellInEditMode)
                    this.dgvStbl_CellValueChanged(null, null);
                Dictionary<uint, string> tableData = GetSaveDataFromGridView();
                FileInputOutput.WriteSTBLFile(_filename, tableData);
                // After writing, both stores are rebuilt from the saved data: deleted rows
                // disappear, colours are cleared and Index is renumbered from 0x1.
                _stblDetails = new BindingList<RowDetail>();
                dgvStbl.Rows.Clear();
                MergeDataWithTable(new Dictionary<FileInputOutput.MergeType, object> { { FileInputOutput.MergeType.Update, tableData } });
                // Save stays disabled until the next change.
                EnableSave(false);
                // RowCount - 1 is -1 when nothing was saved, and the setter rejects a negative
                // index, so an empty grid is not scrolled.
                if (this.dgvStbl.RowCount > 0)
                    this.dgvStbl.FirstDisplayedScrollingRowIndex = this.dgvStbl.RowCount - 1;
            }
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            // As in mnuSave_Click, a pending edit is committed before anything is read.
            if (this._cellIsDirty || this.dgvStbl.IsCurrentCellInEditMode)
                this.dgvStbl_CellValueChanged(null, null);
            SaveAsDialog dlg = new SaveAsDialog();

            // A known instance string fills in the dialog. The all-zero string that
            // GetInstanceIDFromFilename returns for unmatched names is treated like no string at
            // all.
            if (!(string.IsNullOrEmpty(this._currentStblInstanceID) || this._currentStblInstanceID == "0000000000000000"))
            {
                // The first two hex digits are the language code and the remaining fourteen the
                // instance. Example: 1A00000000000123 gives LanguageID 0x1A = 26 and InstanceID
                // 00000000000123.
                dlg.LanguageID = Convert.ToInt16(this._currentStblInstanceID.Substring(0, 2), 16);
                dlg.InstanceID = this._currentStblInstanceID.Substring(2);
            }

            DialogResult result = dlg.ShowDialog();
            // A cancelled dialog, or an instance of fourteen zeros, saves nothing.
            if (result != DialogResult.OK || dlg.InstanceID == "00000000000000")
                return;
            // The language as two hex digits plus the fourteen-digit instance rebuild a
            // sixteen-digit instance. With Use High-bit Group on, language 26 and the instance
            // above give S4_220557DA_80000000_1A00000000000123.stbl.
            var saveInstanceID = dlg.LanguageID.ToString("X2") + dlg.InstanceID;
            var group = Settings.UseHighBit ? "80000000" : "00000000";
            var saveFilename = String.Format("S4_220557DA_{0}_{1}.stbl", group, saveInstanceID);
            // The generated name carries no folder and becomes _filename, so a later Save writes
            // to the same name.
            this._filename = saveFilename;
            Dictionary<uint, string> tableData = GetSaveDataFromGridView();
            FileInputOutput.WriteSTBLFile(saveFilename, tableData);
            _stblDetails = new BindingList<RowDetail>();
            dgvStbl.Rows.Clear();
            MergeDataWithTable(new Dictionary<FileInputOutput.MergeType, object> { { FileInputOutput.MergeType.Update, tableData } });
            EnableSave(false);
            if (this.dgvStbl.RowCount > 0)
                this.dgvStbl.FirstDisplayedScrollingRowIndex = this.dgvStbl.RowCount - 1;
        }

        private void mnuForumConvert_Click(object sender, EventArgs e)
        {
            // The dialog receives nothing from this form and works apart from the loaded table.
            ForumConvertDialog dialog = new ForumConvertDialog();
            dialog.ShowDialog();
        }

        private void mnuOpenFromPackage_Click(object sender, EventArgs e)
        {
            _filename = "";
            OpenFileDialog dlg = new OpenFileDialog
            {
                Title = LocalizationHelper.GetLocalizeText("OpenPackageCaption"),
                Filter = LocalizationHelper.GetLocalizeText("FilterPackage")
            };
            DialogResult result = dlg.ShowDialog();
            if (result != DialogResult.OK)
                return;

            // LoadPackage returns null when the package has no table resources, having already
            // closed it and told the user. Each return below closes the package itself.
            TS4Package package = LoadPackage(dlg.FileName);
            if (package == null)
                return;

            ListStblDialog listDialog = new ListStblDialog { LoadedPackage = package };
            result = listDialog.ShowDialog();

            if (result != DialogResult.OK)
            {
                package.Close();
                return;
            }

            // The number 570775514 equals 0x220557DA, the type used in the table file names.
            // uint.MaxValue matches any group in GetResourceItems.
            List<TS4Resource> resourceItems = package.GetResourceItems(570775514, uint.MaxValue, listDialog.SelectedStblResource);
            if (resourceItems.Count < 1)
            {
                package.Close();
                return;
            }

            // The first two characters of Tools' hex string are dropped before the value is stored
            // as the instance string that Save As and Save To All Languages read.
            this._currentStblInstanceID = Tools.GetHexStringForUint64(resourceItems[0].ResourceInstance).Substring(2);

            this.mnuExportToAll.Enabled = true;

            Dictionary<FileInputOutput.MergeType, object> tableData = new Dictionary<FileInputOutput.MergeType, object>();
            Dictionary<uint, string> update = new Dictionary<uint, string>();
            // Only the first matching resource is read. Its entries are copied into an Update map,
            // so loading follows the same merge path as opening a file.
            StblResource resource = new StblResource(package.GetResourceData(resourceItems[0]));
            foreach (var kv in resource.StringEntries)
            {
                update.Add(kv.Key, kv.Value);
            }
            tableData.Add(FileInputOutput.MergeType.Update, update);

            // Clearing both stores first sends the merge down the append-only path.
            _stblDetails = new BindingList<RowDetail>();
            dgvStbl.Rows.Clear();
            MergeDataWithTable(tableData);
            EnableRowCountBasedOptions();
            tbFindInstanceID.Focus();

            package.Close();

            // The size warning comes after the table is shown and the package is closed. The
            // message is a format string filled with the expected size, the actual size and a line
            // break as arguments 0 to 2.
            if ((resource.ExpectedSize != resource.ActualSize) && Settings.WarnOnLengthError)
            {
                var message = LocalizationHelper.GetLocalizeText("StblEntrySizeError");
                MessageBox.Show(
                    String.Format(message, resource.ExpectedSize, resource.ActualSize, Environment.NewLine),
                    LocalizationHelper.GetLocalizeText("StblEntrySizeCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens a package and checks that it holds at least one resource of type 0x220557DA. On
        /// success the caller owns the open package and must close it.
        /// </summary>
        private TS4Package LoadPackage(string fileName)
        {
            TS4Package package = new TS4Package(fileName);

            var resourceItems = package.GetResourceItems(570775514, uint.MaxValue, ulong.MaxValue);
            if (resourceItems.Count < 1)
            {
                package.Close();
                MessageBox.Show(LocalizationHelper.GetLocalizeText("NoStblInPackageError"));
                return null;
            }
            return package;
        }

        private void mnuSetLanguage_Click(object sender, EventArgs e)
        {
            SetLanguageDialog dialog = new SetLanguageDialog();
            DialogResult result = dialog.ShowDialog();
            if (result != DialogResult.OK)
                return;
            // The choice is applied and stored. InitializeLocalization then sets the stored
            // language again and refreshes every caption it handles.
            LocalizationHelper.SetLanguage(dialog.Language);
            Settings.Instance.LastLanguage = dialog.Language;
            this.InitializeLocalization();
        }

        private void mnuBatchApplyDifference_Click(object sender, EventArgs e)
        {
           // As with the convert dialog, nothing from the loaded table is handed over.
           BatchApplyChangeDialog batchDialog = new BatchApplyChangeDialog();
           batchDialog.ShowDialog();
        }

        private void ctxMenuDelete_Click(object sender, EventArgs e)
        {
            if (this._contextRow < 0)
                return;
            // The InstanceID cell's hex text is parsed back into the ID; Convert.ToUInt32 with
            // base 16 accepts it with or without a 0x prefix.
            uint instanceID = Convert.ToUInt32(this.dgvStbl.Rows[this._contextRow].Cells["InstanceID"].Value.ToString(), 16);
            // A one-ID Delete map goes through the merge, which flags the row and colours it red.
            // A row was under the click, so the grid is not empty and the existing-rows path is
            // taken.
            this.MergeDataWithTable(new Dictionary<FileInputOutput.MergeType, object> { { FileInputOutput.MergeType.Delete, new List<uint> { instanceID }} });
            this._contextRow = -1;
            this.ctxMenu.Hide();
            // Save is enabled because the flagged row will be left out of the next save.
            this.EnableSave(true);
        }

        private void ctxMenuInsert_Click(object sender, EventArgs e)
        {
            // Inserting still needs a right-clicked row, but the new entry is appended at the end
            // rather than placed at that row.
            if (this._contextRow < 0)
                return;
            TextInputForm inputForm = new TextInputForm("", "");
            if (inputForm.ShowDialog() != DialogResult.OK)
                return;
            // The ID typed in the dialog is read as hex, and text that is not hex makes Convert
            // throw. An ID already in the table turns the insert into an update of that entry's
            // text.
            uint instanceId = Convert.ToUInt32(inputForm.InstanceID, 16);
            Dictionary<uint, string> insertData = new Dictionary<uint, string>();
            insertData.Add(instanceId, inputForm.UpdatedText);
            this.MergeDataWithTable(new Dictionary<FileInputOutput.MergeType, object> { { FileInputOutput.MergeType.Update, insertData } });
            this.ctxMenu.Hide();
            this.EnableSave(true);
        }

        /// <summary>
        /// Clears the deleted flag and resets the cell to a default style, which also drops any
        /// green or yellow colour. Save's enabled state is left as it is.
        /// </summary>
        private void ctxMenuUndelete_Click(object sender, EventArgs e)
        {
            if (this._contextRow < 0)
                return;
            var instanceID = Convert.ToUInt32(this.dgvStbl.Rows[this._contextRow].Cells["InstanceID"].Value.ToString(), 16);
            var viewRow = this.dgvStbl.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => (string)x.Cells["InstanceID"].Value == Tools.GetHexStringForUint32(instanceID));
            var row = this._stblDetails.Where(s => s.InstanceInt == instanceID).FirstOrDefault();
            if ((viewRow != null) && (row != null))
            {
                if (row.DeletedRow)
                {
                    viewRow.Cells["TextString"].Style = new DataGridViewCellStyle();
                    row.DeletedRow = false;
                }
            }
            this._contextRow = -1;
            this.ctxMenu.Hide();
        }

        /// <summary>
        /// Every mouse-up hides the context menu and forgets the last row. A right click records
        /// the row, which is -1 on the column header, and shows the menu at the pointer; other
        /// buttons go to DataGridMouseClick.
        /// </summary>
        private void dgvStbl_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.ctxMenu.Hide();
            this._contextRow = -1;
            if (e.Button == MouseButtons.Right)
            {
                this._contextRow = e.RowIndex;
                this.ctxMenu.Show(Cursor.Position);
            }
            else
            {
                DataGridMouseClick(e);
            }
        }

        private void DataGridMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Clicks during a merge, on an empty grid, with no current cell or on the header row
            // are ignored.
            if (this._isLoading)
                return;

            if (dgvStbl.Rows.Count < 1)
                return;
            if (dgvStbl.CurrentCell == null)
                return;
            if (e.RowIndex < 0)
                return;
            // Only a click on the edit icon, in the Lookup image column, opens the editor.
            if (e.ColumnIndex != this.Lookup.Index)
                return;

            DataGridViewRow selectedRow = this.dgvStbl.CurrentRow;
            var oldValue = selectedRow.Cells["TextString"].Value.ToString();
            TextInputForm inputForm = new TextInputForm(selectedRow.Cells["InstanceID"].Value.ToString(), oldValue);
            if (inputForm.ShowDialog(this) != DialogResult.OK)
                return;
            // Cancelling the dialog, or returning the same text, changes nothing.
            if (oldValue == inputForm.UpdatedText)
                return;

            selectedRow.Cells["TextString"].Value = inputForm.UpdatedText;
            // First() finds the model entry by the InstanceID string and throws if there is none,
            // so every grid row must have a RowDetail with the same string.
            RowDetail updateRow = this._stblDetails.Where(s => s.InstanceID == selectedRow.Cells["InstanceID"].Value.ToString()).First();
            updateRow.TextString = inputForm.UpdatedText;
            this.EnableSave(true);
            dgvStbl.CurrentRow.Cells["TextString"].Style = new DataGridViewCellStyle { BackColor = Color.FromArgb(200, 255, 200), ForeColor = Color.Black };
        }

        /// <summary>
        /// Also called directly with null arguments to commit a pending edit. It works on the
        /// current cell, and acts only where the user changed its text: a cell that a merge or the
        /// edit icon sets is another cell, or already holds the stored text.
        /// </summary>
        private void dgvStbl_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgvStbl.CurrentCell == null || this.dgvStbl.CurrentCell.OwningColumn.Name != "TextString")
                return;

            // EndEdit commits the editing control's value so that CurrentCell.Value holds the new
            // text. An event's value is committed already, and EndEdit would raise the event again
            // under Mono, even for a cell left unchanged.
            if (e == null)
                this.dgvStbl.EndEdit();
            this._cellIsDirty = false;
            RowDetail updateRow = this._stblDetails.Where(s => s.InstanceID == dgvStbl.CurrentRow.Cells["InstanceID"].Value.ToString()).FirstOrDefault();
            // When the text differs, the model takes the cell's text, Save is enabled and the cell
            // gets the same green as the other change paths.
            if (updateRow == null || updateRow.TextString == dgvStbl.CurrentCell.Value.ToString())
                return;
            this.EnableSave(true);
            updateRow.TextString = dgvStbl.CurrentCell.Value.ToString();
            this.dgvStbl.CurrentCell.Style = new DataGridViewCellStyle { BackColor = Color.FromArgb(200, 255, 200), ForeColor = Color.Black };
        }

        private void dgvStbl_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            // The row header shows the 1-based grid position, centred in a rectangle as wide as
            // the header column and as tall as the row. Example: row index 2 draws 3.
            var rowIdx = (e.RowIndex + 1).ToString();

            StringFormat centerFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, dgv.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowIdx, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
        }

        private void tbFindInstanceID_TextChanged(object sender, EventArgs e)
        {
            this.tbFindText.Text = "";
            var cleanText = ((TextBox) sender).Text.ToUpperInvariant();
            var testID = cleanText.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? cleanText : $"0x{cleanText}";
            var findRow = this.dgvStbl.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => ((string)x.Cells["InstanceID"].Value).StartsWith(testID));
            if (findRow != null)
            {
                var result = dgvStbl.Rows.IndexOf(findRow);
                this.dgvStbl.FirstDisplayedScrollingRowIndex = result;
                findRow.Selected = true;
                findRow.Cells["TextString"].Selected = true;
                tbFindInstanceID.ForeColor = Color.Black;
            }
            else
            {
                tbFindInstanceID.ForeColor = Color.Red;
            }
        }

        private void TextBox_GotFocus(object sender, EventArgs e)
        {
            var textBox = (TextBox)sender;
            // SelectAll is queued with BeginInvoke, so it runs after the current Enter handling
            // finishes rather than inside it.
            textBox.BeginInvoke(new Action(textBox.SelectAll));
            textBox.Tag = true;
        }

        /// <summary>
        /// Leaving the grid commits an unfinished edit into the model, so menus and searches see
        /// the new text.
        /// </summary>
        private void StblGridViewLeave(object sender, EventArgs e)
        {
            if (this._cellIsDirty || this.dgvStbl.IsCurrentCellInEditMode)
                this.dgvStbl_CellValueChanged(null, null);
        }

        /// <summary>
        /// Fires as soon as a cell starts changing, so Save is enabled before the edit is
        /// committed. The flag tells Save, Save As and Leave to commit it.
        /// </summary>
        private void StblGridViewCellDirtyStateChanged(object sender, EventArgs e)
        {
            this._cellIsDirty = true;
            this.EnableSave(true);
        }

        private string GetInstanceIDFromFilename(string fileName)
        {
            // Expects the "S4_220557DA_GGGGGGGG_IIIIIIIIIIIIIIII.stbl" layout: the 16-digit
            // instance starts at character 21, after "S4_" (3), the type (8), "_" (1), the group
            // (8) and "_" (1). Names shorter than 37 characters, or whose 16 characters there are
            // not hex, fall back to an all-zero instance string.
            var name = Path.GetFileName(fileName);
            if (name.Length < 37 || !ulong.TryParse(name.Substring(21, 16), System.Globalization.NumberStyles.AllowHexSpecifier, null, out _))
                return "0000000000000000";
            return name.Substring(21, 16);
        }

        private void dgvStbl_MouseEnter(object sender, EventArgs e)
        {
            this.dgvStbl.Focus();
        }

        private void mnuUseHighBit_Click(object sender, EventArgs e)
        {
            // The setting is flipped, the check mark is set from it (overriding whatever
            // CheckOnClick did) and the setting is stored. It picks the group in names written by
            // Save As and Save To All Languages: 80000000 when on, 00000000 when off.
            Settings.UseHighBit = !Settings.UseHighBit;
            mnuUseHighBit.Checked = Settings.UseHighBit;
            Settings.SaveSettings();
        }

        private void mnuSaveAsAll_Click(object sender, EventArgs e)
        {
            var group = Settings.UseHighBit ? "80000000" : "00000000";
            // Drops the two language digits from the current instance string and keeps the
            // fourteen-digit instance. The menu item is enabled only after Open or Open From
            // Package, which set that string.
            var oldInstanceID = this._currentStblInstanceID.Substring(2);

            foreach (var row in Settings.GetSimsComboLanguages())
            {
                // Each language code, written as two hex digits, is put in front of the same
                // instance. Example: code 0x12 with instance 00000000000123 writes
                // S4_220557DA_00000000_1200000000000123.stbl.
                var saveInstanceID = row.Key.ToString("X2") + oldInstanceID;
                var saveFilename = String.Format("S4_220557DA_{0}_{1}.stbl", group, saveInstanceID);
                // _filename ends as the last name written, so a later Save goes to that file.
                this._filename = saveFilename;
                // Every file gets the same entries, with deleted ones left out.
                Dictionary<uint, string> tableData = GetSaveDataFromGridView();
                FileInputOutput.WriteSTBLFile(saveFilename, tableData);
            }
            MessageBox.Show(LocalizationHelper.GetLocalizeText("MessageExportAllOk"));
        }

        private void btnInstanceFind_Click(object sender, EventArgs e)
        {
            tbFindText.Text = "";
            // Clearing the text box and the find position also disables the Prev button.
            this.CurrentFindTextIndex = -1;
            if (String.IsNullOrEmpty(tbFindInstanceID.Text))
                return;

            var cleanText = tbFindInstanceID.Text.ToUpperInvariant();
            // Input is upper-cased and given a 0x prefix when it lacks one, then matched as a
            // case-insensitive prefix of each InstanceID. Example: typing 1a2 gives 0X1A2, which
            // matches the first ID starting 0x1A2.
            var testID = cleanText.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? cleanText : $"0x{cleanText}";
            var findRow = this.dgvStbl.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => ((string)x.Cells["InstanceID"].Value).StartsWith(testID, StringComparison.OrdinalIgnoreCase));
            if (findRow != null)
            {
                var result = dgvStbl.Rows.IndexOf(findRow);
                this.dgvStbl.FirstDisplayedScrollingRowIndex = result;
                findRow.Selected = true;
                findRow.Cells["TextString"].Selected = true;
                tbFindInstanceID.ForeColor = Color.Black;
            }
            else
            {
                tbFindInstanceID.ForeColor = Color.Red;
            }

        }

        private void btnFindStringNext_Click(object sender, EventArgs e)
        {
            // Was requested to ignore case, so we do that here
            tbFindInstanceID.Text = "";
            if (string.IsNullOrEmpty(tbFindText.Text))
                return;
            var testText = tbFindText.Text.ToUpperInvariant();
            // Finds the first row whose text contains the search and whose Index, parsed from hex,
            // is above the last hit. CurrentFindTextIndex starts at -1, so the first search starts
            // at the top. Example: after a hit at Index 0x5, the next match must be at 0x6 or
            // later. The search does not wrap.
            var findRow = this.dgvStbl.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => ((string)x.Cells["TextString"].Value).ToUpperInvariant().Contains(testText) && Convert.ToInt32(x.Cells["Index"].Value.ToString(), 16) > CurrentFindTextIndex);
            if (findRow != null)
            {
                var result = dgvStbl.Rows.IndexOf(findRow);
                this.dgvStbl.FirstDisplayedScrollingRowIndex = result;
                findRow.Selected = true;
                findRow.Cells["TextString"].Selected = true;
                tbFindText.ForeColor = Color.Black;
                // Storing the hit's Index enables the Prev button through the property setter.
                CurrentFindTextIndex = Convert.ToInt32(findRow.Cells["Index"].Value.ToString(), 16);
            }
            else
            {
                // With no further match, the box turns red and the position is kept.
                tbFindText.ForeColor = Color.Red;
            }
        }

        private void tbFindText_TextChanged(object sender, EventArgs e)
        {
            // Changing the search text restarts the search from the top and disables Prev.
            this.CurrentFindTextIndex = -1;
        }

        private void btnFindStringPrev_Click(object sender, EventArgs e)
        {
            // Was requested to ignore case, so we do that here
            tbFindInstanceID.Text = "";
            var testText = tbFindText.Text.ToUpperInvariant();
            // Works like the Next search but takes the last match whose Index is below the current
            // one.
            var findRow = this.dgvStbl.Rows.Cast<DataGridViewRow>().LastOrDefault(x => ((string)x.Cells["TextString"].Value).ToUpperInvariant().Contains(testText) && Convert.ToInt32(x.Cells["Index"].Value.ToString(), 16) < CurrentFindTextIndex);
            if (findRow != null)
            {
                var result = dgvStbl.Rows.IndexOf(findRow);
                this.dgvStbl.FirstDisplayedScrollingRowIndex = result;
                findRow.Selected = true;
                findRow.Cells["TextString"].Selected = true;
                tbFindText.ForeColor = Color.Black;
                CurrentFindTextIndex = Convert.ToInt32(findRow.Cells["Index"].Value.ToString(), 16);
            }
            else
            {
                tbFindText.ForeColor = Color.Red;
                // With nothing earlier, Prev is disabled while the position stays, so Next
                // continues from the same hit.
                btnFindStringPrev.Enabled = false;
            }
        }

        /// <summary>
        /// Toggled and stored the same way as Use High-bit Group. It decides whether Open From
        /// Package warns when a resource's expected and actual sizes differ.
        /// </summary>
        private void mnuWarnSizeErrors_Click(object sender, EventArgs e)
        {
            Settings.WarnOnLengthError = !Settings.WarnOnLengthError;
            mnuWarnSizeErrors.Checked = Settings.WarnOnLengthError;
            Settings.SaveSettings();
        }

        private void FindInstanceKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same search as the button; the handler ignores its arguments, so
                // null is passed.
                this.btnInstanceFind_Click(null, null);
            }
        }

        private void FindStringKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.btnFindStringNext_Click(null, null);
            }
        }

        private void mnuSetTheme_Click(object sender, EventArgs e)
        {
            var themeForm = new ThemeForm();
            if (themeForm.ShowDialog(this) != DialogResult.OK)
                return;
            // After the theme dialog, only Settings.InitializeTheme is reapplied. The grid colours
            // set by this form's InitializeTheme keep their values, since only the constructor
            // calls it.
            Settings.InitializeTheme(this);
            Settings.SaveSettings();
        }

        /// <summary>
        /// Writes each table resource in the chosen package to its own XML file, without touching
        /// the table loaded in the grid.
        /// </summary>
        private void ExportAllStblClick(object sender, EventArgs e)
        {
            var dlg = new ExportAllStblDialog();
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;
            TS4Package package = LoadPackage(dlg.PackageFilename);
            if (package == null)
                return;
            package.CloseOnGet = false;

            // CloseOnGet is turned off before the loop reads many resources, and the package is
            // closed once at the end.
            List<TS4Resource> resourceItems = package.GetResourceItems(570775514, uint.MaxValue, ulong.MaxValue);
            if (resourceItems.Count < 1)
            {
                package.Close();
                return;
            }
            foreach (TS4Resource resourceItem in resourceItems)
            {
                // File names follow the resource key: type and group as eight hex digits and
                // instance as sixteen. Example: group 0 and instance 0x1A00000000000123 give
                // S4_220557DA_00000000_1A00000000000123.xml in the export folder.
                string saveFileName = Path.Combine(dlg.ExportFolder,
                    "S4_" + resourceItem.ResourceType.ToString("X8")
                    + "_" + resourceItem.ResourceGroup.ToString("X8")
                    + "_" + resourceItem.ResourceInstance.ToString("X16")
                    + ".xml");
                Dictionary<uint, string> tableData = new Dictionary<uint, string>();
                // Each resource's entries are copied to a dictionary and exported in turn, and the
                // message appears once all are written.
                StblResource resource = new StblResource(package.GetResourceData(resourceItem));
                foreach (var kv in resource.StringEntries)
                {
                    tableData.Add(kv.Key, kv.Value);
                }
                FileInputOutput.ExportToXML(saveFileName, tableData);
            }

            package.Close();
            MessageBox.Show(LocalizationHelper.GetLocalizeText("MessageExportComplete"));
        }

        private void ctxMenuGoToRow_Click(object sender, EventArgs e)
        {
            if (this.dgvStbl.RowCount < 1)
                return;

            // The grid has at least one row here, so MinValue is 1 and MaxValue is the row count.
            // Caption gets the key that InitializeLocalization passes to GetLocalizeText for this
            // menu item.
            NumberInputDialog dialog = new NumberInputDialog
            {
                Caption = "ContextGoToRow",
                LabelText = "LabelGoToRowId",
                MinValue = Math.Min(this.dgvStbl.RowCount, 1),
                MaxValue = Math.Max(0, this.dgvStbl.RowCount)
            };

            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            // The entered number is 1-based like the row headers, so row n is grid index n - 1.
            // Example: with 250 rows, entering 250 selects index 249.
            this.dgvStbl.Rows[dialog.EnteredValue - 1].Selected = true;
            this.dgvStbl.Rows[dialog.EnteredValue - 1].Cells["TextString"].Selected = true;
            this.dgvStbl.FirstDisplayedScrollingRowIndex = dialog.EnteredValue - 1;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // components holds the tooltip and context menu created in InitializeComponent and is
            // disposed only when disposing is true.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.dgvStbl = new System.Windows.Forms.DataGridView();
            this.Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InstanceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lookup = new System.Windows.Forms.DataGridViewImageColumn();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.mnuMainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenFromPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportToAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateDifference = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchApplyDifference = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuForumConvert = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportAllStblMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetTheme = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUseHighBit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWarnSizeErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxMenuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenuUndelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lblFindInstance = new System.Windows.Forms.Label();
            this.tbFindInstanceID = new System.Windows.Forms.TextBox();
            this.tbFindText = new System.Windows.Forms.TextBox();
            this.lblFindText = new System.Windows.Forms.Label();
            this.toolTipButton = new System.Windows.Forms.ToolTip(this.components);
            this.btnInstanceFind = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnFindStringPrev = new System.Windows.Forms.Button();
            this.btnFindStringNext = new System.Windows.Forms.Button();
            this.ctxMenuGoToRow = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStbl)).BeginInit();
            this.mnuMainMenuStrip.SuspendLayout();
            this.ctxMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvStbl
            // 
            this.dgvStbl.AllowUserToAddRows = false;
            this.dgvStbl.AllowUserToDeleteRows = false;
            this.dgvStbl.AllowUserToResizeColumns = false;
            this.dgvStbl.AllowUserToResizeRows = false;
            this.dgvStbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvStbl.BackgroundColor = System.Drawing.Color.White;
            this.dgvStbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvStbl.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvStbl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStbl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Index,
            this.InstanceID,
            this.TextString,
            this.Lookup});
            this.dgvStbl.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvStbl.EnableHeadersVisualStyles = false;
            this.dgvStbl.Location = new System.Drawing.Point(14, 55);
            this.dgvStbl.MultiSelect = false;
            this.dgvStbl.Name = "dgvStbl";
            this.dgvStbl.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStbl.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvStbl.RowHeadersWidth = 36;
            this.dgvStbl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvStbl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvStbl.ShowCellErrors = false;
            this.dgvStbl.ShowEditingIcon = false;
            this.dgvStbl.ShowRowErrors = false;
            this.dgvStbl.Size = new System.Drawing.Size(629, 348);
            this.dgvStbl.TabIndex = 3;
            this.dgvStbl.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvStbl_CellMouseUp);
            this.dgvStbl.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStbl_CellValueChanged);
            this.dgvStbl.CurrentCellDirtyStateChanged += new System.EventHandler(this.StblGridViewCellDirtyStateChanged);
            this.dgvStbl.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvStbl_RowPostPaint);
            this.dgvStbl.Leave += new System.EventHandler(this.StblGridViewLeave);
            // 
            // Index
            // 
            this.Index.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Index.HeaderText = "Index";
            this.Index.MinimumWidth = 6;
            this.Index.Name = "Index";
            this.Index.ReadOnly = true;
            this.Index.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Index.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Index.Width = 38;
            // 
            // InstanceID
            // 
            this.InstanceID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.InstanceID.HeaderText = "Instance ID";
            this.InstanceID.MinimumWidth = 6;
            this.InstanceID.Name = "InstanceID";
            this.InstanceID.ReadOnly = true;
            this.InstanceID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.InstanceID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.InstanceID.Width = 67;
            // 
            // TextString
            // 
            this.TextString.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TextString.HeaderText = "Text";
            this.TextString.MinimumWidth = 6;
            this.TextString.Name = "TextString";
            this.TextString.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TextString.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Lookup
            // 
            this.Lookup.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Lookup.HeaderText = "";
            this.Lookup.Image = global::DP_STBL_Editor.Properties.Resources.EditImage;
            this.Lookup.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.Lookup.MinimumWidth = 6;
            this.Lookup.Name = "Lookup";
            this.Lookup.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Lookup.ToolTipText = "Click to Edit";
            this.Lookup.Width = 25;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 410);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(629, 23);
            this.progressBar.TabIndex = 4;
            this.progressBar.Visible = false;
            // 
            // mnuMainMenuStrip
            // 
            this.mnuMainMenuStrip.ImageScalingSize = new System.Drawing.Size(0, 0);
            this.mnuMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuTools,
            this.mnuOptions});
            this.mnuMainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mnuMainMenuStrip.Name = "mnuMainMenuStrip";
            this.mnuMainMenuStrip.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.mnuMainMenuStrip.Size = new System.Drawing.Size(653, 24);
            this.mnuMainMenuStrip.TabIndex = 2;
            // 
            // mnuFile
            // 
            this.mnuFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpen,
            this.mnuOpenFromPackage,
            this.mnuSave,
            this.mnuSaveAs,
            this.mnuExportToAll,
            this.mnuImport,
            this.mnuExport,
            this.mnuClose});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "File";
            // 
            // mnuOpen
            // 
            this.mnuOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new System.Drawing.Size(190, 22);
            this.mnuOpen.Text = "Open";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuOpenFromPackage
            // 
            this.mnuOpenFromPackage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuOpenFromPackage.Name = "mnuOpenFromPackage";
            this.mnuOpenFromPackage.Size = new System.Drawing.Size(190, 22);
            this.mnuOpenFromPackage.Text = "Open From Package";
            this.mnuOpenFromPackage.Click += new System.EventHandler(this.mnuOpenFromPackage_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuSave.Enabled = false;
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new System.Drawing.Size(190, 22);
            this.mnuSave.Text = "Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuSaveAs.Enabled = false;
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(190, 22);
            this.mnuSaveAs.Text = "Save As";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuExportToAll
            // 
            this.mnuExportToAll.Enabled = false;
            this.mnuExportToAll.Name = "mnuExportToAll";
            this.mnuExportToAll.Size = new System.Drawing.Size(190, 22);
            this.mnuExportToAll.Text = "Save To All Languages";
            this.mnuExportToAll.Click += new System.EventHandler(this.mnuSaveAsAll_Click);
            // 
            // mnuImport
            // 
            this.mnuImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Size = new System.Drawing.Size(190, 22);
            this.mnuImport.Text = "Import XML";
            this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // mnuExport
            // 
            this.mnuExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuExport.Enabled = false;
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(190, 22);
            this.mnuExport.Text = "Export to XML";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuClose.Enabled = false;
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new System.Drawing.Size(190, 22);
            this.mnuClose.Text = "Close";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCreateDifference,
            this.mnuBatchApplyDifference,
            this.mnuForumConvert,
            this.ExportAllStblMenuItem});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(46, 20);
            this.mnuTools.Text = "Tools";
            // 
            // mnuCreateDifference
            // 
            this.mnuCreateDifference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuCreateDifference.Enabled = false;
            this.mnuCreateDifference.Name = "mnuCreateDifference";
            this.mnuCreateDifference.Size = new System.Drawing.Size(290, 22);
            this.mnuCreateDifference.Text = "Create Difference XML";
            this.mnuCreateDifference.Click += new System.EventHandler(this.mnuCreateDifference_Click);
            // 
            // mnuBatchApplyDifference
            // 
            this.mnuBatchApplyDifference.Name = "mnuBatchApplyDifference";
            this.mnuBatchApplyDifference.Size = new System.Drawing.Size(290, 22);
            this.mnuBatchApplyDifference.Text = "Batch Apply Difference XML";
            this.mnuBatchApplyDifference.Click += new System.EventHandler(this.mnuBatchApplyDifference_Click);
            // 
            // mnuForumConvert
            // 
            this.mnuForumConvert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuForumConvert.Name = "mnuForumConvert";
            this.mnuForumConvert.Size = new System.Drawing.Size(290, 22);
            this.mnuForumConvert.Text = "Convert Between XML and Table Formats";
            this.mnuForumConvert.Click += new System.EventHandler(this.mnuForumConvert_Click);
            // 
            // ExportAllStblMenuItem
            // 
            this.ExportAllStblMenuItem.Name = "ExportAllStblMenuItem";
            this.ExportAllStblMenuItem.Size = new System.Drawing.Size(290, 22);
            this.ExportAllStblMenuItem.Text = "Export All STBL";
            this.ExportAllStblMenuItem.Click += new System.EventHandler(this.ExportAllStblClick);
            // 
            // mnuOptions
            // 
            this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSetLanguage,
            this.mnuSetTheme,
            this.mnuUseHighBit,
            this.mnuWarnSizeErrors});
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new System.Drawing.Size(61, 20);
            this.mnuOptions.Text = "Options";
            // 
            // mnuSetLanguage
            // 
            this.mnuSetLanguage.Name = "mnuSetLanguage";
            this.mnuSetLanguage.Size = new System.Drawing.Size(180, 22);
            this.mnuSetLanguage.Text = "Set Language";
            this.mnuSetLanguage.Click += new System.EventHandler(this.mnuSetLanguage_Click);
            // 
            // mnuSetTheme
            // 
            this.mnuSetTheme.Name = "mnuSetTheme";
            this.mnuSetTheme.Size = new System.Drawing.Size(180, 22);
            this.mnuSetTheme.Text = "Set Theme";
            this.mnuSetTheme.Click += new System.EventHandler(this.mnuSetTheme_Click);
            // 
            // mnuUseHighBit
            // 
            this.mnuUseHighBit.CheckOnClick = true;
            this.mnuUseHighBit.Name = "mnuUseHighBit";
            this.mnuUseHighBit.Size = new System.Drawing.Size(180, 22);
            this.mnuUseHighBit.Text = "Use High-bit Group";
            this.mnuUseHighBit.Click += new System.EventHandler(this.mnuUseHighBit_Click);
            // 
            // mnuWarnSizeErrors
            // 
            this.mnuWarnSizeErrors.CheckOnClick = true;
            this.mnuWarnSizeErrors.Name = "mnuWarnSizeErrors";
            this.mnuWarnSizeErrors.Size = new System.Drawing.Size(180, 22);
            this.mnuWarnSizeErrors.Text = "Warn on Size Errors";
            this.mnuWarnSizeErrors.Click += new System.EventHandler(this.mnuWarnSizeErrors_Click);
            // 
            // ctxMenu
            // 
            this.ctxMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxMenuInsert,
            this.ctxMenuDelete,
            this.ctxMenuUndelete,
            this.ctxMenuGoToRow});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.ShowImageMargin = false;
            this.ctxMenu.Size = new System.Drawing.Size(156, 114);
            // 
            // ctxMenuInsert
            // 
            this.ctxMenuInsert.Name = "ctxMenuInsert";
            this.ctxMenuInsert.Size = new System.Drawing.Size(155, 22);
            this.ctxMenuInsert.Text = "Insert Row";
            this.ctxMenuInsert.Click += new System.EventHandler(this.ctxMenuInsert_Click);
            // 
            // ctxMenuDelete
            // 
            this.ctxMenuDelete.Name = "ctxMenuDelete";
            this.ctxMenuDelete.Size = new System.Drawing.Size(155, 22);
            this.ctxMenuDelete.Text = "Delete Row";
            this.ctxMenuDelete.Click += new System.EventHandler(this.ctxMenuDelete_Click);
            // 
            // ctxMenuUndelete
            // 
            this.ctxMenuUndelete.Name = "ctxMenuUndelete";
            this.ctxMenuUndelete.Size = new System.Drawing.Size(155, 22);
            this.ctxMenuUndelete.Text = "Undelete Row";
            this.ctxMenuUndelete.Click += new System.EventHandler(this.ctxMenuUndelete_Click);
            // 
            // lblFindInstance
            // 
            this.lblFindInstance.AutoSize = true;
            this.lblFindInstance.Location = new System.Drawing.Point(12, 34);
            this.lblFindInstance.Name = "lblFindInstance";
            this.lblFindInstance.Size = new System.Drawing.Size(103, 13);
            this.lblFindInstance.TabIndex = 3;
            this.lblFindInstance.Text = "Find By Instance ID:";
            // 
            // tbFindInstanceID
            // 
            this.tbFindInstanceID.Enabled = false;
            this.tbFindInstanceID.Location = new System.Drawing.Point(201, 31);
            this.tbFindInstanceID.Name = "tbFindInstanceID";
            this.tbFindInstanceID.Size = new System.Drawing.Size(80, 20);
            this.tbFindInstanceID.TabIndex = 1;
            this.tbFindInstanceID.Tag = "false";
            this.tbFindInstanceID.Enter += new System.EventHandler(this.TextBox_GotFocus);
            this.tbFindInstanceID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FindInstanceKeyDown);
            // 
            // tbFindText
            // 
            this.tbFindText.Enabled = false;
            this.tbFindText.HideSelection = false;
            this.tbFindText.Location = new System.Drawing.Point(492, 31);
            this.tbFindText.Name = "tbFindText";
            this.tbFindText.Size = new System.Drawing.Size(100, 20);
            this.tbFindText.TabIndex = 2;
            this.tbFindText.Tag = "false";
            this.tbFindText.TextChanged += new System.EventHandler(this.tbFindText_TextChanged);
            this.tbFindText.Enter += new System.EventHandler(this.TextBox_GotFocus);
            this.tbFindText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FindStringKeyDown);
            // 
            // lblFindText
            // 
            this.lblFindText.AutoSize = true;
            this.lblFindText.Location = new System.Drawing.Point(310, 34);
            this.lblFindText.Name = "lblFindText";
            this.lblFindText.Size = new System.Drawing.Size(99, 13);
            this.lblFindText.TabIndex = 6;
            this.lblFindText.Text = "Find By Text String:";
            // 
            // btnInstanceFind
            // 
            this.btnInstanceFind.BackColor = System.Drawing.Color.Silver;
            this.btnInstanceFind.Image = ((System.Drawing.Image)(resources.GetObject("btnInstanceFind.Image")));
            this.btnInstanceFind.Location = new System.Drawing.Point(283, 31);
            this.btnInstanceFind.Margin = new System.Windows.Forms.Padding(2);
            this.btnInstanceFind.Name = "btnInstanceFind";
            this.btnInstanceFind.Size = new System.Drawing.Size(24, 21);
            this.btnInstanceFind.TabIndex = 11;
            this.btnInstanceFind.TabStop = false;
            this.toolTipButton.SetToolTip(this.btnInstanceFind, "Text");
            this.btnInstanceFind.UseVisualStyleBackColor = false;
            this.btnInstanceFind.Click += new System.EventHandler(this.btnInstanceFind_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::DP_STBL_Editor.Properties.Resources.EditImage;
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn1.MinimumWidth = 6;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.ToolTipText = "Click to Edit";
            this.dataGridViewImageColumn1.Width = 25;
            // 
            // btnFindStringPrev
            // 
            this.btnFindStringPrev.BackColor = System.Drawing.Color.Silver;
            this.btnFindStringPrev.Enabled = false;
            this.btnFindStringPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnFindStringPrev.Image")));
            this.btnFindStringPrev.Location = new System.Drawing.Point(594, 31);
            this.btnFindStringPrev.Margin = new System.Windows.Forms.Padding(2);
            this.btnFindStringPrev.Name = "btnFindStringPrev";
            this.btnFindStringPrev.Size = new System.Drawing.Size(24, 21);
            this.btnFindStringPrev.TabIndex = 10;
            this.btnFindStringPrev.UseVisualStyleBackColor = false;
            this.btnFindStringPrev.Click += new System.EventHandler(this.btnFindStringPrev_Click);
            // 
            // btnFindStringNext
            // 
            this.btnFindStringNext.BackColor = System.Drawing.Color.Silver;
            this.btnFindStringNext.Image = ((System.Drawing.Image)(resources.GetObject("btnFindStringNext.Image")));
            this.btnFindStringNext.Location = new System.Drawing.Point(620, 31);
            this.btnFindStringNext.Margin = new System.Windows.Forms.Padding(2);
            this.btnFindStringNext.Name = "btnFindStringNext";
            this.btnFindStringNext.Size = new System.Drawing.Size(24, 21);
            this.btnFindStringNext.TabIndex = 9;
            this.btnFindStringNext.UseVisualStyleBackColor = false;
            this.btnFindStringNext.Click += new System.EventHandler(this.btnFindStringNext_Click);
            // 
            // ctxMenuGoToRow
            // 
            this.ctxMenuGoToRow.Name = "ctxMenuGoToRow";
            this.ctxMenuGoToRow.Size = new System.Drawing.Size(155, 22);
            this.ctxMenuGoToRow.Text = "Go To Row...";
            this.ctxMenuGoToRow.Click += new System.EventHandler(this.ctxMenuGoToRow_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 438);
            this.Controls.Add(this.btnInstanceFind);
            this.Controls.Add(this.btnFindStringPrev);
            this.Controls.Add(this.btnFindStringNext);
            this.Controls.Add(this.tbFindText);
            this.Controls.Add(this.lblFindText);
            this.Controls.Add(this.tbFindInstanceID);
            this.Controls.Add(this.lblFindInstance);
            this.Controls.Add(this.mnuMainMenuStrip);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.dgvStbl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMainMenuStrip;
            this.MinimumSize = new System.Drawing.Size(668, 473);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "STBL Editor";
            ((System.ComponentModel.ISupportInitialize)(this.dgvStbl)).EndInit();
            this.mnuMainMenuStrip.ResumeLayout(false);
            this.mnuMainMenuStrip.PerformLayout();
            this.ctxMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Not bound to a data source: rows are added by hand and kept in step with _stblDetails,
        /// and users cannot add or delete rows directly.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvStbl;
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// InitializeLocalization's index-based captions rely on the top-level order File, Tools,
        /// Options.
        /// </summary>
        private System.Windows.Forms.MenuStrip mnuMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        /// <summary>
        /// The item order Insert, Delete, Undelete, Go To Row matches the indices
        /// InitializeLocalization uses.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem ctxMenuInsert;
        private System.Windows.Forms.ToolStripMenuItem ctxMenuDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripMenuItem ctxMenuUndelete;
        private System.Windows.Forms.Label lblFindInstance;
        private System.Windows.Forms.TextBox tbFindInstanceID;
        private System.Windows.Forms.TextBox tbFindText;
        private System.Windows.Forms.Label lblFindText;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuForumConvert;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenFromPackage;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuSetLanguage;
        private System.Windows.Forms.ToolStripMenuItem mnuUseHighBit;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateDifference;
        private System.Windows.Forms.ToolStripMenuItem mnuBatchApplyDifference;
        private System.Windows.Forms.ToolStripMenuItem mnuExportToAll;
        /// <summary>
        /// Enabled and disabled through CurrentFindTextIndex, and by the Prev search itself.
        /// </summary>
        private System.Windows.Forms.Button btnFindStringPrev;
        private System.Windows.Forms.Button btnFindStringNext;
        private System.Windows.Forms.Button btnInstanceFind;
        private System.Windows.Forms.ToolTip toolTipButton;
        private System.Windows.Forms.ToolStripMenuItem mnuWarnSizeErrors;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.ToolStripMenuItem mnuSetTheme;
        /// <summary>
        /// Holds each entry's position as a 0x-prefixed hex string, which the text search parses
        /// back to compare positions.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Index;
        /// <summary>
        /// Holds the ID as text from Tools.GetHexStringForUint32. Lookups, searches and context
        /// commands all match on this string.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn InstanceID;
        /// <summary>
        /// The only editable column; its name is what dgvStbl_CellValueChanged checks.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn TextString;
        /// <summary>
        /// Image column whose clicks open TextInputForm in DataGridMouseClick.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn Lookup;
        private System.Windows.Forms.ToolStripMenuItem ExportAllStblMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ctxMenuGoToRow;
        #endregion
    }
}
