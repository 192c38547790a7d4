/*
 * Holds the application's persisted settings and the fixed paths it works with, and saves and
 * restores those settings as binary-serialized files. SysConfigData carries the settings as
 * instance fields, while its static fields are paths built once per process from the user's
 * application data, documents and executable folders. SysConfig keeps the single live instance in
 * sysData. LoadInfo tries the main file and then the backup, LoadDefault supplies a fresh instance
 * when neither loads, and SaveInfo writes the same object to both files. Load and save errors are
 * caught and surface only through return values, or not at all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace GallaRex
{
    /// <summary>
    /// Every object reachable from its instance fields is serialized with it, so each referenced
    /// type must be serializable too. Changing the instance fields can leave existing files unable
    /// to deserialize, which LoadInfoFromFile reports as a plain false.
    /// </summary>
    [Serializable]
    public class SysConfigData
    {
        [NonSerialized]
        public static int MINWINDOWSIZE = 20;

        /// <summary>
        /// Per-user application data folder with a fixed subfolder; the main and backup settings
        /// files, the temporary folder and the tool list are built on it.
        /// </summary>
        [NonSerialized]
        public static string DATA_PATH = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\GallaRex";

        [NonSerialized]
        public static string CONFIGDATA_PATH = Application.StartupPath;

        //用户文档目录
        [NonSerialized]
        public static string DUCUMENT_PATH
            = Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments ) + @"\GallaRex";

        /// <summary>
        /// Static initializers run in declaration order, so each path must be declared after the
        /// one it extends. If this were declared before DATA_PATH, DATA_PATH would still be null
        /// and this would become just \Temporary.
        /// </summary>
        [NonSerialized]
        public static string TEMPORARY_PATH = DATA_PATH + @"\Temporary";

        [NonSerialized]
        public static string PLAYLOG_FOLDER = DUCUMENT_PATH + @"\Log\PlayLog";

        [NonSerialized]
        public static string APP_FOLDER  = DUCUMENT_PATH + @"\Log\Application";

        [NonSerialized]
        public static string WEATHERXML_FOLDER = DUCUMENT_PATH + @"\WeatherFile";

        [NonSerialized]
        public static string RECOVERY_FOLDER = DUCUMENT_PATH + @"\Log\RecoveryInfo.txt";

        [NonSerialized]
        public static string LOGPLAT_PATH = CONFIGDATA_PATH + @"\LogPlat\LogPlat.exe";

        [NonSerialized]
        public static string TOOL_LISTFILE = DATA_PATH + @"\Config\Tool.xml";

        [NonSerialized]
        public static int MAX_RECENTFILE_COUNT = 6;

        [NonSerialized]
        public static string PLUGTOOL_PATH = CONFIGDATA_PATH + @"\PlugTool";

        [NonSerialized]
        public static string PLUGTOOL_LANGPATH = PLUGTOOL_PATH + @"\Lang";
        
        [NonSerialized]
        public static string SKIN_PATH = CONFIGDATA_PATH + @"\UISkin";

        [NonSerialized]
        public static string PLUGTOOL_DESPFILE = PLUGTOOL_PATH + @"\PlugTool.xml";

        [NonSerialized]
        public static string LANG_PATH = CONFIGDATA_PATH + @"\Lang";

        [NonSerialized]
        public static string DEFAULT_lANGUAGE = "内置中文(zh-CN)";

        [NonSerialized]
        public static string PRODUCT_INFOFILE = CONFIGDATA_PATH + @"\Resource\CopyRight.xml";

        [NonSerialized]
        public static string EXCEPTION_FILE  = DUCUMENT_PATH + @"\Log\Error\Exception.txt";

        [NonSerialized]
        public static string MD5CHECK_FILE = DUCUMENT_PATH + @"\Log\Error\CodecCheck.txt";

        [NonSerialized]
        public static string SOFTWAREDOG = "NovaSoftwareDog";

        [NonSerialized]
        public static string SOFTWAREDOG_PATH = CONFIGDATA_PATH + @"\SoftwareDog\NovaSoftwareDog.exe";

        [NonSerialized]
        public static string HANDSHAKE_FILE = DUCUMENT_PATH + @"\Log\Detect\HandShake.txt";

        [NonSerialized]
        public static string NET_DEFAULT_RECVPATH = DUCUMENT_PATH + @"\Recv";

        [NonSerialized]
        public static string SETUP_LANGFILE = DATA_PATH + @"\SetupLang.txt";

        [NonSerialized]
        public static string DECODER_UNINSTALLER = CONFIGDATA_PATH + @"\DecoderUnInstaller\UninstallSoft.exe";

        [NonSerialized]
        public static string M3SERVER_PATH = CONFIGDATA_PATH + @"\Server\MarsServerProvider.exe";

        [NonSerialized]
        public static string CHECKAUTORUN_EXE = CONFIGDATA_PATH + @"\CheckAppAutoRun.exe";

        [NonSerialized]
        public static string NOVATESTTOOL_EXE = CONFIGDATA_PATH + @"\NovaTestTool\NovaTestTool.exe";

        [NonSerialized]
        public static string M3SERVER_NAME = "MarsServerProvider";

        /// <summary>
        /// Instance fields from here on are the stored settings. Their initializers set defaults
        /// only for objects made with new, as in LoadDefault, because binary deserialization
        /// restores saved values without running them.
        /// </summary>
        public bool IsAutoPlay = false;

        /// <summary>
        /// 是否普通后台播放
        /// </summary>
        public bool IsNormalRender = false;

        //锁定电脑设置
        public bool IsComputerLock = false;

        /// <summary>
        /// 备份播放模式
        /// </summary>
        public bool IsBackupPlay = false;

        /// <summary>
        /// 与其他进程握手保活
        /// </summary>
        public bool IsHandShakeWithOtherProcess = false;

        /// <summary>
        /// 外部进程通信父窗口句柄
        /// </summary>
        public int hOutProcessCommuWnd = 0x0;

        public bool IsLoadUIInfo = false;

        /// <summary>
        /// Point defaults to (0,0), which is itself a usable position, so each stored window
        /// location is paired with its own bool.
        /// </summary>
        public bool IsMainFormLocationValid = false;
        public Point MainFormLocation = new Point();

        public bool IsNotificationFormLocationValid = false;
        public Point NotificationFormLocation = new Point();

        public bool IsEmergencyFormLocationValid = false;
        public Point EmergencyFormLocation = new Point();

        public bool IsScreenManageFormLocValid = false;
        public Point ScreenManageFormLocation = new Point();

        public bool IsUDiskPlay = false;

        /// <summary>
        /// 是否启用网络接收
        /// </summary>
        public bool IsEnableTCPReceive = false;

        /// <summary>
        /// 是否启用FTP接收
        /// </summary>
        public bool IsEnableFTPReceive = false;

        public bool IsMediaCyclePreview = true;

        public bool IsKeepLastShowAfterPreview = true;

        public bool IsSyncPlayMedia = false;

        public bool NotShowTip = false;

        public bool IsCycleAdjustTime = true;

        public bool IsAutoExit = false; 

        public bool IsPPTFrmLocValid = false;
        public Point PPTFrmLocation = new Point();

        /// <summary>
        /// 自动推送计划
        /// </summary>
        public List<ScreenInfo> ScreenList = new List<ScreenInfo>();

        public List<ShutDownObj> PlanList = new List<ShutDownObj>();

        /// <summary>
        /// 自动重启计划
        /// </summary>
        public bool IsRestartAtTime = true;

        public int RestartDayUnit = 1;

        public TimeSpan RestartTime = new TimeSpan( 2, 0, 0 );

        public List<TimeSpan> RestartTimeList = new List<TimeSpan>();

        public List<AutoPlaylistForScreenInfo> AutoPlayprogramForScreen = new List<AutoPlaylistForScreenInfo>();

        /// <summary>
        /// 是否防止视频加载的时候画面定格
        /// </summary>
        public bool IsPreventVideoStuck = true;

        /// <summary>
        /// 是否使用硬件级刷新减少画面撕裂效果
        /// </summary>
        public bool IsEffectVSyncDraw = true;

        public string UnLockPassword = "";

        public string Lang = "zh-CN";

        public int ValidLogDays = 30;

        public List<string> RecentPlaylistFile = new List<string>();

        public List<string> RecentSchedualFile = new List<string>();

        /// <summary>
        /// 当前区域播放目录或者文件信息
        /// </summary>
        public List<PlayFileInfo> PlayProgramInfoOfScreen = new List<PlayFileInfo>();

        public AutoPlaylistForScreenInfo PlayListForScreen = new AutoPlaylistForScreenInfo();

        public AutoPlaylistForScreenInfo SignForScreen = new AutoPlaylistForScreenInfo();

        //网络接收路径
        public string NetRecvPath = NET_DEFAULT_RECVPATH;

        //TCP监听的IP和端口
        public string TCPListenIP = "";
        public int TCPListenPort = 12888;

        //FTP相关
        public string FTPAddress = "";
        public int FTPPort = 21;
        public string UserName = "";
        public string Password = "";
        public int FTPHeartBeat = 1;  //FTP心跳时间

        public bool IsAdvancedMode = true;

        public int AdjustTimePeriod = 60; // 时间更新周期

        public TimeSpan ExitTime = new TimeSpan( 0, 0, 0 );

        public PlayProgramType PlayProgramMode = PlayProgramType.PlayList;

        public string SaveFolder = "";

        public string LoadFileFolder = "";

        //录制相关参数
        public RecordConfigInfo RecordInfo = new RecordConfigInfo();

        public DisplayMonitorInfo MonitorInfo = new DisplayMonitorInfo();

        public bool IsSmoothing = true;

        public bool IsCaptureDesk = true;

        /// <summary>
        /// 温湿度传感器通信数据
        /// </summary>
        public Nova.Class.ITemerAndHumiditySensor HumitureSensor;

        /// <summary>
        /// 启用U盘重启播放
        /// </summary>
        public bool IsUdiskRestart = false;
    }

    /// <summary>
    /// Stored inside SysConfigData in the per-screen list and in the two single fields; its path
    /// strings start empty rather than null.
    /// </summary>
    [Serializable]
    public class AutoPlaylistForScreenInfo
    {
        public bool IsSelectProgram = false;

        public string selectPath = string.Empty;
        
        public string preProgramPath = string.Empty;

        //指定节目时,之前节目是否也保留
        public bool IsPlayPreProgram = true;
    }

    /// <summary>
    /// Static holder of the one live settings object. sysData stays null until LoadInfo succeeds or
    /// LoadDefault runs, and any failed load resets it to null, so one of those must come before
    /// reading settings or saving. Setting SaveInvalid makes SaveInfo return without writing,
    /// leaving both files as they were, while SaveInfoToFile ignores it.
    /// </summary>
    public static class SysConfig
    {
        //版本配置数据
        public static SysConfigData sysData = null;

        //下次关闭不保存数据
        public static bool SaveInvalid = false;

        /// <summary>
        /// The backup file sits in the same folder, so SaveInfo only needs to create this one
        /// directory.
        /// </summary>
        public readonly static string configPath = SysConfigData.DATA_PATH + @"\sysInfo.bin";

        //备份信息文件
        public readonly static string backupConfigPath = SysConfigData.DATA_PATH + @"\BackupSysInfo.bin";

        //加载配置数据
        public static bool LoadInfo()
        {
            // The || short-circuits, so the backup is read only when the main file fails; each
            // failed attempt nulls sysData, so a false result always leaves sysData null.
            return LoadInfoFromFile( configPath ) || LoadInfoFromFile( backupConfigPath );
        }

        //从文件加载数据
        public static bool LoadInfoFromFile( string filePathName )
        {
            FileStream fs = null;
            try
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // FileShare.Read lets other readers open the file meanwhile; a missing file throws
                // here and goes to the catch.
                fs = new FileStream( filePathName, FileMode.Open, FileAccess.Read, FileShare.Read );
                // The cast throws if the file holds some other type, which the catch treats like a
                // corrupt or missing file.
                sysData = (SysConfigData)formatter.Deserialize( fs );
                fs.Close();
                return true;
            }
            catch
            {
                // On any failure the stream is closed if it was opened, and sysData is cleared so
                // callers never see an earlier object as if it had just loaded.
                if ( fs != null )
                {
                    fs.Close();
                    fs = null;
                }
                sysData = null;
            }
            return false;
        }

        //加载默认数据
        public static void LoadDefault()
        {
            // Replaces any current object with a new one carrying the field-initializer defaults.
            sysData = new SysConfigData();
        }

        //保存数据
        public static void SaveInfo()
        {
            if ( SaveInvalid )
            {
                return;
            }
            FileStream fs = null;
            FileStream fsbackup = null;
            try
            {
                ////创建日志配置文件夹
                String folder = Path.GetDirectoryName( configPath );
                // FileStream does not create directories, so on a first run the data folder is
                // made before opening.
                if ( !Directory.Exists( folder ) )
                {
                    Directory.CreateDirectory( folder );
                }

                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                // FileMode.Create truncates an existing file, and FileShare.None keeps other
                // processes out during the write.
                fs = new FileStream( configPath, FileMode.Create, FileAccess.Write, FileShare.None );
                formatter.Serialize( fs, sysData );
                fs.Close();
                // The backup is opened only after the main file is written and closed. If the main
                // write throws, the backup still holds the previous save, which LoadInfo falls
                // back to when the truncated main file fails to load.
                fsbackup = new FileStream( backupConfigPath, FileMode.Create, FileAccess.Write, FileShare.None );
                formatter.Serialize( fsbackup, sysData );
                fsbackup.Close();
            }
            catch
            {
                // Exceptions are swallowed, so the caller cannot tell whether nothing, only the
                // main file, or both files were written.
                if ( fs != null )
                {
                    fs.Close();
                    fs = null;
                }

                if ( fsbackup != null )
                {
                    fsbackup.Close();
                    fsbackup = null;
                }
            }
        }

        //保存数据到文件；失败返回false
        public static bool SaveInfoToFile( string filePathName )
        {
            // Writes only the given path, leaving the main and backup files alone, and does not
            // check SaveInvalid.
            FileStream fs = null;
            try
            {
                ////创建日志配置文件夹
                String folder = Path.GetDirectoryName( filePathName );
                if ( !Directory.Exists( folder ) )
                {
                    Directory.CreateDirectory( folder );
                }

                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                // FileShare.Read, unlike SaveInfo's None, lets other processes read the file while
                // it is being written.
                fs = new FileStream( filePathName, FileMode.Create, FileAccess.Write, FileShare.Read );
                formatter.Serialize( fs, sysData );
                fs.Close();
                return true;
            }
            catch
            {
                if ( fs != null )
                {
                    fs.Close();
                    fs = null;
                }
            }
            return false;
        }
    }
}
