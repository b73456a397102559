using System;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;
using Microsoft.Win32;


namespace _telveNiaNewUWF
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Two prompts in sequence: the first only offers the guidance page, and only a Yes on the
        /// second confirmation touches UWF.
        /// </summary>
        private void EnableUWF_Click_1(object sender, EventArgs e)
        {
            //Enable UWF
            DialogResult res = MessageBox.Show("Warning!  For guidance on UWF resource usage and guidance, please visit http://www.telvenia.example/telvenia-uwfconfig.  Would you like to visit the web page now?", "UWF Guidance", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (res == DialogResult.Yes)
            {
                // Edge is started by its bare executable name, so finding it is left to the
                // system; this handler does not fall back to another browser.
                Process.Start("msedge.exe", "http://www.telvenia.example/telvenia-uwfconfig");
            }
            // Blocks the UI thread for 5000 ms so the browser can come up before the next modal
            // dialog; the form does not repaint or respond during the pause.
            System.Threading.Thread.Sleep(5000);
            DialogResult result = MessageBox.Show("Are you sure you want to enable the Unified Write Filter?  The thin client will restart itself once changed", "Enable Unified Write Filter", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // The class is looked up in the embedded CIM namespace, not in root\cimv2.
                ManagementScope scope = new ManagementScope(@"root\standardcimv2\embedded");
                // The class is bound to the scope's path string, and the connection is made when
                // GetInstances is enumerated, so WMI errors surface inside the foreach rather than
                // here.
                ManagementClass UWF_Filter = new ManagementClass(scope.Path.Path, "UWF_Filter", null);

                // enable UWF
                foreach (ManagementObject filterInstance in UWF_Filter.GetInstances())
                {
                    // Enable takes no input parameters, hence null; it is called on every instance
                    // the query returns, and if none come back nothing is enabled but the helper
                    // below is still started.
                    filterInstance.InvokeMethod("Enable", null);

                }

                // The helper is launched without waiting, so the handler returns as soon as the
                // process starts; the confirmation text tells the user the unit restarts after the
                // change.
                System.Diagnostics.Process.Start(@"C:\Setup\EnableUWFNoPrompt.exe");
                if (result == DialogResult.No)
                {
                    this.Show();
                }

            }

        }

        /// <summary>
        /// Same sequence as the enable path but without the guidance prompt: one confirmation, then
        /// Disable on each UWF_Filter instance, then the DisableUWFNoPrompt helper.
        /// </summary>
        private void DisableUWF_Click_1(object sender, EventArgs e)
        {
            //Disable uwf
            DialogResult result = MessageBox.Show("Are you sure you want to disable the Unified Write Filter?  The thin client will reboot when it is disabled.", "Disable Unified Write Filter", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {

                ManagementScope scope = new ManagementScope(@"root\standardcimv2\embedded");

                ManagementClass UWF_Filter = new ManagementClass(scope.Path.Path, "UWF_Filter", null);


                // Disable UWF feature
                foreach (ManagementObject filterInstance in UWF_Filter.GetInstances())
                {
                    // Nothing here catches exceptions, so a WMI failure leaves the handler before
                    // the helper program is started.
                    filterInstance.InvokeMethod("Disable", null);

                }

                System.Diagnostics.Process.Start(@"C:\Setup\DisableUWFNoPrompt.exe");
                if (result == DialogResult.No)
                {
                    this.Show();
                }

            }
        }

        /// <summary>
        /// Runs two commands in order through one Process object: uwfmgr servicing enable, then an
        /// immediate restart.
        /// </summary>
        private void EnableService_Click(object sender, EventArgs e)
        {
            //Servicing mode
            DialogResult result = MessageBox.Show("The thin client will shutdown and reboot several times in servicing mode to apply windows updates.  The unit will be out of service until all windows updates are applied.  Once the servicing of windows updates process is completed the unit will reboot itself and return to its normal state.  Are you sure you want to continue?", "Enable Windows Update Service", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                Process uwfServ = new Process();
                string cmdName = @"cmd.exe";
                // cmd /C runs the single command and then exits, so WaitForExit returns once
                // uwfmgr has finished.
                uwfServ.StartInfo.Arguments = @"/C uwfmgr servicing enable";
                uwfServ.StartInfo.FileName = cmdName;
                // UseShellExecute must be false for the output redirect and for CreateNoWindow to
                // take effect, which keeps the console hidden.
                uwfServ.StartInfo.UseShellExecute = false;
                uwfServ.StartInfo.RedirectStandardOutput = true;
                uwfServ.StartInfo.CreateNoWindow = true;
                uwfServ.Start();
                // Waiting here fixes the order of the steps: the restart is issued only after the
                // servicing command has returned.
                uwfServ.WaitForExit();
                // The same Process object is reused; StartInfo is rewritten, and the next Start
                // launches a new process running shutdown /r /t 0, a restart with zero delay.
                uwfServ.StartInfo.Arguments = @"/C shutdown /r /t 0";
                uwfServ.StartInfo.FileName = cmdName;
                uwfServ.StartInfo.UseShellExecute = false;
                uwfServ.StartInfo.RedirectStandardOutput = true;
                uwfServ.StartInfo.CreateNoWindow = true;
                uwfServ.Start();
                uwfServ.WaitForExit();
                if (result == DialogResult.No)
                {
                    this.Show();
                }

            }


        }

        /// <summary>
        /// Shows the Version form modally, so the main form stays blocked until it is closed.
        /// </summary>
        private void versionToolStripMenuItem_Click_2(object sender, EventArgs e)
        {
            //Show version
            Version v = new Version();
            v.ShowDialog();
        }

        private void exitToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            //Exit
            UWFExclusionsList.Items.Clear();
            // File.Create replaces any existing file with an empty one, so every line AddBtn_Click
            // appended before this point is dropped.
            FileStream stream = File.Create(@"C:\Setup\uwffile.bat");
            stream.Close();
            // AppendAllText opens and closes the file itself, so later appends from AddBtn_Click
            // follow this header line.
            File.AppendAllText(@"C:\Setup\uwffile.bat", "@Echo Off" + Environment.NewLine);
            stream.Close();
            // File.Delete raises no error when the file is already absent, so this step works
            // whether or not uwffilenew.bat exists.
            File.Delete(@"C:\Setup\uwffilenew.bat");
            WindowState = FormWindowState.Minimized;
            // Hiding the form does not end the process, and the form can be brought back with
            // Show.
            this.Hide();
        }

        /// <summary>
        /// Menu version of the disable flow, gated on IsAdmin: administrators get the
        /// confirm-and-disable sequence, and other users get an Access Denied message.
        /// </summary>
        private void disableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Disable UWF on PERFORM EXIT

            if (IsAdmin())
            {
                DialogResult result = MessageBox.Show("Are you sure you want to disable the Unified Write Filter?  The thin client will restart itself once changed", "Disable Unified Write Filter", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {

                    // Same WMI path as the disable buttons: each UWF_Filter instance gets Disable,
                    // and then the DisableUWFNoPrompt helper is started.
                    ManagementScope scope = new ManagementScope(@"root\standardcimv2\embedded");

                    ManagementClass UWF_Filter = new ManagementClass(scope.Path.Path, "UWF_Filter", null);


                    // Disable UWF feature
                    foreach (ManagementObject filterInstance in UWF_Filter.GetInstances())
                    {
                        filterInstance.InvokeMethod("Disable", null);

                    }

                    System.Diagnostics.Process.Start(@"C:\Setup\DisableUWFNoPrompt.exe");
                    if (result == DialogResult.No)
                    {
                        this.Show();
                    }

                }
            }
            // IsAdmin is called a second time instead of using an else, so a non-administrator
            // sees only this message and the method returns.
            if (!IsAdmin())
            {
                MessageBox.Show("You must have administrative rights to exit the unified write filter.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }



        }

        /// <summary>
        /// Opens the same Version form as the version menu item, also modally.
        /// </summary>
        private void aboutToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            //Show about
            Version v = new Version();
            v.ShowDialog();
        }

        /// <summary>
        /// Only FileName is set, so the .chm is started as it is, and whether it opens depends on
        /// how the system handles that file type.
        /// </summary>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Open UWF Help file
            System.Diagnostics.Process userguide = new System.Diagnostics.Process();
            userguide.StartInfo.FileName = @"c:\setup\telveNia UWF User Guide.chm";
            userguide.Start();
        }

        /// <summary>
        /// UWFStat runs before the message box, so any updates it makes to the form are already in
        /// place while the confirmation is shown.
        /// </summary>
        private void UWFRefreshBtn_Click(object sender, EventArgs e)
        {
            // Refresh UWF parameters to show if enabled or disabled
            UWFStat();
            MessageBox.Show("Unified Write Filter parameters refreshed.", "UWF Refreshed", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Launches exclusions.bat from C:\Setup and returns at once; its exit status is neither
        /// awaited nor checked.
        /// </summary>
        private void ExclusionListBtn_Click(object sender, EventArgs e)
        {
            //Save and commit Exclusions
            System.Diagnostics.Process.Start(@"C:\Setup\exclusions.bat");
        }

        /// <summary>
        /// The registry exclusion button starts the same exclusions.bat as the list button.
        /// </summary>
        private void RegistryExcluionBtn_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(@"C:\Setup\exclusions.bat");
        }

        private void OverlayFAQLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the guidance page in Edge by executable name, without the path check that
            // EnableUWF_Click does.
            Process.Start("msedge.exe", "http://www.telvenia.example/telvenia-uwfconfig1");
        }

        /// <summary>
        /// Same refresh as UWFRefreshBtn_Click: UWFStat first, then the confirmation message.
        /// </summary>
        private void UWFRefreshBtn_Click_1(object sender, EventArgs e)
        {
            // Refresh UWF parameters to show if enabled or disabled
            UWFStat();
            MessageBox.Show("Unified Write Filter parameters refreshed.", "UWF Refreshed", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Longer-warning enable: it explains how excluded writes also land in the overlay, offers
        /// the guidance page in Edge or Internet Explorer, pauses, and then asks for the final
        /// confirmation.
        /// </summary>
        private void EnableUWF_Click(object sender, EventArgs e)
        {
            //Enable UWF
            DialogResult res = MessageBox.Show("WARNING!!!  Enabling UWF requires testing that must be done to customize the image for your needs." + Environment.NewLine + Environment.NewLine + "Please note that data being written to any UWF defined exclusions, either file or folder locations, will permanently commit the content to disk but will still be written to the Overlay during uptime, thus increasing its size.  This process of writing excluded content to both the exclusions and the overlay simultaneously, is as designed by Microsoft." + Environment.NewLine + Environment.NewLine + "Implications for a RAM Overlay is especially important when you’re running the UWF with a RAM overlay, as this will already be limited to the physical RAM in your device and may mean overlay exhaustion happens sooner than with a disk overlay. This may result in frequent and unexpected reboots during normal operation which is due to RAM overlay exhaustion." + Environment.NewLine + Environment.NewLine + "Implications for a Disk Overlay is any UWF excluded disk writes are also written to the overlay, this in effect duplicates the writes to disk, effectively doubling up the write wear and tear and potentially reducing the life of the solid state media."+Environment.NewLine+Environment.NewLine+"telveNia strongly suggests for guidance on UWF resource usage and guidance, please visit"+Environment.NewLine+Environment.NewLine+"http://www.telvenia.example/telvenia-uwfconfig."+Environment.NewLine+Environment.NewLine+"Would you like to visit the web page now?", "IMPORTANT UWF Guidance", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

            string path32 = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";
            string path64 = @"C:\Program Files\Microsoft\Edge\Application\msedge.exe";
            if (res == DialogResult.Yes)
            {
                // Edge counts as present if it is at either Program Files location; for example,
                // with Edge only under Program Files (x86), path32 exists and Edge opens, and with
                // neither path present Internet Explorer is started.
                if (System.IO.File.Exists(path32) || System.IO.File.Exists(path64))
                {
                    // Existence is checked by full path, but the launch uses the bare executable
                    // name, leaving the lookup to the system.
                    Process.Start("msedge.exe", "http://www.telvenia.example/telvenia-uwfconfig1");
                }
                else
                {
                    Process.Start("iexplore.exe", "http://www.telvenia.example/telvenia-uwfconfig1");
                }
            }
            // Same 5000 ms pause on the UI thread as in EnableUWF_Click_1, before the modal
            // confirmation.
            System.Threading.Thread.Sleep(5000);
            DialogResult result = MessageBox.Show("Are you sure you want to enable the Unified Write Filter?  The thin client will restart itself once changed", "Enable Unified Write Filter", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                ManagementScope scope = new ManagementScope(@"root\standardcimv2\embedded");
                ManagementClass UWF_Filter = new ManagementClass(scope.Path.Path, "UWF_Filter", null);

                // enable UWF
                foreach (ManagementObject filterInstance in UWF_Filter.GetInstances())
                {
                    // Enable is called on each returned UWF_Filter instance before the helper is
                    // launched, and a WMI exception here stops the handler before that launch.
                    filterInstance.InvokeMethod("Enable", null);

                }

                // Starts the enable helper without waiting for it to finish.
                System.Diagnostics.Process.Start(@"C:\Setup\EnableUWFNoPrompt.exe");
                if (result == DialogResult.No)
                {
                    this.Show();
                }

            }

        }

        /// <summary>
        /// Identical flow to DisableUWF_Click_1: one confirmation, Disable on each UWF_Filter
        /// instance, then the helper program.
        /// </summary>
        private void DisableUWF_Click(object sender, EventArgs e)
        {
            //Disable uwf
            DialogResult result = MessageBox.Show("Are you sure you want to disable the Unified Write Filter?  The thin client will reboot when it is disabled.", "Disable Unified Write Filter", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {

                ManagementScope scope = new ManagementScope(@"root\standardcimv2\embedded");

                ManagementClass UWF_Filter = new ManagementClass(scope.Path.Path, "UWF_Filter", null);


                // Disable UWF feature
                foreach (ManagementObject filterInstance in UWF_Filter.GetInstances())
                {
                    filterInstance.InvokeMethod("Disable", null);

                }

                System.Diagnostics.Process.Start(@"C:\Setup\DisableUWFNoPrompt.exe");
                if (result == DialogResult.No)
                {
                    this.Show();
                }

            }
        }

        /// <summary>
        /// Same two-step sequence as EnableService_Click: servicing is enabled and awaited, then
        /// the restart command runs.
        /// </summary>
        private void EnableService_Click_1(object sender, EventArgs e)
        {
            //Enable Servicing mode
            DialogResult result = MessageBox.Show("The thin client will shutdown and reboot several times in servicing mode to apply windows updates.  The unit will be out of service until all windows updates are applied.  Once the servicing of windows updates process is completed the unit will reboot itself and return to its normal state.  Are you sure you want to continue?", "Enable Windows Update Service", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                Process uwfServ = new Process();
                string cmdName = @"cmd.exe";
                uwfServ.StartInfo.Arguments = @"/C uwfmgr servicing enable";
                uwfServ.StartInfo.FileName = cmdName;
                uwfServ.StartInfo.UseShellExecute = false;
                uwfServ.StartInfo.RedirectStandardOutput = true;
                uwfServ.StartInfo.CreateNoWindow = true;
                uwfServ.Start();
                uwfServ.WaitForExit();
                // Reuses the finished Process with new arguments, so the restart starts only after
                // uwfmgr has exited.
                uwfServ.StartInfo.Arguments = @"/C shutdown /r /t 0";
                uwfServ.StartInfo.FileName = cmdName;
                uwfServ.StartInfo.UseShellExecute = false;
                uwfServ.StartInfo.RedirectStandardOutput = true;
                uwfServ.StartInfo.CreateNoWindow = true;
                uwfServ.Start();
                uwfServ.WaitForExit();
                if (result == DialogResult.No)
                {
                    this.Show();
                }

            }

        }

        private void UWFDocumentationLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing a URL as the file name depends on shell execution to open the default
            // browser.
            Process.Start("https://www.telvenia.example/resources/support_faq/unified-write-filter/");
        }

        private void OverlayFAQLink_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the same page as UWFDocumentationLink_LinkClicked.
            Process.Start("https://www.telvenia.example/resources/support_faq/unified-write-filter/");
        }

        /// <summary>
        /// Validates one exclusion and then builds a uwfmgr command line from the two combo boxes
        /// and the text box. The line is added to UWFExclusionsList and appended to uwffile.bat.
        /// Type index 0 handles files and folders, and index 1 handles registry keys under
        /// HKEY_LOCAL_MACHINE; each branch for those two indexes clears the three inputs, whether
        /// the entry is accepted or refused.
        /// </summary>
        private void AddBtn_Click(object sender, EventArgs e)
        {
            // Empty text, no add/remove choice or no type choice rejects the input; SelectedIndex
            // -1 means nothing is selected.
            if (string.IsNullOrEmpty(exclusions_BatchLineTextBox1.Text) || AddRemoveComboBox.SelectedIndex == -1 || ExclusionBatchTypeCombobox.SelectedIndex == -1)
            {
                MessageBox.Show("Please enter a vaild exclusion", "Invalid exclusion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clears all three inputs so the next attempt starts from a blank form.
                AddRemoveComboBox.SelectedIndex = -1;
                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                exclusions_BatchLineTextBox1.Text = null;
                return;
            }
            if (!string.IsNullOrEmpty(exclusions_BatchLineTextBox1.Text) && AddRemoveComboBox.SelectedIndex > -1 && ExclusionBatchTypeCombobox.SelectedIndex > -1)
            {
                string newContent = null;
                // Upper-cased copy used only for the refused-path tests, which makes them
                // case-insensitive; the original text is what goes into the command.
                string exCheck = exclusions_BatchLineTextBox1.Text.ToUpper();
                //FILE
                if (ExclusionBatchTypeCombobox.SelectedIndex == 0)
                {
                    // Existence is tested on the raw text, so a relative path is resolved against
                    // the process's current directory.
                    if (File.Exists(exclusions_BatchLineTextBox1.Text) || Directory.Exists(exclusions_BatchLineTextBox1.Text))
                    {
                        // This is a whole-string comparison on the upper-cased path, and any user
                        // profile hive (NTUSER.DAT) is refused too. The listed files and folders
                        // are refused, and anything beneath them passes. It is only reached for
                        // paths that exist on disk.
                        if (exCheck == "C:\\WINDOWS\\SYSTEM32\\CONFIG\\DEFAULT" || exCheck == "C:\\WINDOWS\\SYSTEM32\\CONFIG\\SAM" || exCheck == "C:\\WINDOWS\\SYSTEM32\\CONFIG\\SECURITY" || exCheck == "C:\\WINDOWS\\SYSTEM32\\CONFIG\\SOFTWARE" || exCheck == "C:\\WINDOWS\\SYSTEM32\\CONFIG\\SYSTEM" || exCheck == "C:\\WINDOWS\\SYSTEM32\\CONFIG\\COMPONENTS" || exCheck == "C:\\WINDOWS\\BOOTSTAT.DAT" || exCheck == "C:\\EFI\\MICROSOFT\\BOOT\\BOOTSTAT.DAT" || exCheck == "C:\\BOOT\\BOOTSTAT.DAT" || exCheck == "C:\\PAGEFILE.SYS" || exCheck == "C:\\" || exCheck == "C:\\WINDOWS"|| exCheck == "C:\\WINDOWS\\SYSTEM32" || exCheck == "C:\\WINDOWS\\SYSTEM32\\DRIVERS" || exCheck == "C:\\USERS" || exCheck == "C:\\WINDOWS\\SYSTEM32\\CONFIG" || exCheck.Contains("\\NTUSER.DAT"))
                        {
                            // The Yes and No branches below both clear the inputs; Yes also opens
                            // the UWF documentation page first.
                            DialogResult result1 = MessageBox.Show("That is not a valid file exclusion.  Please refer to the UWF documentation on exclusions.  Would you like to review the UWF documentation now?", "UWF Documentation.  Invalid file exclusion", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                            if (result1 == DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start("https://msdn.microsoft.com/en-us/windows/hardware/commercialize/customize/enterprise/unified-write-filter");
                                AddRemoveComboBox.SelectedIndex = -1;
                                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                                exclusions_BatchLineTextBox1.Text = null;
                                exCheck = null;

                            }
                            if (result1 == DialogResult.No)
                            {
                                AddRemoveComboBox.SelectedIndex = -1;
                                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                                exclusions_BatchLineTextBox1.Text = null;
                                exCheck = null;
                            }
                        }
                        else
                        {
                            // Example: with a type item of file, an action item of add and the
                            // text C:\Data, the line is uwfmgr file add-exclusion "C:\Data"; the
                            // quotes keep a path with spaces as one argument.
                            newContent = "uwfmgr " + ExclusionBatchTypeCombobox.SelectedItem + " " + AddRemoveComboBox.SelectedItem + "-exclusion " + '"' + exclusions_BatchLineTextBox1.Text + '"';
                            // The list box and the batch file get the same line, so they stay in
                            // step until the Exit menu item clears both.
                            UWFExclusionsList.Items.Add(newContent);
                            File.AppendAllText(@"C:\Setup\uwffile.bat", newContent + Environment.NewLine);
                            AddRemoveComboBox.SelectedIndex = -1;
                            ExclusionBatchTypeCombobox.SelectedIndex = -1;
                            exclusions_BatchLineTextBox1.Text = null;
                            exCheck = null;
                        }
                    }
                    else if (exCheck.Contains("\\NTUSER.DAT"))
                    {
                        DialogResult result1 = MessageBox.Show("That is not a valid file exclusion.  Please refer to the UWF documentation on exclusions.  Would you like to review the UWF documentation now?", "UWF Documentation.  Invalid file exclusion", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                        if (result1 == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("https://msdn.microsoft.com/en-us/windows/hardware/commercialize/customize/enterprise/unified-write-filter");
                            AddRemoveComboBox.SelectedIndex = -1;
                            ExclusionBatchTypeCombobox.SelectedIndex = -1;
                            exclusions_BatchLineTextBox1.Text = null;
                            exCheck = null;
                        }
                        if (result1 == DialogResult.No)
                        {
                            AddRemoveComboBox.SelectedIndex = -1;
                            ExclusionBatchTypeCombobox.SelectedIndex = -1;
                            exclusions_BatchLineTextBox1.Text = null;
                            exCheck = null;
                        }
                    }
                    else if (!File.Exists(exclusions_BatchLineTextBox1.Text) && !Directory.Exists(exclusions_BatchLineTextBox1.Text))
                    {
                        MessageBox.Show("The file or directory does not exist.", "Invalid File or Directory Exclusion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        AddRemoveComboBox.SelectedIndex = -1;
                       ExclusionBatchTypeCombobox.SelectedIndex = -1;
                       exclusions_BatchLineTextBox1.Text = null;
                    }
                }
                //REGISTRY
                if (ExclusionBatchTypeCombobox.SelectedIndex == 1)
                {
                    // HKLM is opened in the 64-bit view, so keys are found as 64-bit tools see
                    // them; OpenSubKey returns null for a key that does not exist, and both keys
                    // are disposed at the end of the using block.
                    using (RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                    using (RegistryKey skey = rk.OpenSubKey(exclusions_BatchLineTextBox1.Text, false))
{
                    // The HKLM prefix is added here, so the text box holds only the path below it;
                    // for example, SOFTWARE\Foo becomes HKEY_LOCAL_MACHINE\SOFTWARE\Foo.
                    string strCmdText = @"HKEY_LOCAL_MACHINE\" + exclusions_BatchLineTextBox1.Text;
                    string regCheck = strCmdText.ToUpper();

                    // A missing key produces the error and clears the inputs, and no command line
                    // is written.
                    if (skey == null)
                    {
                        MessageBox.Show("Please enter a vaild registry exclusion, that registry setting does not exist.", "Invalid exclusion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        AddRemoveComboBox.SelectedIndex = -1;
                        ExclusionBatchTypeCombobox.SelectedIndex = -1;
                        exclusions_BatchLineTextBox1.Text = null;
                    }
                    if (skey != null)
                    {
                        // Whole-string comparisons after upper-casing: for example, the text
                        // system gives HKEY_LOCAL_MACHINE\SYSTEM and is refused, while
                        // system\ControlSet001 passes.
                        if (regCheck == "HKEY_LOCAL_MACHINE" || regCheck == "HKEY_LOCAL_MACHINE\\SOFTWARE" || regCheck == "HKEY_LOCAL_MACHINE\\BCD00000000" || regCheck == "HKEY_LOCAL_MACHINE\\SYSTEM" || regCheck == "HKEY_LOCAL_MACHINE\\SAM" || regCheck == "HKEY_LOCAL_MACHINE\\COMPONENTS" || regCheck == "HKEY_LOCAL_MACHINE\\SECURITY" || regCheck == "HKEY_LOCAL_MACHINE\\HARDWARE" || regCheck == "HKEY_LOCAL_MACHINE\\SECURITY\\POLICY\\SECRETS\\$MACHINE.ACC")
                        {
                            DialogResult result1 = MessageBox.Show("That is not a valid file exclusion.  Please refer to the UWF documentation on exclusions.  Would you like to review the UWF documentation now?", "UWF Documentation.  Invalid file exclusion", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                            if (result1 == DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start("https://msdn.microsoft.com/en-us/windows/hardware/commercialize/customize/enterprise/unified-write-filter");
                                AddRemoveComboBox.SelectedIndex = -1;
                                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                                exclusions_BatchLineTextBox1.Text = null;
                            }
                            if (result1 == DialogResult.No)
                            {
                                AddRemoveComboBox.SelectedIndex = -1;
                                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                                exclusions_BatchLineTextBox1.Text = null;
                            }
                        }
                        else
                        {
                            // The registry command carries the full HKEY_LOCAL_MACHINE path, not
                            // the text as typed.
                            newContent = "uwfmgr " + ExclusionBatchTypeCombobox.SelectedItem + " " + AddRemoveComboBox.SelectedItem + "-exclusion " + '"' + strCmdText + '"';
                            UWFExclusionsList.Items.Add(newContent);
                            // Appended in the same format as file exclusions, one command per
                            // line.
                            File.AppendAllText(@"C:\Setup\uwffile.bat", newContent + Environment.NewLine);
                            AddRemoveComboBox.SelectedIndex = -1;
                            ExclusionBatchTypeCombobox.SelectedIndex = -1;
                            exclusions_BatchLineTextBox1.Text = null;
                            strCmdText = null;
                        }
                        // These resets run after both the refused and the accepted branch, so the
                        // inputs end up cleared either way.
                        AddRemoveComboBox.SelectedIndex = -1;
                        ExclusionBatchTypeCombobox.SelectedIndex = -1;
                        exclusions_BatchLineTextBox1.Text = null;
                        strCmdText = null;
                    }
                }
            }
            }
        }
    }
}
