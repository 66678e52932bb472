/*
 * Installer hook that requires an administrator before installing and afterwards checks that FTDI
 * drivers are present. OnAfterInstall lists third-party driver packages with pnputil -e and looks
 * for FTDI packages in both the USB controller class and the Ports class. If either is missing, it
 * asks the user and starts the FTDI setup program from the installer's folder without waiting for
 * it to finish.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace ELVOVIO
{
    [System.ComponentModel.RunInstaller(true)]
    public class InfoProInstaller : Installer
    {
        public InfoProInstaller()
        {
        }
        
        /// <summary>
        /// IsInRole checks the current token, so under UAC a non-elevated run fails even for an
        /// administrator account, and the install stops with that message before base.Install.
        /// </summary>
        public override void Install(IDictionary savedState)
        {
            bool isElevated;
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                isElevated = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }

            if (!isElevated)
            {
                throw new Exception("You must have administrative permissions to install InfoPro!");
            }

            base.Install(savedState);   // install InfoPro!
        }        

        protected override void OnAfterInstall(IDictionary savedState)
        {
            Process process = new Process()
            {
                StartInfo = { UseShellExecute = false, RedirectStandardOutput = true }
            };

            //find pnputil.exe executable
            process.StartInfo.FileName = File.Exists(Environment.ExpandEnvironmentVariables("%SystemRoot%\\System32\\pnputil.exe")) ?
                                          Environment.ExpandEnvironmentVariables("%SystemRoot%\\System32\\pnputil.exe") :
                                          Environment.ExpandEnvironmentVariables("%SystemRoot%\\Sysnative\\pnputil.exe");
            // The Sysnative fallback above reaches the real System32 when this process runs as
            // 32-bit on 64-bit Windows, where System32 is redirected.
            process.StartInfo.Arguments = "-e";
            process.StartInfo.CreateNoWindow = true;
            process.Start();
            // ReadToEnd runs before WaitForExit so that a full output pipe can't stall pnputil.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();

            string textUSB = "Driver package provider :   FTDI" + "\r\n" + "                               Class :                     Universal Serial Bus controllers";
            string textCOM = "Driver package provider :   FTDI" + "\r\n" + "                               Class :                     Ports (COM & LPT)";
            // All whitespace is stripped from both sides, so column alignment and line breaks in
            // pnputil's output don't affect the match; both packages must be found to skip the
            // prompt.
            if (!(Regex.Replace(output, @"\s+", "").Contains(Regex.Replace(textUSB, @"\s+", "")) && Regex.Replace(output, @"\s+", "").Contains(Regex.Replace(textCOM, @"\s+", ""))))
            {
                if (MessageBox.Show("InfoPro-AC needs FTDI FT232R device drivers to communicate with Trip Unit.\r\nDo you want to install the drivers now?", "InfoPro-AC", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // run FTDI installer
                    Process.Start(Path.Combine(Path.GetDirectoryName(Context.Parameters["InstallerPath"]), "CDM212364_Setup.exe"));
                }
            }

            base.OnAfterInstall(savedState);
        }
    }
}
