namespace ELVOVIO
{
    partial class BreakerTests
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.grpUnit = new System.Windows.Forms.GroupBox();
            this.lblDTestsSrc = new System.Windows.Forms.Label();
            this.lblTestsSrc = new System.Windows.Forms.Label();
            this.grpUnlock = new System.Windows.Forms.GroupBox();
            this.chkBoxUnlock = new System.Windows.Forms.CheckBox();
            this.gridBrkTestIn = new TextGridView();
            this.gridBrkTestOut = new TextGridView();
            this.gridOther = new TextGridView();
            this.gridBreakerInfo = new TextGridView();
            this.gridBreakerInsp = new TextGridView();
            this.gridProjectInfo = new TextGridView();
            this.gridComments = new TextGridView();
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
            this.lblTestsSrc.Location = new System.Drawing.Point(466, 12);
            this.lblTestsSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTestsSrc.Name = "lblTestsSrc";
            this.lblTestsSrc.Size = new System.Drawing.Size(102, 13);
            this.lblTestsSrc.TabIndex = 10;
            this.lblTestsSrc.Text = "Breaker Tests From:";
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
            // gridBrkTestIn
            // 
            this.gridBrkTestIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridBrkTestIn.Location = new System.Drawing.Point(583, 135);
            this.gridBrkTestIn.Name = "gridBrkTestIn";
            this.gridBrkTestIn.Size = new System.Drawing.Size(576, 109);
            this.gridBrkTestIn.TabIndex = 45;
            this.gridBrkTestIn.Title = null;
            // 
            // gridBrkTestOut
            // 
            this.gridBrkTestOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridBrkTestOut.Location = new System.Drawing.Point(583, 293);
            this.gridBrkTestOut.Name = "gridBrkTestOut";
            this.gridBrkTestOut.Size = new System.Drawing.Size(576, 102);
            this.gridBrkTestOut.TabIndex = 46;
            this.gridBrkTestOut.Title = null;
            // 
            // gridOther
            // 
            this.gridOther.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridOther.Location = new System.Drawing.Point(583, 453);
            this.gridOther.Name = "gridOther";
            this.gridOther.Size = new System.Drawing.Size(576, 141);
            this.gridOther.TabIndex = 47;
            this.gridOther.Title = null;
            // 
            // gridBreakerInfo
            // 
            this.gridBreakerInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridBreakerInfo.Location = new System.Drawing.Point(6, 135);
            this.gridBreakerInfo.Name = "gridBreakerInfo";
            this.gridBreakerInfo.Size = new System.Drawing.Size(288, 260);
            this.gridBreakerInfo.TabIndex = 48;
            this.gridBreakerInfo.Title = null;
            // 
            // gridBreakerInsp
            // 
            this.gridBreakerInsp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridBreakerInsp.Location = new System.Drawing.Point(294, 135);
            this.gridBreakerInsp.Name = "gridBreakerInsp";
            this.gridBreakerInsp.Size = new System.Drawing.Size(288, 260);
            this.gridBreakerInsp.TabIndex = 49;
            this.gridBreakerInsp.Title = null;
            // 
            // gridProjectInfo
            // 
            this.gridProjectInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridProjectInfo.Location = new System.Drawing.Point(6, 41);
            this.gridProjectInfo.Name = "gridProjectInfo";
            this.gridProjectInfo.Size = new System.Drawing.Size(1153, 90);
            this.gridProjectInfo.TabIndex = 50;
            this.gridProjectInfo.Title = null;
            // 
            // gridComments
            // 
            this.gridComments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridComments.Location = new System.Drawing.Point(6, 453);
            this.gridComments.Name = "gridComments";
            this.gridComments.Size = new System.Drawing.Size(576, 141);
            this.gridComments.TabIndex = 51;
            this.gridComments.Title = null;
            // 
            // BreakerTests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridComments);
            this.Controls.Add(this.gridProjectInfo);
            this.Controls.Add(this.gridBreakerInsp);
            this.Controls.Add(this.gridBreakerInfo);
            this.Controls.Add(this.gridOther);
            this.Controls.Add(this.gridBrkTestOut);
            this.Controls.Add(this.gridBrkTestIn);
            this.Controls.Add(this.grpUnlock);
            this.Controls.Add(this.grpUnit);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "BreakerTests";
            this.Size = new System.Drawing.Size(1167, 597);
            this.grpUnit.ResumeLayout(false);
            this.grpUnit.PerformLayout();
            this.grpUnlock.ResumeLayout(false);
            this.grpUnlock.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpUnit;
        private System.Windows.Forms.Label lblDTestsSrc;
        private System.Windows.Forms.Label lblTestsSrc;
        private System.Windows.Forms.GroupBox grpUnlock;
        private System.Windows.Forms.CheckBox chkBoxUnlock;
        private TextGridView gridBrkTestIn;
        private TextGridView gridBrkTestOut;
        private TextGridView gridOther;
        private TextGridView gridBreakerInfo;
        private TextGridView gridBreakerInsp;
        private TextGridView gridProjectInfo;
        private TextGridView gridComments;
    }
}
