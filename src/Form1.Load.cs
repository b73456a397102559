/*
 * Reads and shows the Unified Write Filter state and resets the batch files this form keeps in
 * C:\Setup. On load it runs uwfmgr through a hidden cmd.exe to fill the file and registry
 * exclusion boxes, leaves uwffile.bat and uwfoverlay.bat empty, and deletes uwffilenew.bat and the
 * two export batch files if present. It then reads filter and overlay settings from the UWF WMI
 * classes, shows free RAM and free C: space in megabytes, and hides and minimizes the form. The
 * refresh button repeats only the exclusion queries, the overlay type combo switches between the
 * RAM and disk figures, and quick exit resets uwffile.bat to a single echo-off line before hiding
 * the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Text;
using System.Windows.Forms;

namespace _telveNiaNewUWF
{
    public partial class Form1 : Form
    {
        private void ExclusionsNotAllowed_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing a URL as the file name relies on shell execution to open it in the default
            // browser; no process handle is kept.
            Process.Start("https://msdn.microsoft.com/en-us/windows/hardware/commercialize/customize/enterprise/unified-write-filter");
        }

        private void UWFDocumentationLink_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Shell Out UWF Documentation Link
            Process.Start("https://www.uwf-vendor.example/unified-write-filter/ ");

        }

        private void BatchOverlayTypeCombo_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Index 1 is the disk overlay choice, so only the free disk figure is shown, while
            // index 0 below shows only free RAM. Any other index, such as the -1 set near the end
            // of Form1_Load, leaves visibility unchanged.
            if (BatchOverlayTypeCombo.SelectedIndex == 1)
            {
                availRAMLbl.Visible = false;
                AvailRam.Visible = false;
                availDiskLbl.Visible = true;
                AvailDisk.Visible = true;
            }

            if (BatchOverlayTypeCombo.SelectedIndex == 0)
            {
                availRAMLbl.Visible = true;
                AvailRam.Visible = true;
                availDiskLbl.Visible = false;
                AvailDisk.Visible = false;
            }


        }

        private void refreshBtn_Click(object sender, EventArgs e)
        {
            // cmd.exe /C runs uwfmgr and exits, so ReadToEnd returns once the listing is complete.
            // Redirecting output requires UseShellExecute to be false, and the text is decoded as
            // UTF-16 through Encoding.Unicode.
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.FileName = "cmd.exe";
            psi.Arguments = "/C C:\\windows\\system32\\uwfmgr file get-exclusions";
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.CreateNoWindow = true;
            psi.StandardOutputEncoding = System.Text.Encoding.Unicode;
            Process proc = System.Diagnostics.Process.Start(psi);
            string fileExclusions = proc.StandardOutput.ReadToEnd();
            proc.Dispose();
            // The text goes into the box unparsed, exactly as uwfmgr printed it.
            filetextbox.Text = fileExclusions;

            // The same ProcessStartInfo is reused; only Arguments differs, and the other
            // assignments restate values already set.
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.FileName = "cmd.exe";
            psi.Arguments = "/C C:\\windows\\system32\\uwfmgr registry get-exclusions";
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.CreateNoWindow = true;
            psi.StandardOutputEncoding = System.Text.Encoding.Unicode;
            proc = System.Diagnostics.Process.Start(psi);
            string registryExclusions = proc.StandardOutput.ReadToEnd();
            proc.Dispose();
            regtextbox.Text = registryExclusions;

        }
        //Help Documentation

        private void userGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            // A .chm is not an executable, so this start depends on the shell opening it with its
            // associated viewer.
            Process helpdoc = new Process();
            helpdoc.StartInfo.FileName = @"c:\setup\telveNia UWF User Guide.chm";
            helpdoc.Start();
        }

        private void helpAboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Version here is the form type from this namespace, which takes precedence over
            // System.Version; ShowDialog blocks until the dialog closes.
            Version about = new Version();
            about.ShowDialog();
        }

        //Quick Exit

        private void quickExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            UWFExclusionsList.Items.Clear();
            // File.Create truncates an existing uwffile.bat to zero bytes, so afterwards the file
            // holds only the echo-off line written next.
            FileStream stream = File.Create(@"C:\Setup\uwffile.bat");
            stream.Close();

            //Write Batch File

            //Shut Off Echo!
            // AppendAllText opens and closes its own handle, so the stream closed above is not
            // needed here.
            File.AppendAllText(@"C:\Setup\uwffile.bat", "@Echo Off" + Environment.NewLine);
            stream.Close();

            //Delete uwffilenew.bat

            System.IO.File.Delete(@"C:\Setup\uwffilenew.bat");

            // The form is minimized and hidden, not closed.
            WindowState = FormWindowState.Minimized;

            this.Hide();

        }

        //Performs UWF Query on Load

        private void Form1_Load(object sender, EventArgs e)
        {

            //------File & Registry Exclusions Area--------//

            ProcessStartInfo psi = new ProcessStartInfo();
            // These are the same two uwfmgr queries as in refreshBtn_Click, so the exclusion boxes
            // are filled before any batch file is touched.
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.FileName = "cmd.exe";
            psi.Arguments = "/C C:\\windows\\system32\\uwfmgr file get-exclusions";
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.CreateNoWindow = true;
            psi.StandardOutputEncoding = System.Text.Encoding.Unicode;
            Process proc = System.Diagnostics.Process.Start(psi);
            string fileExclusions = proc.StandardOutput.ReadToEnd();
            proc.Dispose();
            filetextbox.Text = fileExclusions;

            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.FileName = "cmd.exe";
            psi.Arguments = "/C C:\\windows\\system32\\uwfmgr registry get-exclusions";
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.CreateNoWindow = true;
            psi.StandardOutputEncoding = System.Text.Encoding.Unicode;
            proc = System.Diagnostics.Process.Start(psi);
            string registryExclusions = proc.StandardOutput.ReadToEnd();
            proc.Dispose();
            regtextbox.Text = registryExclusions;

            //Create a uwffile.bat file if it doesn't exist!
            
            if (!File.Exists(@"C:\Setup\uwffile.bat"))
            {
                FileStream stream = File.Create(@"C:\Setup\uwffile.bat");
                stream.Close();

            }

            // After the block above the file always exists, so this branch always runs and leaves
            // uwffile.bat empty, discarding any earlier contents.
            if (File.Exists(@"C:\Setup\uwffile.bat"))
            {
                File.Delete(@"C:\Setup\uwffile.bat");

                FileStream stream = File.Create(@"C:\Setup\uwffile.bat");
                stream.Close();

            }

            
            // Each delete is guarded by Exists, so a file that is already absent is simply
            // skipped.
            if (File.Exists(@"C:\Setup\uwffilenew.bat"))
            {

                File.Delete(@"C:\Setup\uwffilenew.bat");

            }

            if (File.Exists(@"C:\Setup\10zigexport.bat"))
            {

                File.Delete(@"C:\Setup\10zigexport.bat");

            }

            // UWFStat runs here and again at the end of the method, after the WMI reads.
            UWFStat();
            
            // Try-Catch used because the class are not available even though the Unified
            // Write Filter is installed.
            try
            {
                // All three ManagementClass objects are built from this scope's path, so they all
                // read from the embedded namespace.
                ManagementScope scope = new ManagementScope(@"root\standardcimv2\embedded");

                //Query the primary filter class
                ManagementClass uwfFilter = new ManagementClass(scope.Path.Path, "UWF_Filter", null);

                //Query the Overlay Configuration Class
                ManagementClass uwfOverlayConfig = new ManagementClass(scope.Path.Path, "UWF_OverlayConfig", null);

                //Query the Overlay Class
                ManagementClass uwfOverlay = new ManagementClass(scope.Path.Path, "UWF_Overlay", null);

                
                //Is the UWF Enabled?
                foreach (ManagementObject mo in uwfFilter.GetInstances())
                {
                    // The boolean property's ToString gives "True" or "False", hence the string
                    // comparison. If several instances are returned, the last one decides the
                    // text.
                    string currentEnabled = mo.GetPropertyValue("CurrentEnabled").ToString();
                    if (currentEnabled == "True")
                    {
                        currentUWFTextBox1.Text = "Enabled";
                    }
                    else
                    {
                        currentUWFTextBox1.Text = "Disabled";
                    }
                }

       

                //Current Overlay Type

                foreach (ManagementObject mo in uwfOverlayConfig.GetInstances())
                {
                    string overlayType = mo.GetPropertyValue("Type").ToString();
                    // Type 0 maps to RAM and any other value to Disk. MaximumSize is shown as
                    // returned, and with several instances the last one's values remain.
                    if (overlayType == "0")
                    {
                        type.Text = "RAM";
                    }
                    else
                    {
                        type.Text = "Disk";
                    }
                    currentmax.Text = mo.GetPropertyValue("MaximumSize").ToString();
                }

                //Current Overlay Warning/Criticals
                foreach (ManagementObject mo in uwfOverlay.GetInstances())
                {
                    // The thresholds are shown unformatted, and again the last instance returned
                    // wins.
                    currentwarning.Text = mo.GetPropertyValue("WarningOverlayThreshold").ToString();
                    currentcritical.Text = mo.GetPropertyValue("CriticalOverlayThreshold").ToString();
                }



            }
            // If the above WMI calls didn't work show the values as unknown.
            catch
            {
                // Shown when any WMI call above throws, including a missing class or namespace.
                // UWFStat, called again below, tells the user why.
                currentstatus.Text = "Unknown";
                type.Text = "Unknown";
                currentmax.Text = "Unknown";
                currentwarning.Text = "Unknown";
                currentcritical.Text = "Unknown";

            }

            // If the file was missing it gets an echo-off line here. The next block then always
            // runs because the file now exists, so uwfoverlay.bat is recreated with just that one
            // line.
            if (!File.Exists(@"C:\Setup\uwfoverlay.bat"))
            {
                FileStream stream = File.Create(@"C:\Setup\uwfoverlay.bat");
                stream.Close();

                //Write Batch File

                //Shut Off Echo!
                File.AppendAllText(@"C:\Setup\uwfoverlay.bat", "@Echo Off" + Environment.NewLine);

            }

            if (File.Exists(@"C:\Setup\uwfoverlay.bat"))
            {
                File.Delete(@"C:\Setup\uwfoverlay.bat");

                FileStream stream = File.Create(@"C:\Setup\uwfoverlay.bat");
                stream.Close();

                //Write Batch File

                //Shut Off Echo!
                File.AppendAllText(@"C:\Setup\uwfoverlay.bat", "@Echo Off" + Environment.NewLine);


            }

            if (File.Exists(@"C:\Setup\10zigexportoverlay.bat"))
            {

                File.Delete(@"C:\Setup\10zigexportoverlay.bat");

            }

            //Free Physical Memory in MBs
            string freeMem;
            long freeMemLng;

            // Win32_OperatingSystem reports FreePhysicalMemory in kilobytes. Integer division by
            // 1024 gives whole megabytes, so 8,388,608 KB becomes 8192.
            ObjectQuery wmiObjquery = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(wmiObjquery);
            ManagementObjectCollection results = searcher.Get();
            foreach (ManagementObject item in results)
            {
                freeMem = item["FreePhysicalMemory"].ToString();
                // The string is parsed as a 32-bit int before being widened to long.
                freeMemLng = Convert.ToInt32(freeMem);
                freeMemLng = (freeMemLng / 1024);
                AvailRam.Text = freeMemLng.ToString();
            }

            //Free Disk Space in MBs

           DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                // Only the drive named exactly C:\ is used. AvailableFreeSpace is the byte count
                // available to the current user, and two integer divisions by 1024 give megabytes,
                // so 53,687,091,200 bytes becomes 51,200.
                if (drive.Name == @"C:\")
                {
                    long freeSpace = drive.AvailableFreeSpace / 1024 / 1024;
                    AvailDisk.Text = freeSpace.ToString();
                }
            }

            // If this changes the selection, the combo handler sees -1, which matches neither
            // branch, so the RAM and disk fields keep their current visibility.
            BatchOverlayTypeCombo.SelectedIndex = -1;

            // The file exists by now, so this first check is skipped. The next one recreates
            // uwfoverlay.bat empty, dropping the echo-off line written earlier.
            if (!File.Exists(@"C:\Setup\uwfoverlay.bat"))
            {
                FileStream stream = File.Create(@"C:\Setup\uwfoverlay.bat");
                stream.Close();

            }

            if (File.Exists(@"C:\Setup\uwfoverlay.bat"))
            {
                File.Delete(@"C:\Setup\uwfoverlay.bat");

                FileStream stream = File.Create(@"C:\Setup\uwfoverlay.bat");
                stream.Close();

            }

            if (File.Exists(@"C:\Setup\10zigexportoverlay.bat"))
            {

                File.Delete(@"C:\Setup\10zigexportoverlay.bat");

            }

            //Create a uwffile.bat file if it doesn't exist!

            if (!File.Exists(@"C:\Setup\uwffile.bat"))
            {
                FileStream stream = File.Create(@"C:\Setup\uwffile.bat");
                stream.Close();

                //Write Batch File

                //Shut Off Echo!
                File.AppendAllText(@"C:\Setup\uwffile.bat", "@Echo Off" + Environment.NewLine);
            }

            // uwffile.bat already exists from earlier in this method, so the block above is
            // skipped and this one truncates the file to empty again.
            if (File.Exists(@"C:\Setup\uwffile.bat"))
            {
                File.Delete(@"C:\Setup\uwffile.bat");

                FileStream stream = File.Create(@"C:\Setup\uwffile.bat");
                stream.Close();

            }

            
            if (File.Exists(@"C:\Setup\10zigexport.bat"))
            {

                File.Delete(@"C:\Setup\10zigexport.bat");

            }

            //If Enabled, show the refresh button



                if (currentstatus.Text == "Enabled")
                {
                    // Only the exact texts Enabled and Disabled change the button. Any other
                    // value, such as Unknown from the catch above, leaves its visibility as it
                    // was.
                    UWFRefreshBtn.Visible = true;
                }


                if (currentstatus.Text == "Disabled")
                {
                    UWFRefreshBtn.Visible = false;
                }

            UWFStat();
            this.Hide();


            WindowState = FormWindowState.Minimized;
         }

        protected override void Dispose(bool disposing)
        {
            // The null check covers a form for which no component container was created. Managed
            // components are released only when disposing is true, and base.Dispose always runs
            // afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
