namespace ELVOVIO
{
    partial class TripHistory
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.grpTrips = new System.Windows.Forms.GroupBox();
            this.lstViewTrips = new System.Windows.Forms.ListView();
            this.colTrip = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colIa = new System.Windows.Forms.ColumnHeader();
            this.colIb = new System.Windows.Forms.ColumnHeader();
            this.colIc = new System.Windows.Forms.ColumnHeader();
            this.colIn = new System.Windows.Forms.ColumnHeader();
            this.colIg = new System.Windows.Forms.ColumnHeader();
            this.colUnbalance = new System.Windows.Forms.ColumnHeader();
            this.lstViewCounts = new System.Windows.Forms.ListView();
            this.colCountType = new System.Windows.Forms.ColumnHeader();
            this.colCount = new System.Windows.Forms.ColumnHeader();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblDTotal = new System.Windows.Forms.Label();
            this.lblSrc = new System.Windows.Forms.Label();
            this.lblDSrc = new System.Windows.Forms.Label();
            this.btnClrTripHist = new System.Windows.Forms.Button();
            this.grpWaveforms = new System.Windows.Forms.GroupBox();
            this.lblVa = new System.Windows.Forms.Label();
            this.lblVb = new System.Windows.Forms.Label();
            this.lblVc = new System.Windows.Forms.Label();
            this.lblIa = new System.Windows.Forms.Label();
            this.lblIb = new System.Windows.Forms.Label();
            this.lblIc = new System.Windows.Forms.Label();
            this.lblIn = new System.Windows.Forms.Label();
            this.pnlVoltages = new System.Windows.Forms.Panel();
            this.pnlPhaseCurrents = new System.Windows.Forms.Panel();
            this.pnlNeutralCurrent = new System.Windows.Forms.Panel();
            this.grpTrips.SuspendLayout();
            this.grpWaveforms.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpTrips
            // 
            this.grpTrips.BackColor = System.Drawing.Color.AliceBlue;
            this.grpTrips.Controls.Add(this.lstViewTrips);
            this.grpTrips.Controls.Add(this.lstViewCounts);
            this.grpTrips.Controls.Add(this.lblTotal);
            this.grpTrips.Controls.Add(this.lblDTotal);
            this.grpTrips.Controls.Add(this.lblSrc);
            this.grpTrips.Controls.Add(this.lblDSrc);
            this.grpTrips.Controls.Add(this.btnClrTripHist);
            this.grpTrips.Location = new System.Drawing.Point(6, 2);
            this.grpTrips.Name = "grpTrips";
            this.grpTrips.Size = new System.Drawing.Size(1155, 212);
            this.grpTrips.TabIndex = 0;
            this.grpTrips.TabStop = false;
            this.grpTrips.Text = "Trip History";
            // 
            // lstViewTrips
            // 
            this.lstViewTrips.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTrip,
            this.colDate,
            this.colTime,
            this.colType,
            this.colIa,
            this.colIb,
            this.colIc,
            this.colIn,
            this.colIg,
            this.colUnbalance});
            this.lstViewTrips.FullRowSelect = true;
            this.lstViewTrips.GridLines = true;
            this.lstViewTrips.HideSelection = false;
            this.lstViewTrips.Location = new System.Drawing.Point(8, 20);
            this.lstViewTrips.MultiSelect = false;
            this.lstViewTrips.Name = "lstViewTrips";
            this.lstViewTrips.Size = new System.Drawing.Size(840, 184);
            this.lstViewTrips.TabIndex = 0;
            this.lstViewTrips.UseCompatibleStateImageBehavior = false;
            this.lstViewTrips.View = System.Windows.Forms.View.Details;
            this.lstViewTrips.SelectedIndexChanged += new System.EventHandler(this.lstViewTrips_SelectedIndexChanged);
            // 
            // colTrip
            // 
            this.colTrip.Text = "Trip";
            this.colTrip.Width = 40;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 90;
            // 
            // colTime
            // 
            this.colTime.Text = "Time";
            this.colTime.Width = 70;
            // 
            // colType
            // 
            this.colType.Text = "Trip Type";
            this.colType.Width = 215;
            // 
            // colIa
            // 
            this.colIa.Text = "Phase A";
            this.colIa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colIa.Width = 70;
            // 
            // colIb
            // 
            this.colIb.Text = "Phase B";
            this.colIb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colIb.Width = 70;
            // 
            // colIc
            // 
            this.colIc.Text = "Phase C";
            this.colIc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colIc.Width = 70;
            // 
            // colIn
            // 
            this.colIn.Text = "Neutral";
            this.colIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colIn.Width = 70;
            // 
            // colIg
            // 
            this.colIg.Text = "Ground Fault";
            this.colIg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colIg.Width = 85;
            // 
            // colUnbalance
            // 
            this.colUnbalance.Text = "Unbalance";
            this.colUnbalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colUnbalance.Width = 70;
            // 
            // lstViewCounts
            // 
            this.lstViewCounts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCountType,
            this.colCount});
            this.lstViewCounts.GridLines = true;
            this.lstViewCounts.Location = new System.Drawing.Point(856, 20);
            this.lstViewCounts.Name = "lstViewCounts";
            this.lstViewCounts.Size = new System.Drawing.Size(291, 118);
            this.lstViewCounts.TabIndex = 1;
            this.lstViewCounts.UseCompatibleStateImageBehavior = false;
            this.lstViewCounts.View = System.Windows.Forms.View.Details;
            // 
            // colCountType
            // 
            this.colCountType.Text = "Trip Type";
            this.colCountType.Width = 220;
            // 
            // colCount
            // 
            this.colCount.Text = "Count";
            this.colCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colCount.Width = 50;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(856, 144);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(66, 13);
            this.lblTotal.TabIndex = 2;
            this.lblTotal.Text = "Total Trips:";
            // 
            // lblDTotal
            // 
            this.lblDTotal.AutoSize = true;
            this.lblDTotal.Location = new System.Drawing.Point(940, 144);
            this.lblDTotal.Name = "lblDTotal";
            this.lblDTotal.Size = new System.Drawing.Size(13, 13);
            this.lblDTotal.TabIndex = 3;
            this.lblDTotal.Text = "0";
            // 
            // lblSrc
            // 
            this.lblSrc.AutoSize = true;
            this.lblSrc.Location = new System.Drawing.Point(856, 164);
            this.lblSrc.Name = "lblSrc";
            this.lblSrc.Size = new System.Drawing.Size(44, 13);
            this.lblSrc.TabIndex = 4;
            this.lblSrc.Text = "Source:";
            // 
            // lblDSrc
            // 
            this.lblDSrc.AutoEllipsis = true;
            this.lblDSrc.Location = new System.Drawing.Point(940, 164);
            this.lblDSrc.Name = "lblDSrc";
            this.lblDSrc.Size = new System.Drawing.Size(207, 16);
            this.lblDSrc.TabIndex = 5;
            // 
            // btnClrTripHist
            // 
            this.btnClrTripHist.Enabled = false;
            this.btnClrTripHist.Location = new System.Drawing.Point(1012, 181);
            this.btnClrTripHist.Name = "btnClrTripHist";
            this.btnClrTripHist.Size = new System.Drawing.Size(135, 25);
            this.btnClrTripHist.TabIndex = 6;
            this.btnClrTripHist.Text = "Clear Trip History";
            this.btnClrTripHist.UseVisualStyleBackColor = true;
            this.btnClrTripHist.Click += new System.EventHandler(this.btnClrTripHist_Click);
            // 
            // grpWaveforms
            // 
            this.grpWaveforms.BackColor = System.Drawing.Color.AliceBlue;
            this.grpWaveforms.Controls.Add(this.lblVa);
            this.grpWaveforms.Controls.Add(this.lblVb);
            this.grpWaveforms.Controls.Add(this.lblVc);
            this.grpWaveforms.Controls.Add(this.lblIa);
            this.grpWaveforms.Controls.Add(this.lblIb);
            this.grpWaveforms.Controls.Add(this.lblIc);
            this.grpWaveforms.Controls.Add(this.lblIn);
            this.grpWaveforms.Controls.Add(this.pnlVoltages);
            this.grpWaveforms.Controls.Add(this.pnlPhaseCurrents);
            this.grpWaveforms.Controls.Add(this.pnlNeutralCurrent);
            this.grpWaveforms.Location = new System.Drawing.Point(6, 216);
            this.grpWaveforms.Name = "grpWaveforms";
            this.grpWaveforms.Size = new System.Drawing.Size(1155, 377);
            this.grpWaveforms.TabIndex = 1;
            this.grpWaveforms.TabStop = false;
            this.grpWaveforms.Text = "Trip Waveforms";
            // 
            // lblVa
            // 
            this.lblVa.AutoSize = true;
            this.lblVa.Location = new System.Drawing.Point(70, 18);
            this.lblVa.Name = "lblVa";
            this.lblVa.Text = "Va";
            // 
            // lblVb
            // 
            this.lblVb.AutoSize = true;
            this.lblVb.Location = new System.Drawing.Point(115, 18);
            this.lblVb.Name = "lblVb";
            this.lblVb.Text = "Vb";
            // 
            // lblVc
            // 
            this.lblVc.AutoSize = true;
            this.lblVc.Location = new System.Drawing.Point(160, 18);
            this.lblVc.Name = "lblVc";
            this.lblVc.Text = "Vc";
            // 
            // lblIa
            // 
            this.lblIa.AutoSize = true;
            this.lblIa.Location = new System.Drawing.Point(225, 18);
            this.lblIa.Name = "lblIa";
            this.lblIa.Text = "Ia";
            // 
            // lblIb
            // 
            this.lblIb.AutoSize = true;
            this.lblIb.Location = new System.Drawing.Point(270, 18);
            this.lblIb.Name = "lblIb";
            this.lblIb.Text = "Ib";
            // 
            // lblIc
            // 
            this.lblIc.AutoSize = true;
            this.lblIc.Location = new System.Drawing.Point(315, 18);
            this.lblIc.Name = "lblIc";
            this.lblIc.Text = "Ic";
            // 
            // lblIn
            // 
            this.lblIn.AutoSize = true;
            this.lblIn.Location = new System.Drawing.Point(380, 18);
            this.lblIn.Name = "lblIn";
            this.lblIn.Text = "In";
            // 
            // pnlVoltages
            // 
            this.pnlVoltages.BackColor = System.Drawing.Color.White;
            this.pnlVoltages.Location = new System.Drawing.Point(8, 38);
            this.pnlVoltages.Name = "pnlVoltages";
            this.pnlVoltages.Size = new System.Drawing.Size(1139, 108);
            this.pnlVoltages.TabIndex = 7;
            this.pnlVoltages.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlVoltages_Paint);
            // 
            // pnlPhaseCurrents
            // 
            this.pnlPhaseCurrents.BackColor = System.Drawing.Color.White;
            this.pnlPhaseCurrents.Location = new System.Drawing.Point(8, 150);
            this.pnlPhaseCurrents.Name = "pnlPhaseCurrents";
            this.pnlPhaseCurrents.Size = new System.Drawing.Size(1139, 108);
            this.pnlPhaseCurrents.TabIndex = 8;
            this.pnlPhaseCurrents.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPhaseCurrents_Paint);
            // 
            // pnlNeutralCurrent
            // 
            this.pnlNeutralCurrent.BackColor = System.Drawing.Color.White;
            this.pnlNeutralCurrent.Location = new System.Drawing.Point(8, 262);
            this.pnlNeutralCurrent.Name = "pnlNeutralCurrent";
            this.pnlNeutralCurrent.Size = new System.Drawing.Size(1139, 108);
            this.pnlNeutralCurrent.TabIndex = 9;
            this.pnlNeutralCurrent.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlNeutralCurrent_Paint);
            // 
            // TripHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.grpTrips);
            this.Controls.Add(this.grpWaveforms);
            this.Name = "TripHistory";
            this.Size = new System.Drawing.Size(1167, 597);
            this.grpTrips.ResumeLayout(false);
            this.grpTrips.PerformLayout();
            this.grpWaveforms.ResumeLayout(false);
            this.grpWaveforms.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpTrips;
        private System.Windows.Forms.ListView lstViewTrips;
        private System.Windows.Forms.ColumnHeader colTrip;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colIa;
        private System.Windows.Forms.ColumnHeader colIb;
        private System.Windows.Forms.ColumnHeader colIc;
        private System.Windows.Forms.ColumnHeader colIn;
        private System.Windows.Forms.ColumnHeader colIg;
        private System.Windows.Forms.ColumnHeader colUnbalance;
        private System.Windows.Forms.ListView lstViewCounts;
        private System.Windows.Forms.ColumnHeader colCountType;
        private System.Windows.Forms.ColumnHeader colCount;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblDTotal;
        private System.Windows.Forms.Label lblSrc;
        private System.Windows.Forms.Label lblDSrc;
        private System.Windows.Forms.Button btnClrTripHist;
        private System.Windows.Forms.GroupBox grpWaveforms;
        private System.Windows.Forms.Label lblVa;
        private System.Windows.Forms.Label lblVb;
        private System.Windows.Forms.Label lblVc;
        private System.Windows.Forms.Label lblIa;
        private System.Windows.Forms.Label lblIb;
        private System.Windows.Forms.Label lblIc;
        private System.Windows.Forms.Label lblIn;
        private System.Windows.Forms.Panel pnlVoltages;
        private System.Windows.Forms.Panel pnlPhaseCurrents;
        private System.Windows.Forms.Panel pnlNeutralCurrent;
    }
}
