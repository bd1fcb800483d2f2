/*
 * A modal dialog that picks the interface language from the same list that SaveAsDialog shows. It
 * opens with the current interface language selected. After OK, the caller reads Language, which
 * Settings derives from the selected index. The list is filled before the localized texts and the
 * theme are applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    /// <summary>
    /// Picks the interface language. A language with no block in Localization.data shows its
    /// texts as "**Key".
    /// </summary>
    public class SetLanguageDialog : Form
    {
        private Button btnOk;
        private Button btnCancel;
        private Label lblLanguage;
        private ComboBox cbLanguage;
        private IContainer components = null;

        /// <summary>
        /// The name Localization.data uses for the chosen entry, for example "French". The list
        /// holds GetSimsComboLanguages in key order, so an item's index is its language code.
        /// </summary>
        public string Language
        {
            // The index goes to Settings unchanged; the list is a DropDownList whose selection the
            // constructor sets.
            get { return Settings.GetSimsLanguageString(cbLanguage.SelectedIndex); }
        }

        public SetLanguageDialog()
        {
            InitializeComponent();
            foreach (var language in Settings.GetSimsComboLanguages())
                cbLanguage.Items.Add(language.Value);
            // The current language's code serves directly as the list index; a code outside the
            // list range makes the SelectedIndex setter throw.
            cbLanguage.SelectedIndex = Settings.GetSimsLanguageCode(LocalizationHelper.CurrentLanguage);
            InitializeLocalization();
            Settings.InitializeTheme(this);
        }

        /// <summary>
        /// Initialize the localized text. The text is stored in the Settings manager as properties.
        /// </summary>
        private void InitializeLocalization()
        {
            Text = LocalizationHelper.GetLocalizeText("MenuOptionsLanguage");
            lblLanguage.Text = String.Format("{0}:", LocalizationHelper.GetLocalizeText("LanguageColumnText"));
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
            btnOk.Text = LocalizationHelper.GetLocalizeText("ButtonOkText");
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
        /// Each button's DialogResult lets ShowDialog return OK or Cancel without click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            btnOk = new Button();
            btnCancel = new Button();
            lblLanguage = new Label();
            cbLanguage = new ComboBox();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(116, 39);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(197, 39);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblLanguage
            // 
            lblLanguage.AutoSize = true;
            lblLanguage.Location = new Point(12, 15);
            lblLanguage.Name = "lblLanguage";
            lblLanguage.Size = new Size(58, 13);
            lblLanguage.TabIndex = 3;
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
            // SetLanguageDialog
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 70);
            ControlBox = false;
            Controls.Add(cbLanguage);
            Controls.Add(lblLanguage);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "SetLanguageDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Set Language";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
