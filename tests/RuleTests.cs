/*
 * Checks the refusals the JobTests jobs depend on, through the same Wizard driver: exclusions the
 * form will not queue, overlay entries it rejects, and empty imports, applies and exports. After
 * each refusal the test answers the box, then checks the last title and that nothing reached the
 * list or the batch file.
 */
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace telveNiaNewUWF.Tests
{
    /// <summary>The rules that the jobs rest on: what each refuses, and how.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Title of the refusal box that offers documentation; the tests answer it No.
        /// </summary>
        const string Documentation = "UWF Documentation.  Invalid file exclusion";

        [Fact]
        public void Exclusion_add_refuses_what_uwf_cannot_exclude()
        {
            Wizard.Run(w =>
            {
                // C:\Windows, the Default profile's NTUSER.DAT and the SOFTWARE key are made to
                // exist, so their refusals come from what cannot be excluded, not from a missing
                // path.
                Directory.CreateDirectory(w.At(@"C:\Windows"));
                File.WriteAllText(w.At(@"C:\Users\Default\NTUSER.DAT"), "");
                Registry.LocalMachine.CreateSubKey("SOFTWARE").Close();
                w.Start();
                w.Open("RegFileExclusions");
                // Each case gives the type index, the typed text, the answer and the expected
                // title. The empty entry and the one with a quote and switch are invalid, system
                // folders, user hives and the SOFTWARE key get the documentation box, and missing
                // paths and keys get their own titles. The kiosk hive does not exist yet is still
                // refused as a hive.
                var refusals = new[]
                {
                    new { Type = 0, Text = "", Answer = "OK", Title = "Invalid Exclusion" },
                    new { Type = 0, Text = "C:\\Data\" /x", Answer = "OK", Title = "Invalid Exclusion" },
                    new { Type = 0, Text = @"C:\Windows", Answer = "No", Title = Documentation },
                    new { Type = 0, Text = @"C:\Users\kiosk\NTUSER.DAT", Answer = "No", Title = Documentation },
                    new { Type = 0, Text = @"C:\Users\Default\NTUSER.DAT", Answer = "No", Title = Documentation },
                    new { Type = 0, Text = @"C:\Missing", Answer = "OK", Title = "Invalid File or Directory Exclusion" },
                    new { Type = 1, Text = @"SOFTWARE\Missing", Answer = "OK", Title = "Invalid exclusion" },
                    new { Type = 1, Text = "SOFTWARE", Answer = "No", Title = Documentation },
                };
                foreach (var refusal in refusals)
                {
                    JobTests.AddExclusion(w, refusal.Type, refusal.Text);
                    w.Click("AddBtn", refusal.Answer);
                    Assert.Equal(refusal.Title, w.Titles.Last());
                    // Each refusal also empties the entry box.
                    Assert.Equal("", w.Text("exclusions_BatchLineTextBox1"));
                }
                Assert.Empty(w.Items("UWFExclusionsList"));
                Assert.Equal("", w.Batch("uwffile.bat"));
            });
        }

        [Fact]
        public void Overlay_add_refuses_no_entry_too_much_ram_and_an_enabled_filter()
        {
            Wizard.Run(w =>
            {
                w.Start();
                w.Open("OverlaySettings");
                // Apply with nothing chosen gives Invalid Entry.
                w.Click("OverlayBatchApplyBtn", "OK");
                Assert.Equal(new[] { "Invalid Entry." }, w.Titles);
                w.Pick("BatchOverlayTypeCombo", 0);
                // One more than the RAM shown in AvailRam: the type line is still queued while the
                // size is refused, so the list holds only set-type.
                w.Enter("BatchMaxThreshText", (long.Parse(w.Text("AvailRam")) + 1).ToString());
                w.Click("OverlayBatchApplyBtn", "Yes", "OK");
                Assert.Equal("Invalid amount of RAM for Maximum Overlay Threshold Entry", w.Titles.Last());
                Assert.Equal(new[] { "uwfmgr overlay set-type RAM" }, w.Items("OverlayList"));
                Assert.Equal("uwfmgr overlay set-type RAM\n", w.Batch("uwfoverlay.bat"));
            });
            Wizard.Run(w =>
            {
                w.SetState("UWF_Filter.CurrentEnabled", "True");
                w.SetState("UWF_Filter.NextEnabled", "True");
                w.Start();
                w.Open("OverlaySettings");
                w.Pick("BatchOverlayTypeCombo", 0);
                w.Enter("BatchMaxThreshText", "512");
                // With the filter enabled now and for the next session, nothing is queued: OK
                // answers the first Disable UWF box, and Yes on the second disables the filter and
                // launches the helper.
                w.Click("OverlayBatchApplyBtn", "OK", "Yes");
                Assert.Equal(new[] { "Disable UWF.", "Disable UWF." }, w.Titles);
                Assert.Empty(w.Items("OverlayList"));
                Assert.Equal("False", w.State("UWF_Filter.NextEnabled"));
                w.WaitFor(() => w.Launched.Contains("DisableUWFNoPrompt.exe"));
            });
        }

        [Fact]
        public void Empty_files_and_an_empty_queue_are_refused()
        {
            Wizard.Run(w =>
            {
                File.WriteAllText(w.At("empty.bat"), "");
                w.Start();
                w.Open("RegFileExclusions");
                // The path answers the open dialog, and OK answers the Source File Empty box.
                w.Click("importBtn", w.At("empty.bat"), "OK");
                Assert.Equal("Source File Empty", w.Titles.Last());
                Assert.Empty(w.Items("UWFExclusionsList"));
                // OkBtn with an empty queue is refused as Invalid Entry.
                w.Click("OkBtn", "OK");
                Assert.Equal("Invalid Entry", w.Titles.Last());
                w.Open("OverlaySettings");
                // Exporting an empty overlay list gets through the prompt and save dialog, yet
                // ends in Source File Empty and writes no file.
                w.Click("ExportOverlayBtn", "Yes", w.At("out.bat"), "OK", "OK");
                Assert.Equal("Source File Empty", w.Titles.Last());
                Assert.False(File.Exists(w.At("out.bat")));
            });
        }
    }
}
