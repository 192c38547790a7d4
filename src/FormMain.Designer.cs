namespace GallaRex
{
    partial class FormMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip_Main = new System.Windows.Forms.MenuStrip();
            this.toolStrip_Main = new System.Windows.Forms.ToolStrip();
            this.statusStrip_Main = new System.Windows.Forms.StatusStrip();
            this.contextMenuStrip_Main = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip_Screen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip_Play = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip_UIMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_New = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_RencentPlyProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_BackUp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PlayControl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Play = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Pause = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Stop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Preview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_PlayAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PauseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_StopAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_EmergencyInsertPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Notification = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DisplayPPT = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RecordControl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_View = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ShowDispWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_BackPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Monitor = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SchedulingView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RemoteScreenManage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PlayLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_NetSpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Lock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Set = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DispWindowSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_StartSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PlaySetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_MediaPreviewSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RestartSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ShutDownPlan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_GetTimeFromNet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_InternetSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_HumitureSensorSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_WeatherInfoSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_LockSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ClosedTac = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_LEDStretchZone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_EditModeSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Skin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DrawPic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Word = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Excel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_NewPPT = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Tool = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_AddTools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PlugTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_HelpDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Tip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_LocalMAC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RegisterCodec = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSplitButton_New = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripButton_Open = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_SaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Play = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Apply = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Pause = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Stop = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Refresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Preview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_EditSign = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Schedul = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_ShowScreen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RecordControl = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_connect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Mini = new System.Windows.Forms.ToolStripButton();
            this.toolStripStatusLabel_CurFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Info = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_NetStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMenuItem_ShowHideDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ViewPlayInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PlayParamSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AddScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SetScreenInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PauseEmerInsertPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ResumeEmerInsertPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_StopEmerInsertStop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_CMS_Hide = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Regular = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Profession = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_NewSign = new System.Windows.Forms.ToolStripMenuItem();
            this.doubleBufferPanel_Main = new System.Windows.Forms.Panel();
            this._playProgramTab = new System.Windows.Forms.TabControl();
            this._playProgramPanel = new System.Windows.Forms.Panel();
            this.imageList_Tab = new System.Windows.Forms.ImageList(this.components);
            this.button_GetFocus = new System.Windows.Forms.Button();
            this.notifyIcon_Main = new System.Windows.Forms.NotifyIcon(this.components);
            this.openFileDialog_Open = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog_Save = new System.Windows.Forms.SaveFileDialog();
            this.timer_DeleteOverdueLog = new System.Windows.Forms.Timer(this.components);
            this.timer_UpdateSignPlayInfo = new System.Windows.Forms.Timer(this.components);
            this.timer_UpdateMiniPlayInfo = new System.Windows.Forms.Timer(this.components);
            this.timer_WindowFront = new System.Windows.Forms.Timer(this.components);
            this.timer_StopTimer = new System.Windows.Forms.Timer(this.components);
            this.timer_DetectBlack = new System.Windows.Forms.Timer(this.components);
            this.timer_AdjustTime = new System.Windows.Forms.Timer(this.components);
            this.menuStrip_Main.SuspendLayout();
            this.toolStrip_Main.SuspendLayout();
            this.statusStrip_Main.SuspendLayout();
            this.contextMenuStrip_Main.SuspendLayout();
            this.contextMenuStrip_Screen.SuspendLayout();
            this.contextMenuStrip_Play.SuspendLayout();
            this.contextMenuStrip_UIMode.SuspendLayout();
            this.doubleBufferPanel_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip_Main
            // 
            this.menuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_File,
            this.toolStripMenuItem_PlayControl,
            this.toolStripMenuItem_View,
            this.toolStripMenuItem_Set,
            this.toolStripMenuItem_Tools,
            this.toolStripMenuItem_PlugTool,
            this.toolStripMenuItem_Help});
            this.menuStrip_Main.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_Main.Name = "menuStrip_Main";
            this.menuStrip_Main.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip_Main.TabIndex = 0;
            this.menuStrip_Main.SizeChanged += new System.EventHandler(this.menuStrip_Main_SizeChanged);
            // 
            // toolStripMenuItem_File
            // 
            this.toolStripMenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_New,
            this.toolStripMenuItem_Open,
            this.toolStripMenuItem_Save,
            this.toolStripMenuItem_SaveAs,
            this.toolStripSeparator1,
            this.toolStripMenuItem_RencentPlyProgram,
            this.toolStripSeparator2,
            this.toolStripMenuItem_BackUp,
            this.toolStripMenuItem_Export});
            this.toolStripMenuItem_File.Name = "toolStripMenuItem_File";
            this.toolStripMenuItem_File.Text = "文件(&F)";
            // 
            // toolStripMenuItem_New
            // 
            this.toolStripMenuItem_New.Name = "toolStripMenuItem_New";
            this.toolStripMenuItem_New.Text = "新建(&N)";
            this.toolStripMenuItem_New.Click += new System.EventHandler(this.toolStripSplitButton_New_ButtonClick);
            // 
            // toolStripMenuItem_Open
            // 
            this.toolStripMenuItem_Open.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.toolStripMenuItem_Open.Name = "toolStripMenuItem_Open";
            this.toolStripMenuItem_Open.Text = "打开(&O)";
            this.toolStripMenuItem_Open.Click += new System.EventHandler(this.toolStripButton_Open_Click);
            // 
            // toolStripMenuItem_Save
            // 
            this.toolStripMenuItem_Save.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.toolStripMenuItem_Save.Name = "toolStripMenuItem_Save";
            this.toolStripMenuItem_Save.Text = "保存(&S)";
            this.toolStripMenuItem_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // toolStripMenuItem_SaveAs
            // 
            this.toolStripMenuItem_SaveAs.Name = "toolStripMenuItem_SaveAs";
            this.toolStripMenuItem_SaveAs.Text = "另存为(&A)...";
            this.toolStripMenuItem_SaveAs.Click += new System.EventHandler(this.toolStripButton_SaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripMenuItem_RencentPlyProgram
            // 
            this.toolStripMenuItem_RencentPlyProgram.Name = "toolStripMenuItem_RencentPlyProgram";
            this.toolStripMenuItem_RencentPlyProgram.Text = "最近打开的播放方案";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripMenuItem_BackUp
            // 
            this.toolStripMenuItem_BackUp.Name = "toolStripMenuItem_BackUp";
            this.toolStripMenuItem_BackUp.Text = "备份播放方案...";
            this.toolStripMenuItem_BackUp.Click += new System.EventHandler(this.toolStripMenuItem_BackUp_Click);
            // 
            // toolStripMenuItem_Export
            // 
            this.toolStripMenuItem_Export.Name = "toolStripMenuItem_Export";
            this.toolStripMenuItem_Export.Text = "导出到U盘...";
            this.toolStripMenuItem_Export.Click += new System.EventHandler(this.toolStripMenuItem_Export_Click);
            // 
            // toolStripMenuItem_PlayControl
            // 
            this.toolStripMenuItem_PlayControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Play,
            this.toolStripMenuItem_Pause,
            this.toolStripMenuItem_Stop,
            this.toolStripMenuItem_Refresh,
            this.toolStripMenuItem_Preview,
            this.toolStripSeparator26,
            this.toolStripMenuItem_PlayAll,
            this.toolStripMenuItem_PauseAll,
            this.toolStripMenuItem_StopAll,
            this.toolStripMenuItem4,
            this.toolStripMenuItem_EmergencyInsertPlay,
            this.toolStripMenuItem_Notification,
            this.toolStripMenuItem_DisplayPPT,
            this.toolStripMenuItem_RecordControl});
            this.toolStripMenuItem_PlayControl.Name = "toolStripMenuItem_PlayControl";
            this.toolStripMenuItem_PlayControl.Text = "播放(&P)";
            // 
            // toolStripMenuItem_Play
            // 
            this.toolStripMenuItem_Play.Name = "toolStripMenuItem_Play";
            this.toolStripMenuItem_Play.Text = "播放";
            this.toolStripMenuItem_Play.Click += new System.EventHandler(this.toolStripMenuItem_Play_Click);
            // 
            // toolStripMenuItem_Pause
            // 
            this.toolStripMenuItem_Pause.Enabled = false;
            this.toolStripMenuItem_Pause.Name = "toolStripMenuItem_Pause";
            this.toolStripMenuItem_Pause.Text = "暂停";
            this.toolStripMenuItem_Pause.Click += new System.EventHandler(this.toolStripMenuItem_Pause_Click);
            // 
            // toolStripMenuItem_Stop
            // 
            this.toolStripMenuItem_Stop.Enabled = false;
            this.toolStripMenuItem_Stop.Name = "toolStripMenuItem_Stop";
            this.toolStripMenuItem_Stop.Text = "停止";
            this.toolStripMenuItem_Stop.Click += new System.EventHandler(this.toolStripMenuItem_Stop_Click);
            // 
            // toolStripMenuItem_Refresh
            // 
            this.toolStripMenuItem_Refresh.Enabled = false;
            this.toolStripMenuItem_Refresh.Name = "toolStripMenuItem_Refresh";
            this.toolStripMenuItem_Refresh.Text = "刷新";
            this.toolStripMenuItem_Refresh.Click += new System.EventHandler(this.toolStripButton_Refresh_Click);
            // 
            // toolStripMenuItem_Preview
            // 
            this.toolStripMenuItem_Preview.Visible = false;
            this.toolStripMenuItem_Preview.Name = "toolStripMenuItem_Preview";
            this.toolStripMenuItem_Preview.Text = "预览";
            this.toolStripMenuItem_Preview.Click += new System.EventHandler(this.toolStripButton_Preview_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            // 
            // toolStripMenuItem_PlayAll
            // 
            this.toolStripMenuItem_PlayAll.Name = "toolStripMenuItem_PlayAll";
            this.toolStripMenuItem_PlayAll.Text = "全部播放";
            this.toolStripMenuItem_PlayAll.Click += new System.EventHandler(this.toolStripMenuItem_PlayAll_Click);
            // 
            // toolStripMenuItem_PauseAll
            // 
            this.toolStripMenuItem_PauseAll.Name = "toolStripMenuItem_PauseAll";
            this.toolStripMenuItem_PauseAll.Text = "全部暂停";
            this.toolStripMenuItem_PauseAll.Click += new System.EventHandler(this.toolStripMenuItem_PauseAll_Click);
            // 
            // toolStripMenuItem_StopAll
            // 
            this.toolStripMenuItem_StopAll.Name = "toolStripMenuItem_StopAll";
            this.toolStripMenuItem_StopAll.Text = "全部停止";
            this.toolStripMenuItem_StopAll.Click += new System.EventHandler(this.toolStripMenuItem_StopAll_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // toolStripMenuItem_EmergencyInsertPlay
            // 
            this.toolStripMenuItem_EmergencyInsertPlay.Name = "toolStripMenuItem_EmergencyInsertPlay";
            this.toolStripMenuItem_EmergencyInsertPlay.Text = "紧急插播...";
            this.toolStripMenuItem_EmergencyInsertPlay.Click += new System.EventHandler(this.toolStripMenuItem_EmergencyInsertPlay_Click);
            // 
            // toolStripMenuItem_Notification
            // 
            this.toolStripMenuItem_Notification.Name = "toolStripMenuItem_Notification";
            this.toolStripMenuItem_Notification.Text = "通知...";
            this.toolStripMenuItem_Notification.Click += new System.EventHandler(this.toolStripMenuItem_Notification_Click);
            // 
            // toolStripMenuItem_DisplayPPT
            // 
            this.toolStripMenuItem_DisplayPPT.Name = "toolStripMenuItem_DisplayPPT";
            this.toolStripMenuItem_DisplayPPT.Text = "PPT播放...";
            this.toolStripMenuItem_DisplayPPT.Click += new System.EventHandler(this.toolStripMenuItem_PPT_Click);
            // 
            // toolStripMenuItem_RecordControl
            // 
            this.toolStripMenuItem_RecordControl.Visible = false;
            this.toolStripMenuItem_RecordControl.Name = "toolStripMenuItem_RecordControl";
            this.toolStripMenuItem_RecordControl.Text = "录制控制...";
            this.toolStripMenuItem_RecordControl.Click += new System.EventHandler(this.toolStripMenuItem_RecordControl_Click);
            // 
            // toolStripMenuItem_View
            // 
            this.toolStripMenuItem_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_ShowDispWindow,
            this.toolStripMenuItem_BackPlay,
            this.toolStripMenuItem5,
            this.toolStripMenuItem_Monitor,
            this.ToolStripMenuItem_SchedulingView,
            this.toolStripMenuItem_RemoteScreenManage,
            this.toolStripMenuItem_PlayLog,
            this.toolStripMenuItem_NetSpeed,
            this.toolStripMenuItem6,
            this.ToolStripMenuItem_Lock});
            this.toolStripMenuItem_View.Name = "toolStripMenuItem_View";
            this.toolStripMenuItem_View.Text = "视图(&V)";
            // 
            // toolStripMenuItem_ShowDispWindow
            // 
            this.toolStripMenuItem_ShowDispWindow.Name = "toolStripMenuItem_ShowDispWindow";
            this.toolStripMenuItem_ShowDispWindow.Text = "隐藏全部窗口(&H)";
            this.toolStripMenuItem_ShowDispWindow.Click += new System.EventHandler(this.toolStripMenuItem_ShowDispWindow_Click);
            // 
            // toolStripMenuItem_BackPlay
            // 
            this.toolStripMenuItem_BackPlay.Name = "toolStripMenuItem_BackPlay";
            this.toolStripMenuItem_BackPlay.Text = "后台播放(&B)";
            this.toolStripMenuItem_BackPlay.Click += new System.EventHandler(this.toolStripMenuItem_BackPlay_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // toolStripMenuItem_Monitor
            // 
            this.toolStripMenuItem_Monitor.Name = "toolStripMenuItem_Monitor";
            this.toolStripMenuItem_Monitor.Text = "实时监视...";
            this.toolStripMenuItem_Monitor.Click += new System.EventHandler(this.toolStripMenuItem_Monitor_Click);
            // 
            // ToolStripMenuItem_SchedulingView
            // 
            this.ToolStripMenuItem_SchedulingView.Visible = false;
            this.ToolStripMenuItem_SchedulingView.Name = "ToolStripMenuItem_SchedulingView";
            this.ToolStripMenuItem_SchedulingView.Text = "排期视图";
            this.ToolStripMenuItem_SchedulingView.Click += new System.EventHandler(this.toolStripButton_Schedul_Click);
            // 
            // toolStripMenuItem_RemoteScreenManage
            // 
            this.toolStripMenuItem_RemoteScreenManage.Name = "toolStripMenuItem_RemoteScreenManage";
            this.toolStripMenuItem_RemoteScreenManage.Text = "远程屏幕管理...";
            this.toolStripMenuItem_RemoteScreenManage.Click += new System.EventHandler(this.toolStripMenuItem_RemoteScreenManage_Click);
            // 
            // toolStripMenuItem_PlayLog
            // 
            this.toolStripMenuItem_PlayLog.Name = "toolStripMenuItem_PlayLog";
            this.toolStripMenuItem_PlayLog.Text = "播放统计...";
            this.toolStripMenuItem_PlayLog.Click += new System.EventHandler(this.toolStripMenuItem_PlayLog_Click);
            // 
            // toolStripMenuItem_NetSpeed
            // 
            this.toolStripMenuItem_NetSpeed.Name = "toolStripMenuItem_NetSpeed";
            this.toolStripMenuItem_NetSpeed.Text = "网速查看...";
            this.toolStripMenuItem_NetSpeed.Click += new System.EventHandler(this.toolStripMenuItem_NetSpeed_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // ToolStripMenuItem_Lock
            // 
            this.ToolStripMenuItem_Lock.Name = "ToolStripMenuItem_Lock";
            this.ToolStripMenuItem_Lock.Text = "锁定";
            this.ToolStripMenuItem_Lock.Click += new System.EventHandler(this.ToolStripMenuItem_Lock_Click);
            // 
            // toolStripMenuItem_Set
            // 
            this.toolStripMenuItem_Set.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_DispWindowSetting,
            this.toolStripMenuItem_StartSetting,
            this.toolStripMenuItem_PlaySetting,
            this.toolStripMenuItem_MediaPreviewSetting,
            this.toolStripMenuItem_RestartSetting,
            this.toolStripMenuItem_ShutDownPlan,
            this.toolStripMenuItem_GetTimeFromNet,
            this.toolStripSeparator3,
            this.toolStripMenuItem_InternetSetting,
            this.toolStripMenuItem_HumitureSensorSetting,
            this.ToolStripMenuItem_WeatherInfoSetting,
            this.toolStripMenuItem8,
            this.toolStripMenuItem_LockSetting,
            this.toolStripMenuItem_ClosedTac,
            this.toolStripMenuItem_LEDStretchZone,
            this.toolStripSeparator4,
            this.ToolStripMenuItem_EditModeSetting,
            this.toolStripMenuItem_Language,
            this.toolStripMenuItem_Skin});
            this.toolStripMenuItem_Set.Name = "toolStripMenuItem_Set";
            this.toolStripMenuItem_Set.Text = "设置(&S)";
            this.toolStripMenuItem_Set.DropDownOpened += new System.EventHandler(this.toolStripMenuItem_Set_DropDownOpened);
            // 
            // toolStripMenuItem_DispWindowSetting
            // 
            this.toolStripMenuItem_DispWindowSetting.Name = "toolStripMenuItem_DispWindowSetting";
            this.toolStripMenuItem_DispWindowSetting.Text = "显示窗设置...";
            this.toolStripMenuItem_DispWindowSetting.Click += new System.EventHandler(this.toolStripMenuItem_DispWindowSetting_Click);
            // 
            // toolStripMenuItem_StartSetting
            // 
            this.toolStripMenuItem_StartSetting.Name = "toolStripMenuItem_StartSetting";
            this.toolStripMenuItem_StartSetting.Text = "启动设置...";
            this.toolStripMenuItem_StartSetting.Click += new System.EventHandler(this.toolStripMenuItem_StartSetting_Click);
            // 
            // toolStripMenuItem_PlaySetting
            // 
            this.toolStripMenuItem_PlaySetting.Name = "toolStripMenuItem_PlaySetting";
            this.toolStripMenuItem_PlaySetting.Text = "播放设置...";
            this.toolStripMenuItem_PlaySetting.Click += new System.EventHandler(this.toolStripMenuItem_PlaySetting_Click);
            // 
            // toolStripMenuItem_MediaPreviewSetting
            // 
            this.toolStripMenuItem_MediaPreviewSetting.Name = "toolStripMenuItem_MediaPreviewSetting";
            this.toolStripMenuItem_MediaPreviewSetting.Text = "媒体预览设置...";
            this.toolStripMenuItem_MediaPreviewSetting.Click += new System.EventHandler(this.toolStripMenuItem_MediaPreviewSetting_Click);
            // 
            // toolStripMenuItem_RestartSetting
            // 
            this.toolStripMenuItem_RestartSetting.Name = "toolStripMenuItem_RestartSetting";
            this.toolStripMenuItem_RestartSetting.Text = "重启设置...";
            this.toolStripMenuItem_RestartSetting.Click += new System.EventHandler(this.toolStripMenuItem_RestartSetting_Click);
            // 
            // toolStripMenuItem_ShutDownPlan
            // 
            this.toolStripMenuItem_ShutDownPlan.Name = "toolStripMenuItem_ShutDownPlan";
            this.toolStripMenuItem_ShutDownPlan.Text = "定时开关机...";
            this.toolStripMenuItem_ShutDownPlan.Click += new System.EventHandler(this.toolStripMenuItem_ShutDownPlan_Click);
            // 
            // toolStripMenuItem_GetTimeFromNet
            // 
            this.toolStripMenuItem_GetTimeFromNet.Name = "toolStripMenuItem_GetTimeFromNet";
            this.toolStripMenuItem_GetTimeFromNet.Text = "网络对时...";
            this.toolStripMenuItem_GetTimeFromNet.Click += new System.EventHandler(this.toolStripMenuItem_GetTimeFromNet_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripMenuItem_InternetSetting
            // 
            this.toolStripMenuItem_InternetSetting.Name = "toolStripMenuItem_InternetSetting";
            this.toolStripMenuItem_InternetSetting.Text = "网络接收设置...";
            this.toolStripMenuItem_InternetSetting.Click += new System.EventHandler(this.toolStripMenuItem_InternetSetting_Click);
            // 
            // toolStripMenuItem_HumitureSensorSetting
            // 
            this.toolStripMenuItem_HumitureSensorSetting.Name = "toolStripMenuItem_HumitureSensorSetting";
            this.toolStripMenuItem_HumitureSensorSetting.Text = "温湿度探头设置...";
            this.toolStripMenuItem_HumitureSensorSetting.Click += new System.EventHandler(this.toolStripMenuItem_HumitureSensorSetting_Click);
            // 
            // ToolStripMenuItem_WeatherInfoSetting
            // 
            this.ToolStripMenuItem_WeatherInfoSetting.Name = "ToolStripMenuItem_WeatherInfoSetting";
            this.ToolStripMenuItem_WeatherInfoSetting.Text = "天气描述设置...";
            this.ToolStripMenuItem_WeatherInfoSetting.Click += new System.EventHandler(this.ToolStripMenuItem_WeatherInfoSetting_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            // 
            // toolStripMenuItem_LockSetting
            // 
            this.toolStripMenuItem_LockSetting.Name = "toolStripMenuItem_LockSetting";
            this.toolStripMenuItem_LockSetting.Text = "锁定设置...";
            this.toolStripMenuItem_LockSetting.Click += new System.EventHandler(this.toolStripMenuItem_LockSetting_Click);
            // 
            // toolStripMenuItem_ClosedTac
            // 
            this.toolStripMenuItem_ClosedTac.Visible = false;
            this.toolStripMenuItem_ClosedTac.Name = "toolStripMenuItem_ClosedTac";
            this.toolStripMenuItem_ClosedTac.Text = "关闭策略";
            // 
            // toolStripMenuItem_LEDStretchZone
            // 
            this.toolStripMenuItem_LEDStretchZone.Visible = false;
            this.toolStripMenuItem_LEDStretchZone.Name = "toolStripMenuItem_LEDStretchZone";
            this.toolStripMenuItem_LEDStretchZone.Text = "LED拉伸区域";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // ToolStripMenuItem_EditModeSetting
            // 
            this.ToolStripMenuItem_EditModeSetting.Name = "ToolStripMenuItem_EditModeSetting";
            this.ToolStripMenuItem_EditModeSetting.Text = "编辑模式...";
            this.ToolStripMenuItem_EditModeSetting.Click += new System.EventHandler(this.ToolStripMenuItem_EditModeSetting_Click);
            // 
            // toolStripMenuItem_Language
            // 
            this.toolStripMenuItem_Language.Name = "toolStripMenuItem_Language";
            this.toolStripMenuItem_Language.Text = "语言(&L)";
            // 
            // toolStripMenuItem_Skin
            // 
            this.toolStripMenuItem_Skin.Name = "toolStripMenuItem_Skin";
            this.toolStripMenuItem_Skin.Text = "皮肤";
            // 
            // toolStripMenuItem_Tools
            // 
            this.toolStripMenuItem_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_DrawPic,
            this.toolStripMenuItem_Word,
            this.toolStripMenuItem_Excel,
            this.toolStripMenuItem_NewPPT,
            this.toolStripSeparator_Tool,
            this.toolStripSeparator5,
            this.toolStripMenuItem_AddTools});
            this.toolStripMenuItem_Tools.Name = "toolStripMenuItem_Tools";
            this.toolStripMenuItem_Tools.Text = "工具(&T)";
            // 
            // toolStripMenuItem_DrawPic
            // 
            this.toolStripMenuItem_DrawPic.Name = "toolStripMenuItem_DrawPic";
            this.toolStripMenuItem_DrawPic.Text = "画图";
            this.toolStripMenuItem_DrawPic.Click += new System.EventHandler(this.toolStripMenuItem_DrawPic_Click);
            // 
            // toolStripMenuItem_Word
            // 
            this.toolStripMenuItem_Word.Name = "toolStripMenuItem_Word";
            this.toolStripMenuItem_Word.Text = "新建Word文档...";
            this.toolStripMenuItem_Word.Click += new System.EventHandler(this.toolStripMenuItem_Word_Click);
            // 
            // toolStripMenuItem_Excel
            // 
            this.toolStripMenuItem_Excel.Name = "toolStripMenuItem_Excel";
            this.toolStripMenuItem_Excel.Text = "新建Excel工作簿";
            this.toolStripMenuItem_Excel.Click += new System.EventHandler(this.toolStripMenuItem_Excel_Click);
            // 
            // toolStripMenuItem_NewPPT
            // 
            this.toolStripMenuItem_NewPPT.Name = "toolStripMenuItem_NewPPT";
            this.toolStripMenuItem_NewPPT.Text = "新建PowerPoint演示文稿...";
            this.toolStripMenuItem_NewPPT.Click += new System.EventHandler(this.toolStripMenuItem_NewPPT_Click);
            // 
            // toolStripSeparator_Tool
            // 
            this.toolStripSeparator_Tool.Visible = false;
            this.toolStripSeparator_Tool.Name = "toolStripSeparator_Tool";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripMenuItem_AddTools
            // 
            this.toolStripMenuItem_AddTools.Name = "toolStripMenuItem_AddTools";
            this.toolStripMenuItem_AddTools.Text = "工具管理...";
            this.toolStripMenuItem_AddTools.Click += new System.EventHandler(this.toolStripMenuItem_AddTools_Click);
            // 
            // toolStripMenuItem_PlugTool
            // 
            this.toolStripMenuItem_PlugTool.Name = "toolStripMenuItem_PlugTool";
            this.toolStripMenuItem_PlugTool.Text = "插件(&G)";
            // 
            // toolStripMenuItem_Help
            // 
            this.toolStripMenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_HelpDoc,
            this.toolStripMenuItem_Tip,
            this.toolStripMenuItem_LocalMAC,
            this.toolStripMenuItem_RegisterCodec,
            this.toolStripSeparator6,
            this.toolStripMenuItem_About});
            this.toolStripMenuItem_Help.Name = "toolStripMenuItem_Help";
            this.toolStripMenuItem_Help.Text = "帮助(&H)";
            // 
            // toolStripMenuItem_HelpDoc
            // 
            this.toolStripMenuItem_HelpDoc.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.toolStripMenuItem_HelpDoc.Name = "toolStripMenuItem_HelpDoc";
            this.toolStripMenuItem_HelpDoc.Text = "帮助文档";
            this.toolStripMenuItem_HelpDoc.Click += new System.EventHandler(this.toolStripMenuItem_HelpDoc_Click);
            // 
            // toolStripMenuItem_Tip
            // 
            this.toolStripMenuItem_Tip.Name = "toolStripMenuItem_Tip";
            this.toolStripMenuItem_Tip.Text = "使用提示...";
            this.toolStripMenuItem_Tip.Click += new System.EventHandler(this.toolStripMenuItem_Tip_Click);
            // 
            // toolStripMenuItem_LocalMAC
            // 
            this.toolStripMenuItem_LocalMAC.Name = "toolStripMenuItem_LocalMAC";
            this.toolStripMenuItem_LocalMAC.Text = "本机MAC地址";
            this.toolStripMenuItem_LocalMAC.Click += new System.EventHandler(this.toolStripMenuItem_LocalMAC_Click);
            // 
            // toolStripMenuItem_RegisterCodec
            // 
            this.toolStripMenuItem_RegisterCodec.Name = "toolStripMenuItem_RegisterCodec";
            this.toolStripMenuItem_RegisterCodec.Text = "注册解码器";
            this.toolStripMenuItem_RegisterCodec.Click += new System.EventHandler(this.toolStripMenuItem_RegisterCodec_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripMenuItem_About
            // 
            this.toolStripMenuItem_About.Name = "toolStripMenuItem_About";
            this.toolStripMenuItem_About.Text = "关于...";
            this.toolStripMenuItem_About.Click += new System.EventHandler(this.toolStripMenuItem_About_Click);
            // 
            // toolStrip_Main
            // 
            this.toolStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton_New,
            this.toolStripButton_Open,
            this.toolStripButton_Save,
            this.toolStripButton_SaveAs,
            this.toolStripSeparator7,
            this.toolStripButton_Play,
            this.toolStripButton_Apply,
            this.toolStripButton_Pause,
            this.toolStripButton_Stop,
            this.toolStripButton_Refresh,
            this.toolStripButton_Preview,
            this.toolStripButton_EditSign,
            this.toolStripButton_Schedul,
            this.toolStripSeparator8,
            this.toolStripButton_ShowScreen,
            this.toolStripButton_RecordControl,
            this.toolStripButton_connect,
            this.toolStripButton_Mini});
            this.toolStrip_Main.Location = new System.Drawing.Point(0, 24);
            this.toolStrip_Main.Name = "toolStrip_Main";
            this.toolStrip_Main.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip_Main.TabIndex = 1;
            // 
            // toolStripSplitButton_New
            // 
            this.toolStripSplitButton_New.DropDown = this.contextMenuStrip_UIMode;
            this.toolStripSplitButton_New.Name = "toolStripSplitButton_New";
            this.toolStripSplitButton_New.Text = "新建";
            this.toolStripSplitButton_New.ButtonClick += new System.EventHandler(this.toolStripSplitButton_New_ButtonClick);
            // 
            // toolStripButton_Open
            // 
            this.toolStripButton_Open.Name = "toolStripButton_Open";
            this.toolStripButton_Open.Text = "打开";
            this.toolStripButton_Open.Click += new System.EventHandler(this.toolStripButton_Open_Click);
            // 
            // toolStripButton_Save
            // 
            this.toolStripButton_Save.Name = "toolStripButton_Save";
            this.toolStripButton_Save.Text = "保存";
            this.toolStripButton_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // toolStripButton_SaveAs
            // 
            this.toolStripButton_SaveAs.Name = "toolStripButton_SaveAs";
            this.toolStripButton_SaveAs.Text = "另存为";
            this.toolStripButton_SaveAs.Click += new System.EventHandler(this.toolStripButton_SaveAs_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // toolStripButton_Play
            // 
            this.toolStripButton_Play.Name = "toolStripButton_Play";
            this.toolStripButton_Play.Text = "播放";
            this.toolStripButton_Play.Click += new System.EventHandler(this.toolStripMenuItem_Play_Click);
            // 
            // toolStripButton_Apply
            // 
            this.toolStripButton_Apply.Visible = false;
            this.toolStripButton_Apply.Name = "toolStripButton_Apply";
            this.toolStripButton_Apply.Text = "应用";
            this.toolStripButton_Apply.Click += new System.EventHandler(this.toolStripButton_Apply_Click);
            // 
            // toolStripButton_Pause
            // 
            this.toolStripButton_Pause.Enabled = false;
            this.toolStripButton_Pause.Name = "toolStripButton_Pause";
            this.toolStripButton_Pause.Text = "暂停";
            this.toolStripButton_Pause.Click += new System.EventHandler(this.toolStripMenuItem_Pause_Click);
            // 
            // toolStripButton_Stop
            // 
            this.toolStripButton_Stop.Enabled = false;
            this.toolStripButton_Stop.Name = "toolStripButton_Stop";
            this.toolStripButton_Stop.Text = "停止";
            this.toolStripButton_Stop.Click += new System.EventHandler(this.toolStripMenuItem_Stop_Click);
            // 
            // toolStripButton_Refresh
            // 
            this.toolStripButton_Refresh.Enabled = false;
            this.toolStripButton_Refresh.Name = "toolStripButton_Refresh";
            this.toolStripButton_Refresh.Text = "刷新";
            this.toolStripButton_Refresh.Click += new System.EventHandler(this.toolStripButton_Refresh_Click);
            // 
            // toolStripButton_Preview
            // 
            this.toolStripButton_Preview.Name = "toolStripButton_Preview";
            this.toolStripButton_Preview.Text = "预览";
            this.toolStripButton_Preview.Click += new System.EventHandler(this.toolStripButton_Preview_Click);
            // 
            // toolStripButton_EditSign
            // 
            this.toolStripButton_EditSign.Visible = false;
            this.toolStripButton_EditSign.Name = "toolStripButton_EditSign";
            this.toolStripButton_EditSign.Text = "编辑播放表";
            this.toolStripButton_EditSign.Click += new System.EventHandler(this.toolStripButton_EditSign_Click);
            // 
            // toolStripButton_Schedul
            // 
            this.toolStripButton_Schedul.Visible = false;
            this.toolStripButton_Schedul.Name = "toolStripButton_Schedul";
            this.toolStripButton_Schedul.Text = "排期";
            this.toolStripButton_Schedul.Click += new System.EventHandler(this.toolStripButton_Schedul_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // toolStripButton_ShowScreen
            // 
            this.toolStripButton_ShowScreen.Name = "toolStripButton_ShowScreen";
            this.toolStripButton_ShowScreen.Text = "隐藏全部窗口";
            this.toolStripButton_ShowScreen.Click += new System.EventHandler(this.toolStripMenuItem_ShowDispWindow_Click);
            // 
            // toolStripButton_RecordControl
            // 
            this.toolStripButton_RecordControl.Visible = false;
            this.toolStripButton_RecordControl.Name = "toolStripButton_RecordControl";
            this.toolStripButton_RecordControl.Text = "录制控制";
            this.toolStripButton_RecordControl.Click += new System.EventHandler(this.toolStripMenuItem_RecordControl_Click);
            // 
            // toolStripButton_connect
            // 
            this.toolStripButton_connect.Image = global::GallaRex.Properties.Resources.disconnect;
            this.toolStripButton_connect.Visible = false;
            this.toolStripButton_connect.Name = "toolStripButton_connect";
            this.toolStripButton_connect.Text = "已断开";
            // 
            // toolStripButton_Mini
            // 
            this.toolStripButton_Mini.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_Mini.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Mini.Image = global::GallaRex.Properties.Resources.Mini222;
            this.toolStripButton_Mini.ToolTipText = "编辑/收起";
            this.toolStripButton_Mini.Name = "toolStripButton_Mini";
            this.toolStripButton_Mini.Text = "";
            this.toolStripButton_Mini.Click += new System.EventHandler(this.toolStripButton_Mini_Click);
            // 
            // contextMenuStrip_UIMode
            // 
            this.contextMenuStrip_UIMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Regular,
            this.ToolStripMenuItem_Profession,
            this.ToolStripMenuItem_NewSign});
            this.contextMenuStrip_UIMode.Name = "contextMenuStrip_UIMode";
            this.contextMenuStrip_UIMode.OwnerItem = this.toolStripSplitButton_New;
            this.contextMenuStrip_UIMode.Size = new System.Drawing.Size(153, 70);
            // 
            // ToolStripMenuItem_Regular
            // 
            this.ToolStripMenuItem_Regular.Name = "ToolStripMenuItem_Regular";
            this.ToolStripMenuItem_Regular.Text = "常规播放方案";
            this.ToolStripMenuItem_Regular.Click += new System.EventHandler(this.ToolStripMenuItem_Regular_Click);
            // 
            // ToolStripMenuItem_Profession
            // 
            this.ToolStripMenuItem_Profession.Name = "ToolStripMenuItem_Profession";
            this.ToolStripMenuItem_Profession.Text = "专业播放方案";
            this.ToolStripMenuItem_Profession.Click += new System.EventHandler(this.ToolStripMenuItem_Profession_Click);
            // 
            // ToolStripMenuItem_NewSign
            // 
            this.ToolStripMenuItem_NewSign.Name = "ToolStripMenuItem_NewSign";
            this.ToolStripMenuItem_NewSign.Text = "标牌播放方案";
            this.ToolStripMenuItem_NewSign.Click += new System.EventHandler(this.ToolStripMenuItem_NewSign_Click);
            // 
            // statusStrip_Main
            // 
            this.statusStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_CurFileName,
            this.toolStripStatusLabel_Info,
            this.toolStripStatusLabel_NetStatus});
            this.statusStrip_Main.Location = new System.Drawing.Point(0, 658);
            this.statusStrip_Main.Name = "statusStrip_Main";
            this.statusStrip_Main.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip_Main.TabIndex = 2;
            // 
            // toolStripStatusLabel_CurFileName
            // 
            this.toolStripStatusLabel_CurFileName.Spring = true;
            this.toolStripStatusLabel_CurFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel_CurFileName.Name = "toolStripStatusLabel_CurFileName";
            this.toolStripStatusLabel_CurFileName.Text = "新建播放方案";
            // 
            // toolStripStatusLabel_Info
            // 
            this.toolStripStatusLabel_Info.Name = "toolStripStatusLabel_Info";
            this.toolStripStatusLabel_Info.Text = "";
            // 
            // toolStripStatusLabel_NetStatus
            // 
            this.toolStripStatusLabel_NetStatus.Image = global::GallaRex.Properties.Resources.NetAlert;
            this.toolStripStatusLabel_NetStatus.Visible = false;
            this.toolStripStatusLabel_NetStatus.Name = "toolStripStatusLabel_NetStatus";
            this.toolStripStatusLabel_NetStatus.Text = "";
            // 
            // doubleBufferPanel_Main
            // 
            this.doubleBufferPanel_Main.Controls.Add(this._playProgramTab);
            this.doubleBufferPanel_Main.Controls.Add(this._playProgramPanel);
            this.doubleBufferPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPanel_Main.Location = new System.Drawing.Point(0, 49);
            this.doubleBufferPanel_Main.Name = "doubleBufferPanel_Main";
            this.doubleBufferPanel_Main.Size = new System.Drawing.Size(1000, 609);
            this.doubleBufferPanel_Main.TabIndex = 3;
            // 
            // _playProgramTab
            // 
            this._playProgramTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this._playProgramTab.ImageList = this.imageList_Tab;
            this._playProgramTab.Location = new System.Drawing.Point(0, 0);
            this._playProgramTab.Name = "_playProgramTab";
            this._playProgramTab.SelectedIndex = 0;
            this._playProgramTab.Size = new System.Drawing.Size(1000, 609);
            this._playProgramTab.TabIndex = 0;
            this._playProgramTab.Visible = false;
            this._playProgramTab.SelectedIndexChanged += new System.EventHandler(this.playProgramTab_SelectedIndexChanged);
            this._playProgramTab.MouseDown += new System.Windows.Forms.MouseEventHandler(this.playProgramTab_MouseDown);
            // 
            // imageList_Tab
            // 
            this.imageList_Tab.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList_Tab.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList_Tab.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_Tab.Images.Add(global::GallaRex.Properties.Resources.editor);
            this.imageList_Tab.Images.Add(global::GallaRex.Properties.Resources.display);
            // 
            // _playProgramPanel
            // 
            this._playProgramPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._playProgramPanel.Location = new System.Drawing.Point(0, 0);
            this._playProgramPanel.Name = "_playProgramPanel";
            this._playProgramPanel.Size = new System.Drawing.Size(1000, 609);
            this._playProgramPanel.TabIndex = 1;
            this._playProgramPanel.Visible = false;
            // 
            // contextMenuStrip_Main
            // 
            this.contextMenuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_ShowHideDisplay,
            this.toolStripMenuItem_ViewPlayInfo,
            this.toolStripMenuItem_PlayParamSetting});
            this.contextMenuStrip_Main.Name = "contextMenuStrip_Main";
            this.contextMenuStrip_Main.Size = new System.Drawing.Size(153, 70);
            this.contextMenuStrip_Main.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Main_Opening);
            // 
            // toolStripMenuItem_ShowHideDisplay
            // 
            this.toolStripMenuItem_ShowHideDisplay.Name = "toolStripMenuItem_ShowHideDisplay";
            this.toolStripMenuItem_ShowHideDisplay.Text = "隐藏全部窗口";
            this.toolStripMenuItem_ShowHideDisplay.Click += new System.EventHandler(this.toolStripMenuItem_ShowHideDisplay_Click);
            // 
            // toolStripMenuItem_ViewPlayInfo
            // 
            this.toolStripMenuItem_ViewPlayInfo.Name = "toolStripMenuItem_ViewPlayInfo";
            this.toolStripMenuItem_ViewPlayInfo.Text = "查看播放信息";
            this.toolStripMenuItem_ViewPlayInfo.Click += new System.EventHandler(this.toolStripMenuItem_ViewPlayInfo_Click);
            // 
            // toolStripMenuItem_PlayParamSetting
            // 
            this.toolStripMenuItem_PlayParamSetting.Name = "toolStripMenuItem_PlayParamSetting";
            this.toolStripMenuItem_PlayParamSetting.Text = "播放设置...";
            this.toolStripMenuItem_PlayParamSetting.Click += new System.EventHandler(this.toolStripMenuItem_PlayParamSetting_Click);
            // 
            // contextMenuStrip_Screen
            // 
            this.contextMenuStrip_Screen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_AddScreen,
            this.toolStripMenuItem_SetScreenInfo,
            this.toolStripMenuItem_DeleteScreen});
            this.contextMenuStrip_Screen.Name = "contextMenuStrip_Screen";
            this.contextMenuStrip_Screen.Size = new System.Drawing.Size(153, 70);
            this.contextMenuStrip_Screen.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Screen_Opening);
            // 
            // toolStripMenuItem_AddScreen
            // 
            this.toolStripMenuItem_AddScreen.Name = "toolStripMenuItem_AddScreen";
            this.toolStripMenuItem_AddScreen.Text = "添加显示屏...";
            this.toolStripMenuItem_AddScreen.Click += new System.EventHandler(this.toolStripMenuItem_AddScreen_Click);
            // 
            // toolStripMenuItem_SetScreenInfo
            // 
            this.toolStripMenuItem_SetScreenInfo.Name = "toolStripMenuItem_SetScreenInfo";
            this.toolStripMenuItem_SetScreenInfo.Text = "显示屏设置...";
            this.toolStripMenuItem_SetScreenInfo.Click += new System.EventHandler(this.toolStripMenuItem_SetScreenInfo_Click);
            // 
            // toolStripMenuItem_DeleteScreen
            // 
            this.toolStripMenuItem_DeleteScreen.Name = "toolStripMenuItem_DeleteScreen";
            this.toolStripMenuItem_DeleteScreen.Text = "删除显示屏";
            this.toolStripMenuItem_DeleteScreen.Click += new System.EventHandler(this.toolStripMenuItem_DeleteScreen_Click);
            // 
            // contextMenuStrip_Play
            // 
            this.contextMenuStrip_Play.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_PauseEmerInsertPlay,
            this.toolStripMenuItem_ResumeEmerInsertPlay,
            this.toolStripMenuItem_StopEmerInsertStop,
            this.toolStripSeparator9,
            this.toolStripMenuItem_CMS_Hide});
            this.contextMenuStrip_Play.Name = "contextMenuStrip_Play";
            this.contextMenuStrip_Play.Size = new System.Drawing.Size(153, 98);
            this.contextMenuStrip_Play.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Play_Opening);
            // 
            // toolStripMenuItem_PauseEmerInsertPlay
            // 
            this.toolStripMenuItem_PauseEmerInsertPlay.Name = "toolStripMenuItem_PauseEmerInsertPlay";
            this.toolStripMenuItem_PauseEmerInsertPlay.Text = "暂停紧急插播";
            this.toolStripMenuItem_PauseEmerInsertPlay.Click += new System.EventHandler(this.toolStripMenuItem_PauseEmerInsertPlay_Click);
            // 
            // toolStripMenuItem_ResumeEmerInsertPlay
            // 
            this.toolStripMenuItem_ResumeEmerInsertPlay.Name = "toolStripMenuItem_ResumeEmerInsertPlay";
            this.toolStripMenuItem_ResumeEmerInsertPlay.Text = "继续紧急插播";
            this.toolStripMenuItem_ResumeEmerInsertPlay.Click += new System.EventHandler(this.toolStripMenuItem_ResumeEmerInsertPlay_Click);
            // 
            // toolStripMenuItem_StopEmerInsertStop
            // 
            this.toolStripMenuItem_StopEmerInsertStop.Name = "toolStripMenuItem_StopEmerInsertStop";
            this.toolStripMenuItem_StopEmerInsertStop.Text = "停止紧急插播";
            this.toolStripMenuItem_StopEmerInsertStop.Click += new System.EventHandler(this.toolStripMenuItem_StopEmerInsertStop_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // toolStripMenuItem_CMS_Hide
            // 
            this.toolStripMenuItem_CMS_Hide.Name = "toolStripMenuItem_CMS_Hide";
            this.toolStripMenuItem_CMS_Hide.Text = "隐藏该显示屏";
            this.toolStripMenuItem_CMS_Hide.Click += new System.EventHandler(this.toolStripMenuItem_CMS_Hide_Click);
            // 
            // button_GetFocus
            // 
            this.button_GetFocus.Location = new System.Drawing.Point(-100, -100);
            this.button_GetFocus.Name = "button_GetFocus";
            this.button_GetFocus.Size = new System.Drawing.Size(1, 1);
            this.button_GetFocus.TabIndex = 4;
            this.button_GetFocus.UseVisualStyleBackColor = true;
            // 
            // notifyIcon_Main
            // 
            this.notifyIcon_Main.ContextMenuStrip = this.contextMenuStrip_Main;
            this.notifyIcon_Main.Icon = global::GallaRex.Properties.Resources.logo;
            this.notifyIcon_Main.Text = "GallaRex";
            this.notifyIcon_Main.Visible = true;
            // 
            // openFileDialog_Open
            // 
            this.openFileDialog_Open.RestoreDirectory = true;
            // 
            // saveFileDialog_Save
            // 
            this.saveFileDialog_Save.RestoreDirectory = true;
            // 
            // timer_DeleteOverdueLog
            // 
            this.timer_DeleteOverdueLog.Interval = 500;
            this.timer_DeleteOverdueLog.Tick += new System.EventHandler(this.timer_DeleteOverdueLog_Tick);
            // 
            // timer_UpdateSignPlayInfo
            // 
            this.timer_UpdateSignPlayInfo.Interval = 1000;
            this.timer_UpdateSignPlayInfo.Tick += new System.EventHandler(this.timer_UpdateSignPlayInfo_Tick);
            // 
            // timer_UpdateMiniPlayInfo
            // 
            this.timer_UpdateMiniPlayInfo.Interval = 1000;
            this.timer_UpdateMiniPlayInfo.Tick += new System.EventHandler(this.timer_UpdateMiniPlayInfo_Tick);
            // 
            // timer_WindowFront
            // 
            this.timer_WindowFront.Interval = 1000;
            // 
            // timer_StopTimer
            // 
            this.timer_StopTimer.Interval = 1000;
            this.timer_StopTimer.Tick += new System.EventHandler(this.timer_StopTimer_Tick);
            // 
            // timer_DetectBlack
            // 
            this.timer_DetectBlack.Tick += new System.EventHandler(this.timer_DetectBlack_Tick);
            // 
            // timer_AdjustTime
            // 
            this.timer_AdjustTime.Enabled = true;
            this.timer_AdjustTime.Interval = 60000;
            this.timer_AdjustTime.Tick += new System.EventHandler(this.timer_AdjustTime_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.button_GetFocus);
            this.Controls.Add(this.doubleBufferPanel_Main);
            this.Controls.Add(this.statusStrip_Main);
            this.Controls.Add(this.toolStrip_Main);
            this.Controls.Add(this.menuStrip_Main);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip_Main;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GallaRex";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.menuStrip_Main.ResumeLayout(false);
            this.menuStrip_Main.PerformLayout();
            this.toolStrip_Main.ResumeLayout(false);
            this.toolStrip_Main.PerformLayout();
            this.statusStrip_Main.ResumeLayout(false);
            this.statusStrip_Main.PerformLayout();
            this.contextMenuStrip_Main.ResumeLayout(false);
            this.contextMenuStrip_Screen.ResumeLayout(false);
            this.contextMenuStrip_Play.ResumeLayout(false);
            this.contextMenuStrip_UIMode.ResumeLayout(false);
            this.doubleBufferPanel_Main.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip_Main;
        private System.Windows.Forms.ToolStrip toolStrip_Main;
        private System.Windows.Forms.StatusStrip statusStrip_Main;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Main;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Screen;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Play;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_UIMode;
        private System.Windows.Forms.Panel doubleBufferPanel_Main;
        private System.Windows.Forms.TabControl _playProgramTab;
        private System.Windows.Forms.Panel _playProgramPanel;
        private System.Windows.Forms.ImageList imageList_Tab;
        private System.Windows.Forms.Button button_GetFocus;
        private System.Windows.Forms.NotifyIcon notifyIcon_Main;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Open;
        private System.Windows.Forms.SaveFileDialog saveFileDialog_Save;
        private System.Windows.Forms.Timer timer_DeleteOverdueLog;
        private System.Windows.Forms.Timer timer_UpdateSignPlayInfo;
        private System.Windows.Forms.Timer timer_UpdateMiniPlayInfo;
        private System.Windows.Forms.Timer timer_WindowFront;
        private System.Windows.Forms.Timer timer_StopTimer;
        private System.Windows.Forms.Timer timer_DetectBlack;
        private System.Windows.Forms.Timer timer_AdjustTime;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_File;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_New;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Open;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Save;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RencentPlyProgram;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BackUp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Export;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PlayControl;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Play;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Pause;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Stop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Refresh;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Preview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PlayAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PauseAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_StopAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EmergencyInsertPlay;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Notification;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DisplayPPT;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RecordControl;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_View;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ShowDispWindow;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BackPlay;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Monitor;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SchedulingView;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RemoteScreenManage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PlayLog;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_NetSpeed;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Lock;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Set;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DispWindowSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_StartSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PlaySetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_MediaPreviewSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RestartSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ShutDownPlan;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_GetTimeFromNet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_InternetSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_HumitureSensorSetting;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_WeatherInfoSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_LockSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ClosedTac;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_LEDStretchZone;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_EditModeSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Language;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Skin;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Tools;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DrawPic;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Word;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Excel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_NewPPT;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Tool;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AddTools;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PlugTool;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Help;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_HelpDoc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Tip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_LocalMAC;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RegisterCodec;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_About;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton_New;
        private System.Windows.Forms.ToolStripButton toolStripButton_Open;
        private System.Windows.Forms.ToolStripButton toolStripButton_Save;
        private System.Windows.Forms.ToolStripButton toolStripButton_SaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripButton_Play;
        private System.Windows.Forms.ToolStripButton toolStripButton_Apply;
        private System.Windows.Forms.ToolStripButton toolStripButton_Pause;
        private System.Windows.Forms.ToolStripButton toolStripButton_Stop;
        private System.Windows.Forms.ToolStripButton toolStripButton_Refresh;
        private System.Windows.Forms.ToolStripButton toolStripButton_Preview;
        private System.Windows.Forms.ToolStripButton toolStripButton_EditSign;
        private System.Windows.Forms.ToolStripButton toolStripButton_Schedul;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolStripButton_ShowScreen;
        private System.Windows.Forms.ToolStripButton toolStripButton_RecordControl;
        private System.Windows.Forms.ToolStripButton toolStripButton_connect;
        private System.Windows.Forms.ToolStripButton toolStripButton_Mini;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_CurFileName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Info;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_NetStatus;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ShowHideDisplay;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ViewPlayInfo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PlayParamSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AddScreen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SetScreenInfo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteScreen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PauseEmerInsertPlay;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ResumeEmerInsertPlay;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_StopEmerInsertStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CMS_Hide;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Regular;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Profession;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_NewSign;
    }
}
