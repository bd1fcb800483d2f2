/*
 * A modal dialog that asks for a whole number. OK accepts the text only when it parses as an int
 * between MinValue and MaxValue inclusive. It then stores the value in EnteredValue and closes
 * with DialogResult.OK. Caption and LabelText take localization keys, not display text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    public class NumberInputDialog : Form
    {
        private Button btnOk;
        private Button btnCancel;
        private Label lblTextInput;
        private TextBox tbTextInput;
        private IContainer components = null;

        public string TextInput
        {
            get { return tbTextInput.Text; }
            set { tbTextInput.Text = value; }
        }

        /// <summary>
        /// MinValue and MaxValue both default to 0. Unless the caller sets them, only 0 is
        /// accepted.
        /// </summary>
        public int MaxValue
        {
            get;
            set;
        }

        public int MinValue
        {
            get;
            set;
        }

        /// <summary>
        /// This is write-only, and the value is looked up as a localization key.
        /// </summary>
        public string Caption
        {
            set { Text = LocalizationHelper.GetLocalizeText(value); }
        }

        public string LabelText
        {
            set { lblTextInput.Text = LocalizationHelper.GetLocalizeText(value); }
        }

        public int EnteredValue { get; set; }

        public NumberInputDialog()
        {
            InitializeComponent();
            InitializeLocalization();
            Settings.InitializeTheme(this);
        }

        /// <summary>
        /// Initialize the localized text. The text is stored in the Settings manager as properties.
        /// </summary>
        private void InitializeLocalization()
        {
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
            btnOk.Text = LocalizationHelper.GetLocalizeText("ButtonOkText");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Empty or non-numeric text does nothing, and the dialog stays open with no message.
            // With a range of 1 to 10, entering 11 shows the range message instead.
            if (!string.IsNullOrEmpty(tbTextInput.Text) && int.TryParse(tbTextInput.Text, out int entry))
            {
                if (entry < MinValue || entry > MaxValue)
                {
                    MessageBox.Show(string.Format(LocalizationHelper.GetLocalizeText("MessageIntRangeError"), MinValue, MaxValue));
                }
                else
                {
                    EnteredValue = entry;
                    DialogResult = DialogResult.OK;
                    Hide();
                }
            }
        }

        private void tbTextInput_Enter(object sender, EventArgs e)
        {
            tbTextInput.SelectAll();
            // Tag marks that focus has just arrived, so the first left mouse-up can select all the
            // text.
            tbTextInput.Tag = true;
        }

        private void tbTextInput_MouseUp(object sender, MouseEventArgs e)
        {
            // The flag is cleared after any mouse-up, so later clicks can place the caret
            // normally.
            if (e.Button == MouseButtons.Left && (bool)tbTextInput.Tag) tbTextInput.SelectAll();
            tbTextInput.Tag = false;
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
            btnOk = new Button();
            btnCancel = new Button();
            lblTextInput = new Label();
            tbTextInput = new TextBox();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Location = new Point(116, 38);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 3;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(197, 38);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblTextInput
            // 
            lblTextInput.AutoSize = true;
            lblTextInput.Location = new Point(12, 15);
            lblTextInput.Name = "lblTextInput";
            lblTextInput.Size = new Size(95, 13);
            lblTextInput.TabIndex = 4;
            lblTextInput.Text = "STBL Instance ID:";
            // 
            // tbTextInput
            // 
            tbTextInput.Location = new Point(116, 12);
            tbTextInput.MaxLength = 14;
            tbTextInput.Name = "tbTextInput";
            tbTextInput.Size = new Size(156, 20);
            tbTextInput.TabIndex = 0;
            tbTextInput.Tag = "false";
            tbTextInput.Enter += new EventHandler(tbTextInput_Enter);
            tbTextInput.MouseUp += new MouseEventHandler(tbTextInput_MouseUp);
            // 
            // NumberInputDialog
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 69);
            ControlBox = false;
            Controls.Add(tbTextInput);
            Controls.Add(lblTextInput);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "NumberInputDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Save As";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
