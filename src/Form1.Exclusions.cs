using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Text;


namespace _telveNiaNewUWF
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Validates one typed exclusion and, if it is accepted, writes it as a uwfmgr line. Index
        /// 0 of ExclusionBatchTypeCombobox treats the text as a file or folder path that must exist
        /// on disk. Index 1 treats it as a key under HKEY_LOCAL_MACHINE that must open in the
        /// 64-bit registry view. Listed system paths and hives are refused with an offer to open
        /// the UWF documentation. Every outcome clears the inputs.
        /// </summary>
        private void AddBtn_Click_1(object sender, EventArgs e)
        {
            // Set only on the accepted file path; it holds the finished batch line.
            string fileExclusionLine = null;

            // A double quote is refused because the value is later wrapped in quotes inside the
            // batch line, where a further quote would end the argument early. Both combo boxes
            // need a selection because their item text becomes part of the command.
            if (String.IsNullOrEmpty(exclusions_BatchLineTextBox1.Text) || exclusions_BatchLineTextBox1.Text.Contains("\"") || AddRemoveComboBox.SelectedIndex == -1 || ExclusionBatchTypeCombobox.SelectedIndex == -1)
            {
                MessageBox.Show("Please enter a valid exclusion", "Invalid Exclusion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clearing the inputs after the message lets the user start over with an empty
                // form.
                AddRemoveComboBox.SelectedIndex = -1;
                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                exclusions_BatchLineTextBox1.Text = null;
                return;
            }

            // Once the guard above has returned on bad input, this always holds here; it only
            // restates the same conditions for the branches below.
            if (!String.IsNullOrEmpty(exclusions_BatchLineTextBox1.Text) && AddRemoveComboBox.SelectedIndex > -1 && ExclusionBatchTypeCombobox.SelectedIndex > -1)
            {
                // Upper-cased copy for case-insensitive comparison: typing c:\windows\system32
                // gives C:\WINDOWS\SYSTEM32, which matches an entry in the refused list.
                string exCheck = exclusions_BatchLineTextBox1.Text.ToUpper();

                if (ExclusionBatchTypeCombobox.SelectedIndex == 0)
                {
                    // Existence is tested on the text as typed; Windows paths are
                    // case-insensitive, so the casing does not change the result.
                    if (System.IO.File.Exists(exclusions_BatchLineTextBox1.Text) || System.IO.Directory.Exists(exclusions_BatchLineTextBox1.Text) == true)
                    {
                        // These are exact whole-string matches, so a path inside one of these
                        // folders is not caught here. Only the listed paths themselves, and any
                        // user profile hive (NTUSER.DAT), are refused.
                        if (exCheck == @"C:\WINDOWS\SYSTEM32\CONFIG\DEFAULT" || exCheck == @"C:\WINDOWS\SYSTEM32\CONFIG\SAM" || exCheck == @"C:\WINDOWS\SYSTEM32\CONFIG\SECURITY" || exCheck == @"C:\WINDOWS\SYSTEM32\CONFIG\SOFTWARE" || exCheck == @"C:\WINDOWS\SYSTEM32\CONFIG\SYSTEM" || exCheck == @"C:\WINDOWS\SYSTEM32\CONFIG\COMPONENTS" || exCheck == @"C:\WINDOWS\BOOTSTAT.DAT" || exCheck == @"C:\EFI\MICROSOFT\BOOT\BOOTSTAT.DAT" || exCheck == @"C:\BOOT\BOOTSTAT.DAT" || exCheck == @"C:\PAGEFILE.SYS" || exCheck == @"C:\" || exCheck == @"C:\WINDOWS" || exCheck == @"C:\WINDOWS\SYSTEM32" || exCheck == @"C:\WINDOWS\SYSTEM32\DRIVERS" || exCheck == @"C:\USERS" || exCheck == @"C:\WINDOWS\SYSTEM32\CONFIG" || exCheck.Contains(@"\NTUSER.DAT"))
                        {
                            DialogResult dialogResult = MessageBox.Show("That is not a valid file exclusion.  Please refer to the UWF documentation on exclusions.  Would you like to review the UWF documentation now?", "UWF Documentation.  Invalid file exclusion", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                            if (dialogResult == DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start("https://msdn.microsoft.com/en-us/windows/hardware/commercialize/customize/enterprise/unified-write-filter");
                                AddRemoveComboBox.SelectedIndex = -1;
                                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                                exclusions_BatchLineTextBox1.Text = null;
                                exCheck = null;
                            }
                            if (dialogResult == DialogResult.No)
                            {
                                AddRemoveComboBox.SelectedIndex = -1;
                                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                                exclusions_BatchLineTextBox1.Text = null;
                                exCheck = null;
                            }
                        }

                        else
                        {
                            // Example: with the items File and Add selected and the text C:\Data,
                            // the line is uwfmgr File Add-exclusion "C:\Data". The path is written
                            // as typed, not as the upper-cased copy.
                            fileExclusionLine = "uwfmgr " + ExclusionBatchTypeCombobox.SelectedItem + " " + AddRemoveComboBox.SelectedItem + "-exclusion \"" + exclusions_BatchLineTextBox1.Text + "\"";
                            UWFExclusionsList.Items.Add(fileExclusionLine);
                            // AppendAllText creates uwffile.bat if it is missing, but the C:\Setup
                            // folder must already exist.
                            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", fileExclusionLine + Environment.NewLine);
                            // Setting ExclusionBatchTypeCombobox back to -1 also keeps the
                            // registry branch below from running in the same click, since that
                            // branch tests the index again.
                            AddRemoveComboBox.SelectedIndex = -1;
                            ExclusionBatchTypeCombobox.SelectedIndex = -1;
                            exclusions_BatchLineTextBox1.Text = null;
                            exCheck = null;
                        }
                    }

                    else if (exCheck.Contains(@"\NTUSER.DAT"))
                    {
                        DialogResult dialogResult = MessageBox.Show("That is not a valid file exclusion.  Please refer to the UWF documentation on exclusions.  Would you like to review the UWF documentation now?", "UWF Documentation.  Invalid file exclusion", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                        if (dialogResult == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("https://msdn.microsoft.com/en-us/windows/hardware/commercialize/customize/enterprise/unified-write-filter");
                            AddRemoveComboBox.SelectedIndex = -1;
                            ExclusionBatchTypeCombobox.SelectedIndex = -1;
                            exclusions_BatchLineTextBox1.Text = null;
                            exCheck = null;
                        }
                        if (dialogResult == DialogResult.No)
                        {
                            AddRemoveComboBox.SelectedIndex = -1;
                            ExclusionBatchTypeCombobox.SelectedIndex = -1;
                            exclusions_BatchLineTextBox1.Text = null;
                            exCheck = null;
                        }
                    }
                    else if (System.IO.File.Exists(exclusions_BatchLineTextBox1.Text) == false && System.IO.Directory.Exists(exclusions_BatchLineTextBox1.Text) == false)
                    {
                        // Only this rejection returns at once; the other file outcomes fall
                        // through with the type index already reset to -1.
                        MessageBox.Show("The file or directory does not exist.", "Invalid File or Directory Exclusion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        AddRemoveComboBox.SelectedIndex = -1;
                        ExclusionBatchTypeCombobox.SelectedIndex = -1;
                        exclusions_BatchLineTextBox1.Text = null;
                        return;
                    }
                    
                }
           
                // Runs only when the type was registry from the start. Every file outcome above
                // either returns or sets this index back to -1.
                if (ExclusionBatchTypeCombobox.SelectedIndex == 1)
                {
                    string registryKeyLine = null;               
                    // Registry64 forces the 64-bit view, so a 32-bit process sees the native keys
                    // and is not redirected to WOW6432Node.
                    RegistryKey regKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
                    // The text box holds a path relative to HKLM, such as SOFTWARE\MyApp. The full
                    // name HKEY_LOCAL_MACHINE\SOFTWARE\MyApp is what goes into the batch line and
                    // what is compared below.
                    string registryKeyExist = "HKEY_LOCAL_MACHINE\\" + exclusions_BatchLineTextBox1.Text;
                    // OpenSubKey returns null for a missing key, and the next test uses that as
                    // the existence check. Read-only access is enough for the check.
                    regKey = regKey.OpenSubKey(exclusions_BatchLineTextBox1.Text, false);
                    string regCheck = registryKeyExist.ToUpper();
                    if (regKey == null)     
                    {
                        // A missing key is rejected here; the inputs are cleared and the branch
                        // below is skipped because regKey stays null.
                        MessageBox.Show("Please enter a valid registry exclusion, that registry setting does not exist.", "Invalid exclusion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        AddRemoveComboBox.SelectedIndex = -1;                       
                        ExclusionBatchTypeCombobox.SelectedIndex = -1;
                        exclusions_BatchLineTextBox1.Text = null;                       
                    }
                    // The key must exist before the protected-hive list is checked. Example: the
                    // text system gives regCheck HKEY_LOCAL_MACHINE\SYSTEM, which is refused.
                    if (regKey != null)
                      {
                            if (regCheck == "HKEY_LOCAL_MACHINE" || regCheck == "HKEY_LOCAL_MACHINE\\SOFTWARE" || regCheck == "HKEY_LOCAL_MACHINE\\BCD00000000" || regCheck == "HKEY_LOCAL_MACHINE\\SYSTEM" || regCheck == "HKEY_LOCAL_MACHINE\\SAM" || regCheck == "HKEY_LOCAL_MACHINE\\COMPONENTS" || regCheck == "HKEY_LOCAL_MACHINE\\SECURITY" || regCheck == "HKEY_LOCAL_MACHINE\\HARDWARE" || regCheck == "HKEY_LOCAL_MACHINE\\SECURITY\\POLICY\\SECRETS\\$MACHINE.ACC")
                            {
                                // The refusal reuses the file-exclusion wording and documentation
                                // prompt; both answers only clear the inputs.
                                DialogResult dialogResult = MessageBox.Show("That is not a valid file exclusion.  Please refer to the UWF documentation on exclusions.  Would you like to review the UWF documentation now?", "UWF Documentation.  Invalid file exclusion", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                if (dialogResult == DialogResult.Yes)
                                {
                                    System.Diagnostics.Process.Start("https://msdn.microsoft.com/en-us/windows/hardware/commercialize/customize/enterprise/unified-write-filter");
                                    AddRemoveComboBox.SelectedIndex = -1;
                                    ExclusionBatchTypeCombobox.SelectedIndex = -1;
                                    exclusions_BatchLineTextBox1.Text = null;
                                }
                                if (dialogResult == DialogResult.No)
                                {
                                    AddRemoveComboBox.SelectedIndex = -1;
                                    ExclusionBatchTypeCombobox.SelectedIndex = -1;
                                    exclusions_BatchLineTextBox1.Text = null;
                                }
                            }
                            else
                            {
                                // Same format as the file line, but with the full hive-prefixed
                                // path. A text of SOFTWARE\MyApp with Registry and Add selected
                                // gives uwfmgr Registry Add-exclusion
                                // "HKEY_LOCAL_MACHINE\SOFTWARE\MyApp".
                                registryKeyLine = "uwfmgr " + ExclusionBatchTypeCombobox.SelectedItem + " " + AddRemoveComboBox.SelectedItem + "-exclusion \"" + registryKeyExist + "\"";
                                UWFExclusionsList.Items.Add(registryKeyLine);
                                System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", registryKeyLine + Environment.NewLine);
                                AddRemoveComboBox.SelectedIndex = -1;
                                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                                exclusions_BatchLineTextBox1.Text = null;
                                registryKeyExist = null;
                            }
                            // Runs after either branch, so the inputs are cleared whether the key
                            // was refused or accepted.
                            AddRemoveComboBox.SelectedIndex = -1;
                            ExclusionBatchTypeCombobox.SelectedIndex = -1;
                            exclusions_BatchLineTextBox1.Text = null;
                            registryKeyExist = null;
                        }                            
                    }  
            }
        }

        /// <summary>
        /// Appends a fixed set of exclusions, registry entries first and then files. Each one is
        /// written to uwffile.bat and added to the list box in the same order. Nothing checks for
        /// entries already present, so each click appends the whole set again. The form member line
        /// holds each command in turn.
        /// </summary>
        private void importRecBtn_Click_1(object sender, EventArgs e)
        {
            // Keys are written with the full HKEY_LOCAL_MACHINE prefix, the same shape
            // AddBtn_Click_1 produces for registry entries.
            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows Defender\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\ControlSet001\\Control\\GraphicsDrivers\\Configuration\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);


            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\BITS\\StateIndex\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\Wireless\\GPTWirelessPolicy\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\WiredL2\\GP_Policy\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\wlansvc\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\dot3svc\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\services\\Wlansvc\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\services\\WwanSvc\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\services\\dot3svc\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Time Zones\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\TimeZoneInformation\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            // The telveNia key path follows the bitness of Windows: the WOW6432Node path on 64-bit
            // Windows, the plain SOFTWARE path otherwise.
            if (Environment.Is64BitOperatingSystem)
            {
                // Example: on 64-bit Windows this entry names the WOW6432Node path; on 32-bit
                // Windows the branch below names the plain SOFTWARE path instead.
                line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\telveNia\"";
                System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                UWFExclusionsList.Items.Add(line);

            }
            else
            {
                line = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\telveNia\"";
                System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                UWFExclusionsList.Items.Add(line);
            }
           
            // From here on the entries are file exclusions, written with uwfmgr File instead of
            // uwfmgr Registry.
            line = "uwfmgr File Add-exclusion \"C:\\Windows\\Prefetch\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\ProgramData\\Microsoft\\dot3svc\\Profiles\\Interfaces\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\ProgramData\\Microsoft\\wlansvc\\Profiles\\Interfaces\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\ProgramData\\Microsoft\\Windows Defender\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Program Files\\Windows Defender\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\System32\\winevt\\Logs\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\assembly\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\Temp\\MpCmdRun.log\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\WindowsUpdate.log\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\wlansvc\\Policies\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);


            line = "uwfmgr File Add-exclusion \"C:\\Windows\\assembly\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\System32\\winevt\\Logs\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            line = "uwfmgr File Add-exclusion \"C:\\Windows\\dot2svc\\Policies\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            // %ALLUSERSPROFILE% is written unexpanded; cmd expands it when the batch runs, before
            // uwfmgr receives the path.
            line = "uwfmgr File Add-exclusion \"%ALLUSERSPROFILE%\\Microsoft\\Network\\Downloader\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            // C:\Setup is the folder where uwffile.bat and its working copies are kept.
            line = "uwfmgr File Add-exclusion \"C:\\Setup\"";
            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
            UWFExclusionsList.Items.Add(line);

            // Same bitness rule as the registry entry above: Program Files (x86) on 64-bit
            // Windows, Program Files otherwise.
            if (Environment.Is64BitOperatingSystem)
            {
                // The program folder path follows the same bitness test as the registry entry
                // above.
                line = "uwfmgr File Add-exclusion \"C:\\Program Files (x86)\\telveNia\"";
                System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                UWFExclusionsList.Items.Add(line);

            }
            else
            {
                line = "uwfmgr File Add-exclusion \"C:\\Program Files\\telveNia\"";
                System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                UWFExclusionsList.Items.Add(line);
            }
        }

        /// <summary>
        /// Appends every line of a chosen .bat file to the pending exclusions. The source is first
        /// copied to a fixed text file in C:\Setup and read from that copy. Lines are taken as they
        /// are, with no check that they are uwfmgr commands, so blank or other lines also reach the
        /// list box and uwffile.bat.
        /// </summary>
        private void importBtn_Click_1(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // The filter limits the dialog to .bat files.
            ofd.Filter = "bat|*.bat;";                

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string path = ofd.FileName;
                // Fixed copy target, replaced on each import.
                string filePath = System.IO.Path.Combine(@"C:\Setup\", "10zigexport.txt");

                // File.Copy without the overwrite flag throws if the target exists, so an older
                // copy is deleted first.
                if (System.IO.File.Exists(filePath) == true)
                {
                    System.IO.File.Delete(filePath);
                    var fileInfo = new FileInfo(path);
                    // An empty source only shows a message; nothing is copied or added.
                    if (fileInfo.Length == 0)
                    {
                        MessageBox.Show("Source File is empty.", "Source File Empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.IO.File.Copy(path, filePath);
                        string line;                    

                        // Each line goes to both the list box and uwffile.bat, which keeps the two
                        // in the same order that RemoveBtn_Click_1 relies on.
                        System.IO.StreamReader file =  new System.IO.StreamReader(filePath);
                        while ((line = file.ReadLine()) != null)
                        {
                            UWFExclusionsList.Items.Add(line);
                            System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                        }
                        file.Dispose();
                    }
                }

                else
                {
                    // In this branch the copy is made before the size test, so an empty source
                    // still leaves an empty copy in C:\Setup before the handler returns.
                    System.IO.File.Copy(path, filePath);
                    var fileInfo = new FileInfo(path);
                    if (fileInfo.Length == 0)
                    {
                        MessageBox.Show("Source File is empty.", "Source File Empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    string line;

                    System.IO.StreamReader file = new System.IO.StreamReader(filePath);
                    while ((line = file.ReadLine()) != null)
                    {
                        UWFExclusionsList.Items.Add(line);
                        System.IO.File.AppendAllText(@"C:\Setup\uwffile.bat", line + Environment.NewLine);
                    }
                    file.Dispose();
                }
            }
        }

        /// <summary>
        /// Removes every selected list entry together with its matching line in uwffile.bat. The
        /// file is read once into a list. For each selection, the first line whose text equals the
        /// entry is removed and the file is rewritten. Example: file lines A, B, A with both A
        /// entries selected lose both A lines, one per pass.
        /// </summary>
        private void RemoveBtn_Click_1(object sender, EventArgs e)
        {
            if (UWFExclusionsList.SelectedItems.Count > -1 || UWFExclusionsList.SelectedItems.Count != -1)
            {
                var list = System.IO.File.ReadAllLines(@"C:\Setup\uwffile.bat").ToList();
                // Removing an item from the list box also drops it from SelectedItems, so index 0
                // moves on to the next selection and the loop ends when none remain.
                while (UWFExclusionsList.SelectedItems.Count > 0)
                {
                    string removeCommand = UWFExclusionsList.SelectedItems[0].ToString();
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Exact, case-sensitive string match. The break limits each selection to
                        // one file line, so duplicate lines are removed one at a time.
                        if (list[i] == removeCommand)
                        {
                            list.RemoveAt(i);
                            break;
                        }
                    }
                    UWFExclusionsList.Items.Remove(UWFExclusionsList.SelectedItems[0]);               
                    // The whole file is rewritten on every pass, so it matches the list box after
                    // each removal.
                    System.IO.File.WriteAllLines(@"C:\Setup\uwffile.bat", list.AsEnumerable());

                }
            }

            else
                return;
        }

        /// <summary>
        /// Yes exports uwffile.bat to a chosen .bat file; No offers to clear all pending
        /// exclusions. An empty uwffile.bat is never copied out.
        /// </summary>
        private void exportBtn_Click_1(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Do you wish to export the file", "Export File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                sfd.InitialDirectory = "C:\\";
                sfd.RestoreDirectory = true;
                // CreatePrompt asks before creating a new file and OverwritePrompt asks before
                // replacing one. CheckFileExists set to false allows a name that does not exist
                // yet.
                sfd.CreatePrompt = true;
                sfd.OverwritePrompt = true;
                sfd.CheckFileExists = false;
                sfd.CheckPathExists = true;
                sfd.FileName = "10zigexport.bat";
                sfd.DefaultExt = "bat";
                // The filter pattern names one fixed file, so the dialog lists only files with
                // that exact name.
                sfd.Filter = "bat files (.bat)|10zigexport.bat";

                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // For a new target, a non-empty source is copied here. The target then exists, so
                // the block below also runs: it deletes the file, copies it again and shows the
                // success message.
                if (System.IO.File.Exists(sfd.FileName) == false)
                {
                    FileInfo fileInfo2 = new FileInfo(@"C:\Setup\uwffile.bat");

                    if (fileInfo2.Length == 0)
                        {
                            MessageBox.Show("Source File is empty.", "Source File Empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                       else if (fileInfo2.Length > 0)
                        {
                            System.IO.File.Copy(@"C:\Setup\uwffile.bat", sfd.FileName);
                        }
                }

                if (System.IO.File.Exists(sfd.FileName) == true)
                {
                  
                    FileInfo fileInfo = new FileInfo(@"C:\Setup\uwffile.bat");

                    // An empty uwffile.bat leaves the existing file as it was.
                    if (fileInfo.Length == 0)
                    {
                        MessageBox.Show("Source File is empty.", "Source File Empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (fileInfo.Length > 0)
                    {
                        // The target is deleted first because File.Copy without the overwrite flag
                        // throws on an existing file.
                        System.IO.File.Delete(sfd.FileName);
                        System.IO.File.Copy(@"C:\Setup\uwffile.bat", sfd.FileName);
                        MessageBox.Show("Exclusions successfully exported.", "Exclusions Export Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }           
            }

            if (dialogResult == DialogResult.No)
            {
                DialogResult dialogResult2 = MessageBox.Show("Do you wish to clear the exclusions.", "Clear Exclusions", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dialogResult2 == DialogResult.Yes)
                {
                    // File.Delete does nothing when a file is absent, so both deletes succeed on a
                    // first run.
                    System.IO.File.Delete(@"C:\Setup\uwffile.bat");
                    System.IO.File.Delete(@"C:\Setup\uwffilenew.bat");

                    // uwffile.bat is recreated empty so that later appends and ReadAllLines find
                    // it. File.Create returns an open stream, which is closed at once so the file
                    // is not left locked.
                    FileStream fs = System.IO.File.Create(@"C:\Setup\uwffile.bat");
                    fs.Close();

                    AddRemoveComboBox.SelectedIndex = -1;
                    ExclusionBatchTypeCombobox.SelectedIndex = -1;
                    exclusions_BatchLineTextBox1.Text = null;
                    UWFExclusionsList.Items.Clear();
                    AddRemoveComboBox.Focus();
                }
                if (dialogResult2 == DialogResult.No)
                {
                    AddRemoveComboBox.SelectedIndex = -1;
                    ExclusionBatchTypeCombobox.SelectedIndex = -1;
                    exclusions_BatchLineTextBox1.Text = null;
                    AddRemoveComboBox.Focus();
                }
            }
        }

        /// <summary>
        /// Applies the pending batch. An empty list resets uwffile.bat. Otherwise, after
        /// confirmation, a copy of the file runs hidden, and the user chooses between an immediate
        /// restart and a view of the filter's current exclusions. Declining empties uwffile.bat and
        /// the list. A confirmed run leaves uwffile.bat and the list unchanged.
        /// </summary>
        private void OkBtn_Click_1(object sender, EventArgs e)
        {
            if (UWFExclusionsList.Items.Count == 0)
            {
                MessageBox.Show("There are no UWF exclusions to process.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Resetting the file to empty keeps it consistent with the empty list box.
                System.IO.File.Delete(@"C:\Setup\uwffile.bat");
                FileStream fs = System.IO.File.Create(@"C:\Setup\uwffile.bat");
                fs.Close();
                AddRemoveComboBox.SelectedIndex = -1;
                ExclusionBatchTypeCombobox.SelectedIndex = -1;
                exclusions_BatchLineTextBox1.Text = null;
                UWFExclusionsList.Items.Clear();
                AddRemoveComboBox.Focus();
                return;
            }

            if (UWFExclusionsList.Items.Count > 0)
            {
                DialogResult dialogResult = MessageBox.Show("Are you sure you want to add/remove these exclusions the Unified Write Filter?", "Unified Write Filter Exclusions", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    // File.Copy throws if uwffilenew.bat already exists; each later branch deletes
                    // it so the copy can be made again on the next run.
                    System.IO.File.Copy(@"C:\Setup\uwffile.bat", @"C:\Setup\uwffilenew.bat");
                    var startInfo = new ProcessStartInfo(@"C:\Setup\uwffilenew.bat");
                    startInfo.CreateNoWindow = true;
                    // CreateNoWindow only takes effect when UseShellExecute is false, so both are
                    // set together to keep the batch window hidden.
                    startInfo.UseShellExecute = false;
                    // This waits for the batch to exit, however long its uwfmgr calls take, before
                    // the reboot prompt, the deletion of the copy or the query below. The process
                    // exit code is not read before the success message.
                    using (Process batch = Process.Start(startInfo))
                    {
                        batch.WaitForExit();
                    }

                    AddRemoveComboBox.SelectedIndex = -1;
                    ExclusionBatchTypeCombobox.SelectedIndex = -1;
                    exclusions_BatchLineTextBox1.Text = null;


                    DialogResult dialogResult1 = MessageBox.Show("Exclusion successful.  This requires a reboot to take effect.  Would you like to reboot now?", "Reboot Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult1 == DialogResult.Yes)
                    {               
                            // The copy is removed before the restart so it does not block the next
                            // run's File.Copy.
                            if (System.IO.File.Exists(@"C:\Setup\uwffilenew.bat"))
                            {
                            System.IO.File.Delete(@"C:\Setup\uwffilenew.bat");
                            }

                            // shutdown -r -t 00 asks Windows to restart with no delay. The process
                            // handle is disposed at once because nothing waits for it.
                            startInfo = new ProcessStartInfo("shutdown", "-r -t 00");
                            startInfo.CreateNoWindow = true;
                            startInfo.UseShellExecute = false;
                            Process.Start(startInfo).Dispose();
                    }

                    if (dialogResult1 == DialogResult.No)
                    {
                        if (System.IO.File.Exists(@"C:\Setup\uwffilenew.bat"))
                        {
                            System.IO.File.Delete(@"C:\Setup\uwffilenew.bat");
                        }


                        AddRemoveComboBox.SelectedIndex = -1;
                        ExclusionBatchTypeCombobox.SelectedIndex = -1;
                        exclusions_BatchLineTextBox1.Text = null;
                        {

                            ProcessStartInfo info = new ProcessStartInfo();
                            info.WindowStyle = ProcessWindowStyle.Hidden;
                            info.FileName = "cmd.exe";
                            // cmd /C runs the one command and exits. The redirected output is
                            // decoded as UTF-16 through Encoding.Unicode.
                            info.Arguments = @"/C C:\windows\system32\uwfmgr file get-exclusions";
                            info.UseShellExecute = false;
                            info.RedirectStandardOutput = true;
                            info.CreateNoWindow = true;
                            info.StandardOutputEncoding = Encoding.Unicode;

                            Process process = Process.Start(info);
                            // ReadToEnd blocks until the command closes its output, so the text
                            // box receives the whole listing.
                            string fileExclusions = process.StandardOutput.ReadToEnd();
                            process.Dispose();
                            filetextbox.Text = fileExclusions;

                            // The same ProcessStartInfo is reused. Only Arguments changes; the
                            // other settings are assigned the same values again.
                            info.WindowStyle = ProcessWindowStyle.Hidden;
                            info.FileName = "cmd.exe";
                            info.Arguments = @"/C C:\windows\system32\uwfmgr registry get-exclusions";
                            info.UseShellExecute = false;
                            info.RedirectStandardOutput = true;
                            info.CreateNoWindow = true;
                            info.StandardOutputEncoding = Encoding.Unicode;

                            process = Process.Start(info);
                            string registryExclusions = process.StandardOutput.ReadToEnd();
                            process.Dispose();
                            regtextbox.Text = registryExclusions;

                            AddRemoveComboBox.Focus();
                            
                        }
                    }
                }

                // Declining discards the pending set: uwffile.bat becomes empty, any leftover copy
                // is deleted and the list box is cleared.
                if (dialogResult == DialogResult.No)
                {
                    System.IO.File.Delete(@"C:\Setup\uwffile.bat");
                    FileStream fs = System.IO.File.Create(@"C:\Setup\uwffile.bat");
                    fs.Close();

                    if (System.IO.File.Exists(@"C:\Setup\uwffilenew.bat"))
                    {
                        System.IO.File.Delete(@"C:\Setup\uwffilenew.bat");
                    }

                    AddRemoveComboBox.SelectedIndex = -1;
                    ExclusionBatchTypeCombobox.SelectedIndex = -1;
                    exclusions_BatchLineTextBox1.Text = null;
                    UWFExclusionsList.Items.Clear();
                    AddRemoveComboBox.Focus();

                }
            }
        }
    }
}
