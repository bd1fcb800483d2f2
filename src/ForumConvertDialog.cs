/*
 * Converts in either direction between an XML file and a forum table text format, with the
 * direction chosen by two radio buttons. Each direction has its own panel of source and
 * destination paths. Both panels sit at the same position, and the radio handlers show one and
 * hide the other, with the XML-to-table panel visible at start. Browse buttons fill read-only text
 * boxes through file dialogs. Convert checks that the visible direction's two paths are set before
 * handing them to FileInputOutput. Convert has no DialogResult, so the dialog stays open for
 * further conversions until Cancel is pressed.
 */
using System;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    public class ForumConvertDialog : Form
    {
        private Button btnCancel;
        private Label lblConvertDesc;
        /// <summary>
        /// Holds both radio buttons so they form one mutually exclusive group.
        /// </summary>
        private Panel panel1;
        private RadioButton rdoFromTable;
        private RadioButton rdoFromXML;
        private Panel pnlXmlToTable;
        private Label lblToText;
        private Button btnSaveText;
        private TextBox tbSaveTextFilename;
        private Label lblFromXml;
        private Button btnFromXML;
        private TextBox tbFromXmlFilename;
        private Panel pnlTableToXML;
        private Label lblToXml;
        private Button btnSaveXML;
        private TextBox tbSaveXmlFilename;
        private Label lblFromText;
        private Button btnFromText;
        private TextBox tbFromTextFilename;
        private Button btnConvert;
        private Label lblExampleDesc;
        /// <summary>
        /// label7 through label10 show a fixed sample of the table layout below lblExampleDesc and
        /// are not localized.
        /// </summary>
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;

        public ForumConvertDialog()
        {
            InitializeComponent();
            InitializeLocalization();
            Settings.InitializeTheme(this);
        }

        private void InitializeLocalization()
        {
            this.Text = LocalizationHelper.GetLocalizeText("MenuForum");

            lblConvertDesc.Text = LocalizationHelper.GetLocalizeText("LabelForumDescription");
            lblExampleDesc.Text = LocalizationHelper.GetLocalizeText("LabelForumExample");
            rdoFromXML.Text = LocalizationHelper.GetLocalizeText("ForumRadioFromXml");
            rdoFromTable.Text = LocalizationHelper.GetLocalizeText("ForumRadioFromText");
            lblFromText.Text = LocalizationHelper.GetLocalizeText("LabelForumFromText");
            lblToXml.Text = LocalizationHelper.GetLocalizeText("LabelConvertToXml");
            lblFromXml.Text = LocalizationHelper.GetLocalizeText("LabelForumFromXml");
            lblToText.Text = LocalizationHelper.GetLocalizeText("LabelForumToText");
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
            btnConvert.Text = LocalizationHelper.GetLocalizeText("ButtonConvertText");
        }

        /// <summary>
        /// CheckedChanged fires on both radio buttons when the selection moves, including the one
        /// being cleared. The Checked test lets only the newly selected button's handler swap the
        /// panels. Paths already chosen in the hidden panel are kept, so switching back shows them
        /// again.
        /// </summary>
        private void rdoFromTable_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoFromTable.Checked)
            {
                pnlXmlToTable.Visible = false;
                pnlTableToXML.Visible = true;
            }
        }

        private void rdoFromXML_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoFromXML.Checked)
            {
                pnlXmlToTable.Visible = true;
                pnlTableToXML.Visible = false;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Updates the source path only when the user confirms. Cancelling keeps the previous
        /// value.
        /// </summary>
        private void btnFromText_Click(object sender, EventArgs e)
        {
            OpenFileDialog opnDlg = new OpenFileDialog
            {
                Filter = LocalizationHelper.GetLocalizeText("FilterText"),
                Title = LocalizationHelper.GetLocalizeText("ConvertFromTextCaption")
            };

            var opnResult = opnDlg.ShowDialog();
            if (opnResult != DialogResult.OK)
                return;

            tbFromTextFilename.Text = opnDlg.FileName;
        }

        private void btnSaveXML_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDlg = new SaveFileDialog
            {
                Filter = LocalizationHelper.GetLocalizeText("FilterXml"),
                Title = LocalizationHelper.GetLocalizeText("ConvertToXmlCaption")
            };

            var saveResult = saveDlg.ShowDialog();
            if (saveResult != DialogResult.OK)
                return;

            tbSaveXmlFilename.Text = saveDlg.FileName;
        }

        private void btnSaveText_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDlg = new SaveFileDialog
            {
                Filter = LocalizationHelper.GetLocalizeText("FilterText"),
                Title = LocalizationHelper.GetLocalizeText("ConvertToTextCaption")
            };

            var saveResult = saveDlg.ShowDialog();
            if (saveResult != DialogResult.OK)
                return;

            tbSaveTextFilename.Text = saveDlg.FileName;
        }

        private void btnFromXML_Click(object sender, EventArgs e)
        {
            OpenFileDialog opnDlg = new OpenFileDialog
            {
                Filter = LocalizationHelper.GetLocalizeText("FilterXml"),
                Title = LocalizationHelper.GetLocalizeText("ConvertFromXmlCaption")
            };

            var opnResult = opnDlg.ShowDialog();
            if (opnResult != DialogResult.OK)
                return;

            tbFromXmlFilename.Text = opnDlg.FileName;
        }

        /// <summary>
        /// Branches on rdoFromXML alone, so whenever it is not checked the table-to-XML paths are
        /// used. For example, with the XML source set but the text destination empty, the
        /// required-paths message shows and nothing is converted. The success message appears only
        /// when the conversion call returns true, and a false result shows nothing here.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            if (rdoFromXML.Checked)
            {
                if (string.IsNullOrEmpty(tbFromXmlFilename.Text) || string.IsNullOrEmpty(tbSaveTextFilename.Text))
                {
                    MessageBox.Show(LocalizationHelper.GetLocalizeText("ConvertRequiredError"));
                    return;
                }

                if (FileInputOutput.ConvertXmlToForumTableStructure(tbFromXmlFilename.Text, tbSaveTextFilename.Text))
                    MessageBox.Show(LocalizationHelper.GetLocalizeText("ConvertSuccess"));
            }
            else
            {
                if (string.IsNullOrEmpty(tbFromTextFilename.Text) || string.IsNullOrEmpty(tbSaveXmlFilename.Text))
                {
                    MessageBox.Show(LocalizationHelper.GetLocalizeText("ConvertRequiredError"));
                    return;
                }

                // Paths are passed in source, destination order, as in the XML branch.
                if (FileInputOutput.ConvertForumTableStructureToXml(tbFromTextFilename.Text, tbSaveXmlFilename.Text))
                    MessageBox.Show(LocalizationHelper.GetLocalizeText("ConvertSuccess"));
            }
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
        /// Both direction panels get the same location and size, so only Visible decides which one
        /// appears. pnlTableToXML starts hidden to match rdoFromXML starting checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblConvertDesc = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoFromTable = new System.Windows.Forms.RadioButton();
            this.rdoFromXML = new System.Windows.Forms.RadioButton();
            this.pnlXmlToTable = new System.Windows.Forms.Panel();
            this.lblToText = new System.Windows.Forms.Label();
            this.btnSaveText = new System.Windows.Forms.Button();
            this.tbSaveTextFilename = new System.Windows.Forms.TextBox();
            this.lblFromXml = new System.Windows.Forms.Label();
            this.btnFromXML = new System.Windows.Forms.Button();
            this.tbFromXmlFilename = new System.Windows.Forms.TextBox();
            this.pnlTableToXML = new System.Windows.Forms.Panel();
            this.lblToXml = new System.Windows.Forms.Label();
            this.btnSaveXML = new System.Windows.Forms.Button();
            this.tbSaveXmlFilename = new System.Windows.Forms.TextBox();
            this.lblFromText = new System.Windows.Forms.Label();
            this.btnFromText = new System.Windows.Forms.Button();
            this.tbFromTextFilename = new System.Windows.Forms.TextBox();
            this.btnConvert = new System.Windows.Forms.Button();
            this.lblExampleDesc = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.pnlXmlToTable.SuspendLayout();
            this.pnlTableToXML.SuspendLayout();
            this.SuspendLayout();
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(382, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.lblConvertDesc.Location = new System.Drawing.Point(12, 9);
            this.lblConvertDesc.Name = "lblConvertDesc";
            this.lblConvertDesc.Size = new System.Drawing.Size(430, 21);
            this.lblConvertDesc.TabIndex = 7;
            this.lblConvertDesc.Text = "Convert an XML file to a format used by forums for displaying tables, or vise-ver" +
    "sa.";
            this.panel1.Controls.Add(this.rdoFromTable);
            this.panel1.Controls.Add(this.rdoFromXML);
            this.panel1.Location = new System.Drawing.Point(12, 105);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(421, 32);
            this.panel1.TabIndex = 15;
            this.rdoFromTable.AutoSize = true;
            this.rdoFromTable.Location = new System.Drawing.Point(161, 3);
            this.rdoFromTable.Name = "rdoFromTable";
            this.rdoFromTable.Size = new System.Drawing.Size(152, 17);
            this.rdoFromTable.TabIndex = 1;
            this.rdoFromTable.Text = "Convert from Table to XML";
            this.rdoFromTable.UseVisualStyleBackColor = true;
            this.rdoFromTable.CheckedChanged += new System.EventHandler(this.rdoFromTable_CheckedChanged);
            this.rdoFromXML.AutoSize = true;
            this.rdoFromXML.Checked = true;
            this.rdoFromXML.Location = new System.Drawing.Point(3, 3);
            this.rdoFromXML.Name = "rdoFromXML";
            this.rdoFromXML.Size = new System.Drawing.Size(152, 17);
            this.rdoFromXML.TabIndex = 0;
            this.rdoFromXML.TabStop = true;
            this.rdoFromXML.Text = "Convert from XML to Table";
            this.rdoFromXML.UseVisualStyleBackColor = true;
            this.rdoFromXML.CheckedChanged += new System.EventHandler(this.rdoFromXML_CheckedChanged);
            this.pnlXmlToTable.Controls.Add(this.lblToText);
            this.pnlXmlToTable.Controls.Add(this.btnSaveText);
            this.pnlXmlToTable.Controls.Add(this.tbSaveTextFilename);
            this.pnlXmlToTable.Controls.Add(this.lblFromXml);
            this.pnlXmlToTable.Controls.Add(this.btnFromXML);
            this.pnlXmlToTable.Controls.Add(this.tbFromXmlFilename);
            this.pnlXmlToTable.Location = new System.Drawing.Point(12, 143);
            this.pnlXmlToTable.Name = "pnlXmlToTable";
            this.pnlXmlToTable.Size = new System.Drawing.Size(445, 60);
            this.pnlXmlToTable.TabIndex = 16;
            this.lblToText.AutoSize = true;
            this.lblToText.Location = new System.Drawing.Point(6, 35);
            this.lblToText.Name = "lblToText";
            this.lblToText.Size = new System.Drawing.Size(113, 13);
            this.lblToText.TabIndex = 25;
            this.lblToText.Text = "Text To Save Results:";
            this.btnSaveText.Location = new System.Drawing.Point(412, 29);
            this.btnSaveText.Name = "btnSaveText";
            this.btnSaveText.Size = new System.Drawing.Size(24, 23);
            this.btnSaveText.TabIndex = 24;
            this.btnSaveText.Text = "...";
            this.btnSaveText.UseVisualStyleBackColor = true;
            this.btnSaveText.Click += new System.EventHandler(this.btnSaveText_Click);
            this.tbSaveTextFilename.Location = new System.Drawing.Point(125, 32);
            this.tbSaveTextFilename.Name = "tbSaveTextFilename";
            this.tbSaveTextFilename.ReadOnly = true;
            this.tbSaveTextFilename.Size = new System.Drawing.Size(281, 20);
            this.tbSaveTextFilename.TabIndex = 23;
            this.lblFromXml.AutoSize = true;
            this.lblFromXml.Location = new System.Drawing.Point(6, 9);
            this.lblFromXml.Name = "lblFromXml";
            this.lblFromXml.Size = new System.Drawing.Size(88, 13);
            this.lblFromXml.TabIndex = 22;
            this.lblFromXml.Text = "XML To Convert:";
            this.btnFromXML.Location = new System.Drawing.Point(412, 3);
            this.btnFromXML.Name = "btnFromXML";
            this.btnFromXML.Size = new System.Drawing.Size(24, 23);
            this.btnFromXML.TabIndex = 21;
            this.btnFromXML.Text = "...";
            this.btnFromXML.UseVisualStyleBackColor = true;
            this.btnFromXML.Click += new System.EventHandler(this.btnFromXML_Click);
            this.tbFromXmlFilename.Location = new System.Drawing.Point(125, 6);
            this.tbFromXmlFilename.Name = "tbFromXmlFilename";
            this.tbFromXmlFilename.ReadOnly = true;
            this.tbFromXmlFilename.Size = new System.Drawing.Size(281, 20);
            this.tbFromXmlFilename.TabIndex = 20;
            this.pnlTableToXML.Controls.Add(this.lblToXml);
            this.pnlTableToXML.Controls.Add(this.btnSaveXML);
            this.pnlTableToXML.Controls.Add(this.tbSaveXmlFilename);
            this.pnlTableToXML.Controls.Add(this.lblFromText);
            this.pnlTableToXML.Controls.Add(this.btnFromText);
            this.pnlTableToXML.Controls.Add(this.tbFromTextFilename);
            this.pnlTableToXML.Location = new System.Drawing.Point(12, 143);
            this.pnlTableToXML.Name = "pnlTableToXML";
            this.pnlTableToXML.Size = new System.Drawing.Size(445, 60);
            this.pnlTableToXML.TabIndex = 26;
            this.pnlTableToXML.Visible = false;
            this.lblToXml.AutoSize = true;
            this.lblToXml.Location = new System.Drawing.Point(6, 35);
            this.lblToXml.Name = "lblToXml";
            this.lblToXml.Size = new System.Drawing.Size(114, 13);
            this.lblToXml.TabIndex = 25;
            this.lblToXml.Text = "XML To Save Results:";
            this.btnSaveXML.Location = new System.Drawing.Point(412, 29);
            this.btnSaveXML.Name = "btnSaveXML";
            this.btnSaveXML.Size = new System.Drawing.Size(24, 23);
            this.btnSaveXML.TabIndex = 3;
            this.btnSaveXML.Text = "...";
            this.btnSaveXML.UseVisualStyleBackColor = true;
            this.btnSaveXML.Click += new System.EventHandler(this.btnSaveXML_Click);
            this.tbSaveXmlFilename.Location = new System.Drawing.Point(125, 32);
            this.tbSaveXmlFilename.Name = "tbSaveXmlFilename";
            this.tbSaveXmlFilename.ReadOnly = true;
            this.tbSaveXmlFilename.Size = new System.Drawing.Size(281, 20);
            this.tbSaveXmlFilename.TabIndex = 23;
            this.lblFromText.AutoSize = true;
            this.lblFromText.Location = new System.Drawing.Point(6, 9);
            this.lblFromText.Name = "lblFromText";
            this.lblFromText.Size = new System.Drawing.Size(93, 13);
            this.lblFromText.TabIndex = 22;
            this.lblFromText.Text = "Table To Convert:";
            this.btnFromText.Location = new System.Drawing.Point(412, 3);
            this.btnFromText.Name = "btnFromText";
            this.btnFromText.Size = new System.Drawing.Size(24, 23);
            this.btnFromText.TabIndex = 2;
            this.btnFromText.Text = "...";
            this.btnFromText.UseVisualStyleBackColor = true;
            this.btnFromText.Click += new System.EventHandler(this.btnFromText_Click);
            this.tbFromTextFilename.Location = new System.Drawing.Point(125, 6);
            this.tbFromTextFilename.Name = "tbFromTextFilename";
            this.tbFromTextFilename.ReadOnly = true;
            this.tbFromTextFilename.Size = new System.Drawing.Size(281, 20);
            this.tbFromTextFilename.TabIndex = 20;
            this.btnConvert.Location = new System.Drawing.Point(301, 218);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(75, 23);
            this.btnConvert.TabIndex = 4;
            this.btnConvert.Text = "Convert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            this.lblExampleDesc.AutoSize = true;
            this.lblExampleDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExampleDesc.Location = new System.Drawing.Point(12, 30);
            this.lblExampleDesc.Name = "lblExampleDesc";
            this.lblExampleDesc.Size = new System.Drawing.Size(133, 13);
            this.lblExampleDesc.TabIndex = 28;
            this.lblExampleDesc.Text = "Example Table format:";
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DarkGreen;
            this.label7.Location = new System.Drawing.Point(12, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 29;
            this.label7.Text = "[Table]";
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.DarkGreen;
            this.label8.Location = new System.Drawing.Point(12, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "[/Table]";
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.DarkGreen;
            this.label9.Location = new System.Drawing.Point(12, 56);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(237, 13);
            this.label9.TabIndex = 31;
            this.label9.Text = "Instance ID || Text String || Translated Text String";
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.DarkGreen;
            this.label10.Location = new System.Drawing.Point(12, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(277, 13);
            this.label10.TabIndex = 32;
            this.label10.Text = "0x12345678 || This is some text. || This is blank on output.";
            this.AcceptButton = this.btnConvert;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(469, 252);
            this.ControlBox = false;
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblExampleDesc);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.pnlTableToXML);
            this.Controls.Add(this.pnlXmlToTable);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblConvertDesc);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ForumConvertDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Forum Conversion Tools";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlXmlToTable.ResumeLayout(false);
            this.pnlXmlToTable.PerformLayout();
            this.pnlTableToXML.ResumeLayout(false);
            this.pnlTableToXML.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
