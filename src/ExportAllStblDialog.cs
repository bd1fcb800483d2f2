/*
 * Gathers a package file and an export folder; the dialog itself exports nothing. Both browse
 * handlers write into read-only text boxes, which PackageFilename and ExportFolder read back.
 * btnOk_Click refuses to close with OK until both boxes are filled.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    public partial class ExportAllStblDialog : Form
    {
        /// <summary>
        /// Both properties read live from the text boxes, so their values are only meaningful after
        /// the dialog returns OK.
        /// </summary>
        public string PackageFilename { get => tbStblFilename.Text; }
        public string ExportFolder { get => tbStblLocation.Text; }

        public ExportAllStblDialog()
        {
            // Localization must follow InitializeComponent, since it writes to the controls
            // created there.
            InitializeComponent();
            InitializeLocalization();
            Settings.InitializeTheme(this);
        }

        private void btnOpenSTBL_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog()
            {
                Filter = LocalizationHelper.GetLocalizeText("FilterPackage"),
                Title = LocalizationHelper.GetLocalizeText("ExportSbtlCaption")
            };

            DialogResult result = ofd.ShowDialog();
            if (result != DialogResult.OK) return;
            // Cancelling the file picker keeps any earlier choice.
            tbStblFilename.Text = ofd.FileName;
        }

        /// <summary>
        /// btnOk already carries DialogResult.OK; setting None here keeps the dialog open when
        /// either path is missing, so the caller only ever receives OK with both PackageFilename
        /// and ExportFolder set.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tbStblFilename.Text) || String.IsNullOrEmpty(tbStblLocation.Text))
            {
                MessageBox.Show(LocalizationHelper.GetLocalizeText("MessageStblExportError"));
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeLocalization()
        {
            Text = LocalizationHelper.GetLocalizeText("MenuExportStbl");
            lblExportStblDescription.Text = LocalizationHelper.GetLocalizeText("LabelExportStblDescription");
            lblFromStbl.Text = LocalizationHelper.GetLocalizeText("LabelExportFromStbl");
            lblStblLocation.Text = LocalizationHelper.GetLocalizeText("LabelExportToLocation");
            btnOk.Text = LocalizationHelper.GetLocalizeText("ButtonOkText");
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
        }

        private void btnStbl_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog()
            {
                ShowNewFolderButton = false,
            };

            // Once a package is chosen, the folder browser opens at the package's own directory, a
            // likely export target.
            if (!String.IsNullOrEmpty(tbStblFilename.Text)) fbd.SelectedPath = Path.GetDirectoryName(tbStblFilename.Text);
            DialogResult result = fbd.ShowDialog();
            if (result != DialogResult.OK) return;
            tbStblLocation.Text = fbd.SelectedPath;
        }
    }
}
