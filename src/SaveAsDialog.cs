/*
 * A modal dialog that asks for a language and a fourteen-character instance ID; after OK the
 * caller reads LanguageID and InstanceID. The constructor fills the list from
 * Settings.GetSimsComboLanguages, selects the first entry, then applies the localized texts and
 * the theme. OK and Cancel close it through their DialogResult properties, and Enter and Esc reach
 * them as AcceptButton and CancelButton. The Enter and MouseUp handlers work together so a click
 * that focuses the instance box leaves its whole text selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    /// <summary>
    /// Asks for the language and the fourteen-digit instance of the table to save. The instance
    /// box starts at fourteen zeros, which MainForm takes as nothing chosen.
    /// </summary>
    public class SaveAsDialog : Form
    {
        private Button btnOk;
        private Button btnCancel;
        private Label lblLanguage;
        private ComboBox cbLanguage;
        private Label lblInstanceID;
        private TextBox tbInstanceID;
        private IContainer components = null;

        /// <summary>
        /// The list holds GetSimsComboLanguages in key order, so an item's index is its language ID.
        /// </summary>
        public short LanguageID
        {
            // The setter passes the value straight to the ComboBox, which throws for an index
            // below -1 or past the last item.
            get { return (short)cbLanguage.SelectedIndex; }
            set { cbLanguage.SelectedIndex = value; }
        }

        /// <summary>
        /// Fewer than fourteen digits are padded with leading zeros.
        /// </summary>
        public string InstanceID
        {
            // For example "1A2B" becomes "00000000001A2B". MaxLength only limits typing, so a
            // longer value set through the setter comes back unchanged, since PadLeft never
            // shortens.
            get { return tbInstanceID.Text.PadLeft(14, '0'); }
            set { tbInstanceID.Text = value; }
        }

        public SaveAsDialog()
        {
            InitializeComponent();
            foreach (var language in Settings.GetSimsComboLanguages())
                cbLanguage.Items.Add(language.Value);
            // The first list entry is the default language.
            cbLanguage.SelectedIndex = 0;
            InitializeLocalization();
            Settings.InitializeTheme(this);
        }

        /// <summary>
        /// Initialize the localized text. The text is stored in the Settings manager as properties.
        /// </summary>
        private void InitializeLocalization()
        {
            Text = LocalizationHelper.GetLocalizeText("MenuFileSaveAs");
            lblLanguage.Text = String.Format("{0}:", LocalizationHelper.GetLocalizeText("LanguageColumnText"));
            lblInstanceID.Text = String.Format("{0}:", LocalizationHelper.GetLocalizeText("DataGridInstanceIDHeader"));
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
            btnOk.Text = LocalizationHelper.GetLocalizeText("ButtonOkText");
        }

        private void tbInstanceID_Enter(object sender, EventArgs e)
        {
            tbInstanceID.SelectAll();
            // The Tag flag lets the mouse-up of the click that gave focus re-select the text.
            tbInstanceID.Tag = true;
        }

        private void tbInstanceID_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the first left mouse-up after focus re-selects; clearing the flag on every
            // mouse-up lets later clicks place the caret. Tag starts as false in
            // InitializeComponent, so this unboxing cast never meets null.
            if (e.Button == MouseButtons.Left && (bool)tbInstanceID.Tag) tbInstanceID.SelectAll();
            tbInstanceID.Tag = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only the base class disposes anything
            // here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ControlBox is false, so the title bar has no close buttons.
        /// </summary>
        private void InitializeComponent()
        {
            btnOk = new Button();
            btnCancel = new Button();
            lblLanguage = new Label();
            cbLanguage = new ComboBox();
            lblInstanceID = new Label();
            tbInstanceID = new TextBox();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(116, 65);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 2;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(197, 65);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblLanguage
            // 
            lblLanguage.AutoSize = true;
            lblLanguage.Location = new Point(12, 15);
            lblLanguage.Name = "lblLanguage";
            lblLanguage.Size = new Size(58, 13);
            lblLanguage.TabIndex = 4;
            lblLanguage.Text = "Language:";
            // 
            // cbLanguage
            // 
            cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLanguage.Location = new Point(116, 12);
            cbLanguage.Name = "cbLanguage";
            cbLanguage.Size = new Size(156, 21);
            cbLanguage.TabIndex = 0;
            // 
            // lblInstanceID
            // 
            lblInstanceID.AutoSize = true;
            lblInstanceID.Location = new Point(12, 42);
            lblInstanceID.Name = "lblInstanceID";
            lblInstanceID.Size = new Size(95, 13);
            lblInstanceID.TabIndex = 5;
            lblInstanceID.Text = "STBL Instance ID:";
            // 
            // tbInstanceID
            // 
            tbInstanceID.Location = new Point(116, 39);
            tbInstanceID.MaxLength = 14;
            tbInstanceID.Name = "tbInstanceID";
            tbInstanceID.Size = new Size(156, 20);
            tbInstanceID.TabIndex = 1;
            tbInstanceID.Tag = false;
            tbInstanceID.Text = "00000000000000";
            tbInstanceID.Enter += new EventHandler(tbInstanceID_Enter);
            tbInstanceID.MouseUp += new MouseEventHandler(tbInstanceID_MouseUp);
            // 
            // SaveAsDialog
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 96);
            ControlBox = false;
            Controls.Add(tbInstanceID);
            Controls.Add(lblInstanceID);
            Controls.Add(cbLanguage);
            Controls.Add(lblLanguage);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "SaveAsDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Save As";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
