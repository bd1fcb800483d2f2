/*
 * Lists the resources of type 0x220557DA in LoadedPackage and lets the user pick one. Each row
 * shows a language name and the instance as hex, and the row's Tag keeps the raw ulong instance.
 * OK copies the selected row's instance into SelectedStblResource and closes with DialogResult.OK.
 * Cancel closes with no value set. LoadedPackage must be set before the dialog is shown, because
 * the Load handler reads it.
 */
using DP_STBL_Editor.PackageResources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    public class ListStblDialog : Form
    {
        private ListView lstStbl;
        private Button btnCancel;
        private Button btnOk;
        private ColumnHeader colLanguage;
        private ColumnHeader colInstance;
        private IContainer components = null;

        public TS4Package LoadedPackage { get; set; }
        public ulong SelectedStblResource { get; set; }

        /// <summary>
        /// An internal look up table of the language codes to their values
        /// </summary>
        private Dictionary<int, string> _languageCodeLookup = new Dictionary<int, string>();


        public ListStblDialog()
        {
            InitializeComponent();
            // This widens the instance column to fill the list, less the language column and 21
            // pixels. With the designer sizes that is 445 - 160 - 21 = 264.
            colInstance.Width = lstStbl.Width - colLanguage.Width - 21;
            InitializeLocalization();
            Settings.InitializeTheme(this);
            // The language lookup must be filled before Load runs, because Load uses it to turn
            // each instance's code into a display name.
            _languageCodeLookup = Settings.GetSimsComboLanguages();
        }

        /// <summary>
        /// Initialize the localized text. The text is stored in the Settings manager as properties.
        /// </summary>
        private void InitializeLocalization()
        {
            Text = LocalizationHelper.GetLocalizeText("StblListCaption");
            colLanguage.Text = LocalizationHelper.GetLocalizeText("LanguageColumnText");
            colInstance.Text = LocalizationHelper.GetLocalizeText("DataGridInstanceIDHeader");
            btnOk.Text = LocalizationHelper.GetLocalizeText("ButtonOkText");
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
        }

        /// <summary>
        /// btnOk has no DialogResult in the designer, so this handler decides when the dialog
        /// closes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lstStbl.SelectedItems.Count < 1) return;
            // The Tag holds the ulong instance set in Load. With nothing selected the dialog stays
            // open.
            SelectedStblResource = (ulong)lstStbl.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
        }

        private void ListStblDialog_Load(object sender, EventArgs e)
        {
            // Only resources of this one type are listed. The group and instance are passed as
            // their type maximums.
            List<TS4Resource> resources = LoadedPackage.GetResourceItems(0x220557DA, uint.MaxValue, ulong.MaxValue);
            foreach (TS4Resource resource in resources)
            {   //Add items (if name is valid with a Language code in hex, should just always work unless its an invalid Resource!)
                try
                {   //Format: (You should see 01 or 03 at the beginning of the which means english or another language)
                    string resourceInstance = Tools.GetHexStringForUint64(resource.ResourceInstance);
                    // The language code is the first four characters of the hex instance string,
                    // parsed as hex. For example, a string starting "0300" gives code 768.
                    int languageCode = Convert.ToInt32(resourceInstance.Substring(0, 4), 16);
                    // An unknown code gets a message, and that resource is left out of the list.
                    if (!_languageCodeLookup.ContainsKey(languageCode))
                    {
                        MessageBox.Show(string.Format(LocalizationHelper.GetLocalizeText("UnknownLanguageError"), languageCode));
                        continue;
                    }
                    string language = _languageCodeLookup[languageCode];
                    ListViewItem item = new ListViewItem(new[] { language, resourceInstance });
                    item.Tag = resource.ResourceInstance;
                    // This preselects any row whose language name contains the current UI
                    // language's text.
                    if (language.Contains(LocalizationHelper.CurrentLanguage))
                    {   //Select the currently used language
                        item.Selected = true;
                    }
                    lstStbl.Items.Add(item);
                }
                catch (Exception)
                {
                    // A resource whose instance string can't be parsed is reported and skipped, so
                    // the rest still load.
                    MessageBox.Show(string.Format(LocalizationHelper.GetLocalizeText("ResourceLoadingError"), resource.ResourceType, resource.ResourceGroup, resource.ResourceInstance));
                }
            }
            // If nothing matched, the first row is selected. The list sorts ascending, so that is
            // the first language in sort order.
            if (lstStbl.SelectedItems.Count < 1 && lstStbl.Items.Count > 0)
            {   //Just in case a certain language didn't select, selected the first one
                lstStbl.Items[0].Selected = true;
            }
            // This scrolls the selected row into view, because a match can sit below the visible
            // rows.
            if (lstStbl.SelectedIndices.Count > 0) lstStbl.EnsureVisible(lstStbl.SelectedIndices[0]);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lstStbl = new ListView();
            colLanguage = new ColumnHeader();
            colInstance = new ColumnHeader();
            btnCancel = new Button();
            btnOk = new Button();
            SuspendLayout();
            // 
            // lstStbl
            // 
            lstStbl.Columns.AddRange(new ColumnHeader[] { colLanguage, colInstance });
            lstStbl.FullRowSelect = true;
            lstStbl.GridLines = true;
            lstStbl.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lstStbl.HideSelection = false;
            lstStbl.Location = new Point(16, 15);
            lstStbl.Margin = new Padding(4, 4, 4, 4);
            lstStbl.MultiSelect = false;
            lstStbl.Name = "lstStbl";
            lstStbl.ShowGroups = false;
            lstStbl.Size = new Size(445, 159);
            lstStbl.Sorting = SortOrder.Ascending;
            lstStbl.TabIndex = 0;
            lstStbl.UseCompatibleStateImageBehavior = false;
            lstStbl.View = View.Details;
            // 
            // colLanguage
            // 
            colLanguage.Text = "Language";
            colLanguage.Width = 160;
            // 
            // colInstance
            // 
            colInstance.Text = "Instance";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(363, 182);
            btnCancel.Margin = new Padding(4, 4, 4, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 28);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            btnOk.Location = new Point(255, 182);
            btnOk.Margin = new Padding(4, 4, 4, 4);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(100, 28);
            btnOk.TabIndex = 5;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // ListStblDialog
            // 
            AcceptButton = btnOk;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnCancel;
            ClientSize = new Size(479, 225);
            ControlBox = false;
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(lstStbl);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4, 4, 4, 4);
            Name = "ListStblDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "STBL List";
            Load += new EventHandler(ListStblDialog_Load);
            ResumeLayout(false);
        }
    }
}
