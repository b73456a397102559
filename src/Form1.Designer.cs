namespace _telveNiaNewUWF
{
    partial class Form1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.HelpStrip = new System.Windows.Forms.MenuStrip();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UWFIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.enableUWFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trayAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.UWFControl = new System.Windows.Forms.TabControl();
            this.UWFStatus = new System.Windows.Forms.TabPage();
            this.OverlaySettings = new System.Windows.Forms.TabPage();
            this.RegFileExclusions = new System.Windows.Forms.TabPage();
            this.DefinedExclusion = new System.Windows.Forms.TabPage();
            this.UWFStatusGB = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.currentstatus = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.nextstatus = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.overlay = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.maxsize = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.warningsize = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.criticalthresh = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.servicestatus = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.ConsumptionText = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.AvailableText = new System.Windows.Forms.TextBox();
            this.EnableUWF = new System.Windows.Forms.Button();
            this.DisableUWF = new System.Windows.Forms.Button();
            this.UWFRefreshBtn = new System.Windows.Forms.Button();
            this.ServiceGrpBx = new System.Windows.Forms.GroupBox();
            this.enablewindowslbl = new System.Windows.Forms.Label();
            this.EnableService = new System.Windows.Forms.Button();
            this.UWFFAQLink = new System.Windows.Forms.LinkLabel();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.currentUWFTextBox1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.type = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.currentmax = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.currentwarning = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.currentcritical = new System.Windows.Forms.TextBox();
            this.availRAMLbl = new System.Windows.Forms.Label();
            this.AvailRam = new System.Windows.Forms.TextBox();
            this.availDiskLbl = new System.Windows.Forms.Label();
            this.AvailDisk = new System.Windows.Forms.TextBox();
            this.OverlayFAQLink = new System.Windows.Forms.LinkLabel();
            this.label35 = new System.Windows.Forms.Label();
            this.BatchOverlayTypeCombo = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.batchCriticalThresholdText = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.BatchWarningThresText = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.BatchMaxThreshText = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.FreeSpacePass = new System.Windows.Forms.ComboBox();
            this.OverlayBatchApplyBtn = new System.Windows.Forms.Button();
            this.OverlayList = new System.Windows.Forms.ListBox();
            this.RemoveOverlayBtn = new System.Windows.Forms.Button();
            this.ImportOverlayBtn = new System.Windows.Forms.Button();
            this.ExportOverlayBtn = new System.Windows.Forms.Button();
            this.ApplyImportBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.AddRemoveComboBox = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ExclusionBatchTypeCombobox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.exclusions_BatchLineTextBox1 = new System.Windows.Forms.TextBox();
            this.AddBtn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.UWFExclusionsList = new System.Windows.Forms.ListBox();
            this.RemoveBtn = new System.Windows.Forms.Button();
            this.importRecBtn = new System.Windows.Forms.Button();
            this.importBtn = new System.Windows.Forms.Button();
            this.exportBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.ExclusionsNotAllowed = new System.Windows.Forms.LinkLabel();
            this.UWFDocumentationLink = new System.Windows.Forms.LinkLabel();
            this.label29 = new System.Windows.Forms.Label();
            this.filetextbox = new System.Windows.Forms.RichTextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.regtextbox = new System.Windows.Forms.RichTextBox();
            this.refreshBtn = new System.Windows.Forms.Button();
            this.HelpStrip.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.UWFControl.SuspendLayout();
            this.UWFStatus.SuspendLayout();
            this.OverlaySettings.SuspendLayout();
            this.RegFileExclusions.SuspendLayout();
            this.DefinedExclusion.SuspendLayout();
            this.UWFStatusGB.SuspendLayout();
            this.ServiceGrpBx.SuspendLayout();
            this.groupBox27.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // HelpStrip
            // 
            this.HelpStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.quickExitToolStripMenuItem});
            this.HelpStrip.Location = new System.Drawing.Point(0, 0);
            this.HelpStrip.Name = "HelpStrip";
            this.HelpStrip.Size = new System.Drawing.Size(784, 24);
            this.HelpStrip.TabIndex = 1;
            this.HelpStrip.Text = "HelpStrip";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userGuideToolStripMenuItem,
            this.helpAboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.userGuideToolStripMenuItem.Text = "User Guide";
            this.userGuideToolStripMenuItem.Click += new System.EventHandler(this.userGuideToolStripMenuItem_Click);
            // 
            // helpAboutToolStripMenuItem
            // 
            this.helpAboutToolStripMenuItem.Name = "helpAboutToolStripMenuItem";
            this.helpAboutToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.helpAboutToolStripMenuItem.Text = "About";
            this.helpAboutToolStripMenuItem.Click += new System.EventHandler(this.helpAboutToolStripMenuItem_Click);
            // 
            // quickExitToolStripMenuItem
            // 
            this.quickExitToolStripMenuItem.Name = "quickExitToolStripMenuItem";
            this.quickExitToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.quickExitToolStripMenuItem.Text = "Exit";
            this.quickExitToolStripMenuItem.Click += new System.EventHandler(this.quickExitToolStripMenuItem_Click);
            // 
            // UWFIcon
            // 
            this.UWFIcon.ContextMenuStrip = this.contextMenuStrip1;
            this.UWFIcon.Icon = this.Icon;
            this.UWFIcon.Text = "telveNia UWF Wizard";
            this.UWFIcon.Visible = true;
            this.UWFIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UWFIcon_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableUWFToolStripMenuItem,
            this.disableToolStripMenuItem,
            this.configurationToolStripMenuItem,
            this.trayAboutToolStripMenuItem,
            this.hideToolStripMenuItem,
            this.exitToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 136);
            // 
            // enableUWFToolStripMenuItem
            // 
            this.enableUWFToolStripMenuItem.Name = "enableUWFToolStripMenuItem";
            this.enableUWFToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.enableUWFToolStripMenuItem.Text = "Enable UWF";
            this.enableUWFToolStripMenuItem.Click += new System.EventHandler(this.enableUWFToolStripMenuItem_Click_1);
            // 
            // disableToolStripMenuItem
            // 
            this.disableToolStripMenuItem.Name = "disableToolStripMenuItem";
            this.disableToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.disableToolStripMenuItem.Text = "Disable UWF";
            this.disableToolStripMenuItem.Click += new System.EventHandler(this.disableToolStripMenuItem_Click_1);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.configurationToolStripMenuItem.Text = "Configuration";
            this.configurationToolStripMenuItem.Click += new System.EventHandler(this.configurationToolStripMenuItem_Click_1);
            // 
            // trayAboutToolStripMenuItem
            // 
            this.trayAboutToolStripMenuItem.Name = "trayAboutToolStripMenuItem";
            this.trayAboutToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.trayAboutToolStripMenuItem.Text = "About";
            this.trayAboutToolStripMenuItem.Click += new System.EventHandler(this.trayAboutToolStripMenuItem_Click);
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            this.hideToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.hideToolStripMenuItem.Text = "Hide";
            this.hideToolStripMenuItem.Click += new System.EventHandler(this.hideToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click_1);
            // 
            // UWFControl
            // 
            this.UWFControl.Controls.Add(this.UWFStatus);
            this.UWFControl.Controls.Add(this.OverlaySettings);
            this.UWFControl.Controls.Add(this.RegFileExclusions);
            this.UWFControl.Controls.Add(this.DefinedExclusion);
            this.UWFControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UWFControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.UWFControl.ItemSize = new System.Drawing.Size(170, 22);
            this.UWFControl.Location = new System.Drawing.Point(0, 24);
            this.UWFControl.Name = "UWFControl";
            this.UWFControl.SelectedIndex = 0;
            this.UWFControl.Size = new System.Drawing.Size(784, 537);
            this.UWFControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.UWFControl.TabIndex = 0;
            this.UWFControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.UWFControl_DrawItem);
            // 
            // UWFStatus
            // 
            this.UWFStatus.Controls.Add(this.UWFStatusGB);
            this.UWFStatus.Controls.Add(this.ServiceGrpBx);
            this.UWFStatus.Controls.Add(this.UWFFAQLink);
            this.UWFStatus.Location = new System.Drawing.Point(4, 26);
            this.UWFStatus.Name = "UWFStatus";
            this.UWFStatus.Padding = new System.Windows.Forms.Padding(3);
            this.UWFStatus.Size = new System.Drawing.Size(776, 507);
            this.UWFStatus.TabIndex = 0;
            this.UWFStatus.Text = "UWF Status";
            this.UWFStatus.UseVisualStyleBackColor = true;
            // 
            // OverlaySettings
            // 
            this.OverlaySettings.Controls.Add(this.groupBox27);
            this.OverlaySettings.Controls.Add(this.availRAMLbl);
            this.OverlaySettings.Controls.Add(this.AvailRam);
            this.OverlaySettings.Controls.Add(this.availDiskLbl);
            this.OverlaySettings.Controls.Add(this.AvailDisk);
            this.OverlaySettings.Controls.Add(this.OverlayFAQLink);
            this.OverlaySettings.Controls.Add(this.label35);
            this.OverlaySettings.Controls.Add(this.BatchOverlayTypeCombo);
            this.OverlaySettings.Controls.Add(this.label36);
            this.OverlaySettings.Controls.Add(this.batchCriticalThresholdText);
            this.OverlaySettings.Controls.Add(this.label38);
            this.OverlaySettings.Controls.Add(this.BatchWarningThresText);
            this.OverlaySettings.Controls.Add(this.label37);
            this.OverlaySettings.Controls.Add(this.BatchMaxThreshText);
            this.OverlaySettings.Controls.Add(this.label33);
            this.OverlaySettings.Controls.Add(this.FreeSpacePass);
            this.OverlaySettings.Controls.Add(this.OverlayBatchApplyBtn);
            this.OverlaySettings.Controls.Add(this.OverlayList);
            this.OverlaySettings.Controls.Add(this.RemoveOverlayBtn);
            this.OverlaySettings.Controls.Add(this.ImportOverlayBtn);
            this.OverlaySettings.Controls.Add(this.ExportOverlayBtn);
            this.OverlaySettings.Controls.Add(this.ApplyImportBtn);
            this.OverlaySettings.Location = new System.Drawing.Point(4, 26);
            this.OverlaySettings.Name = "OverlaySettings";
            this.OverlaySettings.Padding = new System.Windows.Forms.Padding(3);
            this.OverlaySettings.Size = new System.Drawing.Size(776, 507);
            this.OverlaySettings.TabIndex = 1;
            this.OverlaySettings.Text = "Overlay Settings";
            this.OverlaySettings.UseVisualStyleBackColor = true;
            // 
            // RegFileExclusions
            // 
            this.RegFileExclusions.Controls.Add(this.groupBox1);
            this.RegFileExclusions.Controls.Add(this.ExclusionsNotAllowed);
            this.RegFileExclusions.Controls.Add(this.UWFDocumentationLink);
            this.RegFileExclusions.Location = new System.Drawing.Point(4, 26);
            this.RegFileExclusions.Name = "RegFileExclusions";
            this.RegFileExclusions.Padding = new System.Windows.Forms.Padding(3);
            this.RegFileExclusions.Size = new System.Drawing.Size(776, 507);
            this.RegFileExclusions.TabIndex = 2;
            this.RegFileExclusions.Text = "File & Registry Exclusions";
            this.RegFileExclusions.UseVisualStyleBackColor = true;
            // 
            // DefinedExclusion
            // 
            this.DefinedExclusion.Controls.Add(this.label29);
            this.DefinedExclusion.Controls.Add(this.filetextbox);
            this.DefinedExclusion.Controls.Add(this.label30);
            this.DefinedExclusion.Controls.Add(this.regtextbox);
            this.DefinedExclusion.Controls.Add(this.refreshBtn);
            this.DefinedExclusion.Location = new System.Drawing.Point(4, 26);
            this.DefinedExclusion.Name = "DefinedExclusion";
            this.DefinedExclusion.Padding = new System.Windows.Forms.Padding(3);
            this.DefinedExclusion.Size = new System.Drawing.Size(776, 507);
            this.DefinedExclusion.TabIndex = 3;
            this.DefinedExclusion.Text = "Defined Exclusions";
            this.DefinedExclusion.UseVisualStyleBackColor = true;
            // 
            // UWFStatusGB
            // 
            this.UWFStatusGB.Controls.Add(this.label20);
            this.UWFStatusGB.Controls.Add(this.currentstatus);
            this.UWFStatusGB.Controls.Add(this.label19);
            this.UWFStatusGB.Controls.Add(this.nextstatus);
            this.UWFStatusGB.Controls.Add(this.label18);
            this.UWFStatusGB.Controls.Add(this.overlay);
            this.UWFStatusGB.Controls.Add(this.label17);
            this.UWFStatusGB.Controls.Add(this.maxsize);
            this.UWFStatusGB.Controls.Add(this.label16);
            this.UWFStatusGB.Controls.Add(this.warningsize);
            this.UWFStatusGB.Controls.Add(this.label15);
            this.UWFStatusGB.Controls.Add(this.criticalthresh);
            this.UWFStatusGB.Controls.Add(this.label14);
            this.UWFStatusGB.Controls.Add(this.servicestatus);
            this.UWFStatusGB.Controls.Add(this.label27);
            this.UWFStatusGB.Controls.Add(this.ConsumptionText);
            this.UWFStatusGB.Controls.Add(this.label28);
            this.UWFStatusGB.Controls.Add(this.AvailableText);
            this.UWFStatusGB.Controls.Add(this.EnableUWF);
            this.UWFStatusGB.Controls.Add(this.DisableUWF);
            this.UWFStatusGB.Controls.Add(this.UWFRefreshBtn);
            this.UWFStatusGB.Location = new System.Drawing.Point(8, 8);
            this.UWFStatusGB.Name = "UWFStatusGB";
            this.UWFStatusGB.Size = new System.Drawing.Size(480, 300);
            this.UWFStatusGB.TabIndex = 0;
            this.UWFStatusGB.TabStop = false;
            this.UWFStatusGB.Text = "Unified Write Filter";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(15, 28);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(88, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Current Status";
            // 
            // currentstatus
            // 
            this.currentstatus.Location = new System.Drawing.Point(190, 25);
            this.currentstatus.Name = "currentstatus";
            this.currentstatus.ReadOnly = true;
            this.currentstatus.Size = new System.Drawing.Size(140, 20);
            this.currentstatus.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 58);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(118, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "Next Session Status";
            // 
            // nextstatus
            // 
            this.nextstatus.Location = new System.Drawing.Point(190, 55);
            this.nextstatus.Name = "nextstatus";
            this.nextstatus.ReadOnly = true;
            this.nextstatus.Size = new System.Drawing.Size(140, 20);
            this.nextstatus.TabIndex = 3;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(15, 88);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(76, 13);
            this.label18.TabIndex = 4;
            this.label18.Text = "Overlay Type";
            // 
            // overlay
            // 
            this.overlay.Location = new System.Drawing.Point(190, 85);
            this.overlay.Name = "overlay";
            this.overlay.ReadOnly = true;
            this.overlay.Size = new System.Drawing.Size(140, 20);
            this.overlay.TabIndex = 5;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 118);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(154, 13);
            this.label17.TabIndex = 6;
            this.label17.Text = "Maximum Overlay Size (MB)";
            // 
            // maxsize
            // 
            this.maxsize.Location = new System.Drawing.Point(190, 115);
            this.maxsize.Name = "maxsize";
            this.maxsize.ReadOnly = true;
            this.maxsize.Size = new System.Drawing.Size(140, 20);
            this.maxsize.TabIndex = 7;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 148);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(136, 13);
            this.label16.TabIndex = 8;
            this.label16.Text = "Warning Threshold (MB)";
            // 
            // warningsize
            // 
            this.warningsize.Location = new System.Drawing.Point(190, 145);
            this.warningsize.Name = "warningsize";
            this.warningsize.ReadOnly = true;
            this.warningsize.Size = new System.Drawing.Size(140, 20);
            this.warningsize.TabIndex = 9;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 178);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(142, 13);
            this.label15.TabIndex = 10;
            this.label15.Text = "Critical Threshold (MB)";
            // 
            // criticalthresh
            // 
            this.criticalthresh.Location = new System.Drawing.Point(190, 175);
            this.criticalthresh.Name = "criticalthresh";
            this.criticalthresh.ReadOnly = true;
            this.criticalthresh.Size = new System.Drawing.Size(140, 20);
            this.criticalthresh.TabIndex = 11;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(15, 208);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Servicing Mode";
            // 
            // servicestatus
            // 
            this.servicestatus.Location = new System.Drawing.Point(190, 205);
            this.servicestatus.Name = "servicestatus";
            this.servicestatus.ReadOnly = true;
            this.servicestatus.Size = new System.Drawing.Size(140, 20);
            this.servicestatus.TabIndex = 13;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(15, 238);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(148, 13);
            this.label27.TabIndex = 14;
            this.label27.Text = "Overlay Consumption (MB)";
            // 
            // ConsumptionText
            // 
            this.ConsumptionText.Location = new System.Drawing.Point(190, 235);
            this.ConsumptionText.Name = "ConsumptionText";
            this.ConsumptionText.ReadOnly = true;
            this.ConsumptionText.Size = new System.Drawing.Size(140, 20);
            this.ConsumptionText.TabIndex = 15;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(15, 268);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(124, 13);
            this.label28.TabIndex = 16;
            this.label28.Text = "Available Space (MB)";
            // 
            // AvailableText
            // 
            this.AvailableText.Location = new System.Drawing.Point(190, 265);
            this.AvailableText.Name = "AvailableText";
            this.AvailableText.ReadOnly = true;
            this.AvailableText.Size = new System.Drawing.Size(140, 20);
            this.AvailableText.TabIndex = 17;
            // 
            // EnableUWF
            // 
            this.EnableUWF.Location = new System.Drawing.Point(350, 23);
            this.EnableUWF.Name = "EnableUWF";
            this.EnableUWF.Size = new System.Drawing.Size(115, 25);
            this.EnableUWF.TabIndex = 18;
            this.EnableUWF.Text = "Enable UWF";
            this.EnableUWF.UseVisualStyleBackColor = true;
            this.EnableUWF.Click += new System.EventHandler(this.EnableUWF_Click);
            // 
            // DisableUWF
            // 
            this.DisableUWF.Location = new System.Drawing.Point(350, 23);
            this.DisableUWF.Name = "DisableUWF";
            this.DisableUWF.Size = new System.Drawing.Size(115, 25);
            this.DisableUWF.TabIndex = 19;
            this.DisableUWF.Text = "Disable UWF";
            this.DisableUWF.UseVisualStyleBackColor = true;
            this.DisableUWF.Click += new System.EventHandler(this.DisableUWF_Click);
            // 
            // UWFRefreshBtn
            // 
            this.UWFRefreshBtn.Location = new System.Drawing.Point(350, 93);
            this.UWFRefreshBtn.Name = "UWFRefreshBtn";
            this.UWFRefreshBtn.Size = new System.Drawing.Size(115, 25);
            this.UWFRefreshBtn.TabIndex = 20;
            this.UWFRefreshBtn.Text = "Refresh";
            this.UWFRefreshBtn.UseVisualStyleBackColor = true;
            this.UWFRefreshBtn.Click += new System.EventHandler(this.UWFRefreshBtn_Click);
            // 
            // ServiceGrpBx
            // 
            this.ServiceGrpBx.Controls.Add(this.enablewindowslbl);
            this.ServiceGrpBx.Controls.Add(this.EnableService);
            this.ServiceGrpBx.Location = new System.Drawing.Point(500, 8);
            this.ServiceGrpBx.Name = "ServiceGrpBx";
            this.ServiceGrpBx.Size = new System.Drawing.Size(266, 200);
            this.ServiceGrpBx.TabIndex = 1;
            this.ServiceGrpBx.TabStop = false;
            this.ServiceGrpBx.Text = "Servicing Mode";
            // 
            // enablewindowslbl
            // 
            this.enablewindowslbl.Location = new System.Drawing.Point(10, 22);
            this.enablewindowslbl.Name = "enablewindowslbl";
            this.enablewindowslbl.Size = new System.Drawing.Size(246, 120);
            this.enablewindowslbl.TabIndex = 0;
            this.enablewindowslbl.Text = "Servicing mode applies Windows updates while the Unified Write Filter stays on. The thin client restarts several times and is out of service until every update is applied, then returns to its normal state.";
            // 
            // EnableService
            // 
            this.EnableService.Location = new System.Drawing.Point(10, 155);
            this.EnableService.Name = "EnableService";
            this.EnableService.Size = new System.Drawing.Size(180, 25);
            this.EnableService.TabIndex = 1;
            this.EnableService.Text = "Enable Servicing Mode";
            this.EnableService.UseVisualStyleBackColor = true;
            this.EnableService.Click += new System.EventHandler(this.EnableService_Click);
            // 
            // UWFFAQLink
            // 
            this.UWFFAQLink.AutoSize = true;
            this.UWFFAQLink.Location = new System.Drawing.Point(500, 225);
            this.UWFFAQLink.Name = "UWFFAQLink";
            this.UWFFAQLink.Size = new System.Drawing.Size(46, 13);
            this.UWFFAQLink.TabIndex = 2;
            this.UWFFAQLink.TabStop = true;
            this.UWFFAQLink.Text = "UWF FAQ";
            this.UWFFAQLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UWFFAQLink_LinkClicked_1);
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.label11);
            this.groupBox27.Controls.Add(this.currentUWFTextBox1);
            this.groupBox27.Controls.Add(this.label12);
            this.groupBox27.Controls.Add(this.type);
            this.groupBox27.Controls.Add(this.label13);
            this.groupBox27.Controls.Add(this.currentmax);
            this.groupBox27.Controls.Add(this.label23);
            this.groupBox27.Controls.Add(this.currentwarning);
            this.groupBox27.Controls.Add(this.label24);
            this.groupBox27.Controls.Add(this.currentcritical);
            this.groupBox27.Location = new System.Drawing.Point(8, 8);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(300, 185);
            this.groupBox27.TabIndex = 0;
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "Current Overlay Settings";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 28);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "UWF Status";
            // 
            // currentUWFTextBox1
            // 
            this.currentUWFTextBox1.Location = new System.Drawing.Point(160, 25);
            this.currentUWFTextBox1.Name = "currentUWFTextBox1";
            this.currentUWFTextBox1.ReadOnly = true;
            this.currentUWFTextBox1.Size = new System.Drawing.Size(125, 20);
            this.currentUWFTextBox1.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 58);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(76, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Overlay Type";
            // 
            // type
            // 
            this.type.Location = new System.Drawing.Point(160, 55);
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.type.Size = new System.Drawing.Size(125, 20);
            this.type.TabIndex = 3;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 88);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(106, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Maximum Size (MB)";
            // 
            // currentmax
            // 
            this.currentmax.Location = new System.Drawing.Point(160, 85);
            this.currentmax.Name = "currentmax";
            this.currentmax.ReadOnly = true;
            this.currentmax.Size = new System.Drawing.Size(125, 20);
            this.currentmax.TabIndex = 5;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 118);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(136, 13);
            this.label23.TabIndex = 6;
            this.label23.Text = "Warning Threshold (MB)";
            // 
            // currentwarning
            // 
            this.currentwarning.Location = new System.Drawing.Point(160, 115);
            this.currentwarning.Name = "currentwarning";
            this.currentwarning.ReadOnly = true;
            this.currentwarning.Size = new System.Drawing.Size(125, 20);
            this.currentwarning.TabIndex = 7;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 148);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(142, 13);
            this.label24.TabIndex = 8;
            this.label24.Text = "Critical Threshold (MB)";
            // 
            // currentcritical
            // 
            this.currentcritical.Location = new System.Drawing.Point(160, 145);
            this.currentcritical.Name = "currentcritical";
            this.currentcritical.ReadOnly = true;
            this.currentcritical.Size = new System.Drawing.Size(125, 20);
            this.currentcritical.TabIndex = 9;
            // 
            // availRAMLbl
            // 
            this.availRAMLbl.AutoSize = true;
            this.availRAMLbl.Location = new System.Drawing.Point(18, 213);
            this.availRAMLbl.Name = "availRAMLbl";
            this.availRAMLbl.Size = new System.Drawing.Size(112, 13);
            this.availRAMLbl.TabIndex = 1;
            this.availRAMLbl.Text = "Available RAM (MB)";
            // 
            // AvailRam
            // 
            this.AvailRam.Location = new System.Drawing.Point(168, 210);
            this.AvailRam.Name = "AvailRam";
            this.AvailRam.ReadOnly = true;
            this.AvailRam.Size = new System.Drawing.Size(125, 20);
            this.AvailRam.TabIndex = 2;
            this.AvailRam.Text = "0";
            // 
            // availDiskLbl
            // 
            this.availDiskLbl.AutoSize = true;
            this.availDiskLbl.Location = new System.Drawing.Point(18, 243);
            this.availDiskLbl.Name = "availDiskLbl";
            this.availDiskLbl.Size = new System.Drawing.Size(118, 13);
            this.availDiskLbl.TabIndex = 3;
            this.availDiskLbl.Text = "Available Disk (MB)";
            // 
            // AvailDisk
            // 
            this.AvailDisk.Location = new System.Drawing.Point(168, 240);
            this.AvailDisk.Name = "AvailDisk";
            this.AvailDisk.ReadOnly = true;
            this.AvailDisk.Size = new System.Drawing.Size(125, 20);
            this.AvailDisk.TabIndex = 4;
            this.AvailDisk.Text = "0";
            // 
            // OverlayFAQLink
            // 
            this.OverlayFAQLink.AutoSize = true;
            this.OverlayFAQLink.Location = new System.Drawing.Point(18, 285);
            this.OverlayFAQLink.Name = "OverlayFAQLink";
            this.OverlayFAQLink.Size = new System.Drawing.Size(46, 13);
            this.OverlayFAQLink.TabIndex = 5;
            this.OverlayFAQLink.TabStop = true;
            this.OverlayFAQLink.Text = "UWF FAQ";
            this.OverlayFAQLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OverlayFAQLink_LinkClicked_1);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(330, 18);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(76, 13);
            this.label35.TabIndex = 6;
            this.label35.Text = "Overlay Type";
            // 
            // BatchOverlayTypeCombo
            // 
            this.BatchOverlayTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BatchOverlayTypeCombo.FormattingEnabled = true;
            this.BatchOverlayTypeCombo.Items.AddRange(new object[] {
            "RAM",
            "DISK"});
            this.BatchOverlayTypeCombo.Location = new System.Drawing.Point(500, 15);
            this.BatchOverlayTypeCombo.Name = "BatchOverlayTypeCombo";
            this.BatchOverlayTypeCombo.Size = new System.Drawing.Size(125, 21);
            this.BatchOverlayTypeCombo.TabIndex = 7;
            this.BatchOverlayTypeCombo.SelectedIndexChanged += new System.EventHandler(this.BatchOverlayTypeCombo_SelectedIndexChanged_1);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(330, 48);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(142, 13);
            this.label36.TabIndex = 8;
            this.label36.Text = "Critical Threshold (MB)";
            // 
            // batchCriticalThresholdText
            // 
            this.batchCriticalThresholdText.Location = new System.Drawing.Point(500, 45);
            this.batchCriticalThresholdText.Name = "batchCriticalThresholdText";
            this.batchCriticalThresholdText.Size = new System.Drawing.Size(125, 20);
            this.batchCriticalThresholdText.TabIndex = 9;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(330, 78);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(136, 13);
            this.label38.TabIndex = 10;
            this.label38.Text = "Warning Threshold (MB)";
            // 
            // BatchWarningThresText
            // 
            this.BatchWarningThresText.Location = new System.Drawing.Point(500, 75);
            this.BatchWarningThresText.Name = "BatchWarningThresText";
            this.BatchWarningThresText.Size = new System.Drawing.Size(125, 20);
            this.BatchWarningThresText.TabIndex = 11;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(330, 108);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(106, 13);
            this.label37.TabIndex = 12;
            this.label37.Text = "Maximum Size (MB)";
            // 
            // BatchMaxThreshText
            // 
            this.BatchMaxThreshText.Location = new System.Drawing.Point(500, 105);
            this.BatchMaxThreshText.Name = "BatchMaxThreshText";
            this.BatchMaxThreshText.Size = new System.Drawing.Size(125, 20);
            this.BatchMaxThreshText.TabIndex = 13;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(330, 138);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(136, 13);
            this.label33.TabIndex = 14;
            this.label33.Text = "Free Space Passthrough";
            // 
            // FreeSpacePass
            // 
            this.FreeSpacePass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FreeSpacePass.FormattingEnabled = true;
            this.FreeSpacePass.Items.AddRange(new object[] {
            "on",
            "off"});
            this.FreeSpacePass.Location = new System.Drawing.Point(500, 135);
            this.FreeSpacePass.Name = "FreeSpacePass";
            this.FreeSpacePass.Size = new System.Drawing.Size(125, 21);
            this.FreeSpacePass.TabIndex = 15;
            // 
            // OverlayBatchApplyBtn
            // 
            this.OverlayBatchApplyBtn.Location = new System.Drawing.Point(640, 133);
            this.OverlayBatchApplyBtn.Name = "OverlayBatchApplyBtn";
            this.OverlayBatchApplyBtn.Size = new System.Drawing.Size(90, 25);
            this.OverlayBatchApplyBtn.TabIndex = 16;
            this.OverlayBatchApplyBtn.Text = "Add";
            this.OverlayBatchApplyBtn.UseVisualStyleBackColor = true;
            this.OverlayBatchApplyBtn.Click += new System.EventHandler(this.OverlayBatchApplyBtn_Click_1);
            // 
            // OverlayList
            // 
            this.OverlayList.FormattingEnabled = true;
            this.OverlayList.Location = new System.Drawing.Point(330, 175);
            this.OverlayList.Name = "OverlayList";
            this.OverlayList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.OverlayList.Size = new System.Drawing.Size(436, 264);
            this.OverlayList.TabIndex = 17;
            // 
            // RemoveOverlayBtn
            // 
            this.RemoveOverlayBtn.Location = new System.Drawing.Point(330, 450);
            this.RemoveOverlayBtn.Name = "RemoveOverlayBtn";
            this.RemoveOverlayBtn.Size = new System.Drawing.Size(80, 25);
            this.RemoveOverlayBtn.TabIndex = 18;
            this.RemoveOverlayBtn.Text = "Remove";
            this.RemoveOverlayBtn.UseVisualStyleBackColor = true;
            this.RemoveOverlayBtn.Click += new System.EventHandler(this.RemoveOverlayBtn_Click_1);
            // 
            // ImportOverlayBtn
            // 
            this.ImportOverlayBtn.Location = new System.Drawing.Point(420, 450);
            this.ImportOverlayBtn.Name = "ImportOverlayBtn";
            this.ImportOverlayBtn.Size = new System.Drawing.Size(80, 25);
            this.ImportOverlayBtn.TabIndex = 19;
            this.ImportOverlayBtn.Text = "Import";
            this.ImportOverlayBtn.UseVisualStyleBackColor = true;
            this.ImportOverlayBtn.Click += new System.EventHandler(this.ImportOverlayBtn_Click_1);
            // 
            // ExportOverlayBtn
            // 
            this.ExportOverlayBtn.Location = new System.Drawing.Point(510, 450);
            this.ExportOverlayBtn.Name = "ExportOverlayBtn";
            this.ExportOverlayBtn.Size = new System.Drawing.Size(80, 25);
            this.ExportOverlayBtn.TabIndex = 20;
            this.ExportOverlayBtn.Text = "Export";
            this.ExportOverlayBtn.UseVisualStyleBackColor = true;
            this.ExportOverlayBtn.Click += new System.EventHandler(this.ExportOverlayBtn_Click_1);
            // 
            // ApplyImportBtn
            // 
            this.ApplyImportBtn.Location = new System.Drawing.Point(686, 450);
            this.ApplyImportBtn.Name = "ApplyImportBtn";
            this.ApplyImportBtn.Size = new System.Drawing.Size(80, 25);
            this.ApplyImportBtn.TabIndex = 21;
            this.ApplyImportBtn.Text = "Apply";
            this.ApplyImportBtn.UseVisualStyleBackColor = true;
            this.ApplyImportBtn.Click += new System.EventHandler(this.ApplyImportBtn_Click_1);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.AddRemoveComboBox);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.ExclusionBatchTypeCombobox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.exclusions_BatchLineTextBox1);
            this.groupBox1.Controls.Add(this.AddBtn);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.UWFExclusionsList);
            this.groupBox1.Controls.Add(this.RemoveBtn);
            this.groupBox1.Controls.Add(this.importRecBtn);
            this.groupBox1.Controls.Add(this.importBtn);
            this.groupBox1.Controls.Add(this.exportBtn);
            this.groupBox1.Controls.Add(this.OkBtn);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(760, 450);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Exclusions to add or remove";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Action";
            // 
            // AddRemoveComboBox
            // 
            this.AddRemoveComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AddRemoveComboBox.FormattingEnabled = true;
            this.AddRemoveComboBox.Items.AddRange(new object[] {
            "Add",
            "Remove"});
            this.AddRemoveComboBox.Location = new System.Drawing.Point(15, 43);
            this.AddRemoveComboBox.Name = "AddRemoveComboBox";
            this.AddRemoveComboBox.Size = new System.Drawing.Size(100, 21);
            this.AddRemoveComboBox.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(127, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(28, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Type";
            // 
            // ExclusionBatchTypeCombobox
            // 
            this.ExclusionBatchTypeCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExclusionBatchTypeCombobox.FormattingEnabled = true;
            this.ExclusionBatchTypeCombobox.Items.AddRange(new object[] {
            "File",
            "Registry"});
            this.ExclusionBatchTypeCombobox.Location = new System.Drawing.Point(130, 43);
            this.ExclusionBatchTypeCombobox.Name = "ExclusionBatchTypeCombobox";
            this.ExclusionBatchTypeCombobox.Size = new System.Drawing.Size(100, 21);
            this.ExclusionBatchTypeCombobox.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(242, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(400, 17);
            this.label6.TabIndex = 4;
            this.label6.Text = "File or folder path, or registry key under HKEY_LOCAL_MACHINE";
            // 
            // exclusions_BatchLineTextBox1
            // 
            this.exclusions_BatchLineTextBox1.Location = new System.Drawing.Point(245, 44);
            this.exclusions_BatchLineTextBox1.Name = "exclusions_BatchLineTextBox1";
            this.exclusions_BatchLineTextBox1.Size = new System.Drawing.Size(400, 20);
            this.exclusions_BatchLineTextBox1.TabIndex = 5;
            // 
            // AddBtn
            // 
            this.AddBtn.Location = new System.Drawing.Point(655, 41);
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Size = new System.Drawing.Size(90, 25);
            this.AddBtn.TabIndex = 6;
            this.AddBtn.Text = "Add";
            this.AddBtn.UseVisualStyleBackColor = true;
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click_1);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Queued exclusions";
            // 
            // UWFExclusionsList
            // 
            this.UWFExclusionsList.FormattingEnabled = true;
            this.UWFExclusionsList.HorizontalScrollbar = true;
            this.UWFExclusionsList.Location = new System.Drawing.Point(15, 98);
            this.UWFExclusionsList.Name = "UWFExclusionsList";
            this.UWFExclusionsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.UWFExclusionsList.Size = new System.Drawing.Size(730, 303);
            this.UWFExclusionsList.TabIndex = 8;
            // 
            // RemoveBtn
            // 
            this.RemoveBtn.Location = new System.Drawing.Point(15, 412);
            this.RemoveBtn.Name = "RemoveBtn";
            this.RemoveBtn.Size = new System.Drawing.Size(90, 25);
            this.RemoveBtn.TabIndex = 9;
            this.RemoveBtn.Text = "Remove";
            this.RemoveBtn.UseVisualStyleBackColor = true;
            this.RemoveBtn.Click += new System.EventHandler(this.RemoveBtn_Click_1);
            // 
            // importRecBtn
            // 
            this.importRecBtn.Location = new System.Drawing.Point(115, 412);
            this.importRecBtn.Name = "importRecBtn";
            this.importRecBtn.Size = new System.Drawing.Size(140, 25);
            this.importRecBtn.TabIndex = 10;
            this.importRecBtn.Text = "Import Recommended";
            this.importRecBtn.UseVisualStyleBackColor = true;
            this.importRecBtn.Click += new System.EventHandler(this.importRecBtn_Click_1);
            // 
            // importBtn
            // 
            this.importBtn.Location = new System.Drawing.Point(265, 412);
            this.importBtn.Name = "importBtn";
            this.importBtn.Size = new System.Drawing.Size(90, 25);
            this.importBtn.TabIndex = 11;
            this.importBtn.Text = "Import";
            this.importBtn.UseVisualStyleBackColor = true;
            this.importBtn.Click += new System.EventHandler(this.importBtn_Click_1);
            // 
            // exportBtn
            // 
            this.exportBtn.Location = new System.Drawing.Point(365, 412);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new System.Drawing.Size(90, 25);
            this.exportBtn.TabIndex = 12;
            this.exportBtn.Text = "Export";
            this.exportBtn.UseVisualStyleBackColor = true;
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click_1);
            // 
            // OkBtn
            // 
            this.OkBtn.Location = new System.Drawing.Point(655, 412);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(90, 25);
            this.OkBtn.TabIndex = 13;
            this.OkBtn.Text = "Apply";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click_1);
            // 
            // ExclusionsNotAllowed
            // 
            this.ExclusionsNotAllowed.AutoSize = true;
            this.ExclusionsNotAllowed.Location = new System.Drawing.Point(12, 470);
            this.ExclusionsNotAllowed.Name = "ExclusionsNotAllowed";
            this.ExclusionsNotAllowed.Size = new System.Drawing.Size(136, 13);
            this.ExclusionsNotAllowed.TabIndex = 1;
            this.ExclusionsNotAllowed.TabStop = true;
            this.ExclusionsNotAllowed.Text = "Exclusions not allowed";
            this.ExclusionsNotAllowed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ExclusionsNotAllowed_LinkClicked);
            // 
            // UWFDocumentationLink
            // 
            this.UWFDocumentationLink.AutoSize = true;
            this.UWFDocumentationLink.Location = new System.Drawing.Point(200, 470);
            this.UWFDocumentationLink.Name = "UWFDocumentationLink";
            this.UWFDocumentationLink.Size = new System.Drawing.Size(106, 13);
            this.UWFDocumentationLink.TabIndex = 2;
            this.UWFDocumentationLink.TabStop = true;
            this.UWFDocumentationLink.Text = "UWF documentation";
            this.UWFDocumentationLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UWFDocumentationLink_LinkClicked_1);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 8);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(94, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "File Exclusions";
            // 
            // filetextbox
            // 
            this.filetextbox.Location = new System.Drawing.Point(8, 26);
            this.filetextbox.Name = "filetextbox";
            this.filetextbox.ReadOnly = true;
            this.filetextbox.Size = new System.Drawing.Size(760, 200);
            this.filetextbox.TabIndex = 1;
            this.filetextbox.Text = "";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(8, 236);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(118, 13);
            this.label30.TabIndex = 2;
            this.label30.Text = "Registry Exclusions";
            // 
            // regtextbox
            // 
            this.regtextbox.Location = new System.Drawing.Point(8, 254);
            this.regtextbox.Name = "regtextbox";
            this.regtextbox.ReadOnly = true;
            this.regtextbox.Size = new System.Drawing.Size(760, 200);
            this.regtextbox.TabIndex = 3;
            this.regtextbox.Text = "";
            // 
            // refreshBtn
            // 
            this.refreshBtn.Location = new System.Drawing.Point(8, 464);
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Size = new System.Drawing.Size(90, 25);
            this.refreshBtn.TabIndex = 4;
            this.refreshBtn.Text = "Refresh";
            this.refreshBtn.UseVisualStyleBackColor = true;
            this.refreshBtn.Click += new System.EventHandler(this.refreshBtn_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.UWFControl);
            this.Controls.Add(this.HelpStrip);
            this.MainMenuStrip = this.HelpStrip;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "telveNia UWF Wizard";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.HelpStrip.ResumeLayout(false);
            this.HelpStrip.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.UWFControl.ResumeLayout(false);
            this.UWFStatus.ResumeLayout(false);
            this.UWFStatus.PerformLayout();
            this.OverlaySettings.ResumeLayout(false);
            this.OverlaySettings.PerformLayout();
            this.RegFileExclusions.ResumeLayout(false);
            this.RegFileExclusions.PerformLayout();
            this.DefinedExclusion.ResumeLayout(false);
            this.DefinedExclusion.PerformLayout();
            this.UWFStatusGB.ResumeLayout(false);
            this.UWFStatusGB.PerformLayout();
            this.ServiceGrpBx.ResumeLayout(false);
            this.ServiceGrpBx.PerformLayout();
            this.groupBox27.ResumeLayout(false);
            this.groupBox27.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
