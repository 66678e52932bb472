namespace ELVOVIO
{
    partial class TripUnitTests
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
            this.grpUnit = new System.Windows.Forms.GroupBox();
            this.lblDTestsSrc = new System.Windows.Forms.Label();
            this.lblTestsSrc = new System.Windows.Forms.Label();
            this.grpUnlock = new System.Windows.Forms.GroupBox();
            this.chkBoxUnlock = new System.Windows.Forms.CheckBox();
            this.gridTripUnitTests = new TextGridView();
            this.gridOther = new TextGridView();
            this.grpUnit.SuspendLayout();
            this.grpUnlock.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpUnit
            // 
            this.grpUnit.BackColor = System.Drawing.Color.AliceBlue;
            this.grpUnit.Controls.Add(this.lblDTestsSrc);
            this.grpUnit.Controls.Add(this.lblTestsSrc);
            this.grpUnit.Location = new System.Drawing.Point(6, 2);
            this.grpUnit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpUnit.Name = "grpUnit";
            this.grpUnit.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpUnit.Size = new System.Drawing.Size(1002, 34);
            this.grpUnit.TabIndex = 39;
            this.grpUnit.TabStop = false;
            // 
            // lblDTestsSrc
            // 
            this.lblDTestsSrc.AutoSize = true;
            this.lblDTestsSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDTestsSrc.Location = new System.Drawing.Point(578, 12);
            this.lblDTestsSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDTestsSrc.Name = "lblDTestsSrc";
            this.lblDTestsSrc.Size = new System.Drawing.Size(19, 13);
            this.lblDTestsSrc.TabIndex = 11;
            this.lblDTestsSrc.Text = "----";
            // 
            // lblTestsSrc
            // 
            this.lblTestsSrc.AutoSize = true;
            this.lblTestsSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTestsSrc.Location = new System.Drawing.Point(461, 12);
            this.lblTestsSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTestsSrc.Name = "lblTestsSrc";
            this.lblTestsSrc.Size = new System.Drawing.Size(105, 13);
            this.lblTestsSrc.TabIndex = 10;
            this.lblTestsSrc.Text = "Trip Unit Tests From:";
            // 
            // grpUnlock
            // 
            this.grpUnlock.BackColor = System.Drawing.Color.AliceBlue;
            this.grpUnlock.Controls.Add(this.chkBoxUnlock);
            this.grpUnlock.Location = new System.Drawing.Point(1014, 2);
            this.grpUnlock.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpUnlock.Name = "grpUnlock";
            this.grpUnlock.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpUnlock.Size = new System.Drawing.Size(143, 34);
            this.grpUnlock.TabIndex = 44;
            this.grpUnlock.TabStop = false;
            // 
            // chkBoxUnlock
            // 
            this.chkBoxUnlock.AutoSize = true;
            this.chkBoxUnlock.Location = new System.Drawing.Point(13, 11);
            this.chkBoxUnlock.Name = "chkBoxUnlock";
            this.chkBoxUnlock.Size = new System.Drawing.Size(119, 17);
            this.chkBoxUnlock.TabIndex = 0;
            this.chkBoxUnlock.Text = "Field titles unlocked";
            this.chkBoxUnlock.UseVisualStyleBackColor = true;
            this.chkBoxUnlock.CheckedChanged += new System.EventHandler(this.chkBoxUnlock_CheckedChanged);
            // 
            // gridTripUnitTests
            // 
            this.gridTripUnitTests.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridTripUnitTests.Location = new System.Drawing.Point(6, 41);
            this.gridTripUnitTests.Name = "gridTripUnitTests";
            this.gridTripUnitTests.Size = new System.Drawing.Size(1153, 140);
            this.gridTripUnitTests.TabIndex = 45;
            this.gridTripUnitTests.Title = null;
            // 
            // gridOther
            // 
            this.gridOther.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridOther.Location = new System.Drawing.Point(6, 454);
            this.gridOther.Name = "gridOther";
            this.gridOther.Size = new System.Drawing.Size(1153, 129);
            this.gridOther.TabIndex = 46;
            this.gridOther.Title = null;
            // 
            // TripUnitTests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridOther);
            this.Controls.Add(this.gridTripUnitTests);
            this.Controls.Add(this.grpUnlock);
            this.Controls.Add(this.grpUnit);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "TripUnitTests";
            this.Size = new System.Drawing.Size(1167, 597);
            this.grpUnit.ResumeLayout(false);
            this.grpUnit.PerformLayout();
            this.grpUnlock.ResumeLayout(false);
            this.grpUnlock.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpUnit;
        private System.Windows.Forms.Label lblDTestsSrc;
        private System.Windows.Forms.Label lblTestsSrc;
        private System.Windows.Forms.GroupBox grpUnlock;
        private System.Windows.Forms.CheckBox chkBoxUnlock;
        private TextGridView gridTripUnitTests;
        private TextGridView gridOther;
    }
}
