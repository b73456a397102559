using System;
using System.Collections.Generic;
using System.Data;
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
        /// Scratch slot holding the last command line built; it is overwritten before each use and
        /// only carries text from the build step to the list add and the file append.
        /// </summary>
        public String writeline;
        
        
        private void ExportOverlayBtn_Click(object sender, EventArgs e)
        {
            DialogResult export_answer = MessageBox.Show("Do you wish to export the file", "Export File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (export_answer == DialogResult.Yes)
            {
                SaveFileDialog save = new SaveFileDialog();
                save.InitialDirectory = @"C:\";
                save.RestoreDirectory = true;
                save.CreatePrompt = true;
                save.OverwritePrompt = true;
                save.FileName = @"10zigexportoverlay.bat";
                save.DefaultExt = "bat";
                // The filter pattern is a literal file name, so the dialog lists only files with
                // exactly that name.
                save.Filter = "bat files (.bat)|10zigexportoverlay.bat";
                // Cancelling the dialog leaves both the script and the target untouched.
                if (save.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (!File.Exists(save.FileName))
                {
                    File.Copy(@"C:\Setup\uwfoverlay.bat", save.FileName);
                }
                // After the copy above the target always exists, so this block runs on both paths
                // and the target ends up as a fresh copy of the script; the delete is needed
                // because the two-argument File.Copy throws when the target already exists.
                if (File.Exists(save.FileName))
                {
                    File.Delete(save.FileName);
                    File.Copy(@"C:\Setup\uwfoverlay.bat", save.FileName);
                }
                MessageBox.Show("Exclusions successfully exported.", "Exclusions Export Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if (export_answer == DialogResult.No)
            {
                DialogResult clear_exclusion = MessageBox.Show("Do you wish to clear the exclusions.", "Clear Exclusions", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (clear_exclusion == DialogResult.Yes)
                {
                    // Delete then create gives an empty file; the stream is closed at once so the
                    // AppendAllText below can open the file again.
                    File.Delete(@"C:\Setup\uwfoverlay.bat");
                    FileStream fs = File.Create(@"C:\Setup\uwfoverlay.bat");
                    fs.Close();
                    BatchOverlayTypeCombo.SelectedIndex = 0;
                    OverlayList.Items.Clear();

                    // The rebuilt script holds only the header line until new commands are
                    // appended.
                    File.AppendAllText(@"C:\Setup\uwfoverlay.bat", "@Echo Off" + Environment.NewLine);
                    BatchOverlayTypeCombo.Focus();
                }
                // Declining the clear keeps the list and the script, and only resets the type
                // selection.
                if (clear_exclusion == DialogResult.No)
                {
                    
                    BatchOverlayTypeCombo.SelectedIndex = 0;
                    BatchOverlayTypeCombo.Focus();
                }
                
            }




        }

        /// <summary>
        /// Removes the selected entries from the list only; the script file is not rewritten here,
        /// unlike RemoveOverlayBtn_Click_1.
        /// </summary>
        private void RemoveOverlayBtn_Click(object sender, EventArgs e)
        {
            if (OverlayList.SelectedItems.Count != -1)
            {
                // Each removal shrinks SelectedItems, so the loop always takes index 0 until none
                // are left; stepping through an index would skip every second entry.
                while (OverlayList.SelectedItems.Count != 0)
                {
                    OverlayList.Items.Remove(OverlayList.SelectedItems[0]);
                }
            }
        }

        /// <summary>
        /// Runs the listed commands: an empty list resets the script to a header-only file and
        /// stops, and a non-empty list is confirmed, written out, run and followed by a reboot
        /// prompt.
        /// </summary>
        private void ApplyImportBtn_Click(object sender, EventArgs e)
        {
            if (OverlayList.Items.Count == 0)
            {
                MessageBox.Show("There are no Overlay exclusions to process.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                File.Delete(@"C:\Setup\uwfoverlay.bat");
                FileStream fs = File.Create(@"C:\Setup\uwfoverlay.bat");
                fs.Close();
                OverlayList.Items.Clear();

                File.AppendAllText(@"C:\Setup\uwfoverlay.bat", "@Echo Off" + Environment.NewLine);
                BatchOverlayTypeCombo.Focus();

                // Returning here means nothing is run when the list is empty.
                return;
            }
            else if (OverlayList.Items.Count > 0)
            {
                DialogResult option = MessageBox.Show("Are you sure you want to add the Overlay Setting Exclusions the Unified Write Filter?", "Unified Write Filter Overlay Exclusions", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (option == DialogResult.Yes)
                {
                    File.AppendAllText(@"C:\Setup\uwfoverlay.bat", "@Echo Off" + Environment.NewLine);
                    // WriteAllLines replaces the whole file, so the script that runs holds exactly
                    // the list items in list order.
                    System.IO.File.WriteAllLines(@"C:\Setup\uwfoverlay.bat", OverlayList.Items.Cast<string>().ToArray());
                    // With UseShellExecute false and CreateNoWindow true, the batch file runs
                    // without a console window.
                    ProcessStartInfo launch = new ProcessStartInfo(@"C:\Setup\uwfoverlay.bat");
                    launch.CreateNoWindow = true;
                    launch.UseShellExecute = false;
                    // The script is waited on, so the reboot prompt and the reset of the script
                    // come only after it has finished.
                    Process.Start(launch).WaitForExit();

                    // The list is cleared only after the script has exited, so the user sees the
                    // entries until the commands have finished.
                    BatchOverlayTypeCombo.SelectedIndex = 0;
                    OverlayList.Items.Clear();

                    DialogResult reboot = MessageBox.Show("Exclusion successful.  This requires a reboot to take effect.  Would you like to reboot now?", "Reboot Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (reboot == DialogResult.Yes)
                    {
                        // "-r -t 00" asks shutdown to restart with no delay; this process is
                        // started without waiting.
                        launch = new ProcessStartInfo("shutdown", "-r -t 00");
                        launch.CreateNoWindow = true;
                        launch.UseShellExecute = false;
                        Process.Start(launch);
                    }
                    // The commands have already run, so the script goes back to a header-only file
                    // to keep them out of the next batch.
                    if (reboot == DialogResult.No)
                    {
                        File.Delete(@"C:\Setup\uwfoverlay.bat");
                        FileStream fs = File.Create(@"C:\Setup\uwfoverlay.bat");
                        fs.Close();
                        BatchOverlayTypeCombo.SelectedIndex = 0;
                        OverlayList.Items.Clear();

                        File.AppendAllText(@"C:\Setup\uwfoverlay.bat", "@Echo Off" + Environment.NewLine);
                        BatchOverlayTypeCombo.Focus();
                    }

                }
                // Declining discards the list and resets the script without running anything.
                if (option == DialogResult.No)
                {
                    File.Delete(@"C:\Setup\uwfoverlay.bat");
                    FileStream fs = File.Create(@"C:\Setup\uwfoverlay.bat");
                    fs.Close();
                    BatchOverlayTypeCombo.SelectedIndex = 0;
                    OverlayList.Items.Clear();

                    writeline = "@Echo Off";
                    File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                    BatchOverlayTypeCombo.Focus();
                }
            }




        }

        /// <summary>
        /// Shows the RAM figure for index 0 and the disk figure for index 1; the batch-apply
        /// handler checks thresholds against whichever of the two is visible, and any other index,
        /// such as -1, leaves visibility as it was.
        /// </summary>
        private void BatchOverlayTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (BatchOverlayTypeCombo.SelectedIndex == 0)
            {
                availDiskLbl.Visible = false;
                AvailDisk.Visible = false;
                availRAMLbl.Visible = true;
                AvailRam.Visible = true;


            }
            if (BatchOverlayTypeCombo.SelectedIndex == 1)
            {
                availRAMLbl.Visible = false;
                AvailRam.Visible = false;
                availDiskLbl.Visible = true;
                AvailDisk.Visible = true;

            }



        }


        /// <summary>
        /// Turns the form inputs into queued uwfmgr overlay commands, in the order type, critical
        /// threshold, warning threshold, size, then passthrough. Each accepted value is added to
        /// OverlayList, appended to the script and cleared from its box, while a rejected value
        /// shows a message and clears its box. Nothing is queued unless currentstatus reads exactly
        /// "Disabled".
        /// </summary>
        private void OverlayBatchApplyBtn_Click_1(object sender, EventArgs e)
        {
            // This prompt fires only when all three threshold boxes are empty, no passthrough is
            // chosen and no type is selected. Any other mix falls through to the status
            // check.
            if (string.IsNullOrEmpty(batchCriticalThresholdText.Text) && string.IsNullOrEmpty(BatchWarningThresText.Text) && string.IsNullOrEmpty(BatchMaxThreshText.Text) && BatchOverlayTypeCombo.SelectedIndex == -1 && FreeSpacePass.SelectedIndex == -1)
            {
                MessageBox.Show("Please enter Type, Critical, Warning, Maximum or Freespace Passthrough.", "Invalid Entry.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                BatchOverlayTypeCombo.SelectedIndex = -1;
                FreeSpacePass.SelectedIndex = -1;
                batchCriticalThresholdText.Text = null;
                BatchWarningThresText.Text = null;
                BatchMaxThreshText.Text = null;
                BatchOverlayTypeCombo.Focus();
                return;
            }
            // The status comparison is exact; any text other than "Enabled" or "Disabled" makes
            // the handler do nothing after the empty-input check.
            if (currentstatus.Text == "Enabled")
            {
                MessageBox.Show("Cannot change the UWF Overlay type while UWF is enabled.  UWF must be disabled to set the some of the parameters.", "Disable UWF.", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                BatchOverlayTypeCombo.SelectedIndex = -1;
                FreeSpacePass.SelectedIndex = -1;
                batchCriticalThresholdText.Text = null;
                BatchWarningThresText.Text = null;
                BatchMaxThreshText.Text = null;
                BatchOverlayTypeCombo.Focus();

                // All inputs are already cleared by now, so even a Yes here queues no command.
                DialogResult disableUWF = MessageBox.Show("Would you like to disable UWF. The thin client will reboot when it is disabled", "Disable UWF.", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (disableUWF == DialogResult.Yes)
                {
                    // The UWF_Filter class lives in the root\standardcimv2\embedded WMI namespace;
                    // Disable is invoked with no arguments on every instance GetInstances returns.
                    ManagementScope scope = new ManagementScope(@"root\standardcimv2\embedded");
                    ManagementClass uwfFilters = new ManagementClass(scope.Path.Path, "UWF_Filter", null);
                    foreach (ManagementObject obj in uwfFilters.GetInstances())
                    {
                        obj.InvokeMethod("Disable", null, null);
                    }
                    // The helper is started without waiting; the Yes path then reaches the end of
                    // the method, since the Disabled branch is an else.
                    System.Diagnostics.Process.Start(@"C:\Setup\DisableUWFNoPrompt.exe");
                }
                if (disableUWF == DialogResult.No)
                {

                    BatchOverlayTypeCombo.SelectedIndex = -1;
                    FreeSpacePass.SelectedIndex = -1;
                    batchCriticalThresholdText.Text = null;
                    BatchWarningThresText.Text = null;
                    BatchMaxThreshText.Text = null;
                    BatchOverlayTypeCombo.Focus();
                    return;
                }
            }
            else if (currentstatus.Text == "Disabled")
            {

                // Declining clears every input without queuing anything.
                DialogResult overlay_change = MessageBox.Show("Are you sure you want to adjust the overlay settings?", "Overlay Change", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (overlay_change == DialogResult.Yes)
                {

                    // The type line is queued first and the combo reset to -1, which the change
                    // handler ignores, so the RAM or disk label picked by the earlier selection
                    // still decides the threshold checks below.
                    if (BatchOverlayTypeCombo.SelectedIndex > -1)
                    {
                        writeline = "uwfmgr overlay set-type " + BatchOverlayTypeCombo.SelectedItem;
                        OverlayList.Items.Add(writeline);
                        File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                        BatchOverlayTypeCombo.SelectedIndex = -1;
                    }
                    long criticalThreshold;

                    // Text that is not a whole number fits no long, so TryParse fails and this
                    // threshold is skipped with no message and its text kept; for example, "1.5"
                    // is skipped while "1024" goes on to the range check.
                    if (!string.IsNullOrEmpty(batchCriticalThresholdText.Text) && long.TryParse(batchCriticalThresholdText.Text, out criticalThreshold))
                    {
                        // If neither figure is visible, a parsed threshold is neither queued nor
                        // cleared.
                        if (AvailRam.Visible)
                        {
                            // The RAM figure must be text that long.Parse accepts for the
                            // comparison to run.
                            long UWFRAM = long.Parse(AvailRam.Text);
                            // The limit is inclusive: with the RAM figure at 2048, an entry of
                            // 2048 is queued as "uwfmgr overlay set-criticalthreshold 2048" and an
                            // entry of 2049 is rejected.
                            if (criticalThreshold <= UWFRAM)
                            {
                                writeline = "uwfmgr overlay set-criticalthreshold " + batchCriticalThresholdText.Text;
                                OverlayList.Items.Add(writeline);
                                File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                                batchCriticalThresholdText.Text = null;
                            }
                            // This is the exact complement of the test above, so exactly one of
                            // the two blocks runs.
                            if (criticalThreshold > UWFRAM)
                            {
                                MessageBox.Show("Please enter a number less than the amount of RAM available on the thin client.", "Invalid amount of RAM for Critical Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                batchCriticalThresholdText.Text = null;
                                batchCriticalThresholdText.Focus();
                            }
                        }
                        else if (AvailDisk.Visible)
                        {
                            // Same inclusive rule against the disk figure; the queued line uses
                            // the box text as typed, not the parsed number.
                            long UWFDisk = long.Parse(AvailDisk.Text);
                            if (criticalThreshold <= UWFDisk)
                            {
                                writeline = "uwfmgr overlay set-criticalthreshold " + batchCriticalThresholdText.Text;
                                OverlayList.Items.Add(writeline);
                                File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                                batchCriticalThresholdText.Text = null;
                            }
                            else
                            {
                                MessageBox.Show("Please enter a number less than the amount of Disk space available on the thin client.", "Invalid amount of Disk for Critical Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                batchCriticalThresholdText.Text = null;
                                batchCriticalThresholdText.Focus();
                            }
                        }



                    }
                    long warningThreshold;

                    // Warning threshold follows the same rules: unparsable text is skipped
                    // silently, and a value up to and including the visible RAM or disk figure is
                    // queued as set-warningthreshold.
                    if (!string.IsNullOrEmpty(BatchWarningThresText.Text) && long.TryParse(BatchWarningThresText.Text, out warningThreshold))
                    {
                        if (AvailRam.Visible)
                        {
                            long UWFRAM = long.Parse(AvailRam.Text);
                            if (warningThreshold <= UWFRAM)
                            {
                                writeline = "uwfmgr overlay set-warningthreshold " + BatchWarningThresText.Text;
                                OverlayList.Items.Add(writeline);
                                File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                                BatchWarningThresText.Text = null;
                            }
                            if (warningThreshold > UWFRAM)
                            {
                                MessageBox.Show("Please enter a number less than the amount of RAM available on the thin client.", "Invalid amount of RAM for Warning Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                BatchWarningThresText.Text = null;
                                BatchWarningThresText.Focus();
                            }
                        }
                        else if (AvailDisk.Visible)
                        {
                            long UWFDisk = long.Parse(AvailDisk.Text);
                            if (warningThreshold <= UWFDisk)
                            {
                                writeline = "uwfmgr overlay set-warningthreshold " + BatchWarningThresText.Text;
                                OverlayList.Items.Add(writeline);
                                File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                                BatchWarningThresText.Text = null;
                            }
                            else
                            {
                                MessageBox.Show("Please enter a number less than the amount of Disk space available on the thin client.", "Invalid amount of Disk for Warning Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                BatchWarningThresText.Text = null;
                                BatchWarningThresText.Focus();
                            }
                        }



                    }
                    long maximumThreshold;

                    // Maximum entry follows the same rules but is queued as the set-size command.
                    if (!string.IsNullOrEmpty(BatchMaxThreshText.Text) && long.TryParse(BatchMaxThreshText.Text, out maximumThreshold))
                    {
                        if (AvailRam.Visible)
                        {
                            long UWFRAM = long.Parse(AvailRam.Text);
                            if (maximumThreshold <= UWFRAM)
                            {
                                // The command text is the raw box text, so leading zeros such as
                                // "0512" are written as typed even though the comparison used 512.
                                writeline = "uwfmgr overlay set-size " + BatchMaxThreshText.Text;
                                OverlayList.Items.Add(writeline);
                                File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                                BatchMaxThreshText.Text = null;
                            }
                            if (maximumThreshold > UWFRAM)
                            {
                                MessageBox.Show("Please enter a number less than the amount of RAM available on the thin client.", "Invalid amount of RAM for Maximum Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                BatchMaxThreshText.Text = null;
                                BatchMaxThreshText.Focus();
                            }
                        }
                        else if (AvailDisk.Visible)
                        {
                            long UWFDisk = long.Parse(AvailDisk.Text);
                            if (maximumThreshold <= UWFDisk)
                            {
                                writeline = "uwfmgr overlay set-size " + BatchMaxThreshText.Text;
                                OverlayList.Items.Add(writeline);
                                File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                                BatchMaxThreshText.Text = null;
                            }
                            else
                            {
                                MessageBox.Show("Please enter a number less than the amount of Disk space available on the thin client.", "Invalid amount of Disk for Maximum Overlay Threshold Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                BatchMaxThreshText.Text = null;
                                BatchMaxThreshText.Focus();
                            }
                        }


                    }
                    // Passthrough needs no range check; the selected item's text is appended as
                    // the argument.
                    if (FreeSpacePass.SelectedIndex > -1)
                    {
                        writeline = "uwfmgr overlay set-passthrough " + FreeSpacePass.SelectedItem;
                        OverlayList.Items.Add(writeline);
                        File.AppendAllText(@"C:\Setup\uwfoverlay.bat", writeline + Environment.NewLine);
                        FreeSpacePass.SelectedIndex = -1;
                    }

                }
                // Declining clears all inputs and leaves the list and script as they were.
                if (overlay_change == DialogResult.No)
                {
                    BatchOverlayTypeCombo.SelectedIndex = -1;
                    FreeSpacePass.SelectedIndex = -1;
                    batchCriticalThresholdText.Text = null;
                    BatchWarningThresText.Text = null;
                    BatchMaxThreshText.Text = null;
                    BatchOverlayTypeCombo.Focus();
                }
            }



        }

        //remove button overlay
        private void RemoveOverlayBtn_Click_1(object sender, EventArgs e)
        {
            // Removes each selected entry from both the list and the script file, keeping the two
            // in step.
            if (OverlayList.SelectedItems.Count != -1)
            {
                // The script is read once into memory; each removal below edits this copy and
                // rewrites the whole file.
                List<string> file = File.ReadAllLines(@"C:\Setup\uwfoverlay.bat").ToList();
                while (OverlayList.SelectedItems.Count != 0)
                {
                    string text = OverlayList.SelectedItems[0].ToString();
                    // Only the first line equal to the entry is dropped; with lines "A", "A" and
                    // one "A" selected, one "A" stays in the file.
                    for (int i = 0; i < file.Count; i++)
                    {
                        if (file[i] == text)
                        {
                            file.RemoveAt(i);
                            break;
                        }
                    }
                    OverlayList.Items.Remove(OverlayList.SelectedItems[0]);
                    // Rewriting after every removal keeps the file matching the list even if a
                    // later iteration throws.
                    File.WriteAllLines(@"C:\Setup\uwfoverlay.bat", file.AsEnumerable());

                }
            }



        }

        //import button (overlay)
        private void ImportOverlayBtn_Click_1(object sender, EventArgs e)

        {

            // Stages the chosen .bat file under a fixed .txt name in C:\Setup, then adds each of
            // its lines to the list and appends it to the script.
            OpenFileDialog Ofd = new OpenFileDialog();

            Ofd.Filter = "bat|*.bat;";



            if (Ofd.ShowDialog() == DialogResult.OK)
            {
                string sourcePath = Ofd.FileName;
                // Path.Combine keeps the trailing backslash of the folder, giving a single
                // separator before the file name.
                string finalPath = Path.Combine(@"C:\Setup\", "10zigexportoverlay.txt");
                // The staged copy is deleted first because the two-argument File.Copy throws when
                // the target exists.
                if (File.Exists(finalPath))
                {
                    File.Delete(finalPath);
                    File.Copy(sourcePath, finalPath);
                    FileInfo fi = new FileInfo(sourcePath);
                    // The length is checked only after copying, so an empty source still replaces
                    // the staged file but adds nothing to the list or script.
                    if (fi.Length == 0)
                    {
                        MessageBox.Show("Source File is empty.", "Source File Empty", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else
                    {
                        String line;

                        using (StreamReader file = new StreamReader(finalPath))
                        {
                            // Lines are appended to what the script already holds, so an import
                            // adds to existing entries rather than replacing them; blank lines are
                            // added as empty entries too.
                            while ((line = file.ReadLine()) != null)
                            {
                                OverlayList.Items.Add(line);
                                File.AppendAllText(@"C:\Setup\uwfoverlay.bat", line + Environment.NewLine);
                            }
                        }
                    }

                }
                // After the block above the staged file exists, so this block runs only when no
                // staged copy existed when the handler started.
                if (!File.Exists(finalPath))
                {
                    File.Copy(sourcePath, finalPath);
                    FileInfo fi = new FileInfo(sourcePath);
                    if (fi.Length == 0)
                    {
                        MessageBox.Show("Source File is empty.", "Source File Empty", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else
                    {
                        String line;

                        using (StreamReader file = new StreamReader(finalPath))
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

        }
        /// <summary>
        /// Export variant that refuses an empty script, and whose clear option leaves the script
        /// fully empty with no header line.
        /// </summary>
        private void ExportOverlayBtn_Click_1(object sender, EventArgs e)
        {
            DialogResult export_answer = MessageBox.Show("Do you wish to export the file", "Export File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (export_answer == DialogResult.Yes)
            {
                SaveFileDialog save = new SaveFileDialog();
                save.InitialDirectory = @"C:\";
                save.RestoreDirectory = true;
                save.CreatePrompt = true;
                save.OverwritePrompt = true;
                save.FileName = @"10zigexportoverlay.bat";
                save.DefaultExt = "bat";
                save.Filter = "bat files (.bat)|10zigexportoverlay.bat";
                if (save.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (!File.Exists(save.FileName))
                {
                    FileInfo fi = new FileInfo(@"C:\Setup\uwfoverlay.bat");
                    // An empty script is reported and nothing is copied, so no empty export file
                    // is created.
                    if (fi.Length == 0)
                    {
                        MessageBox.Show("Source File is empty.", "Source File Empty", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else if (fi.Length > 0)
                    {
                        // The target is absent on this path, so the plain copy cannot hit an
                        // existing file.
                        File.Copy(@"C:\Setup\uwfoverlay.bat", save.FileName);
                        MessageBox.Show("Exclusions successfully exported.", "Exclusions Export Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (File.Exists(save.FileName))
                {
                    // The existing target is deleted only once the source is known not to be
                    // empty.
                    FileInfo fi = new FileInfo(@"C:\Setup\uwfoverlay.bat");
                    // The existing target is deleted only once the source is known not to be
                    // empty.
                    if (fi.Length == 0)
                    {
                        MessageBox.Show("Source File is empty.", "Source File Empty", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else if (fi.Length > 0)
                    {
                        File.Delete(save.FileName);
                        File.Copy(@"C:\Setup\uwfoverlay.bat", save.FileName);
                        MessageBox.Show("Exclusions successfully exported.", "Exclusions Export Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

            }
            if (export_answer == DialogResult.No)
            {
                DialogResult clear_exclusion = MessageBox.Show("Do you wish to clear the exclusions.", "Clear Exclusions", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (clear_exclusion == DialogResult.Yes)
                {
                    // Unlike ExportOverlayBtn_Click, the recreated script gets no "@Echo Off"
                    // line, so it stays zero bytes.
                    File.Delete(@"C:\Setup\uwfoverlay.bat");
                    FileStream fs = File.Create(@"C:\Setup\uwfoverlay.bat");
                    fs.Close();
                    BatchOverlayTypeCombo.SelectedIndex = -1;
                    OverlayList.Items.Clear();
                    BatchOverlayTypeCombo.Focus();
                }
                if (clear_exclusion == DialogResult.No)
                {
                    BatchOverlayTypeCombo.SelectedIndex = -1;
                    BatchOverlayTypeCombo.Focus();
                }

            }

        }

        //overlay apply button
        private void ApplyImportBtn_Click_1(object sender, EventArgs e)
        {
            // Applies the listed settings: an empty list only empties the script, while a
            // confirmed list is written out, run hidden, followed by UWFStat and then a reboot
            // prompt.
            if (OverlayList.Items.Count == 0)
            {
                MessageBox.Show("There are no Overlay settings to process.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                File.Delete(@"C:\Setup\uwfoverlay.bat");
                FileStream fs = File.Create(@"C:\Setup\uwfoverlay.bat");
                fs.Close();
                OverlayList.Items.Clear();
                BatchOverlayTypeCombo.Focus();

            }
            else if (OverlayList.Items.Count > 0)
            {
                DialogResult option = MessageBox.Show("Are you sure you want to add the Overlay Settings the Unified Write Filter?", "Unified Write Filter Overlay Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (option == DialogResult.Yes)
                {
                    // The script is rebuilt from the list alone, so any header or stray lines
                    // previously in the file are dropped before it runs.
                    System.IO.File.WriteAllLines(@"C:\Setup\uwfoverlay.bat", OverlayList.Items.Cast<string>().ToArray());
                    ProcessStartInfo launch = new ProcessStartInfo(@"C:\Setup\uwfoverlay.bat");
                    launch.CreateNoWindow = true;
                    launch.UseShellExecute = false;
                    // WaitForExit blocks the UI thread until the batch file finishes, so UWFStat
                    // and the prompt see the settings already applied.
                    Process.Start(launch).WaitForExit();

                    BatchOverlayTypeCombo.SelectedIndex = -1;
                    OverlayList.Items.Clear();

                    UWFStat();
                    DialogResult reboot = MessageBox.Show("Overlay Settings are successful.  This requires a reboot to take effect.  Would you like to reboot now?", "Reboot Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (reboot == DialogResult.Yes)
                    {
                        launch = new ProcessStartInfo("shutdown", "-r -t 00");
                        launch.CreateNoWindow = true;
                        launch.UseShellExecute = false;
                        Process.Start(launch);
                    }
                    if (reboot == DialogResult.No)
                    {
                        // Declining the reboot empties the script so the applied commands are not
                        // run again by a later apply.
                        File.Delete(@"C:\Setup\uwfoverlay.bat");
                        FileStream fs = File.Create(@"C:\Setup\uwfoverlay.bat");
                        fs.Close();
                        BatchOverlayTypeCombo.SelectedIndex = -1;
                        OverlayList.Items.Clear();
                        BatchOverlayTypeCombo.Focus();
                    }

                }
                if (option == DialogResult.No)
                {
                    // Declining discards the queued settings and empties the script without
                    // running it.
                    File.Delete(@"C:\Setup\uwfoverlay.bat");
                    FileStream fs = File.Create(@"C:\Setup\uwfoverlay.bat");
                    fs.Close();
                    BatchOverlayTypeCombo.SelectedIndex = -1;
                    OverlayList.Items.Clear();
                    BatchOverlayTypeCombo.Focus();
                }
            }
        }

    }
}
