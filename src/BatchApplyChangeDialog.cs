/*
 * Applies one difference XML to every .stbl file directly inside a chosen folder, rewriting each
 * file in place. The two browse handlers fill read-only text boxes, and btnChange_Click checks
 * that both are set. MergeDataWithTable then reads the difference once. For each file it removes
 * the listed keys, replaces or appends updated keys, and writes the entries back in their recorded
 * position order. The dialog stays open after a run and reports how many files were written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    public partial class BatchApplyChangeDialog : Form
    {
        public BatchApplyChangeDialog()
        {
            // Controls must exist before InitializeLocalization overwrites their designer text and
            // before the theme is applied to them.
            InitializeComponent();
            InitializeLocalization();
            Settings.InitializeTheme(this);
        }

        private void InitializeLocalization()
        {
            Text = LocalizationHelper.GetLocalizeText("BatchApplyDialogCaption");
            lblBatchDesc.Text = LocalizationHelper.GetLocalizeText("LabelBatchChangeText");
            lblDifferenceXML.Text = LocalizationHelper.GetLocalizeText("LabelDifferenceXmlNameText");
            lblStblLocation.Text = LocalizationHelper.GetLocalizeText("LabelStblLocationText");
            btnChange.Text = LocalizationHelper.GetLocalizeText("ButtonBatchChangeText");
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
        }

        private void btnDifference_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog()
            {
                Filter = LocalizationHelper.GetLocalizeText("FilterXml"),
                Title = LocalizationHelper.GetLocalizeText("SelectDifferenceXmlCaption")
            };

            DialogResult result = ofd.ShowDialog();
            if (result != DialogResult.OK) return;
            tbDifferenceFilename.Text = ofd.FileName;
        }

        private void btnStbl_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog()
            {
                ShowNewFolderButton = false,
            };

            // Browsing starts in the folder holding the chosen difference XML, so tables kept
            // beside it need no extra navigation.
            if (!String.IsNullOrEmpty(tbDifferenceFilename.Text)) fbd.SelectedPath = Path.GetDirectoryName(tbDifferenceFilename.Text);
            DialogResult result = fbd.ShowDialog();
            if (result != DialogResult.OK) return;
            tbStblLocation.Text = fbd.SelectedPath;
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // btnChange has no DialogResult, so returning here leaves the dialog open for the user
            // to fill in the missing path.
            if (String.IsNullOrEmpty(tbDifferenceFilename.Text) || String.IsNullOrEmpty(tbStblLocation.Text))
            {
                MessageBox.Show(LocalizationHelper.GetLocalizeText("MessageStblDifferenceError"));
                return;
            }

            MergeDataWithTable();
        }

        private void MergeDataWithTable()
        {
            Dictionary<FileInputOutput.MergeType, object> difference = FileInputOutput.ImportFromXML(tbDifferenceFilename.Text, true);
            // An empty difference writes no files and reports a count of zero.
            if (difference.Count < 1)
            {
                MessageBox.Show(String.Format(LocalizationHelper.GetLocalizeText("MessageDifferenceMergeText"), 0));
                return;
            }

            // populate new or updated difference keypairs
            Dictionary<uint, string> diffUpdatedKeys = new Dictionary<uint, string>();
            List<uint> diffDeleteKeys = new List<uint>();
            // A difference may hold only updates or only deletions. The missing kind stays an
            // empty collection, so its loop below does nothing.
            if (difference.ContainsKey(FileInputOutput.MergeType.Update)) diffUpdatedKeys = (Dictionary<uint, string>)difference[FileInputOutput.MergeType.Update];
            if (difference.ContainsKey(FileInputOutput.MergeType.Delete)) diffDeleteKeys = (List<uint>)difference[FileInputOutput.MergeType.Delete];

            int fileCounter = 0;
            foreach (string stblFile in Directory.EnumerateFiles(tbStblLocation.Text, "*.stbl", SearchOption.TopDirectoryOnly))
            {
                Dictionary<FileInputOutput.MergeType, object> dicUnmerged = FileInputOutput.LoadStblFile(stblFile);
                // A file that is not a valid table gives no Update key and is left as it is.
                if (!dicUnmerged.ContainsKey(FileInputOutput.MergeType.Update)) continue;
                Dictionary<uint, string> dicScrambled = (Dictionary<uint, string>)dicUnmerged[FileInputOutput.MergeType.Update];

                // create ordered keys to match unmerged keypairs
                SortedDictionary<long, uint> sortedKeys = new SortedDictionary<long, uint>();
                // Maps position to key in the order the table's entries are enumerated, so the
                // rewritten file keeps that order. For entries A, B, C the map is 0→A, 1→B, 2→C.
                foreach (KeyValuePair<uint, string> kv in dicScrambled)
                {
                    sortedKeys.Add(sortedKeys.Count, kv.Key);
                }

                // counters
                int entryCount = sortedKeys.Count;
                int countUpdated = 0;
                int countDelete = 0;

                // remove old keypairs
                foreach (uint instanceID in diffDeleteKeys)
                {
                    if (dicScrambled.ContainsKey(instanceID))
                    {
                        dicScrambled.Remove(instanceID);
                        // Only the first position holding the key is removed, and dictionary keys
                        // are unique, so there is at most one such position.
                        List<long> lstDeleteID = sortedKeys.Where(x => x.Value == instanceID).Select(x => x.Key).ToList();
                        if (lstDeleteID != null && lstDeleteID.Count > 0) sortedKeys.Remove(lstDeleteID[0]);
                        countDelete++;
                    }
                }

                // merge new or updated keypairs
                foreach (KeyValuePair<uint, string> kv in diffUpdatedKeys)
                {
                    // Deletions run first, so a key listed for both deletion and update is
                    // re-added with the new text at the end of the order.
                    if (dicScrambled.ContainsKey(kv.Key))
                    {
                        // An existing key keeps its position and only its text changes.
                        dicScrambled[kv.Key] = kv.Value;
                    }
                    else // not in stbl yet, add it to table
                    {
                        dicScrambled.Add(kv.Key, kv.Value);
                        // New keys go after every original position. entryCount starts at the
                        // original count and is not reduced by deletions. With A, B, C and B
                        // deleted, positions 0 and 2 remain, and a new key D gets 3 rather than
                        // colliding with C at 2.
                        sortedKeys.Add(entryCount, kv.Key);
                        entryCount++;
                    }
                    countUpdated++;
                }

                //  merge sort updated keypairs
                Dictionary<uint, string> dicUpdated = new Dictionary<uint, string>();
                foreach (KeyValuePair<long, uint> kv in sortedKeys)
                {
                    // Walking positions in ascending order rebuilds the table in that order.
                    if (dicScrambled.ContainsKey(kv.Value)) dicUpdated.Add(kv.Value, dicScrambled[kv.Value]);
                }

                // The file is rewritten even when no key in the difference matched it.
                FileInputOutput.WriteSTBLFile(stblFile, dicUpdated);
                fileCounter++;
            }

            // The count includes files the difference left unchanged.
            MessageBox.Show(String.Format(LocalizationHelper.GetLocalizeText("MessageDifferenceMergeText"), fileCounter));
        }
    }
}
