/*
 * Shows a Windows Forms window and a tray icon for viewing and switching the Unified Write Filter
 * through its WMI classes in root\standardcimv2\embedded. The constructor first reads the filter
 * state with UWFStat. It then sets the Enable/Disable buttons, the tray icon and the tray menu
 * from the current-session status text, and warns if a paging file is configured. Minimizing hides
 * the window, so the tray icon's double-click and menu items are the way back. The show, exit,
 * enable and disable actions act only when IsAdmin returns true. Enabling and disabling call the
 * WMI Enable or Disable method on each UWF_Filter instance and then start a program or script
 * under C:\Setup; disabling ends in an immediate restart.
 */
using System.Windows.Forms;
using System.Security.Principal;
using System.Linq;
using System.IO;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Threading;

namespace _telveNiaNewUWF
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Tests whether the token of the running process has the built-in Administrators role.
        /// Under User Account Control, only an elevated process has that role, so an administrator
        /// running without elevation gets false. Every privileged handler below calls this again,
        /// so the result always reflects the current token.
        /// </summary>
        public static bool IsAdmin()
        {
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            WindowsPrincipal p = new WindowsPrincipal(id);
            return p.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public string eshell = string.Empty;
        public string customshell = string.Empty;

        public string OSVersion64 = string.Empty;
        public string OSVersion32 = string.Empty;
        public string defaultCodeValue = string.Empty;
        public string defaultPath = string.Empty;
        public string user = string.Empty;

        public string userdefinedfileexceptions;
        public string ext;
        public string Sid;
        public string Sid1;
      
        public string username;
        public string defaultOptionParams;
        public string line = string.Empty;
        public string regexclusion = "";

        private IContainer components;
        private TabControl UWFControl;
        private TabPage RegFileExclusions;
        private TabPage OverlaySettings;
        private ImageList imageList1;
        private ToolStripMenuItem trayAboutToolStripMenuItem;
        private ToolStripMenuItem hideToolStripMenuItem;
        private NotifyIcon UWFIcon;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem enableUWFToolStripMenuItem;
        private ToolStripMenuItem disableToolStripMenuItem;
        private ToolStripMenuItem configurationToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem1;
        private LinkLabel ExclusionsNotAllowed;
        private LinkLabel UWFFAQLink;
        private TabPage UWFStatus;
        private GroupBox ServiceGrpBx;
        private Label enablewindowslbl;
        private Button EnableService;
        private GroupBox UWFStatusGB;
        private Button UWFRefreshBtn;
        private TextBox AvailableText;
        private Label label28;
        private TextBox ConsumptionText;
        private Button DisableUWF;
        private Button EnableUWF;
        private Label label27;
        private TextBox criticalthresh;
        private TextBox warningsize;
        private TextBox maxsize;
        private TextBox overlay;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private TextBox servicestatus;
        private TextBox nextstatus;
        private TextBox currentstatus;
        private Label label18;
        private Label label19;
        private Label label20;
        private TabPage DefinedExclusion;
        private GroupBox groupBox27;
        private TextBox type;
        private Label label11;
        private TextBox currentwarning;
        private TextBox currentmax;
        private TextBox currentcritical;
        private Label label12;
        private Label label13;
        private Label label23;
        private Label label24;
        private TextBox currentUWFTextBox1;
        private ListBox OverlayList;
        private Button ApplyImportBtn;
        private Button RemoveOverlayBtn;
        private TextBox AvailDisk;
        private Label availDiskLbl;
        private TextBox AvailRam;
        private Label availRAMLbl;
        private Button ExportOverlayBtn;
        private Button ImportOverlayBtn;
        private ComboBox FreeSpacePass;
        private Label label33;
        private Button OverlayBatchApplyBtn;
        private Label label38;
        private TextBox BatchWarningThresText;
        private Label label37;
        private TextBox BatchMaxThreshText;
        private Label label36;
        private TextBox batchCriticalThresholdText;
        private ComboBox BatchOverlayTypeCombo;
        private Label label35;
        private LinkLabel OverlayFAQLink;
        private LinkLabel UWFDocumentationLink;
        private GroupBox groupBox1;
        private Button importRecBtn;
        private Button exportBtn;
        private Button importBtn;
        private Label label3;
        private Button RemoveBtn;
        private Button OkBtn;
        private ListBox UWFExclusionsList;
        private TextBox exclusions_BatchLineTextBox1;
        private Label label6;
        private Button AddBtn;
        private Label label8;
        private ComboBox ExclusionBatchTypeCombobox;
        private Label label9;
        private ComboBox AddRemoveComboBox;
        private Label label29;
        private Label label30;
        private RichTextBox filetextbox;
        private RichTextBox regtextbox;
        private MenuStrip HelpStrip;
        private ToolTip toolTip5;
        private ToolTip toolTip3;
        private ToolTip toolTip4;
        private ToolTip toolTip2;
        private ToolTip toolTip1;
        private ToolTip toolTip7;
        private ToolTip toolTip6;
        private ToolTip toolTip12;
        private ToolTip toolTip9;
        private ToolTip toolTip11;
        private ToolTip toolTip10;
        private ToolTip toolTip8;
        private ToolTip toolTip13;
        private ToolTip toolTip14;
        private ToolTip toolTip15;
        private ToolTip toolTip16;
        private ToolTip toolTip17;
        private ToolTip toolTip20;
        private ToolTip toolTip19;
        private ToolTip toolTip18;
        private ToolTip toolTip21;
        private ToolTip toolTip31;
        private ToolTip toolTip27;
        private ToolTip toolTip26;
        private ToolTip toolTip33;
        private ToolTip toolTip32;
        private ToolTip toolTip25;
        private ToolTip toolTip24;
        private ToolTip toolTip23;
        private ToolTip toolTip22;
        private ToolTip toolTip28;
        private ToolTip toolTip30;
        private ToolTip toolTip29;
        private ToolTip toolTip36;
        private ToolTip toolTip42;
        private ToolTip toolTip37;
        private ToolTip toolTip41;
        private ToolTip toolTip43;
        private ToolTip toolTip40;
        private ToolTip toolTip39;
        private ToolTip toolTip38;
        private ToolTip toolTip35;
        private ToolTip toolTip34;
        private ToolTip toolTip45;
        private ToolTip toolTip47;
        private ToolTip toolTip48;
        private ToolTip toolTip46;
        private ToolTip toolTip44;
        private ToolTip toolTip59;
        private ToolTip toolTip61;
        private ToolTip toolTip60;
        private ToolTip toolTip50;
        private ToolTip toolTip49;
        private ToolTip toolTip58;
        private ToolTip toolTip57;
        private ToolTip toolTip55;
        private ToolTip toolTip56;
        private ToolTip toolTip53;
        private ToolTip toolTip54;
        private ToolTip toolTip52;
        private ToolTip toolTip51;
        private ToolTip toolTip62;
        private ToolTip toolTip63;
        private Button refreshBtn;
        private ToolTip toolTip68;
        private ToolTip toolTip69;
        private ToolTip toolTip64;
        private ToolTip toolTip65;
        private ToolTip toolTip66;
        private ToolTip toolTip67;
        private ToolTip toolTip70;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem userGuideToolStripMenuItem;
        private ToolStripMenuItem helpAboutToolStripMenuItem;
        private ToolStripMenuItem quickExitToolStripMenuItem;
        private Panel panel1;
        private TextBox textBox1;
        private ToolTip toolTip71;

        public Form1()
        {
            InitializeComponent();
            // UWFStat has to run before the two checks below, because they compare the text it has
            // just written into currentstatus. It also fills the status and overlay boxes before
            // the window is shown.
            UWFStat();
            // Only the exact strings "Enabled" and "Disabled" are handled. Any other text, such as
            // the "Unknown" that UWFStat writes when WMI fails, leaves the buttons, tray icon and
            // menu items in their designer state.
            if (currentstatus.Text == "Enabled")
            {
                DisableUWF.Visible = true;
                EnableUWF.Visible = false;
                this.ShowIcon = false;
                UWFIcon.Visible = true;
                // The tray icon image and tooltip text follow the current-session state, so the
                // tray shows at a glance whether the filter is active right now, not after the
                // next restart.
                UWFIcon.Icon = Resource1.enabled;
                UWFIcon.Text = "UWF Enabled.  Right or Double click to configure settings";
                // Only the menu item for the opposite action is left visible, so the tray menu
                // offers just the change that makes sense from the current state.
                enableUWFToolStripMenuItem.Visible = false;
                disableToolStripMenuItem.Visible = true;
            }

            if (currentstatus.Text == "Disabled")
            {
                EnableUWF.Visible = true;
                DisableUWF.Visible = false;
                this.ShowIcon = false;
                UWFIcon.Visible = true;
                UWFIcon.Icon = Resource1.disabled;
                UWFIcon.Text = "UWF Disabled.  Right or Double click to configure settings";
                enableUWFToolStripMenuItem.Visible = true;
                disableToolStripMenuItem.Visible = false;
            }

            // Opens the 64-bit registry view explicitly, so the real HKLM memory-management key is
            // read even when the process runs as 32-bit.
            Microsoft.Win32.RegistryKey envKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
            envKey = envKey.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management\", false);
            string[] pagefilevalues = null;
            // OpenSubKey returns null when the key is missing; in that case the whole paging-file
            // check is skipped and no warning is shown.
            if (envKey != null)
            {
                // PagingFiles is a multi-string value, so it comes back as a string array with one
                // entry per configured paging file, for example "C:\pagefile.sys 0 0".
                pagefilevalues = (string[])envKey.GetValue("PagingFiles");
                foreach (var pagefilevalue in pagefilevalues)
                {
                    // The substring match is case-sensitive. One warning box is shown for each
                    // matching entry, so two configured paging files produce two boxes.
                    if (pagefilevalue.Contains("pagefile"))
                    {
                        MessageBox.Show("It is strongly suggested to turn off Page File as it reduces the life expectancy of the Disk On Module!", "Turn Off Page File", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
        }

        /// <summary>
        /// Owner-draws each tab header. The selected tab gets bold orange text; every other tab
        /// gets regular dark orange text; both sit on a black background. The text rectangle is
        /// centered both ways.
        /// </summary>
        private void UWFControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            Font TabFont;
            Brush BackBrush;
            Brush ForeBrush;
            if (e.Index == this.UWFControl.SelectedIndex)
            {
                TabFont = new Font(e.Font, FontStyle.Bold);
                // A gradient from black to black draws the same as a solid fill, so selected and
                // unselected tabs share the same background colour.
                BackBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds, Color.Black, Color.Black, System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal);
                ForeBrush = Brushes.Orange;
            }
            else
            {
                TabFont = e.Font;
                BackBrush = new SolidBrush(Color.Black);
                ForeBrush = new SolidBrush(Color.DarkOrange);
            }
            string TabName = this.UWFControl.TabPages[e.Index].Text;
            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            e.Graphics.FillRectangle(BackBrush, e.Bounds);
            Rectangle r = e.Bounds;
            r = new Rectangle(r.X, r.Y + 4, r.Width, r.Height - 4);//this moves the text down 4 pixels so it looks compatible with visual styles.
            e.Graphics.DrawString(TabName, TabFont, ForeBrush, r, sf);
            sf.Dispose();
            BackBrush.Dispose();
            // Brushes.Orange is a shared stock brush owned by the framework and must not be
            // disposed. Only the SolidBrush created for unselected tabs belongs to this method and
            // is released here.
            if (ForeBrush != Brushes.Orange)
            {
                ForeBrush.Dispose();
            }
            // For unselected tabs TabFont is the event's own font, which this method does not own.
            // Only the bold copy made for the selected tab is disposed.
            if (TabFont != e.Font)
            {
                TabFont.Dispose();
            }
        }

        /// <summary>
        /// Reads the UWF WMI classes and copies their values into the status and overlay text
        /// boxes. Each loop overwrites the same controls for every instance, so when a class
        /// returns several instances, the last one's values are what stay on screen. Any exception
        /// raised while connecting, enumerating or reading a property ends in the catch block.
        /// </summary>
        public void UWFStat()
        {  
            try
            {
                // These are the UWF WMI classes.
                ManagementScope scope = new ManagementScope("root\\standardcimv2\\embedded");
                ManagementClass uwffilter = new ManagementClass(scope.Path.Path, "UWF_Filter", null);
                ManagementClass uwfoverlayconfig = new ManagementClass(scope.Path.Path, "UWF_OverlayConfig", null);
                ManagementClass uwfoverlay = new ManagementClass(scope.Path.Path, "UWF_Overlay", null);
                ManagementClass uwfservicing = new ManagementClass(scope.Path.Path, "UWF_Servicing", null);
                
                foreach (ManagementObject inst in uwffilter.GetInstances())
                {
                                     
                    // CurrentEnabled describes the running session and NextEnabled describes the
                    // state after the next restart. That is why the two boxes can differ, for
                    // example "Disabled" now and "Enabled" next, right after enabling.
                    // Boolean.ToString yields "True", which is what is compared here.
                    if (inst.GetPropertyValue("CurrentEnabled").ToString() == "True")
                    {
                        currentstatus.Text = "Enabled";                 
                    }
                    else
                    {
                        currentstatus.Text = "Disabled";
                    }

                    if (inst.GetPropertyValue("NextEnabled").ToString() == "True")
                    {
                        nextstatus.Text = "Enabled";
                    }
                    else
                    {
                        nextstatus.Text = "Disabled";
                    }             
                }

                foreach (ManagementObject inst in uwfoverlayconfig.GetInstances()) 
                {
                   
                    // Overlay type 0 is shown as RAM; every other value is shown as Disk.
                    if (inst.GetPropertyValue("Type").ToString() == "0")
                    {
                        overlay.Text = "RAM";

                    }
                    else
                    {
                        overlay.Text = "Disk";
                    }
                    // MaximumSize is displayed exactly as WMI returns it, with no unit conversion.
                    maxsize.Text = inst.GetPropertyValue("MaximumSize").ToString();

                }


                // Thresholds and consumption come from UWF_Overlay, not from UWF_OverlayConfig.
                // The class is enumerated twice, once for the thresholds and once for consumption
                // and free space.
                foreach (ManagementObject inst in uwfoverlay.GetInstances())
                {
                    
                    warningsize.Text = inst.GetPropertyValue("WarningOverlayThreshold").ToString();
                    criticalthresh.Text = inst.GetPropertyValue("CriticalOverlayThreshold").ToString();

                    
                }

                foreach (ManagementObject inst in uwfoverlay.GetInstances())
                {
                   
                    ConsumptionText.Text =  inst.GetPropertyValue("OverlayConsumption").ToString();
                    AvailableText.Text = inst.GetPropertyValue("AvailableSpace").ToString();
                   
                }
                
                // ServicingEnabled is shown as "On" or "Off" in servicestatus.
                foreach (ManagementObject inst in uwfservicing.GetInstances())
                {
                   

                    if (inst.GetPropertyValue("ServicingEnabled").ToString() == "True")
                    {
                        servicestatus.Text = "On";
                       
                    }
                    else

                        servicestatus.Text = "Off";
                }

                // A second pass over the overlay configuration fills the overlay-settings page. It
                // also shows only the free-space box for the active overlay type: the RAM box for
                // type 0, the disk box otherwise.
                foreach (ManagementObject inst in uwfoverlayconfig.GetInstances())
                {
                    if (inst.GetPropertyValue("Type").ToString() == "0")
                    {
                        type.Text = "RAM";
                        availRAMLbl.Visible = true;
                        AvailRam.Visible = true;
                        availDiskLbl.Visible = false;
                        AvailDisk.Visible = false;
                    }
                    else
                    {
                        type.Text = "Disk";
                        availRAMLbl.Visible = false;
                        AvailRam.Visible = false;
                        availDiskLbl.Visible = true;
                        AvailDisk.Visible = true;
                    }
                    currentmax.Text = inst.GetPropertyValue("MaximumSize").ToString();

                }

                // Fills the current warning and critical threshold boxes on the overlay-settings
                // page from the same UWF_Overlay values used above.
                foreach (ManagementObject inst in uwfoverlay.GetInstances())
                {
                    currentwarning.Text = inst.GetPropertyValue("WarningOverlayThreshold").ToString();
                    currentcritical.Text = inst.GetPropertyValue("CriticalOverlayThreshold").ToString();
                }
            }
            catch (Exception ex)
            {
                // The state could not be read, so none is shown: the constructor then leaves the
                // buttons, tray icon and menu items in their designer state.
                currentstatus.Text = "Unknown";
                // Only these six status boxes are reset to "Unknown". servicestatus, the
                // consumption and free-space boxes and the overlay-settings page keep whatever
                // text they held before the failure.
                nextstatus.Text = "Unknown" ;
                overlay.Text = "Unknown" ;
                maxsize.Text = "Unknown";
                warningsize.Text = "Unknown";
                criticalthresh.Text = "Unknown";
                // The exception message is appended to the error text so the underlying WMI or
                // access error is visible to the user.
                MessageBox.Show("The Unified Write Filter status could not be read." + Environment.NewLine + Environment.NewLine + ex.Message, "UWF Status Unavailable", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }   
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Version ver = new Version();
            ver.ShowDialog();
        }

        private void VersionBtn_Click(object sender, EventArgs e)
        {
            Version ver = new Version();
            ver.ShowDialog();
        }

        private void versionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var ver = new Version();
            ver.ShowDialog();
        }

        /// <summary>
        /// Makes sure the minimize button is available; minimizing is how the window is sent to the
        /// tray, through Form1_Resize.
        /// </summary>
        private void UWF_Load(object sender, EventArgs e)
        {
            this.MinimizeBox = true;
        }

        /// <summary>
        /// A minimized window is hidden entirely, leaving only the tray icon. The double-click and
        /// configuration handlers below bring it back.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == this.WindowState)
            {
                this.Hide();
            }
        }

        private void versionToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Version ver = new Version();
            ver.ShowDialog();
        }

        /// <summary>
        /// A Yes/No box returns only one of those two results, so exactly one branch runs. Yes ends
        /// the application and No minimizes the window instead. Non-administrators only see the
        /// access-denied box and cannot exit.
        /// </summary>
        private void exitToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            if (IsAdmin())
            {
                var output = MessageBox.Show("Do you really want to exit the telveNia UWF Wizard?", "telveNia UWF Wizard exit", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (output == System.Windows.Forms.DialogResult.Yes)
                {
                    System.Windows.Forms.Application.Exit();
                }

                if (output == System.Windows.Forms.DialogResult.No)
                {
                    this.WindowState = FormWindowState.Minimized;
                }  
            }

            if (!IsAdmin())
            {
                MessageBox.Show("You must have administrative rights to exit the unified write filter.", "Access Denied", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            } 
        }

        /// <summary>
        /// Reads the UWF state again when the form loads, so the boxes are refilled after the read
        /// already done in the constructor.
        /// </summary>
        private void UWF_Load_1(object sender, EventArgs e)
        {
            UWFStat();
        }

        /// <summary>
        /// Despite its name this handler does not exit; it minimizes and hides the window, leaving
        /// the application running in the tray.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            this.Hide();
        }

        private void UWFFAQLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the UWF help page by starting Internet Explorer directly with the address as
            // its argument.
            Process.Start("iexplore.exe", "https://www.vendor.example/resources/support_faq/unified-write-filter/");
        }

        private void GetShellBtn_Click_1(object sender, EventArgs e)
        {
            var scope = new ManagementScope(@"root\standardcimv2\embedded");
            var customShell = new ManagementClass(scope.Path.Path, "GetCustomShell", null);
            foreach (ManagementObject inst in customShell.GetInstances())
            {

                if (inst.GetPropertyValue("SID").ToString() == "0")
                {
                    overlay.Text = "RAM";

                }
                else
                {
                    overlay.Text = "Disk";
                }
                maxsize.Text = inst.GetPropertyValue("MaximumSize").ToString();

            }
        }

        private void trayAboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Version ver = new Version();
            ver.ShowDialog();
        }

        /// <summary>
        /// Minimizing first and then hiding leaves the form in the minimized state, which the show
        /// handlers reverse by restoring WindowState to Normal.
        /// </summary>
        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            this.Hide();
        }

        /// <summary>
        /// Shows the resource-usage guidance first and optionally opens the guidance page. After a
        /// fixed pause, an administrator is asked to confirm and the filter is enabled. Note that
        /// the guidance box appears to every user, before IsAdmin is checked.
        /// </summary>
        private void enableUWFToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            var path32 = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";
            var path64 = @"C:\Program Files\Microsoft\Edge\Application\msedge.exe";
            var result1 = MessageBox.Show("WARNING!!!  Enabling UWF requires testing that must be done to customize the image for your needs."+ Environment.NewLine + Environment.NewLine + "Please note that data being written to any UWF defined exclusions, either file or folder locations, will permanently commit the content to disk but will still be written to the Overlay during uptime, thus increasing its size.  This process of writing excluded content to both the exclusions and the overlay simultaneously, is as designed by Microsoft." + Environment.NewLine + Environment.NewLine + "Implications for a RAM Overlay is especially important when you’re running the UWF with a RAM overlay, as this will already be limited to the physical RAM in your device and may mean overlay exhaustion happens sooner than with a disk overlay. This may result in frequent and unexpected reboots during normal operation which is due to RAM overlay exhaustion." + Environment.NewLine + Environment.NewLine + "Implications for a Disk Overlay is any UWF excluded disk writes are also written to the overlay, this in effect duplicates the writes to disk, effectively doubling up the write wear and tear and potentially reducing the life of the solid state media." + Environment.NewLine + Environment.NewLine + "telveNia strongly suggests for guidance on UWF resource usage and guidance, please visit" + Environment.NewLine + Environment.NewLine + "http://www.vendor.example/uwfconfig." + Environment.NewLine + Environment.NewLine + "Would you like to visit the web page now?",
            "IMPORTANT UWF Guidance", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Stop);
            if (result1 == System.Windows.Forms.DialogResult.Yes)
            {
                // Edge is started if its executable exists in either the 32-bit or the 64-bit
                // Program Files folder; otherwise Internet Explorer is started.
                if (File.Exists(path32) || File.Exists(path64))
                {
                    Process.Start("msedge.exe", "http://www.vendor.example/uwfconfig1");
                }
                else
                {
                    Process.Start("iexplore.exe", "http://www.vendor.example/uwfconfig1");
                }
            }
            // Blocks the UI thread for five seconds whatever the user answered, before the
            // administrator check and the confirmation box.
            System.Threading.Thread.Sleep(5000);

            if (IsAdmin())
            {
                var result = MessageBox.Show("Are you sure you want to enable the Unified Write Filter?  The thin client will restart itself once changed", "Enable Unified Write Filter", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // Calls the WMI Enable method on each UWF_Filter instance. This sets the
                    // filter to be enabled after the next restart; the current session stays as it
                    // is.
                    ManagementScope scope = new ManagementScope("root\\standardcimv2\\embedded");
                    ManagementClass uwffilter = new ManagementClass(scope.Path.Path, "UWF_Filter", null);
                    foreach (ManagementObject inst in uwffilter.GetInstances())
                    {
                        inst.InvokeMethod("Enable", null);
                    }

                    // After the WMI call, a helper program under C:\Setup is started without
                    // waiting for it. The confirmation text says the device will restart after the
                    // change.
                    Process.Start(@"C:\Setup\EnableUWFNoPrompt.exe");
                }

                // Declining simply re-shows the window; no WMI call is made.
                if (result == System.Windows.Forms.DialogResult.No)
                {
                    this.Show();
                }
            }

            if (!IsAdmin())
            {
                MessageBox.Show("You must have administrative rights to exit the unified write filter.", "Access Denied", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }            
        }

        /// <summary>
        /// For an administrator who confirms, this calls the WMI Disable method, runs a PowerShell
        /// script and waits for it to finish, shows a notice and then restarts the machine at once.
        /// </summary>
        private void disableToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (IsAdmin())
            {
               
                var result = MessageBox.Show("Are you sure you want to disable the Unified Write Filter?  The thin client will reboot when UWF is disabled.", "Disable Unified Write Filter", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    Process p = new Process();
                    var cmd = @"powershell.exe";
                    
                    ManagementScope scope = new ManagementScope("root\\standardcimv2\\embedded");
                    ManagementClass uwffilter = new ManagementClass(scope.Path.Path, "UWF_Filter", null);
                    foreach (ManagementObject inst in uwffilter.GetInstances())
                    {
                        // Disable is invoked on each UWF_Filter instance before the script runs,
                        // so the filter is already marked as disabled for the next boot by the
                        // time the restart happens.
                        inst.InvokeMethod("Disable", null);
                    }
                    // The script path is wrapped in quotes, and -NoProfile with the
                    // execution-policy override lets the script run without loading profiles or
                    // being blocked by the local policy. The console window is hidden and standard
                    // output is redirected.
                    p.StartInfo.Arguments = @"-NoProfile -ExecutionPolicy unrestricted -file " + "\"" + "C:\\Setup\\DisableUWFVolume.ps1\"";
                    p.StartInfo.FileName = cmd;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    // Waits for the script to finish, so the success message and the restart come
                    // only after it has exited.
                    p.WaitForExit();
                    MessageBox.Show("Unified write filter successfully disabled. The thin client will reboot now.", "Disable Unified Write Filter Success.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);             
                    using (Process psshut = new Process())
                    {
                        psshut.StartInfo.FileName = @"shutdown";
                        // shutdown with -r and a zero timeout restarts the machine immediately,
                        // with no grace period.
                        psshut.StartInfo.Arguments = @"-r -t 00";
                        psshut.StartInfo.CreateNoWindow = true;
                        psshut.StartInfo.UseShellExecute =false;
                        Process.Start(psshut.StartInfo);
                        // Closing the form and exiting the message loop lets the application end
                        // while the restart is starting.
                        this.Close();
                        Application.Exit();
                    }
                }

                if (result == System.Windows.Forms.DialogResult.No)
                {
                    this.Show();
                }
            }

            if (!IsAdmin())
            {
                MessageBox.Show("You must have administrative rights to exit the unified write filter.", "Access Denied", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Restores the hidden window for administrators. Show comes first and then WindowState is
        /// set to Normal, which reverses the minimize-and-hide done by Form1_Resize and the hide
        /// handlers.
        /// </summary>
        private void configurationToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
          
            if (IsAdmin()) 
            {
                this.Show(); 
                this.WindowState = FormWindowState.Normal;
            }

            if (!IsAdmin())
            {
                MessageBox.Show("You must have administrator privileges to change or view the unified write filter status.", "Access Denied", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            
        }

        /// <summary>
        /// Behaves the same as exitToolStripMenuItem1_Click_1: confirm and exit for administrators,
        /// access-denied box for everyone else.
        /// </summary>
        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (IsAdmin())
            {      
                var output = MessageBox.Show("Do you really want to exit the telveNia UWF Wizard?", "telveNia UWF Wizard exit", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (output == System.Windows.Forms.DialogResult.Yes)
                {
                    System.Windows.Forms.Application.Exit();
                }

                if (output == System.Windows.Forms.DialogResult.No)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
            }
            
            if (!IsAdmin())
            {
                MessageBox.Show("You must have administrative rights to exit the unified write filter.", "Access Denied", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }               
        }

        /// <summary>
        /// Double-clicking the tray icon brings the window back only for administrators; other
        /// users just get the access-denied box.
        /// </summary>
        private void UWFIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (IsAdmin()) 
            {
                this.Show(); 
                this.WindowState = FormWindowState.Normal;
            }

            if (!IsAdmin())
            {
                MessageBox.Show("You must have administrator privileges to change or view the unified write filter status.", "Access Denied", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            } 
        }

        private void UWFFAQLink_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the same UWF help page as UWFFAQLink_LinkClicked, but starts Edge by
            // executable name instead of Internet Explorer.
            Process.Start("msedge.exe", "https://www.vendor.example/resources/support_faq/unified-write-filter/");
        }
    }

}
