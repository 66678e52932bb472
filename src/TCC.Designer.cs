namespace ELVOVIO
{
    partial class TCC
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpTCCtype = new System.Windows.Forms.GroupBox();
            this.cBoxTCCtype = new System.Windows.Forms.ComboBox();
            this.lblTCCtype = new System.Windows.Forms.Label();
            this.grpTCCTripData = new System.Windows.Forms.GroupBox();
            this.txtBoxNotes = new System.Windows.Forms.TextBox();
            this.lblMechTimeMS = new System.Windows.Forms.Label();
            this.txtBoxMechTime = new System.Windows.Forms.TextBox();
            this.lblMechTime = new System.Windows.Forms.Label();
            this.gridPickupTests = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClearTCCtrips = new System.Windows.Forms.Button();
            this.gridTCCTripData = new System.Windows.Forms.DataGridView();
            this.btnPlotTrips = new System.Windows.Forms.Button();
            this.grpTCCSettings = new System.Windows.Forms.GroupBox();
            this.txtBoxInstructions = new System.Windows.Forms.TextBox();
            this.lstTestCurrents = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btnClearTCC = new System.Windows.Forms.Button();
            this.btnPlotQTTCC = new System.Windows.Forms.Button();
            this.btnPlotTCC = new System.Windows.Forms.Button();
            this.lstTCCSettings = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.grpTCCGraph = new System.Windows.Forms.GroupBox();
            this.pnlTCC = new System.Windows.Forms.Panel();
            this.grpTCCSrc = new System.Windows.Forms.GroupBox();
            this.lblDTCCSrc = new System.Windows.Forms.Label();
            this.lblTCCSrc = new System.Windows.Forms.Label();
            this.TCCColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.TCCColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TCCColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTimeRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpTCCtype.SuspendLayout();
            this.grpTCCTripData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPickupTests)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTCCTripData)).BeginInit();
            this.grpTCCSettings.SuspendLayout();
            this.grpTCCGraph.SuspendLayout();
            this.grpTCCSrc.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpTCCtype
            // 
            this.grpTCCtype.BackColor = System.Drawing.Color.AliceBlue;
            this.grpTCCtype.Controls.Add(this.cBoxTCCtype);
            this.grpTCCtype.Controls.Add(this.lblTCCtype);
            this.grpTCCtype.Location = new System.Drawing.Point(749, 5);
            this.grpTCCtype.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTCCtype.Name = "grpTCCtype";
            this.grpTCCtype.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTCCtype.Size = new System.Drawing.Size(411, 34);
            this.grpTCCtype.TabIndex = 40;
            this.grpTCCtype.TabStop = false;
            // 
            // cBoxTCCtype
            // 
            this.cBoxTCCtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxTCCtype.FormattingEnabled = true;
            this.cBoxTCCtype.Location = new System.Drawing.Point(189, 10);
            this.cBoxTCCtype.Name = "cBoxTCCtype";
            this.cBoxTCCtype.Size = new System.Drawing.Size(84, 21);
            this.cBoxTCCtype.TabIndex = 11;
            this.cBoxTCCtype.SelectedIndexChanged += new System.EventHandler(this.cBoxTCCtype_SelectedIndexChanged);
            // 
            // lblTCCtype
            // 
            this.lblTCCtype.AutoSize = true;
            this.lblTCCtype.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTCCtype.Location = new System.Drawing.Point(146, 13);
            this.lblTCCtype.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTCCtype.Name = "lblTCCtype";
            this.lblTCCtype.Size = new System.Drawing.Size(31, 13);
            this.lblTCCtype.TabIndex = 10;
            this.lblTCCtype.Text = "TCC:";
            // 
            // grpTCCTripData
            // 
            this.grpTCCTripData.BackColor = System.Drawing.Color.AliceBlue;
            this.grpTCCTripData.Controls.Add(this.txtBoxNotes);
            this.grpTCCTripData.Controls.Add(this.lblMechTimeMS);
            this.grpTCCTripData.Controls.Add(this.txtBoxMechTime);
            this.grpTCCTripData.Controls.Add(this.lblMechTime);
            this.grpTCCTripData.Controls.Add(this.gridPickupTests);
            this.grpTCCTripData.Controls.Add(this.btnClearTCCtrips);
            this.grpTCCTripData.Controls.Add(this.gridTCCTripData);
            this.grpTCCTripData.Controls.Add(this.btnPlotTrips);
            this.grpTCCTripData.Location = new System.Drawing.Point(401, 249);
            this.grpTCCTripData.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTCCTripData.Name = "grpTCCTripData";
            this.grpTCCTripData.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTCCTripData.Size = new System.Drawing.Size(759, 340);
            this.grpTCCTripData.TabIndex = 39;
            this.grpTCCTripData.TabStop = false;
            this.grpTCCTripData.Text = "Test Data";
            // 
            // txtBoxNotes
            // 
            this.txtBoxNotes.Location = new System.Drawing.Point(392, 147);
            this.txtBoxNotes.Multiline = true;
            this.txtBoxNotes.Name = "txtBoxNotes";
            this.txtBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBoxNotes.Size = new System.Drawing.Size(333, 137);
            this.txtBoxNotes.TabIndex = 28;
            this.txtBoxNotes.Enter += new System.EventHandler(this.txtBoxNotes_Enter);
            this.txtBoxNotes.Leave += new System.EventHandler(this.txtBoxNotes_Leave);
            // 
            // lblMechTimeMS
            // 
            this.lblMechTimeMS.AutoSize = true;
            this.lblMechTimeMS.Location = new System.Drawing.Point(278, 309);
            this.lblMechTimeMS.Name = "lblMechTimeMS";
            this.lblMechTimeMS.Size = new System.Drawing.Size(20, 13);
            this.lblMechTimeMS.TabIndex = 27;
            this.lblMechTimeMS.Text = "ms";
            // 
            // txtBoxMechTime
            // 
            this.txtBoxMechTime.Location = new System.Drawing.Point(220, 307);
            this.txtBoxMechTime.Name = "txtBoxMechTime";
            this.txtBoxMechTime.Size = new System.Drawing.Size(60, 20);
            this.txtBoxMechTime.TabIndex = 26;
            this.txtBoxMechTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBoxMechTime.Leave += new System.EventHandler(this.txtBoxMechTime_Leave);
            // 
            // lblMechTime
            // 
            this.lblMechTime.AutoSize = true;
            this.lblMechTime.Location = new System.Drawing.Point(18, 309);
            this.lblMechTime.Name = "lblMechTime";
            this.lblMechTime.Size = new System.Drawing.Size(191, 13);
            this.lblMechTime.TabIndex = 25;
            this.lblMechTime.Text = "Breaker Mech Time after maintenance:";
            // 
            // gridPickupTests
            // 
            this.gridPickupTests.AllowUserToAddRows = false;
            this.gridPickupTests.AllowUserToDeleteRows = false;
            this.gridPickupTests.AllowUserToResizeRows = false;
            this.gridPickupTests.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridPickupTests.BackgroundColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPickupTests.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPickupTests.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPickupTests.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.gridPickupTests.Location = new System.Drawing.Point(392, 15);
            this.gridPickupTests.MultiSelect = false;
            this.gridPickupTests.Name = "gridPickupTests";
            this.gridPickupTests.RowHeadersVisible = false;
            this.gridPickupTests.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridPickupTests.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.gridPickupTests.Size = new System.Drawing.Size(333, 117);
            this.gridPickupTests.TabIndex = 24;
            this.gridPickupTests.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPickupTests_CellValueChanged);
            this.gridPickupTests.Leave += new System.EventHandler(this.grid_Leave);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 5;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn1.HeaderText = "Pickup Tests";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 5;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn2.HeaderText = "Pickup Current (A)";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnClearTCCtrips
            // 
            this.btnClearTCCtrips.Location = new System.Drawing.Point(650, 300);
            this.btnClearTCCtrips.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClearTCCtrips.Name = "btnClearTCCtrips";
            this.btnClearTCCtrips.Size = new System.Drawing.Size(93, 34);
            this.btnClearTCCtrips.TabIndex = 23;
            this.btnClearTCCtrips.Text = "Clear Test Data";
            this.btnClearTCCtrips.UseVisualStyleBackColor = true;
            this.btnClearTCCtrips.Click += new System.EventHandler(this.btnClearTCCtrips_Click);
            // 
            // gridTCCTripData
            // 
            this.gridTCCTripData.AllowUserToAddRows = false;
            this.gridTCCTripData.AllowUserToDeleteRows = false;
            this.gridTCCTripData.AllowUserToResizeRows = false;
            this.gridTCCTripData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridTCCTripData.BackgroundColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridTCCTripData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridTCCTripData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTCCTripData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TCCColumn1,
            this.TCCColumn2,
            this.TCCColumn3,
            this.ColumnTimeRange,
            this.ColumnResult});
            this.gridTCCTripData.Location = new System.Drawing.Point(6, 15);
            this.gridTCCTripData.MultiSelect = false;
            this.gridTCCTripData.Name = "gridTCCTripData";
            this.gridTCCTripData.RowHeadersVisible = false;
            this.gridTCCTripData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridTCCTripData.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.gridTCCTripData.Size = new System.Drawing.Size(348, 269);
            this.gridTCCTripData.TabIndex = 21;
            this.gridTCCTripData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridTCCTripData_CellValueChanged);
            this.gridTCCTripData.Leave += new System.EventHandler(this.grid_Leave);
            // 
            // btnPlotTrips
            // 
            this.btnPlotTrips.Location = new System.Drawing.Point(537, 300);
            this.btnPlotTrips.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPlotTrips.Name = "btnPlotTrips";
            this.btnPlotTrips.Size = new System.Drawing.Size(93, 34);
            this.btnPlotTrips.TabIndex = 17;
            this.btnPlotTrips.Text = "Plot Test Data";
            this.btnPlotTrips.UseVisualStyleBackColor = true;
            this.btnPlotTrips.Click += new System.EventHandler(this.btnPlotTrips_Click);
            // 
            // grpTCCSettings
            // 
            this.grpTCCSettings.BackColor = System.Drawing.Color.AliceBlue;
            this.grpTCCSettings.Controls.Add(this.txtBoxInstructions);
            this.grpTCCSettings.Controls.Add(this.lstTestCurrents);
            this.grpTCCSettings.Controls.Add(this.btnClearTCC);
            this.grpTCCSettings.Controls.Add(this.btnPlotQTTCC);
            this.grpTCCSettings.Controls.Add(this.btnPlotTCC);
            this.grpTCCSettings.Controls.Add(this.lstTCCSettings);
            this.grpTCCSettings.Location = new System.Drawing.Point(401, 37);
            this.grpTCCSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTCCSettings.Name = "grpTCCSettings";
            this.grpTCCSettings.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTCCSettings.Size = new System.Drawing.Size(759, 208);
            this.grpTCCSettings.TabIndex = 38;
            this.grpTCCSettings.TabStop = false;
            // 
            // txtBoxInstructions
            // 
            this.txtBoxInstructions.Location = new System.Drawing.Point(492, 9);
            this.txtBoxInstructions.Multiline = true;
            this.txtBoxInstructions.Name = "txtBoxInstructions";
            this.txtBoxInstructions.ReadOnly = true;
            this.txtBoxInstructions.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtBoxInstructions.Size = new System.Drawing.Size(261, 145);
            this.txtBoxInstructions.TabIndex = 21;
            this.txtBoxInstructions.WordWrap = false;
            // 
            // lstTestCurrents
            // 
            this.lstTestCurrents.AutoArrange = false;
            this.lstTestCurrents.BackColor = System.Drawing.Color.AliceBlue;
            this.lstTestCurrents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lstTestCurrents.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lstTestCurrents.FullRowSelect = true;
            this.lstTestCurrents.GridLines = true;
            this.lstTestCurrents.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstTestCurrents.Location = new System.Drawing.Point(199, 9);
            this.lstTestCurrents.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lstTestCurrents.MultiSelect = false;
            this.lstTestCurrents.Name = "lstTestCurrents";
            this.lstTestCurrents.Scrollable = false;
            this.lstTestCurrents.Size = new System.Drawing.Size(287, 145);
            this.lstTestCurrents.TabIndex = 20;
            this.lstTestCurrents.UseCompatibleStateImageBehavior = false;
            this.lstTestCurrents.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Test Current Recommendations";
            this.columnHeader3.Width = 200;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 83;
            // 
            // btnClearTCC
            // 
            this.btnClearTCC.Location = new System.Drawing.Point(650, 165);
            this.btnClearTCC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClearTCC.Name = "btnClearTCC";
            this.btnClearTCC.Size = new System.Drawing.Size(93, 34);
            this.btnClearTCC.TabIndex = 19;
            this.btnClearTCC.Text = "Clear TCC";
            this.btnClearTCC.UseVisualStyleBackColor = true;
            this.btnClearTCC.Click += new System.EventHandler(this.btnClearTCC_Click);
            // 
            // btnPlotQTTCC
            // 
            this.btnPlotQTTCC.Location = new System.Drawing.Point(439, 165);
            this.btnPlotQTTCC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPlotQTTCC.Name = "btnPlotQTTCC";
            this.btnPlotQTTCC.Size = new System.Drawing.Size(81, 34);
            this.btnPlotQTTCC.TabIndex = 18;
            this.btnPlotQTTCC.Text = "Plot QT TCC";
            this.btnPlotQTTCC.UseVisualStyleBackColor = true;
            this.btnPlotQTTCC.Visible = false;
            this.btnPlotQTTCC.Click += new System.EventHandler(this.btnPlotQTTCC_Click);
            // 
            // btnPlotTCC
            // 
            this.btnPlotTCC.Location = new System.Drawing.Point(537, 165);
            this.btnPlotTCC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPlotTCC.Name = "btnPlotTCC";
            this.btnPlotTCC.Size = new System.Drawing.Size(93, 34);
            this.btnPlotTCC.TabIndex = 17;
            this.btnPlotTCC.Text = "Plot TCC";
            this.btnPlotTCC.UseVisualStyleBackColor = true;
            this.btnPlotTCC.Click += new System.EventHandler(this.btnPlotTCC_Click);
            // 
            // lstTCCSettings
            // 
            this.lstTCCSettings.AutoArrange = false;
            this.lstTCCSettings.BackColor = System.Drawing.Color.AliceBlue;
            this.lstTCCSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstTCCSettings.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lstTCCSettings.FullRowSelect = true;
            this.lstTCCSettings.GridLines = true;
            this.lstTCCSettings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstTCCSettings.Location = new System.Drawing.Point(6, 9);
            this.lstTCCSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lstTCCSettings.MultiSelect = false;
            this.lstTCCSettings.Name = "lstTCCSettings";
            this.lstTCCSettings.Scrollable = false;
            this.lstTCCSettings.Size = new System.Drawing.Size(186, 145);
            this.lstTCCSettings.TabIndex = 16;
            this.lstTCCSettings.UseCompatibleStateImageBehavior = false;
            this.lstTCCSettings.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Settings Plotted";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 100;
            // 
            // grpTCCGraph
            // 
            this.grpTCCGraph.BackColor = System.Drawing.Color.AliceBlue;
            this.grpTCCGraph.Controls.Add(this.pnlTCC);
            this.grpTCCGraph.Location = new System.Drawing.Point(7, 37);
            this.grpTCCGraph.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTCCGraph.Name = "grpTCCGraph";
            this.grpTCCGraph.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTCCGraph.Size = new System.Drawing.Size(388, 558);
            this.grpTCCGraph.TabIndex = 37;
            this.grpTCCGraph.TabStop = false;
            // 
            // pnlTCC
            // 
            this.pnlTCC.BackColor = System.Drawing.SystemColors.Window;
            this.pnlTCC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTCC.Location = new System.Drawing.Point(4, 9);
            this.pnlTCC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlTCC.Name = "pnlTCC";
            this.pnlTCC.Size = new System.Drawing.Size(378, 542);
            this.pnlTCC.TabIndex = 13;
            this.pnlTCC.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTCC_Paint);
            // 
            // grpTCCSrc
            // 
            this.grpTCCSrc.BackColor = System.Drawing.Color.AliceBlue;
            this.grpTCCSrc.Controls.Add(this.lblDTCCSrc);
            this.grpTCCSrc.Controls.Add(this.lblTCCSrc);
            this.grpTCCSrc.Location = new System.Drawing.Point(7, 2);
            this.grpTCCSrc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTCCSrc.Name = "grpTCCSrc";
            this.grpTCCSrc.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTCCSrc.Size = new System.Drawing.Size(736, 34);
            this.grpTCCSrc.TabIndex = 36;
            this.grpTCCSrc.TabStop = false;
            // 
            // lblDTCCSrc
            // 
            this.lblDTCCSrc.AutoSize = true;
            this.lblDTCCSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDTCCSrc.Location = new System.Drawing.Point(109, 12);
            this.lblDTCCSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDTCCSrc.Name = "lblDTCCSrc";
            this.lblDTCCSrc.Size = new System.Drawing.Size(19, 13);
            this.lblDTCCSrc.TabIndex = 11;
            this.lblDTCCSrc.Text = "----";
            // 
            // lblTCCSrc
            // 
            this.lblTCCSrc.AutoSize = true;
            this.lblTCCSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTCCSrc.Location = new System.Drawing.Point(7, 12);
            this.lblTCCSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTCCSrc.Name = "lblTCCSrc";
            this.lblTCCSrc.Size = new System.Drawing.Size(57, 13);
            this.lblTCCSrc.TabIndex = 10;
            this.lblTCCSrc.Text = "TCC Settings From:";
            // 
            // TCCColumn1
            // 
            this.TCCColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.TCCColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            this.TCCColumn1.HeaderText = "Trip";
            this.TCCColumn1.Name = "TCCColumn1";
            this.TCCColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TCCColumn1.Width = 31;
            // 
            // TCCColumn2
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Format = "N0";
            dataGridViewCellStyle7.NullValue = null;
            this.TCCColumn2.DefaultCellStyle = dataGridViewCellStyle7;
            this.TCCColumn2.HeaderText = "Current (A)";
            this.TCCColumn2.Name = "TCCColumn2";
            this.TCCColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TCCColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TCCColumn3
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Format = "N2";
            dataGridViewCellStyle8.NullValue = null;
            this.TCCColumn3.DefaultCellStyle = dataGridViewCellStyle8;
            this.TCCColumn3.HeaderText = "Time (Sec)";
            this.TCCColumn3.Name = "TCCColumn3";
            this.TCCColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TCCColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnTimeRange
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.AliceBlue;
            this.ColumnTimeRange.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColumnTimeRange.HeaderText = "Time Range (Sec)";
            this.ColumnTimeRange.Name = "ColumnTimeRange";
            this.ColumnTimeRange.ReadOnly = true;
            this.ColumnTimeRange.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnTimeRange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnResult
            // 
            this.ColumnResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.ColumnResult.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColumnResult.HeaderText = "Result";
            this.ColumnResult.Name = "ColumnResult";
            this.ColumnResult.ReadOnly = true;
            this.ColumnResult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TCC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpTCCTripData);
            this.Controls.Add(this.grpTCCtype);
            this.Controls.Add(this.grpTCCSettings);
            this.Controls.Add(this.grpTCCGraph);
            this.Controls.Add(this.grpTCCSrc);
            this.Name = "TCC";
            this.Size = new System.Drawing.Size(1167, 597);
            this.Load += new System.EventHandler(this.TCC_Load);
            this.grpTCCtype.ResumeLayout(false);
            this.grpTCCtype.PerformLayout();
            this.grpTCCTripData.ResumeLayout(false);
            this.grpTCCTripData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPickupTests)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTCCTripData)).EndInit();
            this.grpTCCSettings.ResumeLayout(false);
            this.grpTCCSettings.PerformLayout();
            this.grpTCCGraph.ResumeLayout(false);
            this.grpTCCSrc.ResumeLayout(false);
            this.grpTCCSrc.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpTCCtype;
        private System.Windows.Forms.ComboBox cBoxTCCtype;
        private System.Windows.Forms.Label lblTCCtype;
        private System.Windows.Forms.GroupBox grpTCCTripData;
        private System.Windows.Forms.Button btnClearTCCtrips;
        private System.Windows.Forms.DataGridView gridTCCTripData;
        private System.Windows.Forms.Button btnPlotTrips;
        private System.Windows.Forms.GroupBox grpTCCSettings;
        private System.Windows.Forms.Button btnClearTCC;
        private System.Windows.Forms.Button btnPlotQTTCC;
        private System.Windows.Forms.Button btnPlotTCC;
        private System.Windows.Forms.ListView lstTCCSettings;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.GroupBox grpTCCGraph;
        private System.Windows.Forms.Panel pnlTCC;
        private System.Windows.Forms.GroupBox grpTCCSrc;
        private System.Windows.Forms.Label lblDTCCSrc;
        private System.Windows.Forms.Label lblTCCSrc;
        private System.Windows.Forms.ListView lstTestCurrents;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.DataGridView gridPickupTests;
        private System.Windows.Forms.TextBox txtBoxInstructions;
        private System.Windows.Forms.TextBox txtBoxNotes;
        private System.Windows.Forms.Label lblMechTimeMS;
        private System.Windows.Forms.TextBox txtBoxMechTime;
        private System.Windows.Forms.Label lblMechTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn TCCColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TCCColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn TCCColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTimeRange;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnResult;
    }
}
