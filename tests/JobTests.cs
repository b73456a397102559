/*
 * Drives the real Form1 through Wizard with one test for each job of the tray program. The jobs
 * are reading the filter state at start, showing and hiding the window, enabling and disabling the
 * filter and servicing mode, queuing, exporting, importing and applying file, registry and overlay
 * batch lines, and opening help. Each test runs inside Wizard.Run on a fresh host folder and seeds
 * the state files under uwf-state with SetState. It then clicks controls with the dialog answers
 * queued in the order the dialogs open. Results are read back from control text, list items, the
 * batch files under C:\Setup, the state files and launched.log.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace telveNiaNewUWF.Tests
{
    /// <summary>One test a job, through Form1 as the program joins it.</summary>
    public class JobTests
    {
        /// <summary>
        /// The list item and batch line that QueueData's C:\Data file exclusion produces; several
        /// tests compare lists and batch files against it, so a change to the command's wording
        /// breaks them together.
        /// </summary>
        const string FileLine = "uwfmgr File Add-exclusion \"C:\\Data\"";

        /// <summary>
        /// Fills the exclusion form without clicking Add. Index 0 of AddRemoveComboBox is chosen
        /// first, then the type index, where 0 gives a File line and 1 a Registry line as the tests
        /// below show, then the path text. It is internal so RuleTests can reuse it for its
        /// refusals.
        /// </summary>
        internal static void AddExclusion(Wizard w, int type, string text)
        {
            w.Pick("AddRemoveComboBox", 0);
            w.Pick("ExclusionBatchTypeCombobox", type);
            w.Enter("exclusions_BatchLineTextBox1", text);
        }

        /// <summary>
        /// C:\Data is created inside the host folder before Add, because a file exclusion whose
        /// path is missing is refused (see RuleTests); after the click, FileLine is the single item
        /// of UWFExclusionsList.
        /// </summary>
        static void QueueData(Wizard w)
        {
            Directory.CreateDirectory(w.At(@"C:\Data"));
            w.Start();
            w.Open("RegFileExclusions");
            AddExclusion(w, 0, @"C:\Data");
            w.Click("AddBtn");
        }

        [Fact]
        public void Start_shows_the_filter_state_in_the_tray_and_warns_of_a_page_file()
        {
            // The key whose PagingFiles value decides the page file warning asserted below; a
            // non-empty entry brings up the Turn Off Page File box.
            const string memory = @"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management\";
            Wizard.Run(w =>
            {
                w.SetState("UWF_Filter.CurrentEnabled", "True");
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(memory))
                {
                    key.SetValue("PagingFiles", new[] { @"C:\pagefile.sys 0 0" });
                }
                // The reset sits in finally because the registry folder is set once for the
                // process, so a failed Start would otherwise leave the page file entry for every
                // later run and test.
                try
                {
                    // The single OK answers the page file warning; Click-style checks are not made
                    // here, so Titles is what proves no other box appeared.
                    w.Start("OK");
                }
                finally
                {
                    Registry.LocalMachine.OpenSubKey(memory, true).SetValue("PagingFiles", new[] { "" });
                }
                Assert.Equal(new[] { "Turn Off Page File" }, w.Titles);
                Assert.Equal("UWF Enabled.  Right or Double click to configure settings", w.Get<NotifyIcon>("UWFIcon").Text);
                Assert.False(w.Get<ToolStripMenuItem>("enableUWFToolStripMenuItem").Available);
                Assert.True(w.Get<ToolStripMenuItem>("disableToolStripMenuItem").Available);
                // Start shows the form, yet it ends up hidden to the tray.
                Assert.False(w.Form.Visible);
            });
            // A second run with no state set reads as disabled: no warning appears and the tray
            // menu offers enable instead of disable.
            Wizard.Run(w =>
            {
                w.Start();
                Assert.Empty(w.Titles);
                Assert.Equal("UWF Disabled.  Right or Double click to configure settings", w.Get<NotifyIcon>("UWFIcon").Text);
                Assert.True(w.Get<ToolStripMenuItem>("enableUWFToolStripMenuItem").Available);
                Assert.False(w.Get<ToolStripMenuItem>("disableToolStripMenuItem").Available);
            });
            Wizard.Run(w =>
            {
                // A WMI read that fails is told, and no filter state is shown in its place.
                w.SetState("UWF_Overlay.OverlayConsumption", "n/a");
                // Three OKs, one for each of the three Status Unavailable boxes asserted next; the
                // tray text then falls back to the program name instead of a filter state.
                w.Start("OK", "OK", "OK");
                Assert.Equal(Enumerable.Repeat("UWF Status Unavailable", 3), w.Titles);
                Assert.Equal(new[] { "Unknown", "Unknown", "Unknown" }, new[] { "currentstatus", "nextstatus", "maxsize" }.Select(w.Text));
                Assert.Equal("telveNia UWF Wizard", w.Get<NotifyIcon>("UWFIcon").Text);
            });
        }

        [Fact]
        public void Tray_menu_shows_hides_and_minimizes_on_exit_declined()
        {
            Wizard.Run(w =>
            {
                w.Start();
                w.Click("configurationToolStripMenuItem");
                Assert.True(w.Form.Visible);
                w.Click("hideToolStripMenuItem");
                Assert.False(w.Form.Visible);
                // The window is shown again first so that declining exit can be seen to minimize
                // and hide it.
                w.Click("configurationToolStripMenuItem");
                // No to the exit prompt keeps the program running: exactly one exit box appears,
                // and the form is minimized and hidden rather than closed.
                w.Click("exitToolStripMenuItem1", "No");
                Assert.Equal(new[] { "telveNia UWF Wizard exit" }, w.Titles);
                Assert.Equal(FormWindowState.Minimized, w.Form.WindowState);
                Assert.False(w.Form.Visible);
            });
        }

        [Fact]
        public void Status_shows_the_filter_and_refresh_reads_it_again()
        {
            Wizard.Run(w =>
            {
                w.SetState("UWF_Filter.CurrentEnabled", "True");
                // Worked example for AvailableText: MaximumSize 2048 less OverlayConsumption 48
                // gives the 2000 asserted below.
                w.SetState("UWF_OverlayConfig.MaximumSize", "2048");
                w.SetState("UWF_Overlay.OverlayConsumption", "48");
                w.Start();
                w.Open("UWFStatus");
                Assert.Equal(new[] { "Enabled", "Disabled", "RAM", "2048", "512", "1024", "Off", "48", "2000" },
                    new[] { "currentstatus", "nextstatus", "overlay", "maxsize", "warningsize", "criticalthresh", "servicestatus", "ConsumptionText", "AvailableText" }.Select(w.Text));
                // Changed after the first read, so the new warning size and the Disk type (Type 1,
                // where the unset Type showed RAM) can come only from Refresh reading the state
                // again.
                w.SetState("UWF_Overlay.WarningOverlayThreshold", "700");
                w.SetState("UWF_OverlayConfig.Type", "1");
                w.Click("UWFRefreshBtn", "OK");
                Assert.Equal(new[] { "UWF Refreshed" }, w.Titles);
                Assert.Equal("700", w.Text("warningsize"));
                Assert.Equal("Disk", w.Text("overlay"));
            });
        }

        [Fact]
        public void Enable_sets_the_next_session_and_starts_the_helper()
        {
            Wizard.Run(w =>
            {
                w.Start();
                w.Open("UWFStatus");
                // No answers the guidance box and Yes the enable confirmation, in the order of the
                // titles asserted at the end.
                w.Click("EnableUWF", "No", "Yes");
                Assert.Equal("True", w.State("UWF_Filter.NextEnabled"));
                // The helper is launched without being waited for, so launched.log is polled
                // rather than checked at once.
                w.WaitFor(() => w.Launched.Contains("EnableUWFNoPrompt.exe"));
                // NextEnabled is reset so the tray item's own effect can be seen.
                w.SetState("UWF_Filter.NextEnabled", "False");
                w.Click("enableUWFToolStripMenuItem", "No", "Yes");
                Assert.Equal("True", w.State("UWF_Filter.NextEnabled"));
                // Lines starting with the helper name are counted, because Contains would already
                // be true from the first launch.
                w.WaitFor(() => w.Launched.Split('\n').Count(l => l.StartsWith("EnableUWFNoPrompt.exe")) == 2);
                Assert.Equal(new[] { "IMPORTANT UWF Guidance", "Enable Unified Write Filter", "IMPORTANT UWF Guidance", "Enable Unified Write Filter" }, w.Titles);
            });
        }

        [Fact]
        public void Disable_clears_the_next_session_and_restarts_from_the_tray()
        {
            Wizard.Run(w =>
            {
                w.SetState("UWF_Filter.CurrentEnabled", "True");
                w.SetState("UWF_Filter.NextEnabled", "True");
                w.Start();
                w.Open("UWFStatus");
                // A single Yes is enough for the button; the tray item below needs Yes and then an
                // OK.
                w.Click("DisableUWF", "Yes");
                Assert.Equal("False", w.State("UWF_Filter.NextEnabled"));
                w.WaitFor(() => w.Launched.Contains("DisableUWFNoPrompt.exe"));
                w.SetState("UWF_Filter.NextEnabled", "True");
                // When the click returns, the volume script line is already in launched.log, while
                // the restart comes later and is polled for.
                w.Click("disableToolStripMenuItem", "Yes", "OK");
                Assert.Equal("False", w.State("UWF_Filter.NextEnabled"));
                Assert.Contains(@"powershell.exe -NoProfile -ExecutionPolicy unrestricted -file C:\Setup\DisableUWFVolume.ps1", w.Launched);
                w.WaitFor(() => w.Launched.Contains("shutdown -r -t 00"));
            });
        }

        [Fact]
        public void Servicing_mode_is_enabled_then_the_client_restarts()
        {
            Wizard.Run(w =>
            {
                w.Start();
                w.Open("UWFStatus");
                w.Click("EnableService", "Yes");
                Assert.Equal("True", w.State("UWF_Servicing.ServicingEnabled"));
                // Here the restart is in launched.log at once and uses the /r /t 0 form, unlike
                // the disable path's -r -t 00.
                Assert.Contains("shutdown /r /t 0", w.Launched);
            });
        }

        [Fact]
        public void Exclusions_are_queued_removed_and_the_recommended_set_imported()
        {
            Wizard.Run(w =>
            {
                // The key must exist before it is added, because a missing key is refused.
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\telveNia\Test").Close();
                QueueData(w);
                AddExclusion(w, 1, @"SOFTWARE\telveNia\Test");
                w.Click("AddBtn");
                // The HKEY_LOCAL_MACHINE prefix is added to the relative path that was typed.
                const string reg = "uwfmgr Registry Add-exclusion \"HKEY_LOCAL_MACHINE\\SOFTWARE\\telveNia\\Test\"";
                Assert.Equal(new[] { FileLine, reg }, w.Items("UWFExclusionsList"));
                // The batch mirrors the list in order, one line per item, each ended by a newline.
                Assert.Equal(FileLine + "\n" + reg + "\n", w.Batch("uwffile.bat"));
                // Removing the selected first item rewrites the batch without it.
                w.Get<ListBox>("UWFExclusionsList").SetSelected(0, true);
                w.Click("RemoveBtn");
                Assert.Equal(new[] { reg }, w.Items("UWFExclusionsList"));
                Assert.Equal(reg + "\n", w.Batch("uwffile.bat"));
                // The recommended set yields 30 items including the C:\Setup exclusion, and the
                // batch must again equal the list line for line.
                w.Click("importRecBtn");
                var items = w.Items("UWFExclusionsList");
                Assert.Equal(30, items.Count);
                Assert.Contains("uwfmgr File Add-exclusion \"C:\\Setup\"", items);
                Assert.Equal(string.Concat(items.Select(i => i + "\n")), w.Batch("uwffile.bat"));
            });
        }

        // Export writes the batch to the chosen file, Import adds a .bat's lines to the list and the
        // batch, and No then Yes on Export clears both.
        static void ExportImportAndClear(Wizard w, string list, string batch, string export, string import, string queued, string imported)
        {
            // Answers in order: Yes to the export prompt, the out.bat path typed into the save
            // dialog, then two OKs for the boxes that follow; the file gets exactly the queued
            // line.
            w.Click(export, "Yes", w.At("out.bat"), "OK", "OK");
            Assert.Equal(queued + "\n", File.ReadAllText(w.At("out.bat")));
            // in.bat holds one line, so after import the list is the queued line then the imported
            // one.
            File.WriteAllText(w.At("in.bat"), imported + "\n");
            w.Click(import, w.At("in.bat"));
            Assert.Equal(new[] { queued, imported }, w.Items(list));
            Assert.Equal(queued + "\n" + imported + "\n", w.Batch(batch));
            // No then Yes on export clears the list and batch instead of writing a file; the batch
            // is emptied, not reset to the @Echo Off header the quick exit leaves.
            w.Click(export, "No", "Yes");
            Assert.Empty(w.Items(list));
            Assert.Equal("", w.Batch(batch));
        }

        [Fact]
        public void Exclusions_export_import_and_clear()
        {
            Wizard.Run(w =>
            {
                QueueData(w);
                // Shared helper run against the exclusion list and buttons, with C:\Logs as the
                // imported line.
                ExportImportAndClear(w, "UWFExclusionsList", "uwffile.bat", "exportBtn", "importBtn", FileLine, "uwfmgr File Add-exclusion \"C:\\Logs\"");
            });
        }

        [Fact]
        public void Apply_runs_the_exclusions_and_shows_the_defined_ones()
        {
            Wizard.Run(w =>
            {
                QueueData(w);
                // A batch that outlasts a fixed wait is still applied before the reboot prompt.
                w.Slow("uwfmgr", "Add-exclusion", 6);
                // Yes runs the batch and No declines the Reboot Required box, so no restart is
                // launched.
                w.Click("OkBtn", "Yes", "No");
                // The state holds C:\Data, so the six-second uwfmgr call finished before the
                // reboot prompt appeared.
                Assert.Equal(@"C:\Data", w.State("file-exclusions"));
                Assert.Contains(@"C:\Data", w.Text("filetextbox"));
                Assert.Equal(new[] { "Unified Write Filter Exclusions", "Reboot Required" }, w.Titles);
            });
        }

        [Fact]
        public void Defined_exclusions_refresh_shows_what_uwfmgr_holds()
        {
            Wizard.Run(w =>
            {
                w.Start();
                w.Open("DefinedExclusion");
                // The state changes only after the tab is open, so the text boxes can show it only
                // through refreshBtn.
                w.SetState("registry-exclusions", @"HKEY_LOCAL_MACHINE\SOFTWARE\telveNia" + "\n");
                w.SetState("file-exclusions", @"C:\Logs" + "\n");
                w.Click("refreshBtn");
                Assert.Contains(@"HKEY_LOCAL_MACHINE\SOFTWARE\telveNia", w.Text("regtextbox"));
                Assert.Contains(@"C:\Logs", w.Text("filetextbox"));
            });
        }

        /// <summary>
        /// Queues a RAM overlay (index 0) of 2048, which gives two lines, set-type then set-size;
        /// the one Yes answers the apply confirmation.
        /// </summary>
        static void QueueSize(Wizard w)
        {
            w.Start();
            w.Open("OverlaySettings");
            w.Pick("BatchOverlayTypeCombo", 0);
            w.Enter("BatchMaxThreshText", "2048");
            w.Click("OverlayBatchApplyBtn", "Yes");
        }

        [Fact]
        public void Overlay_settings_are_queued_and_removed()
        {
            Wizard.Run(w =>
            {
                QueueSize(w);
                Assert.Equal(new[] { "uwfmgr overlay set-type RAM", "uwfmgr overlay set-size 2048" }, w.Items("OverlayList"));
                Assert.Equal("uwfmgr overlay set-type RAM\nuwfmgr overlay set-size 2048\n", w.Batch("uwfoverlay.bat"));
                // Removing the selected set-type line leaves set-size, and the batch is rewritten
                // to match.
                w.Get<ListBox>("OverlayList").SetSelected(0, true);
                w.Click("RemoveOverlayBtn");
                Assert.Equal(new[] { "uwfmgr overlay set-size 2048" }, w.Items("OverlayList"));
                Assert.Equal("uwfmgr overlay set-size 2048\n", w.Batch("uwfoverlay.bat"));
            });
        }

        [Fact]
        public void Overlay_export_import_and_clear()
        {
            Wizard.Run(w =>
            {
                w.Start();
                w.Open("OverlaySettings");
                // Index 0 of FreeSpacePass queues the passthrough-on line, which the shared helper
                // later treats as the queued line.
                w.Pick("FreeSpacePass", 0);
                w.Click("OverlayBatchApplyBtn", "Yes");
                // Cancel in the save dialog gives no success box and leaves no file at the default
                // export name.
                w.Click("ExportOverlayBtn", "Yes", "Cancel");
                Assert.DoesNotContain(w.Titles, t => t.Contains("Export Successful"));
                Assert.False(File.Exists(w.At("10zigexportoverlay.bat")));
                ExportImportAndClear(w, "OverlayList", "uwfoverlay.bat", "ExportOverlayBtn", "ImportOverlayBtn", "uwfmgr overlay set-passthrough on", "uwfmgr overlay set-warningthreshold 256");
            });
        }

        [Fact]
        public void Overlay_apply_sets_the_overlay_and_shows_it()
        {
            Wizard.Run(w =>
            {
                // Type starts at 1, which shows as Disk, so the 0 after apply proves the queued
                // RAM type was set.
                w.SetState("UWF_OverlayConfig.Type", "1");
                QueueSize(w);
                // Yes confirms the apply and No declines the prompt that follows.
                w.Click("ApplyImportBtn", "Yes", "No");
                Assert.Equal("2048", w.State("UWF_OverlayConfig.MaximumSize"));
                Assert.Equal("0", w.State("UWF_OverlayConfig.Type"));
                // Both the status fields and the overlay tab's current fields show the applied
                // type and size.
                Assert.Equal(new[] { "RAM", "2048", "RAM", "2048" }, new[] { "overlay", "maxsize", "type", "currentmax" }.Select(w.Text));
            });
        }

        [Fact]
        public void Help_opens_the_guide_the_about_dialog_and_links()
        {
            Wizard.Run(w =>
            {
                w.Start();
                w.Open("UWFStatus");
                w.Click("userGuideToolStripMenuItem");
                // The guide is opened as a launched process, so launched.log is polled.
                w.WaitFor(() => w.Launched.Contains("telveNia UWF User Guide.chm"));
                w.Click("helpAboutToolStripMenuItem", "OK");
                Assert.Equal(new[] { "About" }, w.Titles);
                w.Click("UWFFAQLink");
                // The FAQ link launches a browser with the link's address, which is also polled
                // for.
                w.WaitFor(() => w.Launched.Contains("msedge.exe https://www.vendor.example/resources/support_faq/unified-write-filter/"));
            });
        }

        [Fact]
        public void Help_strip_exit_clears_the_queue_and_hides()
        {
            Wizard.Run(w =>
            {
                QueueData(w);
                w.Click("quickExitToolStripMenuItem");
                Assert.Empty(w.Items("UWFExclusionsList"));
                // The quick exit resets the batch to its @Echo Off header and empties the list,
                // unlike the export clear, which leaves an empty file.
                Assert.Equal("@Echo Off\n", w.Batch("uwffile.bat"));
                Assert.False(w.Form.Visible);
            });
        }
    }
}
