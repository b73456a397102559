using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace _telveNiaNewUWF
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Appends a fixed set of file and registry exclusions, each written to uwffile.bat and
        /// added to the list in the same step so the two stay in step. Nothing checks for
        /// duplicates, so a second click appends every line again.
        /// </summary>
        private void importRecBtn_Click(object sender, EventArgs e)
        {
            // Paths are quoted so ones with spaces reach uwfmgr as one argument; AppendAllText
            // creates uwffile.bat if it is absent, but throws if the C:\Setup folder itself does
            // not exist.
            line = "uwfmgr File Add-exclusion \"C:\\Users\\ThinClientUser\\AppData\\LocalLow\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\ProgramData\\Microsoft\\Windows Defender\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Microsoft\\Security Client\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Program Files\\Windows Defender\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\Temp\\MpCmdRun.log\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\WindowsUpdate.log\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\wlansvc\\Policies\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\dot2svc\\Policies\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            // %ALLUSERSPROFILE% stays unexpanded in the text; cmd expands it when the batch line
            // runs.
            line = "uwfmgr File Add-exclusion \"%ALLUSERSPROFILE%\\Microsoft\\Network\\Downloader\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\ProgramData\\Microsoft\\wlansvc\\Profiles\\Interfaces\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\ProgramData\\Microsoft\\dot3svc\\Profiles\\Interfaces\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            // Excluding C:\Setup lets this form's working files, uwffile.bat, uwfoverlay.bat and
            // the import copies, keep their changes across reboots while the filter is on.
            line = "uwfmgr File Add-exclusion \"C:\\Setup\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            // Environment.Is64BitOperatingSystem is true on 64-bit Windows, where the product lives
            // under Program Files (x86), whatever the bitness of this process.
            if (Environment.Is64BitOperatingSystem)
            {
                line = "uwfmgr File Add-exclusion \"C:\\Program Files (x86)\\telveNia\"";
                File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                UWFExclusionsList.Items.Add(line);
            }
            else
            {
                line = "uwfmgr File Add-exclusion \"C:\\Program Files\\telveNia\"";
                File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                UWFExclusionsList.Items.Add(line);
            }

            // Registry exclusions take the full HKEY_LOCAL_MACHINE path and use the Registry form
            // of the command instead of File.
            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Microsoft Defender\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\WdBoot\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\WdFilter\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\WdNisDrv\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\WinDefend\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\BITS\\StateIndex\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\Wireless\\GPTWirelessPolicy\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\WiredL2\\GP_Policy\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\wlansvc\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\dot3svc\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\services\\Wlansvc\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\services\\WwanSvc\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\services\\dot3svc\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\ControlSet001\\Control\\GraphicsDrivers\\Configuration\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Time Zones\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\TimeZoneInformation\"";
            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            // On 64-bit Windows, 32-bit programs' HKLM\SOFTWARE keys are stored under WOW6432Node,
            // which matches the Program Files (x86) folder chosen above.
            if (Environment.Is64BitOperatingSystem)
            {
                line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\telveNia\"";
                File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                UWFExclusionsList.Items.Add(line);
            }
            else
            {
                line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\telveNia\"";
                File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                UWFExclusionsList.Items.Add(line);
            }
        }

        /// <summary>
        /// Imports an exported exclusion batch through a working copy under C:\Setup, dropping its
        /// first line. Every remaining line is added to the list and appended to uwffile.bat
        /// verbatim, without checking that it is a uwfmgr command, so a blank line becomes an empty
        /// list item.
        /// </summary>
        private void importBtn_Click(object sender, EventArgs e)
        {
            // The filter shows only .bat files in the dialog.
            OpenFileDialog importOfd = new OpenFileDialog
            {
                Filter = "bat|*.bat;"
            };

            if (importOfd.ShowDialog() == DialogResult.OK)
            {
                string source = importOfd.FileName;
                string target = Path.Combine(@"C:\Setup\", "10zigexport.txt");
                // File.Copy without the overwrite flag throws if the target exists, so an earlier
                // copy is deleted first.
                if (File.Exists(target))
                {
                    File.Delete(target);
                    File.Copy(source, target);
                    var write = File.ReadAllLines(@"C:\Setup\10zigexport.txt");
                    // Skip(1) drops the first line. A file exported from a freshly reset
                    // uwffile.bat begins with the @Echo Off header, which is not an exclusion. A
                    // one-line file imports nothing.
                    File.WriteAllLines(@"C:\Setup\10zigexport.txt", write.Skip(1).ToArray());
                    var line = string.Empty;
                    // The trimmed copy is read back only after WriteAllLines has closed it. For
                    // example, an export holding @Echo Off plus two exclusion lines yields two
                    // list items.
                    using (var file = new StreamReader(target))
                    {
                        while ((line = file.ReadLine()) != null)
                        {

                            UWFExclusionsList.Items.Add(line);
                            // Appending here as well as to the list keeps uwffile.bat matching
                            // what the list shows.
                            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                        }
                    }
                }
                // This test comes after the first block, which leaves the target in place, so at
                // most one of the two blocks runs per import.
                if (!File.Exists(target))
                {
                    File.Copy(source, target);
                    // This follows the same steps as the block above for the case where no earlier
                    // working copy exists.
                    var view = File.ReadAllLines(@"C:\Setup\10zigexport.txt");
                    File.WriteAllLines(@"C:\Setup\10zigexport.txt", view.Skip(1).ToArray());
                    string line;
                    using (var file = new StreamReader(target))
                    {
                        while ((line = file.ReadLine()) != null)
                        {
                            UWFExclusionsList.Items.Add(line);
                            File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes only from the list box; uwffile.bat keeps the removed lines until OkBtn_Click
        /// rewrites it from the list, so an export made before OK still contains them.
        /// </summary>
        private void RemoveBtn_Click(object sender, EventArgs e)
        {
            if (UWFExclusionsList.SelectedItems.Count != -1)
            {
                // Each removal also drops the item from SelectedItems, so taking index 0 each time
                // empties the selection; iterating SelectedItems with foreach would fail because
                // the collection changes under it.
                while (UWFExclusionsList.SelectedItems.Count != 0)
                {
                    UWFExclusionsList.Items.Remove(UWFExclusionsList.SelectedItems[0]);
                }
            }
        }

        /// <summary>
        /// Yes exports uwffile.bat to a chosen path. No instead offers to discard every exclusion
        /// gathered so far.
        /// </summary>
        private void exportBtn_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Do you wish to export the file", "Export File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // CreatePrompt asks before creating a new file and OverwritePrompt before
                // replacing one. The filter limits the name to the default export name.
                SaveFileDialog exportSFD = new SaveFileDialog
                {
                    InitialDirectory = @"C:\",
                    RestoreDirectory = true,
                    CreatePrompt = true,
                    OverwritePrompt = true,
                    CheckFileExists = false,
                    CheckPathExists = true,
                    FileName = "10zigexport.bat",

                    DefaultExt = "bat",
                    Filter = "bat files (.bat)|10zigexport.bat"
                };

                // Cancelling the dialog ends the handler without the success message.
                if (exportSFD.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // A fresh target is copied directly, because File.Copy would refuse to overwrite
                // an existing one.
                if (!File.Exists(exportSFD.FileName))
                {
                    // The file on disk is exported as it stands; the list box is not consulted.
                    File.Copy(@"C:\Setup\uwffile.bat", exportSFD.FileName);
                }

                // The copy above leaves the target in place, so this block runs for both new and
                // existing targets, deleting and copying again; either way the target ends up a
                // copy of uwffile.bat.
                if (File.Exists(exportSFD.FileName))
                {
                    File.Delete(exportSFD.FileName);
                    File.Copy(@"C:\Setup\uwffile.bat", exportSFD.FileName);
                }
                MessageBox.Show("Exclusions successfully exported.", "Exclusions Export Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (result == DialogResult.No)
            {
                // This is only asked when the export itself was declined.
                DialogResult clearExclusions = MessageBox.Show("Do you wish to clear the exclusions.", "Clear Exclusions", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (clearExclusions == DialogResult.Yes)
                {
                    // File.Delete does nothing when the file is already missing, so
                    // delete-then-create always leaves an empty file.
                    File.Delete(@"C:\Setup\uwffile.bat");
                    var fs = File.Create(@"C:\Setup\uwffile.bat");
                    // File.Create returns an open FileStream; without Close, the AppendAllText
                    // below would hit a sharing violation on the same file.
                    fs.Close();
                    // An index of -1 clears the selection in both combo boxes.
                    AddRemoveComboBox.SelectedIndex = -1;
                    ExclusionBatchTypeCombobox.SelectedIndex = -1;
                    exclusions_BatchLineTextBox1.Text = null;
                    UWFExclusionsList.Items.Clear();
                    // The header is written last, so the reset file holds exactly one line, @Echo
                    // Off.
                    File.AppendAllText(@"C:\Setup\uwffile.bat", "@Echo Off" + Environment.NewLine);
                    AddRemoveComboBox.Focus();
                }
                // Declining the clear keeps both the list and uwffile.bat, and resets only the
                // input controls.
                if (clearExclusions == DialogResult.No)
                {
                    AddRemoveComboBox.SelectedIndex = -1;
                    ExclusionBatchTypeCombobox.SelectedIndex = -1;
                    exclusions_BatchLineTextBox1.Text = null;
                    AddRemoveComboBox.Focus();
                }
            }
        }

        /// <summary>
        /// Applies the list: it rewrites uwffile.bat from the list items, runs it, clears the page
        /// and offers a reboot. Declining anywhere resets the file to its header.
        /// </summary>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            // An empty list resets the file and returns, so an empty batch is never run.
            if (UWFExclusionsList.Items.Count == 0)
            {
                MessageBox.Show("There are no UWF exclusions to process.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                File.Delete(@"C:\Setup\uwffile.bat");
                var fs = File.Create(@"C:\Setup\uwffile.bat");
                fs.Close();
                AddRemoveComboBox.SelectedIndex = -1;
                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                exclusions_BatchLineTextBox1.Text = null;
                UWFExclusionsList.Items.Clear();
                File.AppendAllText(@"C:\Setup\uwffile.bat", "@Echo Off" + Environment.NewLine);
                AddRemoveComboBox.Focus();
                return;

            }

            if (UWFExclusionsList.Items.Count > 0)
            {
                DialogResult result = MessageBox.Show("Are you sure you want to add/remove these exclusions the Unified Write Filter?", "Unified Write Filter Exclusions", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // WriteAllLines replaces the whole file with the list items only. Removals
                    // made with RemoveBtn_Click take effect here, and the @Echo Off header is
                    // dropped unless it is itself a list item.
                    File.WriteAllLines(@"C:\Setup\uwffile.bat", UWFExclusionsList.Items.Cast<string>().ToArray());
                    // With UseShellExecute false the batch runs hidden and inherits this process's
                    // rights; no elevation prompt can be raised this way.
                    ProcessStartInfo exclusionInfo = new ProcessStartInfo(@"C:\Setup\uwffile.bat")
                    {
                        CreateNoWindow = true,
                        UseShellExecute = false
                    };
                    // The batch is waited on, so the reboot prompt below and the reset of
                    // uwffile.bat come only after uwfmgr has finished.
                    Process.Start(exclusionInfo).WaitForExit();

                    // The page is cleared before the reboot question, so it is empty whichever
                    // answer is given.
                    AddRemoveComboBox.SelectedIndex = -1;
                    ExclusionBatchTypeCombobox.SelectedIndex = -1;
                    exclusions_BatchLineTextBox1.Text = null;
                    UWFExclusionsList.Items.Clear();

                    DialogResult result1 = MessageBox.Show("Exclusion successful.  This requires a reboot to take effect.  Would you like to reboot now?", "Reboot Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.Yes)
                    {
                        // shutdown -r -t 00 restarts at once with a zero-second delay, and it is
                        // not waited on. On this branch uwffile.bat still holds the commands just
                        // run.
                        ProcessStartInfo reboot = new ProcessStartInfo("shutdown", "-r -t 00")
                        {
                            CreateNoWindow = true,
                            UseShellExecute = false
                        };
                        Process.Start(reboot);
                    }

                    else if (result1 == DialogResult.No)
                    {
                        // Declining the reboot resets uwffile.bat to its header, so the next set
                        // of exclusions starts from an empty batch.
                        File.Delete(@"C:\Setup\uwffile.bat");
                        var fs = File.Create(@"C:\Setup\uwffile.bat");
                        fs.Close();
                        AddRemoveComboBox.SelectedIndex = -1;
                        ExclusionBatchTypeCombobox.SelectedIndex = -1;
                        exclusions_BatchLineTextBox1.Text = null;
                        UWFExclusionsList.Items.Clear();
                        File.AppendAllText(@"C:\Setup\uwffile.bat", "@Echo Off" + Environment.NewLine);
                        AddRemoveComboBox.Focus();
                    }
                }
                else if (result == DialogResult.No)
                {
                    // Declining the apply runs nothing, and discards both the list and the
                    // gathered lines in uwffile.bat.
                    File.Delete(@"C:\Setup\uwffile.bat");
                    var fs = File.Create(@"C:\Setup\uwffile.bat");
                    fs.Close();
                    AddRemoveComboBox.SelectedIndex = -1;
                    ExclusionBatchTypeCombobox.SelectedIndex = -1;
                    exclusions_BatchLineTextBox1.Text = null;
                    UWFExclusionsList.Items.Clear();
                    File.AppendAllText(@"C:\Setup\uwffile.bat", "@Echo Off" + Environment.NewLine);
                    AddRemoveComboBox.Focus();
                }
            }
        }
        #region UWF Overlay

        #region Import UWF Overlay File

        /// <summary>
        /// Queues overlay commands in OverlayList and uwfoverlay.bat without running them. The
        /// inputs are handled one by one in a fixed order: type, critical, warning, maximum as
        /// set-size, then passthrough. A rejected value does not stop the others, and each accepted
        /// input is cleared so it is not queued twice.
        /// </summary>
        private void OverlayBatchApplyBtn_Click(object sender, EventArgs e)
        {
            // The error shows only when all five inputs are empty; if any one is filled, the
            // handler goes on to the confirmation.
            if (string.IsNullOrEmpty(batchCriticalThresholdText.Text) && string.IsNullOrEmpty(BatchWarningThresText.Text) &&
                string.IsNullOrEmpty(BatchMaxThreshText.Text) && BatchOverlayTypeCombo.SelectedIndex == -1 && FreeSpacePass.SelectedIndex == -1)
            {
                MessageBox.Show("Invalid Entry.", "Please enter Type, Critical, Warning, Maximun or Freespace Passthrough.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Resetting to -1 leaves no type selected, so a later apply emits set-type only
                // when a type is chosen again.
                BatchOverlayTypeCombo.SelectedIndex = -1;
                FreeSpacePass.SelectedIndex = -1;
                batchCriticalThresholdText.Text = null;
                BatchWarningThresText.Text = null;
                BatchMaxThreshText.Text = null;
                BatchOverlayTypeCombo.Focus();
                return;
            }

            // Answering No here clears every input without queuing anything.
            DialogResult result = MessageBox.Show("Are you sure you want to adjust the overlay settings?", "Overlay Change", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                if (BatchOverlayTypeCombo.SelectedIndex > -1)
                {
                    // The selected item is joined to the command through its string form, in the
                    // shared writeline field.
                    writeline = "uwfmgr overlay set-type " + BatchOverlayTypeCombo.SelectedItem;
                    OverlayList.Items.Add(writeline);
                    File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                    BatchOverlayTypeCombo.SelectedIndex = -1;
                }

                
                // Text that does not parse, such as "abc" or "1.5", skips this block without a
                // message and stays in the box. Accepted text is written as typed, not as the
                // parsed number; the default parse allows surrounding spaces and a sign, so " 512"
                // is written with its space.
                if (!string.IsNullOrEmpty(batchCriticalThresholdText.Text) && long.TryParse(batchCriticalThresholdText.Text, out long critical))
                {

                    // Only one limit applies: RAM when its label is visible, else disk. RAM is
                    // tested first, so it wins if both labels are visible.
                    if (AvailRam.Visible == true)
                    {
                        // long.Parse throws FormatException if the label holds anything but a
                        // plain integer, for example a unit suffix.
                        var ram = long.Parse(AvailRam.Text);
                        //validate the input value
                        if (critical <= ram)
                        {
                            // With AvailRam showing 4096, an input of 1024 queues "uwfmgr overlay
                            // set-criticalthreshold 1024" and clears the box, while 8192 falls to
                            // the test below.
                            writeline = "uwfmgr overlay set-criticalthreshold " + batchCriticalThresholdText.Text;
                            OverlayList.Items.Add(writeline);
                            File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                            batchCriticalThresholdText.Text = null;
                        }
                        // This test and the one above are complementary, so exactly one of them
                        // runs.
                        if (critical > ram)
                        {
                            MessageBox.Show("Please enter a number less than or equal to the amount of RAM available on the thin client.",
                                    "Invalid amount of RAM for Critical Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            batchCriticalThresholdText.Text = null;
                            batchCriticalThresholdText.Focus();
                        }
                    }
                    else if (AvailDisk.Visible == true)
                    {
                        // The disk branch applies the same bound, with an else in place of a
                        // second test.
                        var disk = long.Parse(AvailDisk.Text);
                        //validate the input value
                        if (critical <= disk)
                        {
                            writeline = "uwfmgr overlay set-criticalthreshold " + batchCriticalThresholdText.Text;
                            OverlayList.Items.Add(writeline);
                            File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                            batchCriticalThresholdText.Text = null;
                        }
                        else
                        {
                            MessageBox.Show("Please enter a number less than or equal to the amount of Disk space available on the thin client.",
                                     "Invalid amount of Disk for Critical Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            batchCriticalThresholdText.Text = null;
                            batchCriticalThresholdText.Focus();
                        }
                    }
                    else
                    {
                        // Reached only when neither AvailRam nor AvailDisk is visible, whatever
                        // number was entered.
                        MessageBox.Show("Please enter a valid number for the Critical Overlay Threshold.", "Invalid number Critical Overlay Threshold",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        batchCriticalThresholdText.Text = null;
                        batchCriticalThresholdText.Focus();
                    }
                }


                // The warning threshold follows the same rules as the critical one. Nothing
                // compares the two values with each other.
                if (!string.IsNullOrEmpty(BatchWarningThresText.Text) && long.TryParse(BatchWarningThresText.Text, out long warning))
                {

                    if (AvailRam.Visible == true)
                    {
                        var ram = long.Parse(AvailRam.Text);
                        //validate the input value
                        if (warning <= ram)
                        {
                            writeline = "uwfmgr overlay set-warningthreshold " + BatchWarningThresText.Text;
                            OverlayList.Items.Add(writeline);
                            File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                            BatchWarningThresText.Text = null;
                        }
                        if (warning > ram)
                        {
                            MessageBox.Show("Please enter a number less than or equal to the amount of RAM available on the thin client.",
                                    "Invalid amount of RAM for Warning Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            BatchWarningThresText.Text = null;
                            BatchWarningThresText.Focus();
                        }
                    }
                    else if (AvailDisk.Visible == true)
                    {
                        var disk = long.Parse(AvailDisk.Text);
                        //validate the input value
                        if (warning <= disk)
                        { 
                            writeline = "uwfmgr overlay set-warningthreshold " + BatchWarningThresText.Text;
                            OverlayList.Items.Add(writeline);
                            File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                            BatchWarningThresText.Text = null;
                        }
                        else
                        {
                            MessageBox.Show("Please enter a number less than or equal to the amount of Disk space available on the thin client.",
                                     "Invalid amount of Disk for Warning Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            BatchWarningThresText.Text = null;
                            BatchWarningThresText.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number for the Warning Overlay Threshold.", "Invalid number Warning Overlay Threshold",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        BatchWarningThresText.Text = null;
                        BatchWarningThresText.Focus();
                    }
                }

                // The maximum maps to set-size, bounded in the same way by RAM or disk.
                if (!string.IsNullOrEmpty(BatchMaxThreshText.Text) && long.TryParse(BatchMaxThreshText.Text, out long maximum))
                {

                    if (AvailRam.Visible == true)
                    {
                        var ram = long.Parse(AvailRam.Text);
                        //validate the input value
                        if (maximum <= ram)
                        {
                            writeline = "uwfmgr overlay set-size " + BatchMaxThreshText.Text;
                            OverlayList.Items.Add(writeline);
                            File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                            BatchMaxThreshText.Text = null;
                        }
                        if (maximum > ram)
                        {
                            MessageBox.Show("Please enter a number less than or equal to the amount of RAM available on the thin client.",
                                    "Invalid amount of RAM for Maximum Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            BatchMaxThreshText.Text = null;
                            BatchMaxThreshText.Focus();
                        }
                    }
                    else if (AvailDisk.Visible == true)
                    {
                        var disk = long.Parse(AvailDisk.Text);
                        //validate the input value
                        if (maximum <= disk)
                        {
                            writeline = "uwfmgr overlay set-size " + BatchMaxThreshText.Text;
                            OverlayList.Items.Add(writeline);
                            File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                            BatchMaxThreshText.Text = null;
                        }
                        else
                        {
                            MessageBox.Show("Please enter a number less than or equal to the amount of Disk space available on the thin client.",
                                     "Invalid amount of Disk for Maximum Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            BatchMaxThreshText.Text = null;
                            BatchMaxThreshText.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number for the Maximum Overlay Threshold.", "Invalid number Maximum Overlay Threshold",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        BatchMaxThreshText.Text = null;
                        BatchMaxThreshText.Focus();
                    }
                }

                // The passthrough choice is queued as its selected item's text, and the selection
                // is cleared afterwards.
                if (FreeSpacePass.SelectedIndex > -1)
                {
                    writeline = "uwfmgr overlay set-passthrough " + FreeSpacePass.SelectedItem;
                    OverlayList.Items.Add(writeline);
                    File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                    FreeSpacePass.SelectedIndex = -1;
                }
            }
            // A No answer to the confirmation resets all five inputs and puts the focus back on
            // the type box.
            if (result == DialogResult.No)
            {
                BatchOverlayTypeCombo.SelectedIndex = -1;
                FreeSpacePass.SelectedIndex = -1;
                batchCriticalThresholdText.Text = null;
                BatchWarningThresText.Text = null;
                BatchMaxThreshText.Text = null;
                BatchOverlayTypeCombo.Focus();
            }
        }

        /// <summary>
        /// Imports an overlay batch the same way importBtn_Click imports exclusions, feeding
        /// OverlayList and uwfoverlay.bat. It uses its own working copy, so the two imports never
        /// replace each other's file.
        /// </summary>
        private void ImportOverlayBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog importOfd = new OpenFileDialog
            {
                Filter = "bat|*.bat;"
            };

            if (importOfd.ShowDialog() == DialogResult.OK)
            {
                string source = importOfd.FileName;
                string target = Path.Combine(@"C:\Setup\", "10zigexportoverlay.txt");
                // The existing copy is deleted first because File.Copy will not overwrite it.
                if (File.Exists(target))
                {
                    File.Delete(target);
                    File.Copy(source, target);
                    var write = File.ReadAllLines(@"C:\Setup\10zigexportoverlay.txt");
                    // The first line is dropped, as with the exclusion import, so a one-line file
                    // imports nothing.
                    File.WriteAllLines(@"C:\Setup\10zigexportoverlay.txt", write.Skip(1).ToArray());
                    var line = string.Empty;
                    using (var file = new StreamReader(target))
                    {
                        while ((line = file.ReadLine()) != null)
                        {

                            OverlayList.Items.Add(line);
                            // Appending to uwfoverlay.bat keeps the file matching OverlayList.
                            File.AppendAllText(@"C:\Setup\uwfoverlay.bat", line + Environment.NewLine);
                        }
                    }
                }
                // After the block above the copy exists, so this block runs only when there was no
                // earlier copy.
                if (!File.Exists(target))
                {
                    File.Copy(source, target);
                    var view = File.ReadAllLines(@"C:\Setup\10zigexportoverlay.txt");
                    File.WriteAllLines(@"C:\Setup\10zigexportoverlay.txt", view.Skip(1).ToArray());
                    string line;
                    using (var file = new StreamReader(target))
                    {
                        while ((line = file.ReadLine()) != null)
                        {
                            OverlayList.Items.Add(line);
                            File.AppendAllText(@"C:\Setup\uwfoverlay.bat", line + Environment.NewLine);
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
