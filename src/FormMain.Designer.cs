namespace ELVOVIO
{
    partial class FormMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tripUnitToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.getSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applySettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.systemSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.setDateAndTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setBreakerNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSetServiceInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.modbusConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modbusCommunicationTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.upgradeFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.resetToFactoryDefaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemResetBreakerOperationsCounter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.controlBreakerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.configureQTLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getQTLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemBluetooth = new System.Windows.Forms.ToolStripMenuItem();
            this.networkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkConnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userPasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartNetworkAdapterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectNetworkAdapterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectNetworkAdapterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetNetworkAdapterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.loadLogoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeLogoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.timingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.trendsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorTrends = new System.Windows.Forms.ToolStripSeparator();
            this.saveScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.phaseColorsUSAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phaseColorsCanadaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phaseColorsEUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelConnected = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSettingsChanged = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCommissioned = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.getSettingsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.applySettingsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.labelPreventAutosizeFromGoingTooFar = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabEmpty = new System.Windows.Forms.TabPage();
            this.tabELVOVIO = new System.Windows.Forms.TabPage();
            this.tabReadings = new System.Windows.Forms.TabPage();
            this.tabWaveforms = new System.Windows.Forms.TabPage();
            this.tabTripHistory = new System.Windows.Forms.TabPage();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.tabTCC = new System.Windows.Forms.TabPage();
            this.tabTests = new System.Windows.Forms.TabPage();
            this.tabTestsTU = new System.Windows.Forms.TabPage();
            this.tabTrends = new System.Windows.Forms.TabPage();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.elvovioCtrl = new global::ELVOVIO.ELVOVIO();
            this.readingsCtrl = new global::ELVOVIO.Readings();
            this.waveformsCtrl = new global::ELVOVIO.Waveforms();
            this.tripHistoryCtrl = new global::ELVOVIO.TripHistory();
            this.settingsCtrl = new global::ELVOVIO.Settings();
            this.tccCtrl = new global::ELVOVIO.TCC();
            this.testsCtrl = new global::ELVOVIO.BreakerTests();
            this.testsTripUnitCtrl = new global::ELVOVIO.TripUnitTests();
            this.trendsCtrl = new global::ELVOVIO.Trends();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabEmpty.SuspendLayout();
            this.tabELVOVIO.SuspendLayout();
            this.tabReadings.SuspendLayout();
            this.tabWaveforms.SuspendLayout();
            this.tabTripHistory.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tabTCC.SuspendLayout();
            this.tabTests.SuspendLayout();
            this.tabTestsTU.SuspendLayout();
            this.tabTrends.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.networkToolStripMenuItem,
            this.viewStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(1200, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripSeparator10,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.openToolStripMenuItem.Text = "Open ...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.ToolStripButtonOpen_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.ToolStripButtonSave_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.saveAsToolStripMenuItem.Text = "Save As ...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.ToolStripButtonSaveAs_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.printToolStripMenuItem.Text = "Print ...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.ToolStripButtonPrint_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(199, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tripUnitToolStripComboBox,
            this.toolStripSeparator19,
            this.getSettingsToolStripMenuItem,
            this.applySettingsToolStripMenuItem,
            this.toolStripSeparator6,
            this.systemSettingsToolStripMenuItem,
            this.toolStripSeparator8,
            this.setDateAndTimeToolStripMenuItem,
            this.setBreakerNameToolStripMenuItem,
            this.toolStripMenuItemSetServiceInfo,
            this.toolStripSeparator9,
            this.modbusConfigToolStripMenuItem,
            this.modbusCommunicationTestToolStripMenuItem,
            this.toolStripSeparator2,
            this.upgradeFirmwareToolStripMenuItem,
            this.toolStripSeparator4,
            this.resetToFactoryDefaultsToolStripMenuItem,
            this.toolStripSeparator20,
            this.toolStripMenuItemResetBreakerOperationsCounter,
            this.toolStripSeparator16,
            this.controlBreakerToolStripMenuItem,
            this.toolStripSeparator22,
            this.toolStripMenuItemBluetooth,
            this.toolStripSeparator17,
            this.configureQTLogsToolStripMenuItem,
            this.getQTLogsToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.deviceToolStripMenuItem.Text = "Device";
            // 
            // tripUnitToolStripComboBox
            // 
            this.tripUnitToolStripComboBox.Name = "tripUnitToolStripComboBox";
            this.tripUnitToolStripComboBox.Size = new System.Drawing.Size(121, 23);
            this.tripUnitToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tripUnitToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.TripUnitToolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(237, 6);
            // 
            // getSettingsToolStripMenuItem
            // 
            this.getSettingsToolStripMenuItem.Name = "getSettingsToolStripMenuItem";
            this.getSettingsToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.getSettingsToolStripMenuItem.Text = "Get";
            this.getSettingsToolStripMenuItem.ToolTipText = "Get";
            this.getSettingsToolStripMenuItem.Click += new System.EventHandler(this.BtnGetCurrentSettings_Click);
            // 
            // applySettingsToolStripMenuItem
            // 
            this.applySettingsToolStripMenuItem.Name = "applySettingsToolStripMenuItem";
            this.applySettingsToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.applySettingsToolStripMenuItem.Text = "Apply Settings...";
            this.applySettingsToolStripMenuItem.ToolTipText = "Send new settings to Trip Unit";
            this.applySettingsToolStripMenuItem.Click += new System.EventHandler(this.BtnSendSettings_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(239, 6);
            // 
            // systemSettingsToolStripMenuItem
            // 
            this.systemSettingsToolStripMenuItem.Name = "systemSettingsToolStripMenuItem";
            this.systemSettingsToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.systemSettingsToolStripMenuItem.Text = "System Settings...";
            this.systemSettingsToolStripMenuItem.Click += new System.EventHandler(this.SystemSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(239, 6);
            // 
            // setDateAndTimeToolStripMenuItem
            // 
            this.setDateAndTimeToolStripMenuItem.Name = "setDateAndTimeToolStripMenuItem";
            this.setDateAndTimeToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.setDateAndTimeToolStripMenuItem.Text = "Set Date and Time...";
            this.setDateAndTimeToolStripMenuItem.Click += new System.EventHandler(this.SetDateAndTimeToolStripMenuItem_Click);
            // 
            // setBreakerNameToolStripMenuItem
            // 
            this.setBreakerNameToolStripMenuItem.Name = "setBreakerNameToolStripMenuItem";
            this.setBreakerNameToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.setBreakerNameToolStripMenuItem.Text = "Set Breaker Name...";
            this.setBreakerNameToolStripMenuItem.Click += new System.EventHandler(this.SetBreakerNameToolStripMenuItem_Click);
            // 
            // toolStripMenuItemSetServiceInfo
            // 
            this.toolStripMenuItemSetServiceInfo.Name = "toolStripMenuItemSetServiceInfo";
            this.toolStripMenuItemSetServiceInfo.Size = new System.Drawing.Size(260, 22);
            this.toolStripMenuItemSetServiceInfo.Text = "Set Service Reminder...";
            this.toolStripMenuItemSetServiceInfo.Click += new System.EventHandler(this.ToolStripMenuItemSetServiceInfo_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(239, 6);
            // 
            // modbusConfigToolStripMenuItem
            // 
            this.modbusConfigToolStripMenuItem.Name = "modbusConfigToolStripMenuItem";
            this.modbusConfigToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.modbusConfigToolStripMenuItem.Text = "Modbus Config...";
            this.modbusConfigToolStripMenuItem.Click += new System.EventHandler(this.ModbusConfigToolStripMenuItem_Click);
            // 
            // modbusCommunicationTestToolStripMenuItem
            // 
            this.modbusCommunicationTestToolStripMenuItem.Name = "modbusCommunicationTestToolStripMenuItem";
            this.modbusCommunicationTestToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.modbusCommunicationTestToolStripMenuItem.Text = "Modbus Communication Test...";
            this.modbusCommunicationTestToolStripMenuItem.Click += new System.EventHandler(this.ModbusCommunicationTestToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(239, 6);
            // 
            // upgradeFirmwareToolStripMenuItem
            // 
            this.upgradeFirmwareToolStripMenuItem.Name = "upgradeFirmwareToolStripMenuItem";
            this.upgradeFirmwareToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.upgradeFirmwareToolStripMenuItem.Text = "Upgrade Firmware...";
            this.upgradeFirmwareToolStripMenuItem.ToolTipText = "Load new firmware to AC-PRO";
            this.upgradeFirmwareToolStripMenuItem.Click += new System.EventHandler(this.UpgradeFirmwareToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(239, 6);
            // 
            // resetToFactoryDefaultsToolStripMenuItem
            // 
            this.resetToFactoryDefaultsToolStripMenuItem.Name = "resetToFactoryDefaultsToolStripMenuItem";
            this.resetToFactoryDefaultsToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.resetToFactoryDefaultsToolStripMenuItem.Text = "Decommission Trip Unit...";
            this.resetToFactoryDefaultsToolStripMenuItem.Click += new System.EventHandler(this.ResetToFactoryDefaultsToolStripMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(257, 6);
            // 
            // toolStripMenuItemResetBreakerOperationsCounter
            // 
            this.toolStripMenuItemResetBreakerOperationsCounter.Name = "toolStripMenuItemResetBreakerOperationsCounter";
            this.toolStripMenuItemResetBreakerOperationsCounter.Size = new System.Drawing.Size(260, 22);
            this.toolStripMenuItemResetBreakerOperationsCounter.Text = "Reset Breaker Operations Counter...";
            this.toolStripMenuItemResetBreakerOperationsCounter.Click += new System.EventHandler(this.ToolStripMenuItemResetBreakerOperationsCounter_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(257, 6);
            // 
            // toolStripMenuItemBluetooth
            // 
            this.toolStripMenuItemBluetooth.Name = "toolStripMenuItemBluetooth";
            this.toolStripMenuItemBluetooth.Size = new System.Drawing.Size(260, 22);
            this.toolStripMenuItemBluetooth.Text = "Wireless...";
            this.toolStripMenuItemBluetooth.Click += new System.EventHandler(this.ToolStripMenuItemBluetooth_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(234, 6);
            // 
            // controlBreakerToolStripMenuItem
            // 
            this.controlBreakerToolStripMenuItem.Name = "controlBreakerToolStripMenuItem";
            this.controlBreakerToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.controlBreakerToolStripMenuItem.Text = "Breaker Control...";
            this.controlBreakerToolStripMenuItem.Click += new System.EventHandler(this.ControlBreakerToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(239, 6);
            // 
            // configureQTLogsToolStripMenuItem
            // 
            this.configureQTLogsToolStripMenuItem.Name = "configureQTLogsToolStripMenuItem";
            this.configureQTLogsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
            this.configureQTLogsToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.configureQTLogsToolStripMenuItem.Text = "Configure Logs...";
            this.configureQTLogsToolStripMenuItem.Visible = false;
            this.configureQTLogsToolStripMenuItem.Click += new System.EventHandler(this.ConfigureQTLogsToolStripMenuItem_Click);
            // 
            // getQTLogsToolStripMenuItem
            // 
            this.getQTLogsToolStripMenuItem.Name = "getQTLogsToolStripMenuItem";
            this.getQTLogsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
            this.getQTLogsToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.getQTLogsToolStripMenuItem.Text = "Get QT Logs...";
            this.getQTLogsToolStripMenuItem.Visible = false;
            this.getQTLogsToolStripMenuItem.Click += new System.EventHandler(this.GetQTLogsToolStripMenuItem_Click);
            // 
            // networkToolStripMenuItem
            // 
            this.networkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.networkConnectToolStripMenuItem,
            this.networkSetupToolStripMenuItem,
            this.webSetupToolStripMenuItem,
            this.userPasswordToolStripMenuItem,
            this.restartNetworkAdapterToolStripMenuItem,
            this.connectNetworkAdapterToolStripMenuItem,
            this.disconnectNetworkAdapterToolStripMenuItem,
            this.resetNetworkAdapterToolStripMenuItem});
            this.networkToolStripMenuItem.Name = "networkToolStripMenuItem";
            this.networkToolStripMenuItem.Size = new System.Drawing.Size(64, 20);
            this.networkToolStripMenuItem.Text = "Network";
            // 
            // networkConnectToolStripMenuItem
            // 
            this.networkConnectToolStripMenuItem.Name = "networkConnectToolStripMenuItem";
            this.networkConnectToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.networkConnectToolStripMenuItem.Text = "Connect...";
            this.networkConnectToolStripMenuItem.ToolTipText = "Connect to AC-PRO via Network";
            this.networkConnectToolStripMenuItem.Click += new System.EventHandler(this.NetworkConnectToolStripMenuItem_Click);
            // 
            // networkSetupToolStripMenuItem
            // 
            this.networkSetupToolStripMenuItem.Name = "networkSetupToolStripMenuItem";
            this.networkSetupToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.networkSetupToolStripMenuItem.Text = "Adapter Setup...";
            this.networkSetupToolStripMenuItem.ToolTipText = "Configure Network Adapter";
            this.networkSetupToolStripMenuItem.Click += new System.EventHandler(this.NetworkSetupToolStripMenuItem_Click);
            // 
            // webSetupToolStripMenuItem
            // 
            this.webSetupToolStripMenuItem.Name = "webSetupToolStripMenuItem";
            this.webSetupToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.webSetupToolStripMenuItem.Text = "Web Setup...";
            this.webSetupToolStripMenuItem.ToolTipText = "Set user name and password for over the air network setup and network adapter fir" +
    "mware upgrade using web browser";
            this.webSetupToolStripMenuItem.Click += new System.EventHandler(this.WebSetupToolStripMenuItem_Click);
            // 
            // userPasswordToolStripMenuItem
            // 
            this.userPasswordToolStripMenuItem.Name = "userPasswordToolStripMenuItem";
            this.userPasswordToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.userPasswordToolStripMenuItem.Text = "Trip Unit Password...";
            this.userPasswordToolStripMenuItem.ToolTipText = "Password for saving trip unit settings and Safe-T-Trip over the air";
            this.userPasswordToolStripMenuItem.Click += new System.EventHandler(this.UserPasswordToolStripMenuItem_Click);
            // 
            // restartNetworkAdapterToolStripMenuItem
            // 
            this.restartNetworkAdapterToolStripMenuItem.Name = "restartNetworkAdapterToolStripMenuItem";
            this.restartNetworkAdapterToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.restartNetworkAdapterToolStripMenuItem.Text = "Restart Adapter...";
            this.restartNetworkAdapterToolStripMenuItem.ToolTipText = "Restart Network Adapter";
            this.restartNetworkAdapterToolStripMenuItem.Click += new System.EventHandler(this.RestartNetworkAdapterToolStripMenuItem_Click);
            // 
            // connectNetworkAdapterToolStripMenuItem
            // 
            this.connectNetworkAdapterToolStripMenuItem.Name = "connectNetworkAdapterToolStripMenuItem";
            this.connectNetworkAdapterToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.connectNetworkAdapterToolStripMenuItem.Text = "Connect Adapter...";
            this.connectNetworkAdapterToolStripMenuItem.ToolTipText = "Connect Network Adapter to Wireless Network";
            this.connectNetworkAdapterToolStripMenuItem.Click += new System.EventHandler(this.ConnectNetworkAdapterToolStripMenuItem_Click);
            // 
            // disconnectNetworkAdapterToolStripMenuItem
            // 
            this.disconnectNetworkAdapterToolStripMenuItem.Name = "disconnectNetworkAdapterToolStripMenuItem";
            this.disconnectNetworkAdapterToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.disconnectNetworkAdapterToolStripMenuItem.Text = "Disconnect Adapter...";
            this.disconnectNetworkAdapterToolStripMenuItem.ToolTipText = "Disconnect Network Adapter from Wireless Network";
            this.disconnectNetworkAdapterToolStripMenuItem.Click += new System.EventHandler(this.DisconnectNetworkAdapterToolStripMenuItem_Click);
            // 
            // resetNetworkAdapterToolStripMenuItem
            // 
            this.resetNetworkAdapterToolStripMenuItem.Name = "resetNetworkAdapterToolStripMenuItem";
            this.resetNetworkAdapterToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.resetNetworkAdapterToolStripMenuItem.Text = "Reset Adapter...";
            this.resetNetworkAdapterToolStripMenuItem.ToolTipText = "Reset Network Adapter to Factory Defaults";
            this.resetNetworkAdapterToolStripMenuItem.Click += new System.EventHandler(this.ResetNetworkAdapterToolStripMenuItem_Click);
            // 
            // viewStripMenuItem
            // 
            this.viewStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tab0ToolStripMenuItem,
            this.tab1ToolStripMenuItem,
            this.tab2ToolStripMenuItem,
            this.tab3ToolStripMenuItem,
            this.tab4ToolStripMenuItem,
            this.tab5ToolStripMenuItem,
            this.tab6ToolStripMenuItem,
            this.tab7ToolStripMenuItem,
            this.tab8ToolStripMenuItem,
            this.tab9ToolStripMenuItem,
            this.toolStripSeparator18,
            this.loadLogoToolStripMenuItem,
            this.removeLogoToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveScreenToolStripMenuItem,
            this.toolStripSeparator21,
            this.timingToolStripMenuItem,
            this.toolStripSeparator7,
            this.trendsToolStripMenuItem,
            this.toolStripSeparatorTrends,
            this.phaseColorsUSAToolStripMenuItem,
            this.phaseColorsCanadaToolStripMenuItem,
            this.phaseColorsEUToolStripMenuItem});
            this.viewStripMenuItem.Name = "viewStripMenuItem";
            this.viewStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewStripMenuItem.Text = "View";
            // 
            // tab0ToolStripMenuItem
            // 
            this.tab0ToolStripMenuItem.Checked = true;
            this.tab0ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tab0ToolStripMenuItem.Name = "tab0ToolStripMenuItem";
            this.tab0ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.tab0ToolStripMenuItem.Text = "";
            this.tab0ToolStripMenuItem.Click += new System.EventHandler(this.TabToolStripMenuItem_Click);
            // 
            // tab1ToolStripMenuItem
            // 
            this.tab1ToolStripMenuItem.Name = "tab1ToolStripMenuItem";
            this.tab1ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.tab1ToolStripMenuItem.Text = "";
            this.tab1ToolStripMenuItem.Click += new System.EventHandler(this.TabToolStripMenuItem_Click);
            // 
            // tab2ToolStripMenuItem
            // 
            this.tab2ToolStripMenuItem.Name = "tab2ToolStripMenuItem";
            this.tab2ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.tab2ToolStripMenuItem.Text = "";
            this.tab2ToolStripMenuItem.Click += new System.EventHandler(this.TabToolStripMenuItem_Click);
            // 
            // tab3ToolStripMenuItem
            // 
            this.tab3ToolStripMenuItem.Name = "tab3ToolStripMenuItem";
            this.tab3ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.tab3ToolStripMenuItem.Text = "";
            this.tab3ToolStripMenuItem.Click += new System.EventHandler(this.TabToolStripMenuItem_Click);
            // 
            // tab4ToolStripMenuItem
            // 
            this.tab4ToolStripMenuItem.Name = "tab4ToolStripMenuItem";
            this.tab4ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.tab4ToolStripMenuItem.Text = "";
            this.tab4ToolStripMenuItem.Click += new System.EventHandler(this.TabToolStripMenuItem_Click);
            // 
            // tab5ToolStripMenuItem
            // 
            this.tab5ToolStripMenuItem.Name = "tab5ToolStripMenuItem";
            this.tab5ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.tab5ToolStripMenuItem.Text = "";
            this.tab5ToolStripMenuItem.Click += new System.EventHandler(this.TabToolStripMenuItem_Click);
            // 
            // tab6ToolStripMenuItem
            // 
            this.tab6ToolStripMenuItem.Name = "tab6ToolStripMenuItem";
            this.tab6ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.tab6ToolStripMenuItem.Text = "";
            this.tab6ToolStripMenuItem.Click += new System.EventHandler(this.TabToolStripMenuItem_Click);
            // 
            // tab7ToolStripMenuItem
            // 
            this.tab7ToolStripMenuItem.Name = "tab7ToolStripMenuItem";
            this.tab7ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.tab7ToolStripMenuItem.Text = "";
            this.tab7ToolStripMenuItem.Click += new System.EventHandler(this.TabToolStripMenuItem_Click);
            // 
            // tab8ToolStripMenuItem
            // 
            this.tab8ToolStripMenuItem.Name = "tab8ToolStripMenuItem";
            this.tab8ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.tab8ToolStripMenuItem.Text = "";
            this.tab8ToolStripMenuItem.Click += new System.EventHandler(this.TabToolStripMenuItem_Click);
            // 
            // tab9ToolStripMenuItem
            // 
            this.tab9ToolStripMenuItem.Name = "tab9ToolStripMenuItem";
            this.tab9ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.tab9ToolStripMenuItem.Text = "";
            this.tab9ToolStripMenuItem.Click += new System.EventHandler(this.TabToolStripMenuItem_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(185, 6);
            // 
            // loadLogoToolStripMenuItem
            // 
            this.loadLogoToolStripMenuItem.Name = "loadLogoToolStripMenuItem";
            this.loadLogoToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.loadLogoToolStripMenuItem.Text = "Load Logo...";
            this.loadLogoToolStripMenuItem.Click += new System.EventHandler(this.LoadLogoToolStripMenuItem_Click);
            // 
            // removeLogoToolStripMenuItem
            // 
            this.removeLogoToolStripMenuItem.Name = "removeLogoToolStripMenuItem";
            this.removeLogoToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.removeLogoToolStripMenuItem.Text = "Remove Logo...";
            this.removeLogoToolStripMenuItem.Click += new System.EventHandler(this.RemoveLogoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(185, 6);
            // 
            // saveScreenToolStripMenuItem
            // 
            this.saveScreenToolStripMenuItem.Name = "saveScreenToolStripMenuItem";
            this.saveScreenToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.saveScreenToolStripMenuItem.Text = "Save Screen...";
            this.saveScreenToolStripMenuItem.Click += new System.EventHandler(this.SaveScreenToolStripMenuItem_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(185, 6);
            // 
            // timingToolStripMenuItem
            // 
            this.timingToolStripMenuItem.Name = "timingToolStripMenuItem";
            this.timingToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.timingToolStripMenuItem.Text = "Timing...";
            this.timingToolStripMenuItem.Click += new System.EventHandler(this.TimingToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(185, 6);
            // 
            // trendsToolStripMenuItem
            // 
            this.trendsToolStripMenuItem.Name = "trendsToolStripMenuItem";
            this.trendsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.trendsToolStripMenuItem.Text = "Trends...";
            this.trendsToolStripMenuItem.Click += new System.EventHandler(this.TrendsToolStripMenuItem_Click);
            // 
            // toolStripSeparatorTrends
            // 
            this.toolStripSeparatorTrends.Name = "toolStripSeparatorTrends";
            this.toolStripSeparatorTrends.Size = new System.Drawing.Size(185, 6);
            // 
            // phaseColorsUSAToolStripMenuItem
            // 
            this.phaseColorsUSAToolStripMenuItem.Checked = true;
            this.phaseColorsUSAToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.phaseColorsUSAToolStripMenuItem.MergeIndex = 0;
            this.phaseColorsUSAToolStripMenuItem.Name = "phaseColorsUSAToolStripMenuItem";
            this.phaseColorsUSAToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.phaseColorsUSAToolStripMenuItem.Text = "Phase Colors USA";
            this.phaseColorsUSAToolStripMenuItem.Click += new System.EventHandler(this.PhaseColorsUSAToolStripMenuItem_Click);
            // 
            // phaseColorsCanadaToolStripMenuItem
            // 
            this.phaseColorsCanadaToolStripMenuItem.MergeIndex = 1;
            this.phaseColorsCanadaToolStripMenuItem.Name = "phaseColorsCanadaToolStripMenuItem";
            this.phaseColorsCanadaToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.phaseColorsCanadaToolStripMenuItem.Text = "Phase Colors Canada ";
            this.phaseColorsCanadaToolStripMenuItem.Click += new System.EventHandler(this.PhaseColorsCanadaToolStripMenuItem_Click);
            // 
            // phaseColorsEUToolStripMenuItem
            // 
            this.phaseColorsEUToolStripMenuItem.MergeIndex = 2;
            this.phaseColorsEUToolStripMenuItem.Name = "phaseColorsEUToolStripMenuItem";
            this.phaseColorsEUToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.phaseColorsEUToolStripMenuItem.Text = "Phase Colors EU";
            this.phaseColorsEUToolStripMenuItem.Click += new System.EventHandler(this.PhaseColorsEUToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextToolStripMenuItem,
            this.configureLogsToolStripMenuItem,
            this.getLogsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // contextToolStripMenuItem
            // 
            this.contextToolStripMenuItem.Name = "contextToolStripMenuItem";
            this.contextToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.contextToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.contextToolStripMenuItem.Text = "Contents";
            this.contextToolStripMenuItem.Click += new System.EventHandler(this.ContentsToolStripMenuItem_Click);
            this.configureLogsToolStripMenuItem.Name = "configureLogsToolStripMenuItem";
            this.configureLogsToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.configureLogsToolStripMenuItem.Text = "Configure Logs...";
            this.configureLogsToolStripMenuItem.Click += new System.EventHandler(this.ConfigureLogsToolStripMenuItem_Click);
            // 
            // getLogsToolStripMenuItem
            this.getLogsToolStripMenuItem.Name = "getLogsToolStripMenuItem";
            this.getLogsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.getLogsToolStripMenuItem.Text = "Get Logs...";
            this.getLogsToolStripMenuItem.Click += new System.EventHandler(this.GetLogsToolStripMenuItem_Click);
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelConnected,
            this.toolStripStatusLabelSettingsChanged,
            this.toolStripStatusLabelCommissioned,
            this.toolStripStatusLabelFile});
            this.statusStrip1.Location = new System.Drawing.Point(0, 659);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1200, 30);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelConnected
            // 
            this.toolStripStatusLabelConnected.AutoSize = false;
            this.toolStripStatusLabelConnected.AutoToolTip = true;
            this.toolStripStatusLabelConnected.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelConnected.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.toolStripStatusLabelConnected.Name = "toolStripStatusLabelConnected";
            this.toolStripStatusLabelConnected.Size = new System.Drawing.Size(220, 25);
            this.toolStripStatusLabelConnected.Text = "Not connected";
            this.toolStripStatusLabelConnected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelConnected.ToolTipText = "Indicates connection status after the last read / write operation";
            // 
            // toolStripStatusLabelSettingsChanged
            // 
            this.toolStripStatusLabelSettingsChanged.AutoSize = false;
            this.toolStripStatusLabelSettingsChanged.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelSettingsChanged.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.toolStripStatusLabelSettingsChanged.Name = "toolStripStatusLabelSettingsChanged";
            this.toolStripStatusLabelSettingsChanged.Size = new System.Drawing.Size(225, 25);
            this.toolStripStatusLabelSettingsChanged.Text = "Settings Not Changed";
            this.toolStripStatusLabelSettingsChanged.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelSettingsChanged.ToolTipText = "Indicates if settings are change and not saved by this application";
            // 
            // toolStripStatusLabelCommissioned
            // 
            this.toolStripStatusLabelCommissioned.AutoSize = false;
            this.toolStripStatusLabelCommissioned.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelCommissioned.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.toolStripStatusLabelCommissioned.Name = "toolStripStatusLabelCommissioned";
            this.toolStripStatusLabelCommissioned.Size = new System.Drawing.Size(225, 25);
            this.toolStripStatusLabelCommissioned.Text = "Un-commissioned";
            this.toolStripStatusLabelCommissioned.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelFile
            // 
            this.toolStripStatusLabelFile.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelFile.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.toolStripStatusLabelFile.Name = "toolStripStatusLabelFile";
            this.toolStripStatusLabelFile.Size = new System.Drawing.Size(515, 25);
            this.toolStripStatusLabelFile.Spring = true;
            this.toolStripStatusLabelFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelFile.ToolTipText = "Settings File";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripButtonSaveAs,
            this.toolStripSeparator3,
            this.getSettingsToolStripButton,
            this.applySettingsToolStripButton,
            this.toolStripSeparator5,
            this.helpToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(1200, 25);
            this.toolStrip1.TabIndex = 12;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOpen.Image")));
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonOpen.Click += new System.EventHandler(this.ToolStripButtonOpen_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSave.Image")));
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSave.Click += new System.EventHandler(this.ToolStripButtonSave_Click);
            // 
            // toolStripButtonSaveAs
            // 
            this.toolStripButtonSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSaveAs.Image")));
            this.toolStripButtonSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveAs.Name = "toolStripButtonSaveAs";
            this.toolStripButtonSaveAs.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSaveAs.Click += new System.EventHandler(this.ToolStripButtonSaveAs_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // getSettingsToolStripButton
            // 
            this.getSettingsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.getSettingsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("getSettingsToolStripButton.Image")));
            this.getSettingsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.getSettingsToolStripButton.Name = "getSettingsToolStripButton";
            this.getSettingsToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.getSettingsToolStripButton.Text = "&Get";
            this.getSettingsToolStripButton.ToolTipText = "Get";
            this.getSettingsToolStripButton.Click += new System.EventHandler(this.BtnGetCurrentSettings_Click);
            // 
            // applySettingsToolStripButton
            // 
            this.applySettingsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.applySettingsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("applySettingsToolStripButton.Image")));
            this.applySettingsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.applySettingsToolStripButton.Name = "applySettingsToolStripButton";
            this.applySettingsToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.applySettingsToolStripButton.Text = "&Apply Settings";
            this.applySettingsToolStripButton.ToolTipText = "Apply Settings";
            this.applySettingsToolStripButton.Click += new System.EventHandler(this.BtnSendSettings_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.helpToolStripButton.Text = "He&lp";
            this.helpToolStripButton.Click += new System.EventHandler(this.ContentsToolStripMenuItem_Click);
            // 
            // labelPreventAutosizeFromGoingTooFar
            // 
            this.labelPreventAutosizeFromGoingTooFar.AutoSize = true;
            this.labelPreventAutosizeFromGoingTooFar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPreventAutosizeFromGoingTooFar.Location = new System.Drawing.Point(496, 651);
            this.labelPreventAutosizeFromGoingTooFar.Name = "labelPreventAutosizeFromGoingTooFar";
            this.labelPreventAutosizeFromGoingTooFar.Size = new System.Drawing.Size(0, 13);
            this.labelPreventAutosizeFromGoingTooFar.TabIndex = 13;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xml";
            this.openFileDialog1.Filter = "XML files (*.xml)|*.xml|COMTRADE files (*.cff)|*.cff|All files (*.*)|*.*";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.Filter = "XML files (*.xml)|*.xml|COMTRADE files (*.cff)|*.cff|All files (*.*)|*.*";
            // 
            // tabControl
            // 
            this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Right;
            this.tabControl.Controls.Add(this.tabEmpty);
            this.tabControl.Controls.Add(this.tabELVOVIO);
            this.tabControl.Controls.Add(this.tabReadings);
            this.tabControl.Controls.Add(this.tabWaveforms);
            this.tabControl.Controls.Add(this.tabTrends);
            this.tabControl.Controls.Add(this.tabTripHistory);
            this.tabControl.Controls.Add(this.tabSettings);
            this.tabControl.Controls.Add(this.tabTCC);
            this.tabControl.Controls.Add(this.tabTests);
            this.tabControl.Controls.Add(this.tabTestsTU);
            this.tabControl.Location = new System.Drawing.Point(6, 52);
            this.tabControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1194, 605);
            this.tabControl.TabIndex = 15;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabControl_Selecting);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // tabEmpty
            // 
            this.tabEmpty.Location = new System.Drawing.Point(4, 4);
            this.tabEmpty.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabEmpty.Name = "tabEmpty";
            this.tabEmpty.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabEmpty.Size = new System.Drawing.Size(1167, 597);
            this.tabEmpty.TabIndex = 0;
            this.tabEmpty.Text = "";
            // 
            // tabELVOVIO
            // 
            this.tabELVOVIO.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.tabELVOVIO.Controls.Add(this.elvovioCtrl);
            this.tabELVOVIO.Location = new System.Drawing.Point(4, 4);
            this.tabELVOVIO.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabELVOVIO.Name = "tabELVOVIO";
            this.tabELVOVIO.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabELVOVIO.Size = new System.Drawing.Size(1167, 597);
            this.tabELVOVIO.TabIndex = 0;
            this.tabELVOVIO.Text = "AC-PRO";
            // 
            // elvovioCtrl
            // 
            this.elvovioCtrl.Location = new System.Drawing.Point(0, 0);
            this.elvovioCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.elvovioCtrl.Name = "elvovioCtrl";
            this.elvovioCtrl.Size = new System.Drawing.Size(1167, 597);
            this.elvovioCtrl.TabIndex = 0;
            this.elvovioCtrl.Command += new System.EventHandler(this.ElvovioCtrl_Command);
            // 
            // tabReadings
            // 
            this.tabReadings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.tabReadings.Controls.Add(this.readingsCtrl);
            this.tabReadings.Location = new System.Drawing.Point(4, 4);
            this.tabReadings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabReadings.Name = "tabReadings";
            this.tabReadings.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabReadings.Size = new System.Drawing.Size(1167, 597);
            this.tabReadings.TabIndex = 0;
            this.tabReadings.Text = "Readings";
            // 
            // readingsCtrl
            // 
            this.readingsCtrl.Location = new System.Drawing.Point(0, 0);
            this.readingsCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.readingsCtrl.Name = "readingsCtrl";
            this.readingsCtrl.Size = new System.Drawing.Size(1167, 597);
            this.readingsCtrl.TabIndex = 0;
            this.readingsCtrl.Command += new System.EventHandler(this.ReadingsCtrl_Command);
            // 
            // tabWaveforms
            // 
            this.tabWaveforms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.tabWaveforms.Controls.Add(this.waveformsCtrl);
            this.tabWaveforms.Location = new System.Drawing.Point(4, 4);
            this.tabWaveforms.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabWaveforms.Name = "tabWaveforms";
            this.tabWaveforms.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabWaveforms.Size = new System.Drawing.Size(1167, 597);
            this.tabWaveforms.TabIndex = 0;
            this.tabWaveforms.Text = "Waveforms";
            // 
            // waveformsCtrl
            // 
            this.waveformsCtrl.Location = new System.Drawing.Point(0, 0);
            this.waveformsCtrl.Name = "waveformsCtrl";
            this.waveformsCtrl.Size = new System.Drawing.Size(1167, 597);
            this.waveformsCtrl.TabIndex = 0;
            this.waveformsCtrl.WaveformsSource = DATA_SOURCE.DATA_DEFAULT;
            this.waveformsCtrl.Command += new System.EventHandler(this.WaveformsCtrl_Command);
            // 
            // tabTripHistory
            // 
            this.tabTripHistory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.tabTripHistory.Controls.Add(this.tripHistoryCtrl);
            this.tabTripHistory.Location = new System.Drawing.Point(4, 4);
            this.tabTripHistory.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTripHistory.Name = "tabTripHistory";
            this.tabTripHistory.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTripHistory.Size = new System.Drawing.Size(1167, 597);
            this.tabTripHistory.TabIndex = 0;
            this.tabTripHistory.Text = PRINT_TRIP_HIST;
            // tripHistoryCtrl
            // 
            this.tripHistoryCtrl.Location = new System.Drawing.Point(0, 0);
            this.tripHistoryCtrl.Name = "tripHistoryCtrl";
            this.tripHistoryCtrl.Size = new System.Drawing.Size(1167, 597);
            this.tripHistoryCtrl.TabIndex = 0;
            this.tripHistoryCtrl.TripHistorySource = DATA_SOURCE.DATA_DEFAULT;
            this.tripHistoryCtrl.Command += new System.EventHandler(this.TripHistoryCtrl_Command);
            // 
            // tabSettings
            // 
            this.tabSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.tabSettings.Controls.Add(this.settingsCtrl);
            this.tabSettings.Location = new System.Drawing.Point(4, 4);
            this.tabSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabSettings.Size = new System.Drawing.Size(1167, 597);
            this.tabSettings.TabIndex = 0;
            this.tabSettings.Text = "Settings";
            // 
            // settingsCtrl
            // 
            this.settingsCtrl.Location = new System.Drawing.Point(0, 0);
            this.settingsCtrl.Name = "settingsCtrl";
            this.settingsCtrl.SettingsSource = DATA_SOURCE.DATA_DEFAULT;
            this.settingsCtrl.Size = new System.Drawing.Size(1167, 597);
            this.settingsCtrl.TabIndex = 0;
            this.settingsCtrl.Command += new System.EventHandler(this.SettingsCtrl_Command);
            // 
            // tabTCC
            // 
            this.tabTCC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.tabTCC.Controls.Add(this.tccCtrl);
            this.tabTCC.Location = new System.Drawing.Point(4, 4);
            this.tabTCC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTCC.Name = "tabTCC";
            this.tabTCC.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTCC.Size = new System.Drawing.Size(1167, 597);
            this.tabTCC.TabIndex = 0;
            this.tabTCC.Text = "TCC / Tests";
            // 
            // tccCtrl
            // 
            this.tccCtrl.Location = new System.Drawing.Point(0, -3);
            this.tccCtrl.Name = "tccCtrl";
            this.tccCtrl.Size = new System.Drawing.Size(1167, 597);
            this.tccCtrl.TabIndex = 0;
            this.tccCtrl.Command += new System.EventHandler(this.TccCtrl_Command);
            // 
            // tabTests
            // 
            this.tabTests.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.tabTests.Controls.Add(this.testsCtrl);
            this.tabTests.Location = new System.Drawing.Point(4, 4);
            this.tabTests.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTests.Name = "tabTests";
            this.tabTests.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTests.Size = new System.Drawing.Size(1167, 597);
            this.tabTests.TabIndex = 0;
            this.tabTests.Text = "Breaker Tests";
            // 
            // testsCtrl
            // 
            this.testsCtrl.Location = new System.Drawing.Point(0, 0);
            this.testsCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.testsCtrl.Name = "testsCtrl";
            this.testsCtrl.Size = new System.Drawing.Size(1167, 597);
            this.testsCtrl.TabIndex = 0;
            this.testsCtrl.Command += new System.EventHandler(this.TestsCtrl_Command);
            // 
            // tabTestsTU
            // 
            this.tabTestsTU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.tabTestsTU.Controls.Add(this.testsTripUnitCtrl);
            this.tabTestsTU.Location = new System.Drawing.Point(4, 4);
            this.tabTestsTU.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTestsTU.Name = "tabTestsTU";
            this.tabTestsTU.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTestsTU.Size = new System.Drawing.Size(1167, 597);
            this.tabTestsTU.TabIndex = 0;
            this.tabTestsTU.Text = "Trip Unit Tests";
            // 
            // testsTripUnitCtrl
            // 
            this.testsTripUnitCtrl.Location = new System.Drawing.Point(0, 0);
            this.testsTripUnitCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.testsTripUnitCtrl.Name = "testsTripUnitCtrl";
            this.testsTripUnitCtrl.Size = new System.Drawing.Size(1167, 597);
            this.testsTripUnitCtrl.TabIndex = 0;
            // 
            // tabTrends
            // 
            this.tabTrends.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.tabTrends.Controls.Add(this.trendsCtrl);
            this.tabTrends.Location = new System.Drawing.Point(4, 4);
            this.tabTrends.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTrends.Name = "tabTrends";
            this.tabTrends.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTrends.Size = new System.Drawing.Size(1167, 597);
            this.tabTrends.TabIndex = 0;
            this.tabTrends.Text = "Trends";
            // 
            // trendsCtrl
            // 
            this.trendsCtrl.Location = new System.Drawing.Point(0, 0);
            this.trendsCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.trendsCtrl.Name = "trendsCtrl";
            this.trendsCtrl.Size = new System.Drawing.Size(1167, 597);
            this.trendsCtrl.TabIndex = 0;
            this.trendsCtrl.Command += new System.EventHandler(this.TrendsCtrl_Command);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1200, 689);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.labelPreventAutosizeFromGoingTooFar);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = "InfoPro-AC";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainClosing);
            this.Load += new System.EventHandler(this.FormMainLoad);
            this.Shown += new System.EventHandler(this.FormMainShown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabEmpty.ResumeLayout(false);
            this.tabReadings.ResumeLayout(false);
            this.tabWaveforms.ResumeLayout(false);
            this.tabTripHistory.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.tabTCC.ResumeLayout(false);
            this.tabTests.ResumeLayout(false);
            this.tabTestsTU.ResumeLayout(false);
            this.tabTrends.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
