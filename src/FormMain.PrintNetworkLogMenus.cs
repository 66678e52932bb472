/*
 * Handles the main form's print, network and logging menu commands, and the form's disposal. The
 * print menu items call Print with a title and a flag. During a print job, BeginPrint resets the
 * page counter, and each PrintPage call picks a page renderer from the selected tab; on the main
 * tab the document name decides instead. The network items open dialogs, pass the results to the
 * presenter, and send any exception to IntfPortError. The log item reads the stored log level and
 * applies the one chosen.
 */
using System;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;


namespace ELVOVIO
{
    public partial class FormMain : Form
    {
        #region PrintEvents

        /// <summary>
        /// Print's second argument is true for every print item except the TCC one; what it
        /// controls is decided inside Print.
        /// </summary>
        private void PrintWaveformsToolStripMenuItem_Click(object sender, EventArgs e)
        { Print("Trip Unit Waveforms", true); }

        private void PrintTrendsToolStripMenuItem_Click(object sender, EventArgs e)
        { Print("Trends", true); }

        private void PrintTCCToolStripMenuItem_Click(object sender, EventArgs e)
        { Print("TCC / Test", false); }

        private void PrintTestsToolStripMenuItem_Click(object sender, EventArgs e)
        { Print("Breaker Tests", true); }

        private void PrintTripUnitTestsToolStripMenuItem_Click(object sender, EventArgs e)
        { Print("Trip Unit Tests", true); }

        /// <summary>
        /// Sets _printPage back to 1 at the start of each print job, so page numbering restarts for
        /// every job, including a reprint of the same document.
        /// </summary>
        void PrintDocument1_BeginPrint(object sender, PrintEventArgs e)
        { _printPage = 1; }

        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Logs the target printer on every page, because PrintPage runs once per page.
            _logWriter.log(String.Format("Print Page To: {0}", e.PageSettings.PrinterSettings.PrinterName));

            // The checks run in order and the first match wins. On the main tab, only documents
            // named PRINT_SETTINGS or PRINT_TRIP_HIST draw anything. A tab with no branch leaves
            // the page blank.
            if (tabControl.SelectedTab == tabSettings ||
                (tabControl.SelectedTab == tabELVOVIO && ((PrintDocument)sender).DocumentName == PRINT_SETTINGS))
                PrintSettingsPage(e);
            else if (tabControl.SelectedTab == tabWaveforms)
                PrintWaveformsPage(e);
            else if (tabControl.SelectedTab == tabTrends)
                PrintTrendsPage(e);
            else if (tabControl.SelectedTab == tabTripHistory ||
                (tabControl.SelectedTab == tabELVOVIO && ((PrintDocument)sender).DocumentName == PRINT_TRIP_HIST))
                PrintTripHistoryPage(e);
            else if (tabControl.SelectedTab == tabTCC)
                PrintTCCPage(e);
            else if (tabControl.SelectedTab == tabTests)
                PrintBreakerTestsPage(e);
            else if (tabControl.SelectedTab == tabTestsTU)
                PrintTripUnitTestsPage(e);
        }

        #endregion

        #region Networking

        private void NetworkConnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts with the presenter's current server address, and the using
                // block disposes it after it closes.
                using (FormIPBox form = new FormIPBox("Enter AC-PRO IP Address", _presenter.Server))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        _logWriter.log(String.Format("AC-PRO IP {0}", form.GetIP()));
                        // Server is assigned before GetConnected, so the network connection
                        // attempt uses the address just entered.
                        _presenter.Server = form.GetIP();
                        _presenter.GetConnected(CommIntf.CONNECTION.NET);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in the dialog, the server setter or the connect call all end up here,
                // with null as the second argument.
                IntfPortError(ex, null);
            }
        }

        private void NetworkSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                NetworkConfig networkConfig = settingsCtrl.NetworkConfig;
                // The first argument flags DHCP: an IPAddress of 0 passes 1, and any other address
                // passes 0. Domain and HostName byte arrays are read as ASCII with trailing NUL
                // padding removed, and a null array becomes an empty string.
                using (FormNetworkSetup form = new FormNetworkSetup(networkConfig.IPAddress == 0 ? (byte)1 : (byte)0,
                                                             networkConfig.IPAddress,
                                                             networkConfig.Mask,
                                                             networkConfig.Gateway,
                                                             networkConfig.Domain != null ? Encoding.ASCII.GetString(networkConfig.Domain).TrimEnd('\0') : "",
                                                             networkConfig.HostName != null ? Encoding.ASCII.GetString(networkConfig.HostName).TrimEnd('\0') : ""))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // A new NetworkConfig is built instead of editing
                        // settingsCtrl.NetworkConfig, so any field not set below keeps its default
                        // value.
                        NetworkConfig networkSettings = new NetworkConfig();

                        // A GetDHCP result of 0 means static addressing, so IP, mask and gateway
                        // are copied. Otherwise IPAddress is set to 0, the same value the check at
                        // construction reads as DHCP, and mask and gateway stay at their defaults.
                        if (form.GetDHCP() == 0)
                        {
                            networkSettings.IPAddress = form.GetIP();
                            networkSettings.Mask = form.GetMask();
                            networkSettings.Gateway = form.GetGateway();
                        }
                        else
                            networkSettings.IPAddress = 0x0;

                        // Host name and domain are copied in both static and DHCP modes.
                        networkSettings.HostName = form.GetHostName();
                        networkSettings.Domain = form.GetDomain();

                        _presenter.ApplyNetworkSettings(networkSettings);
                    }
                }
            }
            catch (Exception ex)
            {
                IntfPortError(ex, null);
            }
        }

        private void WebSetupToolStripMenuItem_Click(object sender, EventArgs e)
        { }

        private void UserPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        { }

        private void RestartNetworkAdapterToolStripMenuItem_Click(object sender, EventArgs e)
        { }

        private void ConnectNetworkAdapterToolStripMenuItem_Click(object sender, EventArgs e)
        { }

        private void DisconnectNetworkAdapterToolStripMenuItem_Click(object sender, EventArgs e)
        { }

        private void ResetNetworkAdapterToolStripMenuItem_Click(object sender, EventArgs e)
        { }

        #endregion

        #region Logging

        private void ConfigureLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The stored LogLevel setting is unboxed as ushort, which throws if it holds another
            // type; this handler has no try/catch.
            using (FormDiagnostics form = new FormDiagnostics((ushort)Properties.Settings.Default["LogLevel"]))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    SetDiagnostics(form.LogLevel);
            }
        }

        private void ConfigureQTLogsToolStripMenuItem_Click(object sender, EventArgs e)
        { }

        private void GetQTLogsToolStripMenuItem_Click(object sender, EventArgs e)
        { }

        #endregion

        /// <summary>
        /// Disposes the designer components and then the presenter only when disposing is true, and
        /// always calls base afterwards so the form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            if (disposing)
                _presenter?.Dispose(disposing);

            base.Dispose(disposing);
        }
    }
}
