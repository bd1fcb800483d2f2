/*
 * Collects two paths for a comparison run: an STBL file picked with an open-file dialog and an XML
 * output path picked with a save-file dialog. Each path is shown in a read-only text box, so the
 * browse buttons are the only way to set it. The OK button carries DialogResult.OK, and its click
 * handler cancels that result when either path is empty, so the form closes with OK only once both
 * are filled. The caller reads StblFilename and XmlFilename after ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    public class CreateDifferenceXMLDialog : Form
    {
        private Button btnCancel;
        private Button btnOk;
        private Label lblConvertDescription;
        private TextBox tbStblFilename;
        private Button btnOpenSTBL;
        private Label lblFromStbl;
        private Label lblToXml;
        private Button btnSaveXml;
        private TextBox tbXmlFilename;

        /// <summary>
        /// Returns the text box value, which stays empty until a file is confirmed in
        /// btnOpenSTBL_Click.
        /// </summary>
        public string StblFilename
        {
            get { return tbStblFilename.Text; }
        }

        public string XmlFilename
        {
            get { return tbXmlFilename.Text; }
        }

        /// <summary>
        /// InitializeComponent must run first because the localization and theme steps write to
        /// controls it creates.
        /// </summary>
        public CreateDifferenceXMLDialog()
        {
            InitializeComponent();
            InitializeLocalization();
            Settings.InitializeTheme(this);
        }

        private void btnOpenSTBL_Click(object sender, EventArgs e)
        {
            OpenFileDialog opnDlg = new OpenFileDialog();
            opnDlg.Filter = LocalizationHelper.GetLocalizeText("FilterStbl");
            opnDlg.Title = LocalizationHelper.GetLocalizeText("CompareSbtlCaption");

            var opnResult = opnDlg.ShowDialog();
            // Cancelling the file dialog leaves any earlier selection in place.
            if (opnResult != DialogResult.OK)
                return;

            tbStblFilename.Text = opnDlg.FileName;
        }

        private void btnSaveXml_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Filter = LocalizationHelper.GetLocalizeText("FilterXml");
            saveDlg.Title = LocalizationHelper.GetLocalizeText("CompareXmlResultsCaption");

            var saveResult = saveDlg.ShowDialog();
            if (saveResult != DialogResult.OK)
                return;

            tbXmlFilename.Text = saveDlg.FileName;
        }

        /// <summary>
        /// The button's DialogResult is applied to the form before this handler runs, and resetting
        /// it to None keeps the dialog open. The STBL path is checked first, so with both paths
        /// empty only its message appears.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbStblFilename.Text))
            {
                MessageBox.Show(LocalizationHelper.GetLocalizeText("MessageRequiredStblError"));
                this.DialogResult = DialogResult.None;
                tbStblFilename.Focus();
                return;
            }
            else if (string.IsNullOrEmpty(tbXmlFilename.Text))
            {
                MessageBox.Show(LocalizationHelper.GetLocalizeText("MessageRequiredXmlError"));
                this.DialogResult = DialogResult.None;
                tbXmlFilename.Focus();
                return;
            }
        }

        /// <summary>
        /// Overwrites the English captions set in InitializeComponent, so it must run after it.
        /// </summary>
        private void InitializeLocalization()
        {
            this.Text = LocalizationHelper.GetLocalizeText("MenuFileCreateDiffXml");

            lblConvertDescription.Text = LocalizationHelper.GetLocalizeText("LabelConvertDescription");
            lblFromStbl.Text = LocalizationHelper.GetLocalizeText("LabelConvertFromStbl");
            lblToXml.Text = LocalizationHelper.GetLocalizeText("LabelConvertToXml");
            btnOk.Text = LocalizationHelper.GetLocalizeText("ButtonOkText");
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the browse and OK Click handlers. OK and Cancel are set as
        /// the form's accept and cancel buttons, so Enter and Escape trigger them.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblConvertDescription = new System.Windows.Forms.Label();
            this.tbStblFilename = new System.Windows.Forms.TextBox();
            this.btnOpenSTBL = new System.Windows.Forms.Button();
            this.lblFromStbl = new System.Windows.Forms.Label();
            this.lblToXml = new System.Windows.Forms.Label();
            this.btnSaveXml = new System.Windows.Forms.Button();
            this.tbXmlFilename = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(367, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(286, 115);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.lblConvertDescription.Location = new System.Drawing.Point(12, 9);
            this.lblConvertDescription.Name = "lblConvertDescription";
            this.lblConvertDescription.Size = new System.Drawing.Size(430, 46);
            this.lblConvertDescription.TabIndex = 7;
            this.lblConvertDescription.Text = "This process will compare a selected STBL file against the current data loaded on the main view and produce an XML file containing the differences.";
            this.tbStblFilename.Location = new System.Drawing.Point(131, 52);
            this.tbStblFilename.Name = "tbStblFilename";
            this.tbStblFilename.ReadOnly = true;
            this.tbStblFilename.Size = new System.Drawing.Size(281, 20);
            this.tbStblFilename.TabIndex = 8;
            this.btnOpenSTBL.Location = new System.Drawing.Point(418, 49);
            this.btnOpenSTBL.Name = "btnOpenSTBL";
            this.btnOpenSTBL.Size = new System.Drawing.Size(24, 23);
            this.btnOpenSTBL.TabIndex = 9;
            this.btnOpenSTBL.Text = "...";
            this.btnOpenSTBL.UseVisualStyleBackColor = true;
            this.btnOpenSTBL.Click += new System.EventHandler(this.btnOpenSTBL_Click);
            this.lblFromStbl.AutoSize = true;
            this.lblFromStbl.Location = new System.Drawing.Point(12, 55);
            this.lblFromStbl.Name = "lblFromStbl";
            this.lblFromStbl.Size = new System.Drawing.Size(113, 13);
            this.lblFromStbl.TabIndex = 10;
            this.lblFromStbl.Text = "STBL For Comparison:";
            this.lblToXml.AutoSize = true;
            this.lblToXml.Location = new System.Drawing.Point(12, 81);
            this.lblToXml.Name = "lblToXml";
            this.lblToXml.Size = new System.Drawing.Size(114, 13);
            this.lblToXml.TabIndex = 13;
            this.lblToXml.Text = "XML To Save Results:";
            this.btnSaveXml.Location = new System.Drawing.Point(418, 75);
            this.btnSaveXml.Name = "btnSaveXml";
            this.btnSaveXml.Size = new System.Drawing.Size(24, 23);
            this.btnSaveXml.TabIndex = 12;
            this.btnSaveXml.Text = "...";
            this.btnSaveXml.UseVisualStyleBackColor = true;
            this.btnSaveXml.Click += new System.EventHandler(this.btnSaveXml_Click);
            this.tbXmlFilename.Location = new System.Drawing.Point(131, 78);
            this.tbXmlFilename.Name = "tbXmlFilename";
            this.tbXmlFilename.ReadOnly = true;
            this.tbXmlFilename.Size = new System.Drawing.Size(281, 20);
            this.tbXmlFilename.TabIndex = 11;
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(454, 148);
            this.ControlBox = false;
            this.Controls.Add(this.lblToXml);
            this.Controls.Add(this.btnSaveXml);
            this.Controls.Add(this.tbXmlFilename);
            this.Controls.Add(this.lblFromStbl);
            this.Controls.Add(this.btnOpenSTBL);
            this.Controls.Add(this.tbStblFilename);
            this.Controls.Add(this.lblConvertDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CreateDifferenceXMLDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create Difference XML";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
