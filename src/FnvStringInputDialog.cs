/*
 * Asks for a seed string of at least 20 characters and turns it into hash text with
 * Tools.GetFnvForString32. The caller reads the result from GeneratedFNV after an OK result.
 */
using System;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    public partial class FnvStringInputDialog : Form
    {
        public string GeneratedFNV { get; set; }
        public string SeedString { get => txtString.Text; }

        public FnvStringInputDialog()
        {
            InitializeComponent();
            InitializeLocalization();
            Settings.InitializeTheme(this);
        }

        private void InitializeLocalization()
        {
            Text = LocalizationHelper.GetLocalizeText("FNVGenerateCaption");
            lblDesc.Text = LocalizationHelper.GetLocalizeText("FNVGenerateDescText");
            btnGenerate.Text = LocalizationHelper.GetLocalizeText("ButtonGenerateText");
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Shorter input leaves the dialog open and GeneratedFNV unchanged, so the caller never
            // gets OK without a hash.
            if (txtString.TextLength < 20)
            {
                MessageBox.Show(LocalizationHelper.GetLocalizeText("MessageFnvStringLength"));
                return;
            }

            GeneratedFNV = Tools.GetFnvForString32(txtString.Text);
            // Hiding rather than disposing keeps GeneratedFNV and SeedString readable by the
            // caller.
            DialogResult = DialogResult.OK;
            Hide();
        }
    }
}
