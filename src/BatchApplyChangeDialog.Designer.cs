namespace DP_STBL_Editor
{
    partial class BatchApplyChangeDialog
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
            this.btnChange = new System.Windows.Forms.Button();
            this.lblBatchDesc = new System.Windows.Forms.Label();
            this.pnlTableToXML = new System.Windows.Forms.Panel();
            this.lblStblLocation = new System.Windows.Forms.Label();
            this.btnStbl = new System.Windows.Forms.Button();
            this.tbStblLocation = new System.Windows.Forms.TextBox();
            this.lblDifferenceXML = new System.Windows.Forms.Label();
            this.btnDifference = new System.Windows.Forms.Button();
            this.tbDifferenceFilename = new System.Windows.Forms.TextBox();
            this.pnlTableToXML.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(502, 109);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(392, 109);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(104, 23);
            this.btnChange.TabIndex = 7;
            this.btnChange.Text = "Batch Change";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // lblBatchDesc
            // 
            this.lblBatchDesc.Location = new System.Drawing.Point(12, 9);
            this.lblBatchDesc.Name = "lblBatchDesc";
            this.lblBatchDesc.Size = new System.Drawing.Size(430, 21);
            this.lblBatchDesc.TabIndex = 8;
            this.lblBatchDesc.Text = "Using a difference XML, apply changes to all STBL files in a specified folder.";
            // 
            // pnlTableToXML
            // 
            this.pnlTableToXML.Controls.Add(this.lblStblLocation);
            this.pnlTableToXML.Controls.Add(this.btnStbl);
            this.pnlTableToXML.Controls.Add(this.tbStblLocation);
            this.pnlTableToXML.Controls.Add(this.lblDifferenceXML);
            this.pnlTableToXML.Controls.Add(this.btnDifference);
            this.pnlTableToXML.Controls.Add(this.tbDifferenceFilename);
            this.pnlTableToXML.Location = new System.Drawing.Point(15, 33);
            this.pnlTableToXML.Name = "pnlTableToXML";
            this.pnlTableToXML.Size = new System.Drawing.Size(562, 60);
            this.pnlTableToXML.TabIndex = 27;
            // 
            // lblStblLocation
            // 
            this.lblStblLocation.AutoSize = true;
            this.lblStblLocation.Location = new System.Drawing.Point(6, 35);
            this.lblStblLocation.Name = "lblStblLocation";
            this.lblStblLocation.Size = new System.Drawing.Size(105, 13);
            this.lblStblLocation.TabIndex = 25;
            this.lblStblLocation.Text = "STBL Files Location:";
            // 
            // btnStbl
            // 
            this.btnStbl.Location = new System.Drawing.Point(535, 30);
            this.btnStbl.Name = "btnStbl";
            this.btnStbl.Size = new System.Drawing.Size(24, 23);
            this.btnStbl.TabIndex = 3;
            this.btnStbl.Text = "...";
            this.btnStbl.UseVisualStyleBackColor = true;
            this.btnStbl.Click += new System.EventHandler(this.btnStbl_Click);
            // 
            // tbStblLocation
            // 
            this.tbStblLocation.Location = new System.Drawing.Point(158, 32);
            this.tbStblLocation.Name = "tbStblLocation";
            this.tbStblLocation.ReadOnly = true;
            this.tbStblLocation.Size = new System.Drawing.Size(371, 20);
            this.tbStblLocation.TabIndex = 23;
            // 
            // lblDifferenceXML
            // 
            this.lblDifferenceXML.AutoSize = true;
            this.lblDifferenceXML.Location = new System.Drawing.Point(6, 9);
            this.lblDifferenceXML.Name = "lblDifferenceXML";
            this.lblDifferenceXML.Size = new System.Drawing.Size(84, 13);
            this.lblDifferenceXML.TabIndex = 22;
            this.lblDifferenceXML.Text = "Difference XML:";
            // 
            // btnDifference
            // 
            this.btnDifference.Location = new System.Drawing.Point(535, 4);
            this.btnDifference.Name = "btnDifference";
            this.btnDifference.Size = new System.Drawing.Size(24, 23);
            this.btnDifference.TabIndex = 2;
            this.btnDifference.Text = "...";
            this.btnDifference.UseVisualStyleBackColor = true;
            this.btnDifference.Click += new System.EventHandler(this.btnDifference_Click);
            // 
            // tbDifferenceFilename
            // 
            this.tbDifferenceFilename.Location = new System.Drawing.Point(158, 6);
            this.tbDifferenceFilename.Name = "tbDifferenceFilename";
            this.tbDifferenceFilename.ReadOnly = true;
            this.tbDifferenceFilename.Size = new System.Drawing.Size(371, 20);
            this.tbDifferenceFilename.TabIndex = 20;
            // 
            // BatchApplyChangeDialog
            // 
            this.AcceptButton = this.btnChange;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(589, 144);
            this.ControlBox = false;
            this.Controls.Add(this.pnlTableToXML);
            this.Controls.Add(this.lblBatchDesc);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BatchApplyChangeDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BatchApplyChangeDialog";
            this.pnlTableToXML.ResumeLayout(false);
            this.pnlTableToXML.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Label lblBatchDesc;
        private System.Windows.Forms.Panel pnlTableToXML;
        private System.Windows.Forms.Label lblStblLocation;
        private System.Windows.Forms.Button btnStbl;
        private System.Windows.Forms.TextBox tbStblLocation;
        private System.Windows.Forms.Label lblDifferenceXML;
        private System.Windows.Forms.Button btnDifference;
        private System.Windows.Forms.TextBox tbDifferenceFilename;
    }
}
