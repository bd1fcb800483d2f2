/*
 * A modal dialog for editing the application's color theme. Nine small swatch buttons each hold
 * one theme color in their BackColor, and a panel of sample controls previews the result. The
 * working theme lives in _testTheme: SetButtonsFromTheme copies it onto the swatches,
 * SetThemeFromButtons reads the swatches back into a new theme, and TestTheme paints the preview
 * from it. Settings.CurrentTheme is written only in btnOK_Click, so Test, Default and the color
 * pickers change nothing outside the form until OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DP_STBL_Editor
{
    public class ThemeForm : Form
    {
        public ThemeForm()
        {
            // Must run first, because every control used below is created here, including
            // dgvExample and the swatch buttons.
            InitializeComponent();
            InitializeLocalization();
            // initialize test DGV
            DataGridViewRow row = new DataGridViewRow();
            // CreateCells against dgvExample builds one cell per designer column, so the three
            // values fill Column1 to Column3, and the interpolation yields "0x1". The three
            // identical rows give the preview something to select and color.
            row.CreateCells(dgvExample, new object[] { $"0x{1:X}", "0x1111111", "Example1" });
            dgvExample.Rows.Add(row);
            row = new DataGridViewRow();
            row.CreateCells(dgvExample, new object[] { $"0x{1:X}", "0x1111111", "Example1" });
            dgvExample.Rows.Add(row);
            row = new DataGridViewRow();
            row.CreateCells(dgvExample, new object[] { $"0x{1:X}", "0x1111111", "Example1" });
            dgvExample.Rows.Add(row);
            // _testTheme must be loaded before SetButtonsFromTheme and TestTheme, because both of
            // them dereference it.
            Settings.InitializeTheme(this);
            _testTheme = Settings.CurrentTheme;
            SetButtonsFromTheme();
            TestTheme();
        }

        private void InitializeLocalization()
        {
            this.Text = LocalizationHelper.GetLocalizeText("MenuOptionsTheme");
            btnOK.Text = LocalizationHelper.GetLocalizeText("ButtonOkText");
            btnCancel.Text = LocalizationHelper.GetLocalizeText("ButtonCancelText");
            lblFormBackground.Text = LocalizationHelper.GetLocalizeText("ThemeFormBackgroundText");
            lblFormTextColor.Text = LocalizationHelper.GetLocalizeText("ThemeFormTextColorText");
            lblGridBackground.Text = LocalizationHelper.GetLocalizeText("ThemeGridBackgroundText");
            lblGridBorder.Text = LocalizationHelper.GetLocalizeText("ThemeGridBorderText");
            lblSelectedGridBackground.Text = LocalizationHelper.GetLocalizeText("ThemeHighlightBackgroundText");
            lblSelectedGridText.Text = LocalizationHelper.GetLocalizeText("ThemeHighlightTextColorText");
            lblButtonBackground.Text = LocalizationHelper.GetLocalizeText("ThemeButtonBackgroundText");
            lblButtonTextColor.Text = LocalizationHelper.GetLocalizeText("ThemeButtonTextColorText");
            lblMenuBackground.Text = LocalizationHelper.GetLocalizeText("ThemeMenuBackground");
            btnTest.Text = LocalizationHelper.GetLocalizeText("ThemeTestButtonCaption");
            btnDefault.Text = LocalizationHelper.GetLocalizeText("ThemeDefaultButtonCaption");
        }

        /// <summary>
        /// Captures the swatch colors as a fresh theme in _testTheme. ColorTranslator.ToHtml stores
        /// known colors by name (for example "Red") and other colors as "#RRGGBB", and FromHtml
        /// reads both forms back.
        /// </summary>
        private void SetThemeFromButtons()
        {
            _testTheme = new Settings.UITheme
            {
                ButtonBackgroundColor = ColorTranslator.ToHtml(btnButtonBackground.BackColor),
                ButtonFontColor = ColorTranslator.ToHtml(btnButtonTextColor.BackColor),
                ControlsBackgroundColor = ColorTranslator.ToHtml(btnGridBackground.BackColor),
                FormBackgroundColor = ColorTranslator.ToHtml(btnFormBackground.BackColor),
                FormFontColor = ColorTranslator.ToHtml(btnFormTextColor.BackColor),
                GridBorderColor = ColorTranslator.ToHtml(btnGridBorder.BackColor),
                ControlsHighlightBackgroundColor = ColorTranslator.ToHtml(btnHighlightBackground.BackColor),
                ControlsHighlightFontColor = ColorTranslator.ToHtml(btnHighlightTextColor.BackColor),
                MenuBackground = ColorTranslator.ToHtml(btnMenuBackground.BackColor)
            };
        }

        /// <summary>
        /// Does the reverse of SetThemeFromButtons by parsing each theme string with FromHtml onto
        /// its matching swatch.
        /// </summary>
        private void SetButtonsFromTheme()
        {
            btnFormBackground.BackColor = ColorTranslator.FromHtml(_testTheme.FormBackgroundColor);
            btnFormTextColor.BackColor = ColorTranslator.FromHtml(_testTheme.FormFontColor);
            btnButtonBackground.BackColor = ColorTranslator.FromHtml(_testTheme.ButtonBackgroundColor);
            btnButtonTextColor.BackColor = ColorTranslator.FromHtml(_testTheme.ButtonFontColor);
            btnGridBackground.BackColor = ColorTranslator.FromHtml(_testTheme.ControlsBackgroundColor);
            btnGridBorder.BackColor = ColorTranslator.FromHtml(_testTheme.GridBorderColor);
            btnHighlightBackground.BackColor = ColorTranslator.FromHtml(_testTheme.ControlsHighlightBackgroundColor);
            btnHighlightTextColor.BackColor = ColorTranslator.FromHtml(_testTheme.ControlsHighlightFontColor);
            btnMenuBackground.BackColor = ColorTranslator.FromHtml(_testTheme.MenuBackground);
        }

        /// <summary>
        /// Paints only pnlExamples and its direct child controls from _testTheme. The label has no
        /// branch below, so it takes its colors from the panel.
        /// </summary>
        private void TestTheme()
        {
            pnlExamples.BackColor = ColorTranslator.FromHtml(_testTheme.FormBackgroundColor);
            pnlExamples.ForeColor = ColorTranslator.FromHtml(_testTheme.FormFontColor);
            foreach (Control control in pnlExamples.Controls)
            {
                if (control is Button)
                {
                    control.BackColor = ColorTranslator.FromHtml(_testTheme.ButtonBackgroundColor);
                    control.ForeColor = ColorTranslator.FromHtml(_testTheme.ButtonFontColor);
                }
                if (control is DataGridView)
                {
                    var dgv = control as DataGridView;
                    dgv.BackgroundColor = ColorTranslator.FromHtml(_testTheme.ControlsBackgroundColor);
                    dgv.GridColor = ColorTranslator.FromHtml(_testTheme.GridBorderColor);

                    // Grid cells reuse the grid background and the form font color, while the
                    // highlight pair shows only on selected cells.
                    dgv.DefaultCellStyle.BackColor = ColorTranslator.FromHtml(_testTheme.ControlsBackgroundColor);
                    dgv.DefaultCellStyle.ForeColor = ColorTranslator.FromHtml(_testTheme.FormFontColor);
                    dgv.DefaultCellStyle.SelectionBackColor = ColorTranslator.FromHtml(_testTheme.ControlsHighlightBackgroundColor);
                    dgv.DefaultCellStyle.SelectionForeColor = ColorTranslator.FromHtml(_testTheme.ControlsHighlightFontColor);

                    // Header styles take effect only because EnableHeadersVisualStyles is false in
                    // InitializeComponent; otherwise the system header look would override them.
                    foreach (DataGridViewColumn column in dgv.Columns)
                    {
                        column.HeaderCell.Style.BackColor = ColorTranslator.FromHtml(_testTheme.ControlsBackgroundColor);
                        column.HeaderCell.Style.ForeColor = ColorTranslator.FromHtml(_testTheme.FormFontColor);
                    }
                }
                if (control is MenuStrip)
                {
                    var menuStrip = control as MenuStrip;
                    menuStrip.BackColor = ColorTranslator.FromHtml(_testTheme.MenuBackground);
                    // Only top-level items are recolored, so the drop-down entries under Menu 1
                    // and Menu 2 keep their own colors.
                    foreach (ToolStripItem item in menuStrip.Items)
                    {
                        item.BackColor = ColorTranslator.FromHtml(_testTheme.MenuBackground);
                    }
                }
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            SetThemeFromButtons();
            TestTheme();
        }

        /// <summary>
        /// Shared Click handler for all nine swatch buttons. The dialog opens with the swatch's
        /// current color, and cancelling returns early and leaves that color unchanged. A picked
        /// color updates only the swatch; _testTheme changes only when Test or OK reads the
        /// swatches back.
        /// </summary>
        private void OnColorButtonClick(object sender, EventArgs e)
        {
            var button = sender as Button;

            colorDialog1.Color = button.BackColor;

            if (colorDialog1.ShowDialog() != DialogResult.OK) return;

            button.BackColor = colorDialog1.Color;
        }

        /// <summary>
        /// Loads the default theme into the swatches and preview without committing it, so pressing
        /// Cancel afterwards leaves Settings.CurrentTheme unchanged.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            _testTheme = Settings.DefaultTheme;
            SetButtonsFromTheme();
            TestTheme();
        }

        /// <summary>
        /// Reads the swatches again instead of using _testTheme as it stands, so colors picked
        /// without pressing Test are still saved. InitializeComponent gives this button a
        /// DialogResult of OK, and Hide, unlike Close, does not dispose the form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SetThemeFromButtons();
            Settings.CurrentTheme = _testTheme;
            this.Hide();
        }

        /// <summary>
        /// Disposes the designer component container if one exists, then lets the base class
        /// dispose the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. btnCancel has no Click handler: its Cancel DialogResult, along
        /// with CancelButton and the Esc key, closes the dialog without touching Settings.
        /// ControlBox is false, so OK and Cancel are the only visible ways to close, and
        /// AutoScaleMode None keeps these pixel positions unscaled.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFormBackground = new System.Windows.Forms.Label();
            this.btnFormBackground = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnFormTextColor = new System.Windows.Forms.Button();
            this.lblFormTextColor = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnButtonBackground = new System.Windows.Forms.Button();
            this.lblButtonBackground = new System.Windows.Forms.Label();
            this.btnButtonTextColor = new System.Windows.Forms.Button();
            this.lblButtonTextColor = new System.Windows.Forms.Label();
            this.pnlExamples = new System.Windows.Forms.Panel();
            this.txtDummy = new System.Windows.Forms.TextBox();
            this.dgvExample = new System.Windows.Forms.DataGridView();
            this.btnDummy = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnGridBackground = new System.Windows.Forms.Button();
            this.lblGridBackground = new System.Windows.Forms.Label();
            this.btnDefault = new System.Windows.Forms.Button();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnGridBorder = new System.Windows.Forms.Button();
            this.lblGridBorder = new System.Windows.Forms.Label();
            this.btnHighlightBackground = new System.Windows.Forms.Button();
            this.lblSelectedGridBackground = new System.Windows.Forms.Label();
            this.btnHighlightTextColor = new System.Windows.Forms.Button();
            this.lblSelectedGridText = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exampleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exampleToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMenuBackground = new System.Windows.Forms.Button();
            this.lblMenuBackground = new System.Windows.Forms.Label();
            this.pnlExamples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExample)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFormBackground
            // 
            this.lblFormBackground.AutoSize = true;
            this.lblFormBackground.Location = new System.Drawing.Point(12, 9);
            this.lblFormBackground.Name = "lblFormBackground";
            this.lblFormBackground.Size = new System.Drawing.Size(124, 17);
            this.lblFormBackground.TabIndex = 0;
            this.lblFormBackground.Text = "Form Background:";
            // 
            // btnFormBackground
            // 
            this.btnFormBackground.Location = new System.Drawing.Point(243, 6);
            this.btnFormBackground.Name = "btnFormBackground";
            this.btnFormBackground.Size = new System.Drawing.Size(29, 23);
            this.btnFormBackground.TabIndex = 1;
            this.btnFormBackground.UseVisualStyleBackColor = true;
            this.btnFormBackground.Click += new System.EventHandler(this.OnColorButtonClick);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(586, 411);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(89, 27);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(681, 411);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 27);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(483, 411);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(97, 27);
            this.btnTest.TabIndex = 4;
            this.btnTest.Text = "Test Theme";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnFormTextColor
            // 
            this.btnFormTextColor.Location = new System.Drawing.Point(243, 35);
            this.btnFormTextColor.Name = "btnFormTextColor";
            this.btnFormTextColor.Size = new System.Drawing.Size(29, 23);
            this.btnFormTextColor.TabIndex = 6;
            this.btnFormTextColor.UseVisualStyleBackColor = true;
            this.btnFormTextColor.Click += new System.EventHandler(this.OnColorButtonClick);
            // 
            // lblFormTextColor
            // 
            this.lblFormTextColor.AutoSize = true;
            this.lblFormTextColor.Location = new System.Drawing.Point(12, 38);
            this.lblFormTextColor.Name = "lblFormTextColor";
            this.lblFormTextColor.Size = new System.Drawing.Size(113, 17);
            this.lblFormTextColor.TabIndex = 5;
            this.lblFormTextColor.Text = "Form Font Color:";
            // 
            // btnButtonBackground
            // 
            this.btnButtonBackground.Location = new System.Drawing.Point(243, 64);
            this.btnButtonBackground.Name = "btnButtonBackground";
            this.btnButtonBackground.Size = new System.Drawing.Size(29, 23);
            this.btnButtonBackground.TabIndex = 8;
            this.btnButtonBackground.UseVisualStyleBackColor = true;
            this.btnButtonBackground.Click += new System.EventHandler(this.OnColorButtonClick);
            // 
            // lblButtonBackground
            // 
            this.lblButtonBackground.AutoSize = true;
            this.lblButtonBackground.Location = new System.Drawing.Point(12, 67);
            this.lblButtonBackground.Name = "lblButtonBackground";
            this.lblButtonBackground.Size = new System.Drawing.Size(133, 17);
            this.lblButtonBackground.TabIndex = 7;
            this.lblButtonBackground.Text = "Button Background:";
            // 
            // btnButtonTextColor
            // 
            this.btnButtonTextColor.Location = new System.Drawing.Point(243, 93);
            this.btnButtonTextColor.Name = "btnButtonTextColor";
            this.btnButtonTextColor.Size = new System.Drawing.Size(29, 23);
            this.btnButtonTextColor.TabIndex = 10;
            this.btnButtonTextColor.UseVisualStyleBackColor = true;
            this.btnButtonTextColor.Click += new System.EventHandler(this.OnColorButtonClick);
            // 
            // lblButtonTextColor
            // 
            this.lblButtonTextColor.AutoSize = true;
            this.lblButtonTextColor.Location = new System.Drawing.Point(12, 96);
            this.lblButtonTextColor.Name = "lblButtonTextColor";
            this.lblButtonTextColor.Size = new System.Drawing.Size(122, 17);
            this.lblButtonTextColor.TabIndex = 9;
            this.lblButtonTextColor.Text = "Button Font Color:";
            // 
            // pnlExamples
            // 
            this.pnlExamples.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlExamples.Controls.Add(this.txtDummy);
            this.pnlExamples.Controls.Add(this.dgvExample);
            this.pnlExamples.Controls.Add(this.btnDummy);
            this.pnlExamples.Controls.Add(this.label5);
            this.pnlExamples.Controls.Add(this.menuStrip1);
            this.pnlExamples.Location = new System.Drawing.Point(278, 6);
            this.pnlExamples.Name = "pnlExamples";
            this.pnlExamples.Size = new System.Drawing.Size(492, 385);
            this.pnlExamples.TabIndex = 2;
            // 
            // txtDummy
            // 
            this.txtDummy.Location = new System.Drawing.Point(6, 100);
            this.txtDummy.Name = "txtDummy";
            this.txtDummy.Size = new System.Drawing.Size(100, 22);
            this.txtDummy.TabIndex = 5;
            this.txtDummy.TabStop = false;
            this.txtDummy.Text = "Example";
            // 
            // dgvExample
            // 
            this.dgvExample.AllowUserToAddRows = false;
            this.dgvExample.AllowUserToDeleteRows = false;
            this.dgvExample.AllowUserToResizeColumns = false;
            this.dgvExample.AllowUserToResizeRows = false;
            this.dgvExample.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvExample.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExample.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dgvExample.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvExample.EnableHeadersVisualStyles = false;
            this.dgvExample.Location = new System.Drawing.Point(203, 42);
            this.dgvExample.Name = "dgvExample";
            this.dgvExample.ReadOnly = true;
            this.dgvExample.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvExample.RowHeadersVisible = false;
            this.dgvExample.RowHeadersWidth = 51;
            this.dgvExample.RowTemplate.Height = 24;
            this.dgvExample.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvExample.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvExample.ShowCellErrors = false;
            this.dgvExample.ShowCellToolTips = false;
            this.dgvExample.ShowEditingIcon = false;
            this.dgvExample.ShowRowErrors = false;
            this.dgvExample.Size = new System.Drawing.Size(282, 150);
            this.dgvExample.TabIndex = 4;
            this.dgvExample.TabStop = false;
            // 
            // btnDummy
            // 
            this.btnDummy.Location = new System.Drawing.Point(6, 65);
            this.btnDummy.Name = "btnDummy";
            this.btnDummy.Size = new System.Drawing.Size(75, 29);
            this.btnDummy.TabIndex = 3;
            this.btnDummy.TabStop = false;
            this.btnDummy.Text = "Example!";
            this.btnDummy.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "Example Text";
            // 
            // btnGridBackground
            // 
            this.btnGridBackground.Location = new System.Drawing.Point(243, 122);
            this.btnGridBackground.Name = "btnGridBackground";
            this.btnGridBackground.Size = new System.Drawing.Size(29, 23);
            this.btnGridBackground.TabIndex = 12;
            this.btnGridBackground.UseVisualStyleBackColor = true;
            this.btnGridBackground.Click += new System.EventHandler(this.OnColorButtonClick);
            // 
            // lblGridBackground
            // 
            this.lblGridBackground.AutoSize = true;
            this.lblGridBackground.Location = new System.Drawing.Point(12, 125);
            this.lblGridBackground.Name = "lblGridBackground";
            this.lblGridBackground.Size = new System.Drawing.Size(119, 17);
            this.lblGridBackground.TabIndex = 11;
            this.lblGridBackground.Text = "Grid Background:";
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(366, 411);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(97, 27);
            this.btnDefault.TabIndex = 15;
            this.btnDefault.Text = "Default";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Column1.HeaderText = "Column1";
            this.Column1.MinimumWidth = 6;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.Width = 91;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Column2.HeaderText = "Column2";
            this.Column2.MinimumWidth = 6;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.Width = 91;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Column3.HeaderText = "Column3";
            this.Column3.MinimumWidth = 6;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.Width = 91;
            // 
            // btnGridBorder
            // 
            this.btnGridBorder.Location = new System.Drawing.Point(243, 151);
            this.btnGridBorder.Name = "btnGridBorder";
            this.btnGridBorder.Size = new System.Drawing.Size(29, 23);
            this.btnGridBorder.TabIndex = 17;
            this.btnGridBorder.UseVisualStyleBackColor = true;
            this.btnGridBorder.Click += new System.EventHandler(this.OnColorButtonClick);
            // 
            // lblGridBorder
            // 
            this.lblGridBorder.AutoSize = true;
            this.lblGridBorder.Location = new System.Drawing.Point(12, 154);
            this.lblGridBorder.Name = "lblGridBorder";
            this.lblGridBorder.Size = new System.Drawing.Size(123, 17);
            this.lblGridBorder.TabIndex = 16;
            this.lblGridBorder.Text = "Grid Border Color:";
            // 
            // btnHighlightBackground
            // 
            this.btnHighlightBackground.Location = new System.Drawing.Point(243, 180);
            this.btnHighlightBackground.Name = "btnHighlightBackground";
            this.btnHighlightBackground.Size = new System.Drawing.Size(29, 23);
            this.btnHighlightBackground.TabIndex = 19;
            this.btnHighlightBackground.UseVisualStyleBackColor = true;
            this.btnHighlightBackground.Click += new System.EventHandler(this.OnColorButtonClick);
            // 
            // lblSelectedGridBackground
            // 
            this.lblSelectedGridBackground.AutoSize = true;
            this.lblSelectedGridBackground.Location = new System.Drawing.Point(12, 183);
            this.lblSelectedGridBackground.Name = "lblSelectedGridBackground";
            this.lblSelectedGridBackground.Size = new System.Drawing.Size(178, 17);
            this.lblSelectedGridBackground.TabIndex = 18;
            this.lblSelectedGridBackground.Text = "Selected Grid Background:";
            // 
            // btnHighlightTextColor
            // 
            this.btnHighlightTextColor.Location = new System.Drawing.Point(243, 209);
            this.btnHighlightTextColor.Name = "btnHighlightTextColor";
            this.btnHighlightTextColor.Size = new System.Drawing.Size(29, 23);
            this.btnHighlightTextColor.TabIndex = 21;
            this.btnHighlightTextColor.UseVisualStyleBackColor = true;
            this.btnHighlightTextColor.Click += new System.EventHandler(this.OnColorButtonClick);
            // 
            // lblSelectedGridText
            // 
            this.lblSelectedGridText.AutoSize = true;
            this.lblSelectedGridText.Location = new System.Drawing.Point(12, 212);
            this.lblSelectedGridText.Name = "lblSelectedGridText";
            this.lblSelectedGridText.Size = new System.Drawing.Size(167, 17);
            this.lblSelectedGridText.TabIndex = 20;
            this.lblSelectedGridText.Text = "Selected Grid Font Color:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem,
            this.menu2ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(488, 28);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exampleToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(72, 24);
            this.menuToolStripMenuItem.Text = "Menu 1";
            // 
            // exampleToolStripMenuItem
            // 
            this.exampleToolStripMenuItem.Name = "exampleToolStripMenuItem";
            this.exampleToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.exampleToolStripMenuItem.Text = "Example";
            // 
            // menu2ToolStripMenuItem
            // 
            this.menu2ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exampleToolStripMenuItem1});
            this.menu2ToolStripMenuItem.Name = "menu2ToolStripMenuItem";
            this.menu2ToolStripMenuItem.Size = new System.Drawing.Size(72, 24);
            this.menu2ToolStripMenuItem.Text = "Menu 2";
            // 
            // exampleToolStripMenuItem1
            // 
            this.exampleToolStripMenuItem1.Name = "exampleToolStripMenuItem1";
            this.exampleToolStripMenuItem1.Size = new System.Drawing.Size(224, 26);
            this.exampleToolStripMenuItem1.Text = "Example";
            // 
            // btnMenuBackground
            // 
            this.btnMenuBackground.Location = new System.Drawing.Point(243, 238);
            this.btnMenuBackground.Name = "btnMenuBackground";
            this.btnMenuBackground.Size = new System.Drawing.Size(29, 23);
            this.btnMenuBackground.TabIndex = 23;
            this.btnMenuBackground.UseVisualStyleBackColor = true;
            this.btnMenuBackground.Click += new System.EventHandler(this.OnColorButtonClick);
            // 
            // lblMenuBackground
            // 
            this.lblMenuBackground.AutoSize = true;
            this.lblMenuBackground.Location = new System.Drawing.Point(12, 241);
            this.lblMenuBackground.Name = "lblMenuBackground";
            this.lblMenuBackground.Size = new System.Drawing.Size(127, 17);
            this.lblMenuBackground.TabIndex = 22;
            this.lblMenuBackground.Text = "Menu Background:";
            // 
            // ThemeForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.ControlBox = false;
            this.Controls.Add(this.btnMenuBackground);
            this.Controls.Add(this.lblMenuBackground);
            this.Controls.Add(this.btnHighlightTextColor);
            this.Controls.Add(this.lblSelectedGridText);
            this.Controls.Add(this.btnHighlightBackground);
            this.Controls.Add(this.lblSelectedGridBackground);
            this.Controls.Add(this.btnGridBorder);
            this.Controls.Add(this.lblGridBorder);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnGridBackground);
            this.Controls.Add(this.lblGridBackground);
            this.Controls.Add(this.pnlExamples);
            this.Controls.Add(this.btnButtonTextColor);
            this.Controls.Add(this.lblButtonTextColor);
            this.Controls.Add(this.btnButtonBackground);
            this.Controls.Add(this.lblButtonBackground);
            this.Controls.Add(this.btnFormTextColor);
            this.Controls.Add(this.lblFormTextColor);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnFormBackground);
            this.Controls.Add(this.lblFormBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThemeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set Theme";
            this.pnlExamples.ResumeLayout(false);
            this.pnlExamples.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExample)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Working theme shown in the preview. SetThemeFromButtons and btnDefault_Click replace it
        /// with a new theme rather than editing it in place.
        /// </summary>
        private Settings.UITheme _testTheme;
        private System.Windows.Forms.Label lblFormBackground;
        private System.Windows.Forms.Button btnFormBackground;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnFormTextColor;
        private System.Windows.Forms.Label lblFormTextColor;
        /// <summary>
        /// One color picker shared by every swatch button.
        /// </summary>
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button btnButtonBackground;
        private System.Windows.Forms.Label lblButtonBackground;
        private System.Windows.Forms.Button btnButtonTextColor;
        private System.Windows.Forms.Label lblButtonTextColor;
        private System.Windows.Forms.Panel pnlExamples;
        private System.Windows.Forms.Button btnDummy;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dgvExample;
        private System.Windows.Forms.Button btnGridBackground;
        private System.Windows.Forms.Label lblGridBackground;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Button btnGridBorder;
        private System.Windows.Forms.Label lblGridBorder;
        private System.Windows.Forms.Button btnHighlightBackground;
        private System.Windows.Forms.Label lblSelectedGridBackground;
        private System.Windows.Forms.Button btnHighlightTextColor;
        private System.Windows.Forms.Label lblSelectedGridText;
        private System.Windows.Forms.TextBox txtDummy;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exampleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exampleToolStripMenuItem1;
        private System.Windows.Forms.Button btnMenuBackground;
        private System.Windows.Forms.Label lblMenuBackground;
        private System.ComponentModel.IContainer components = null;
    }
}
