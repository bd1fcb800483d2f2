/*
 * A dialog that either edits one row's text or takes the ID and text for a new row. The
 * constructor decides which from whether the given ID is empty. An existing row's ID box is
 * read-only and the Generate button is hidden. Generate opens FnvStringInputDialog and copies its
 * GeneratedFNV into the ID box only when that dialog returns OK. The caller reads InstanceID and
 * UpdatedText unvalidated. No AcceptButton is set and the text box accepts Return, so Enter adds a
 * line instead of closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    /// <summary>
    /// Edits the text of a row, or with an empty instance ID takes the ID and text of a new row.
    /// A new ID is typed or generated from a string by FnvStringInputDialog.
    /// </summary>
    public class TextInputForm : Form
    {
        private Button btnOk;
        private Button btnCancel;
        private Button btnGenerate;
        private Label lblInstanceID;
        private TextBox tbInstanceID;
        private Label lblText;
        private TextBox tbText;
        private IContainer components = null;

        public string InstanceID
        {
            // The text is returned as typed, for example "0x00ABCDEF"; parsing it is left to the
            // caller.
            get { return tbInstanceID.Text; }
        }

        public string UpdatedText
        {
            get { return tbText.Text; }
        }

        public TextInputForm(string instanceID, string text)
        {
            InitializeComponent();
            InitializeLocalization();
            Settings.InitializeTheme(this);
            tbInstanceID.Text = instanceID;
            tbText.Text = text;
            // An existing row keeps its ID, so only a new row can type or generate one.
            bool isNewRow = string.IsNullOrEmpty(instanceID);
            tbInstanceID.ReadOnly = !isNewRow;
            btnGenerate.Visible = isNewRow;
            // This replaces the designer's "Text" title: "ContextInsertRow" for a new row, the
            // text column header for an edit.
            Text = LocalizationHelper.GetLocalizeText(isNewRow ? "ContextInsertRow" : "DataGridTextStringHeader");
        }

        /// <summary>
        /// Initialize the localized text. The text is stored in the Settings manager as properties.
        /// </summary>
        private void InitializeLocalization()
        {
            lblInstanceID.Text = String.Format("{0}:", LocalizationHelper.GetLocalizeText("DataGridInstanceIDHeader"));
            lblText.Text = String.Format("{0}:", LocalizationHelper.GetLocalizeText("DataGridTextStringHeader"));
            btnGenerate.Text = LocalizationHelper.GetLocalizeText("ButtonGenerateText");
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
            btnOk.Text = LocalizationHelper.GetLocalizeText("ButtonOkText");
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            FnvStringInputDialog dialog = new FnvStringInputDialog();
            // Cancelling the generator leaves any ID already typed unchanged.
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            tbInstanceID.Text = dialog.GeneratedFNV;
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
        /// tbText is multiline with AcceptsReturn and a vertical scroll bar, so long texts with
        /// line breaks can be edited.
        /// </summary>
        private void InitializeComponent()
        {
            btnOk = new Button();
            btnCancel = new Button();
            btnGenerate = new Button();
            lblInstanceID = new Label();
            tbInstanceID = new TextBox();
            lblText = new Label();
            tbText = new TextBox();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(236, 168);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 3;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(317, 168);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnGenerate
            // 
            btnGenerate.Location = new Point(236, 10);
            btnGenerate.Name = "btnGenerate";
            btnGenerate.Size = new Size(75, 23);
            btnGenerate.TabIndex = 1;
            btnGenerate.Text = "Generate";
            btnGenerate.UseVisualStyleBackColor = true;
            btnGenerate.Click += new EventHandler(btnGenerate_Click);
            // 
            // lblInstanceID
            // 
            lblInstanceID.AutoSize = true;
            lblInstanceID.Location = new Point(12, 15);
            lblInstanceID.Name = "lblInstanceID";
            lblInstanceID.Size = new Size(65, 13);
            lblInstanceID.TabIndex = 5;
            lblInstanceID.Text = "Instance ID:";
            // 
            // tbInstanceID
            // 
            tbInstanceID.Location = new Point(100, 12);
            tbInstanceID.Name = "tbInstanceID";
            tbInstanceID.Size = new Size(130, 20);
            tbInstanceID.TabIndex = 0;
            // 
            // lblText
            // 
            lblText.AutoSize = true;
            lblText.Location = new Point(12, 41);
            lblText.Name = "lblText";
            lblText.Size = new Size(31, 13);
            lblText.TabIndex = 6;
            lblText.Text = "Text:";
            // 
            // tbText
            // 
            tbText.AcceptsReturn = true;
            tbText.Location = new Point(15, 57);
            tbText.Multiline = true;
            tbText.Name = "tbText";
            tbText.ScrollBars = ScrollBars.Vertical;
            tbText.Size = new Size(377, 105);
            tbText.TabIndex = 2;
            // 
            // TextInputForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(404, 199);
            ControlBox = false;
            Controls.Add(tbText);
            Controls.Add(lblText);
            Controls.Add(tbInstanceID);
            Controls.Add(lblInstanceID);
            Controls.Add(btnGenerate);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "TextInputForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Text";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
