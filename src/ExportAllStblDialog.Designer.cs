namespace DP_STBL_Editor
{
    partial class ExportAllStblDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblExportStblDescription = new System.Windows.Forms.Label();
            this.tbStblFilename = new System.Windows.Forms.TextBox();
            this.btnOpenSTBL = new System.Windows.Forms.Button();
            this.lblFromStbl = new System.Windows.Forms.Label();
            this.lblStblLocation = new System.Windows.Forms.Label();
            this.btnStbl = new System.Windows.Forms.Button();
            this.tbStblLocation = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(367, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(286, 115);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblExportStblDescription
            // 
            this.lblExportStblDescription.Location = new System.Drawing.Point(12, 9);
            this.lblExportStblDescription.Name = "lblExportStblDescription";
            this.lblExportStblDescription.Size = new System.Drawing.Size(430, 37);
            this.lblExportStblDescription.TabIndex = 7;
            this.lblExportStblDescription.Text = "This process will export all STBL language files within a selected package to XML files in the selected folder.";
            // 
            // tbStblFilename
            // 
            this.tbStblFilename.Location = new System.Drawing.Point(102, 52);
            this.tbStblFilename.Name = "tbStblFilename";
            this.tbStblFilename.ReadOnly = true;
            this.tbStblFilename.Size = new System.Drawing.Size(310, 20);
            this.tbStblFilename.TabIndex = 8;
            // 
            // btnOpenSTBL
            // 
            this.btnOpenSTBL.Location = new System.Drawing.Point(418, 49);
            this.btnOpenSTBL.Name = "btnOpenSTBL";
            this.btnOpenSTBL.Size = new System.Drawing.Size(24, 23);
            this.btnOpenSTBL.TabIndex = 9;
            this.btnOpenSTBL.Text = "...";
            this.btnOpenSTBL.UseVisualStyleBackColor = true;
            this.btnOpenSTBL.Click += new System.EventHandler(this.btnOpenSTBL_Click);
            // 
            // lblFromStbl
            // 
            this.lblFromStbl.AutoSize = true;
            this.lblFromStbl.Location = new System.Drawing.Point(12, 55);
            this.lblFromStbl.Name = "lblFromStbl";
            this.lblFromStbl.Size = new System.Drawing.Size(82, 13);
            this.lblFromStbl.TabIndex = 10;
            this.lblFromStbl.Text = "STBL to Export:";
            // 
            // lblStblLocation
            // 
            this.lblStblLocation.AutoSize = true;
            this.lblStblLocation.Location = new System.Drawing.Point(12, 81);
            this.lblStblLocation.Name = "lblStblLocation";
            this.lblStblLocation.Size = new System.Drawing.Size(84, 13);
            this.lblStblLocation.TabIndex = 28;
            this.lblStblLocation.Text = "Export Location:";
            // 
            // btnStbl
            // 
            this.btnStbl.Location = new System.Drawing.Point(418, 78);
            this.btnStbl.Name = "btnStbl";
            this.btnStbl.Size = new System.Drawing.Size(24, 23);
            this.btnStbl.TabIndex = 26;
            this.btnStbl.Text = "...";
            this.btnStbl.UseVisualStyleBackColor = true;
            this.btnStbl.Click += new System.EventHandler(this.btnStbl_Click);
            // 
            // tbStblLocation
            // 
            this.tbStblLocation.Location = new System.Drawing.Point(102, 78);
            this.tbStblLocation.Name = "tbStblLocation";
            this.tbStblLocation.ReadOnly = true;
            this.tbStblLocation.Size = new System.Drawing.Size(310, 20);
            this.tbStblLocation.TabIndex = 27;
            // 
            // ExportAllStblDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 148);
            this.ControlBox = false;
            this.Controls.Add(this.lblStblLocation);
            this.Controls.Add(this.btnStbl);
            this.Controls.Add(this.tbStblLocation);
            this.Controls.Add(this.lblFromStbl);
            this.Controls.Add(this.btnOpenSTBL);
            this.Controls.Add(this.tbStblFilename);
            this.Controls.Add(this.lblExportStblDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ExportAllStblDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export All Stbl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblExportStblDescription;
        private System.Windows.Forms.TextBox tbStblFilename;
        private System.Windows.Forms.Button btnOpenSTBL;
        private System.Windows.Forms.Label lblFromStbl;
        private System.Windows.Forms.Label lblStblLocation;
        private System.Windows.Forms.Button btnStbl;
        private System.Windows.Forms.TextBox tbStblLocation;
    }
}
