/*
 * Dialog that shows the editable weather table in a grid, one row per entry with its number, icon
 * and names in eight languages. It lets the user edit a row, restore the bundled defaults, save,
 * or download new icons. On Load, Updatelanguage fills _hsLanTable, which every later text lookup
 * needs; then InitDataGridview builds the columns, copies the bundled XML into the config folder
 * if it is absent, deserializes it into _weatherList and calls Init to add the rows. Grid row i
 * and _weatherList.WeatherList[i] are kept in step, and editing and saving depend on that. The
 * refresh button starts a worker thread running GetPic, which fills _newPicList and hands back to
 * the UI thread through Invoke; _canStop, set from FormClosing, tells the worker to stop between
 * downloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections;
using System.Diagnostics;

using SelmeTro.Common;
using Nova.Drawing;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using Nova.Net;

namespace GallaRex
{
    public partial class Form_WetherInfoSeting : DevComponents.DotNetBar.Office2007Form
    {
        //DataGridView的图片控列绑定的图片列表，需要用它来使图片不显示一半
        private readonly ImageList _dataGridViewImageList = new ImageList();

        //要序列化和反序列化的类的实例
        private readonly XmlSerialize _xmlWeatherInfo = new XmlSerialize();
        /// <summary>
        /// 从互联网下载新的图片，存到这个集合中,等到确认下载后再赋值给对应的图片。
        /// </summary>
        private List<Image> _newPicList = new List<Image>();

        //用于显示的天气列表，临时的
        private WeatherInfoList _weatherList;

        //语言集合
        private Hashtable _hsLanTable;

        #region 更新天气的变量
        //这里定义一个线程函数
        private Thread _threadGetPic;
        //为了防止关键错误，定义一个委托来防止错误
        private delegate void UpdateDateGridView();
        //判断是否网络是否畅畅通外面函数
        [DllImport( "wininet.DLL" )]
        private static extern bool InternetGetConnectedState( out int conn, int val );
        //停止线程
        private bool _canStop;
        //错误图片的路径
        private static string s_errorPath = @"\WeatherFile\Info\WeatherCodeIcon\Error.gif"; 
        #endregion

        #region 联网更新天气部分
        /// <summary>
        /// 从互联网更新图片。
        /// </summary>
        private void GetPic()
        {
            // Runs on the worker thread. Downloads the 48 icons numbered 0 to 47 in order, so
            // index i of _newPicList is icon i. The first failed download ends the whole update
            // and nothing is saved, because the saving step is only reached after the loop.
            if ( _newPicList != null )
            {
                _newPicList.Clear();
                for ( int i = 0; i <= 47; i++ )
                {
                    // Checked before each request, so closing the form stops the loop after at
                    // most one more download. After a break, the check after the loop also skips
                    // saving.
                    if ( _canStop )
                    {
                        break;
                    }

                    // 图标地址: 环境变量GALLAREX_WEATHER_ICON_URL, 未设置时为互联网上的图标地址
                    string myUrl = ( Environment.GetEnvironmentVariable( "GALLAREX_WEATHER_ICON_URL" ) ?? @"http://l.yimg.com/a/i/us/we/52/" ) +
                                   i.ToString() + ".gif";
                    // 图标主机不可达、超时或应答出错时提示更新失败, 不保存任何图标
                    try
                    {
                        // Each URL is the base plus the icon number and ".gif": for i = 5 it is
                        // base + "5.gif". A base set through the environment variable therefore
                        // needs its trailing '/'.
                        WebRequest request = WebRequest.Create( myUrl );
                        WebResponse response = request.GetResponse();
                        // The body is copied into a MemoryStream before the response is closed,
                        // because Image.FromStream needs its stream to stay readable for the
                        // image's lifetime.
                        Stream iconStream = new MemoryStream();
                        response.GetResponseStream().CopyTo( iconStream );
                        iconStream.Position = 0;
                        // 关闭应答: Mono下未关闭的应答占着连接, 两个之后的请求一直等待
                        response.Close();
                        Image icon = Image.FromStream( iconStream );
                        _newPicList.Add( icon );
                    }
                    catch ( Exception e )
                    {
                        Trace.WriteLine( e.Message );
                        // 窗口已关闭(停止)时不再提示
                        if ( !_canStop )
                        {
                            UpdateFailed();
                        }
                        // Return rather than break, so a failure never reaches
                        // UpdateDateGridViewOfWeaInfo and the icon files on disk stay as they
                        // were.
                        return;
                    }
                    Trace.WriteLine( "线程 " + i + " " + _threadGetPic.ThreadState );
                }

                // Reached when all downloads succeeded or when the loop was stopped; the stopped
                // case is filtered out here.
                if ( !_canStop )
                {
                    UpdateDateGridViewOfWeaInfo();
                }
            }
        }

        /// <summary>
        /// 在线程更新图片后，把这天线图片保存到路径里面，修改DateGredView的图片列
        /// </summary>
        private void UpdateDateGridViewOfWeaInfo()
        {
            // Called from the worker. Invoke re-enters this method on the UI thread and blocks the
            // worker until it returns, so all saving and grid work happens on the UI thread.
            try
            {
                if ( InvokeRequired )
                {
                    Invoke( new UpdateDateGridView( UpdateDateGridViewOfWeaInfo ) );
                }
                else
                {
                    //设置屏蔽
                    NoticePercentProcess.ProcessFormEnable( this, false, "" );

                    //把图片保存到文件夹
                    _weatherList = _xmlWeatherInfo.DeSerialize() ?? _weatherList;
                    // The list was just reloaded from the saved file, so unsaved grid edits are
                    // replaced whenever that file can be read. Each icon i is written as i.gif in
                    // the WeatherCodeIcon folder under the startup path, overwriting the previous
                    // file of that number.
                    for ( int i = 0; i < _newPicList.Count; i++ )
                    {
                        string iconPath = Application.StartupPath + @"\WeatherFile\Info\WeatherCodeIcon\" + i.ToString() + ".gif";
                        // Image.Save的路径不经MONO_IOMAP, 换成本系统的分隔符
                        _newPicList[i].Save( iconPath.Replace( '\\', Path.DirectorySeparatorChar ) );
                    }

                    //销毁
                    for ( int i = 0; i < _newPicList.Count; i++ )
                    {
                        // Entries are disposed and nulled, but the list keeps its count; GetPic
                        // clears it before the next download.
                        _newPicList[i].Dispose();
                        _newPicList[i] = null;
                    }

                    //刷新DataGridview
                    InitDataGridview();
                    // The rows added again are formatted anew, so CellFormatting reads the icon
                    // files just written.
                    Init();

                    //提示完成,提示完成
                    CustomMessageBox.ShowCustomMessageBox( this, _hsLanTable.GetLangText( "UpdateSuc", "更新成功" ) );

                    // Re-enables the button that button_refresh_Click disabled, allowing another
                    // update.
                    button_refresh.Enabled = true;
                }
            }
            catch ( Exception e )
            {
                // Errors from saving or refreshing are shown as a failed update.
                Trace.WriteLine( e.Message );
                // UpdateFailed works from either thread, lifting the overlay and re-enabling the
                // button.
                UpdateFailed();
            }
        } 

        /// <summary>
        /// 更新失败时去掉屏蔽，可再次更新，并提示更新失败
        /// </summary>
        private void UpdateFailed()
        {
            // Safe to call from either thread. On the worker it marshals itself through Invoke; on
            // the UI thread it lifts the overlay set by button_refresh_Click, re-enables the
            // button and shows the failure text.
            if ( InvokeRequired )
            {
                Invoke( new UpdateDateGridView( UpdateFailed ) );
            }
            else
            {
                NoticePercentProcess.ProcessFormEnable( this, false, "" );
                button_refresh.Enabled = true;
                CustomMessageBox.ShowCustomMessageBox( this, _hsLanTable.GetLangText( "UpdateFail", "更新失败" ) );
            }
        }
        #endregion

        #region 构造与内部函数及重写函数

        /// <summary>
        /// 创建一个对象
        /// </summary>
        public Form_WetherInfoSeting()
        {
            // Only the designer setup runs here; data and language texts are loaded in
            // Form_WetherInfoSeting_Load.
            InitializeComponent();
        }

        /// <summary>
        /// 更新语言
        /// </summary>
        private void Updatelanguage()
        {
            // Must run before any GetLangText call, because it fills _hsLanTable from the language
            // file. The first call applies texts to the form's controls.
            MultiLanguageUtils.UpdateLanguage( FormMain.LangFilePath, "Form_WetherInfoSeting", this );

            //设置标题
            MultiLanguageUtils.ReadLanguageResource( FormMain.LangFilePath, "Form_WetherInfoSeting_Info", ref _hsLanTable );
        }

        #endregion

        #region 公共函数

        /// <summary>
        /// 更新字体
        /// </summary>
        public void UpdateFont( Font curFont )
        {
            FontAdjuster.UpdateCtrlFont( this, curFont, AutoScaleMode.None );
        }

        #endregion

        #region 核心函数

        /// <summary>
        /// 初始化数据单位格,行
        /// </summary>
        private void Init()
        {
            // Clears and refills the rows from _weatherList in list order, so row i shows entry i.
            // The object array follows the column order InitDataGridview creates: number, icon,
            // then the eight languages in strName order. A language missing from an entry shows as
            // an empty string.
            dataGridView_WeatherInfo.Rows.Clear();
            for ( int i = 0; i < _weatherList.WeatherList.Count; i++ )
            {
                //生成一个字符数组，用于显示各个天气的文字
                string from_LangGetDic_zh_CN;
                _weatherList.WeatherList[i].FromLangGetDic( "zh-CN", out from_LangGetDic_zh_CN );
                string from_LangGetDic_en;
                _weatherList.WeatherList[i].FromLangGetDic( "en", out from_LangGetDic_en );
                string from_LangGetDic_ru;
                _weatherList.WeatherList[i].FromLangGetDic( "ru", out from_LangGetDic_ru );
                string from_LangGetDic_fr;
                _weatherList.WeatherList[i].FromLangGetDic( "fr", out from_LangGetDic_fr );
                string from_LangGetDic_ja;
                _weatherList.WeatherList[i].FromLangGetDic( "ja", out from_LangGetDic_ja );
                string from_LangGetDic_ko;
                // Korean and Spanish use the region keys "ko-KR" and "es-es". A key must match the
                // stored key exactly, since the dictionary uses the default case-sensitive string
                // comparer.
                _weatherList.WeatherList[i].FromLangGetDic( "ko-KR", out from_LangGetDic_ko );
                string from_LangGetDic_es;
                _weatherList.WeatherList[i].FromLangGetDic( "es-es", out from_LangGetDic_es );
                string from_LangGetDic_zh_CHT;
                _weatherList.WeatherList[i].FromLangGetDic( "zh-CHT", out from_LangGetDic_zh_CHT );

                // The icon path string goes into the image column; CellFormatting turns it into a
                // picture when the cell is painted.
                object[] arr = new object[]
                    {
                        _weatherList.WeatherList[i].WeatherNum, _weatherList.WeatherList[i].WeatherIcon,
                        from_LangGetDic_zh_CN,
                        from_LangGetDic_en, from_LangGetDic_ru, from_LangGetDic_fr, 
                        from_LangGetDic_ja, from_LangGetDic_ko, from_LangGetDic_es, from_LangGetDic_zh_CHT
                    };
                dataGridView_WeatherInfo.Rows.Add( arr );
            }
        }

        /// <summary>
        /// 初始化DataGridview
        /// </summary>
        private void InitDataGridview()
        {
            // Builds ten columns: number, icon and one per language. The three arrays below must
            // stay the same length and order, because index i pairs a column name with its header
            // key and fallback text. Init and EditDataGridView also fill cells in this order.
            dataGridView_WeatherInfo.Columns.Clear();

            //这里要增加一种语言，就把这个数组加一个
            string[] strName = new string[] { "Column_WeatherChina", "Column_WeatherEnglish", "Column_WeatherRussian", "Column_WeatherFrench", "Column_WeatherJapan", "Column_WeatherKorean", "Column_WeatherSpin", "Column_WeatherTraditionalChinese" };

            string[] strDefaultLanguage = new string[] { "中文", "英文", "俄文", "法文", "日文", "韩文", "西班牙语", "中文繁体" };
            string[] strMultiLanguage = new string[] { "Chinese", "English", "Russian", "French", "Japanese", "Korean", "Spin", "TraditionalChinese" };

            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = "Column_WeatherInfoNum";
            #region 设置多语言标题
            string langNumText = _hsLanTable.GetLangText( "WeatherNum", "编号" );
            column.HeaderText = langNumText;
            #endregion

            column.DataPropertyName = "WeatherNum";
            column.Width = 60;
            column.ReadOnly = true;
            dataGridView_WeatherInfo.Columns.Add( column );

            DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
            imageColumn.Name = "Column_weatherIcom";

            #region 设置多语言标题
            string langIconText = _hsLanTable.GetLangText( "WeatherIcon", "天气图标" );
            imageColumn.HeaderText = langIconText;
            #endregion

            // CellFormatting recognises the icon column by this DataPropertyName, so the value
            // "WeatherIcon" must match the string tested there.
            imageColumn.DataPropertyName = "WeatherIcon";
            //下面这个属性把设置图标按单元格的大小
            imageColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dataGridView_WeatherInfo.Columns.Add( imageColumn );

            for ( int i = 0; i < strName.Length; i++ )
            {
                DataGridViewTextBoxColumn languageColumn = new DataGridViewTextBoxColumn();
                languageColumn.Name = strName[i];

                #region 设置多语言标题
                string langText = _hsLanTable.GetLangText( strMultiLanguage[i], strDefaultLanguage[i] );
                languageColumn.HeaderText = langText;
                #endregion

                ///绑定列的DataPropertyName的那个字符，一定要在数据集里得有这个列的名称，不然没法绑定数据，出现异常
                languageColumn.DataPropertyName = strMultiLanguage[i];
                dataGridView_WeatherInfo.Columns.Add( languageColumn );
            }

            //暂时把这个列隐藏，就显示带中文的那个
            dataGridView_WeatherInfo.Columns["Column_WeatherChina"].Visible = false;
            dataGridView_WeatherInfo.Columns["Column_WeatherTraditionalChinese"].Visible = false;

            //Korean不支持12这个字，这个字在显示的时候，会出现小问题。
            dataGridView_WeatherInfo.Columns["Column_WeatherKorean"].DefaultCellStyle.Font = new Font( "batang", 8.5f );

            // Errors here are shown. DeSerialize below then returns null if the file cannot be
            // opened or read, and the list created in Load stays.
            try
            {
                //得到序列化和反序列化的文件路径，然后如果没有该文件，要从其它文件夹下复制进去，防止异常
                _xmlWeatherInfo.StrFile = SysConfigData.WEATHERXML_FOLDER + "\\CustomWeatherInfo.xml";
                // When the user's copy is missing, the config folder is created if needed and
                // seeded with the bundled CustomWeatherInfo.xml from the startup folder.
                if ( !File.Exists( _xmlWeatherInfo.StrFile ) )
                {
                    if ( !Directory.Exists( SysConfigData.WEATHERXML_FOLDER ) )
                    {
                        Directory.CreateDirectory( SysConfigData.WEATHERXML_FOLDER );
                    }
                    FileInfo fi = new FileInfo( Application.StartupPath + @"\WeatherFile\Info\CustomWeatherInfo.xml" );
                    fi.CopyTo( _xmlWeatherInfo.StrFile, true );
                }
            }
            catch ( Exception e )
            {
                CustomMessageBox.ShowCustomMessageBox( this, e.Message );
            }

            //反序列化部分; 文件读不出时保留原来的列表
            _weatherList = _xmlWeatherInfo.DeSerialize() ?? _weatherList;

            Init();
        } 
        #endregion

        #region 窗口的事件,按钮和键盘的事件

        /// <summary>
        /// Order matters. Updatelanguage fills _hsLanTable before the tooltip texts and column
        /// headers read it, and _weatherList is created before InitDataGridview so that Init has a
        /// list even if the file cannot be read.
        /// </summary>
        private void Form_WetherInfoSeting_Load( object sender, EventArgs e )
        {
            Updatelanguage();
            toolTip_Edit.SetToolTip( buttonEditor, _hsLanTable.GetLangText( "EditToolTip", "编辑" ) );
            toolTip_Recover.SetToolTip( button_Clear, _hsLanTable.GetLangText( "ClearToolTip", "清空" ) );
            toolTip_Download.SetToolTip( button_refresh, _hsLanTable.GetLangText( "RefreahToolTip", "从互联网更新天气" ) );

            //初始化集合
            _weatherList = new WeatherInfoList();

            // Replaces the empty list created above with the deserialized one, if the file can be read.
            InitDataGridview();
        }

        /// <summary>
        /// 做一个把字符串类型（图片路劲）转成图片类型
        /// </summary>
        private void dataGridView_WeatherInfo_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e )
        {
            // Only the icon column is converted. The stored string is tried as given first, then
            // under the startup folder with '/' turned into '\'. For example,
            // "WeatherFile/Info/PicList/26.png" becomes StartupPath +
            // "\WeatherFile\Info\PicList\26.png". If neither file exists, the Error.gif picture is
            // shown.
            if ( dataGridView_WeatherInfo.Columns[e.ColumnIndex].DataPropertyName == "WeatherIcon" )
            {
                //下面三行为了如果没有该文件，就显示一个默认的
                //这个相对路径的格式是这样 : \\WeatherFile\\Info\\PicList\\26.png
                string path = Application.StartupPath + @"\" + Convert.ToString( e.Value ).Replace( "/", @"\" );
                //这里就要判断一下了，先判断相对路径，如果没有再判断绝对路径，如果都没有就用默认的
                if ( e.Value != null )
                {
                    if ( File.Exists( e.Value.ToString() ) )
                    {
                        //绑定DataGridview的图片是12
                        Image img = Image.FromStream( new MemoryStream( File.ReadAllBytes( e.Value.ToString() ) ) );
                        //这里要复制到新的Bitmap里，要不然不知道为什么，DataGridview里的图片还只一半
                        Image myImage = new Bitmap( 300, 300 );
                        // Each found icon is drawn into a new 300 × 300 bitmap whatever its source
                        // size, and the Zoom layout then fits that bitmap to the cell.
                        Graphics graphics = Graphics.FromImage( myImage );
                        graphics.DrawImage( img, new Rectangle( 0, 0, myImage.Width, myImage.Height ), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel );
                        e.Value = myImage;

                        //为了在不用的时候销毁托管资源，以免占用内存
                        _dataGridViewImageList.Images.Add( myImage );

                        //对引用用过的资源进行释放
                        img.Dispose();
                        // The icon is read through a file stream (which takes the same paths as
                        // File.Exists) into memory, so the icon files stay free for the download to
                        // overwrite.
                        img = null;
                        graphics.Dispose();
                        graphics = null;
                        // Return so that the second lookup and the fallback do not overwrite
                        // e.Value.
                        return;
                    }

                    if ( File.Exists( path ) )
                    {
                        Image img = Image.FromStream( new MemoryStream( File.ReadAllBytes( path ) ) );
                        Image myImage = new Bitmap( 300, 300 );
                        Graphics graphics = Graphics.FromImage( myImage );
                        graphics.DrawImage( img, new Rectangle( 0, 0, myImage.Width, myImage.Height ), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel );
                        e.Value = myImage;

                        //为了在不用的时候销毁托管资源，以免占用内存
                        _dataGridViewImageList.Images.Add( myImage );

                        //对引用用过的资源进行释放
                        img.Dispose();
                        img = null;
                        graphics.Dispose();
                        graphics = null;
                        return;
                    }

                    // Fallback when neither path exists. The error icon is shown as loaded,
                    // without the 300 × 300 copy used above.
                    string errorImagePath = Application.StartupPath + s_errorPath;
                    Image imgLoad = Image.FromStream( new MemoryStream( File.ReadAllBytes( errorImagePath ) ) );
                    e.Value = imgLoad;

                    //为了在不用的时候销毁托管资源，以免占用内存
                    _dataGridViewImageList.Images.Add( imgLoad );
                }
            }
        }

        /// <summary>
        /// 在确定的时候要把修改保存到文件中，以防下次还要修改
        /// </summary>
        private void button_Save_Click( object sender, EventArgs e )
        {
            // Only a Yes answer writes anything. The whole in-memory list, including edits or a
            // restored default set, is written to CustomWeatherInfo.xml in the config folder. The
            // folder is created first because Serialize does not create it.
            if ( CustomMessageBox.ShowCustomMessageBox( this, _hsLanTable.GetLangText( "IsSaveModify", "是否保存修改吗？" ), _hsLanTable.GetLangText( "Warning", "注意" ), MessageBoxButtons.YesNo ) == DialogResult.Yes )
            {
                //以下是序列化部分
                _xmlWeatherInfo.StrFile = SysConfigData.WEATHERXML_FOLDER + "\\CustomWeatherInfo.xml";
                if ( !Directory.Exists( SysConfigData.WEATHERXML_FOLDER ) )
                {
                    Directory.CreateDirectory( SysConfigData.WEATHERXML_FOLDER );
                }
                // On a failed write the runtime dictionary is left as it was, because the method
                // returns before rebuilding it.
                if ( !_xmlWeatherInfo.Serialize( _weatherList ) )
                {
                    CustomMessageBox.ShowCustomMessageBox( this, _hsLanTable.GetLangText( "SaveFail", "保存失败" ) );
                    return;
                }
                CustomMessageBox.ShowCustomMessageBox( this, _hsLanTable.GetLangText( "SaveSuccess", "保存成功" ) );

                //然后从这个里面取出系统天气，放到天气集合中
                // Rebuilds the runtime weather dictionary from the list just saved, in the
                // language held by FromLanguageGetCustomerWea.lang.
                WeatherFromYahoo.WeatherInfoDic = new FromLanguageGetCustomerWea().GetCustomersWeatherInfo( _weatherList );
            }
        }

        /// <summary>
        /// 编辑DataGridView选中行
        /// </summary>
        private void EditDataGridView()
        {
            // Does nothing without a selected row. The selected row's index is used as the list
            // index, relying on Init having added rows in list order.
            if ( dataGridView_WeatherInfo.SelectedRows.Count > 0 )
            {
                using ( Form_EditWeaChanging form = new Form_EditWeaChanging() )
                {
                    form.UpdateLanguage();
                    form.UpdateFont( Font );

                    int row = dataGridView_WeatherInfo.SelectedRows[0].Index;
                    // The entry is handed to the edit dialog. Only an OK result rewrites the row's
                    // cells from form.WeatherInfoChanging and stores that object back at the same
                    // index; any other result skips both.
                    form.WeatherInfoChanging = _weatherList.WeatherList[row];
                    if ( form.ShowDialog() == DialogResult.OK )
                    {
                        // Cells are set one by one, in InitDataGridview's column order, instead of
                        // calling Init, so the other rows are not rebuilt.
                        dataGridView_WeatherInfo.Rows[row].Cells["Column_WeatherInfoNum"].Value = form.WeatherInfoChanging.WeatherNum;
                        dataGridView_WeatherInfo.Rows[row].Cells["Column_weatherIcom"].Value = form.WeatherInfoChanging.WeatherIcon;

                        //得到文字然后赋值
                        string from_LangGetDic_zh_CN;
                        form.WeatherInfoChanging.FromLangGetDic( "zh-CN", out from_LangGetDic_zh_CN );
                        string from_LangGetDic_en;
                        form.WeatherInfoChanging.FromLangGetDic( "en", out from_LangGetDic_en );
                        string from_LangGetDic_ru;
                        form.WeatherInfoChanging.FromLangGetDic( "ru", out from_LangGetDic_ru );
                        string from_LangGetDic_fr;
                        form.WeatherInfoChanging.FromLangGetDic( "fr", out from_LangGetDic_fr );
                        string from_LangGetDic_ja;
                        form.WeatherInfoChanging.FromLangGetDic( "ja", out from_LangGetDic_ja );
                        string from_LangGetDic_ko;
                        form.WeatherInfoChanging.FromLangGetDic( "ko-KR", out from_LangGetDic_ko );
                        string from_LangGetDic_es;
                        form.WeatherInfoChanging.FromLangGetDic( "es-es", out from_LangGetDic_es );
                        string from_LangGetDic_zh_CHT;
                        form.WeatherInfoChanging.FromLangGetDic( "zh-CHT", out from_LangGetDic_zh_CHT );

                        dataGridView_WeatherInfo.Rows[row].Cells["Column_WeatherChina"].Value = from_LangGetDic_zh_CN;
                        dataGridView_WeatherInfo.Rows[row].Cells["Column_WeatherEnglish"].Value = from_LangGetDic_en;
                        dataGridView_WeatherInfo.Rows[row].Cells["Column_WeatherRussian"].Value = from_LangGetDic_ru;
                        dataGridView_WeatherInfo.Rows[row].Cells["Column_WeatherFrench"].Value = from_LangGetDic_fr;
                        dataGridView_WeatherInfo.Rows[row].Cells["Column_WeatherJapan"].Value = from_LangGetDic_ja;
                        dataGridView_WeatherInfo.Rows[row].Cells["Column_WeatherKorean"].Value = from_LangGetDic_ko;
                        dataGridView_WeatherInfo.Rows[row].Cells["Column_WeatherSpin"].Value = from_LangGetDic_es;
                        dataGridView_WeatherInfo.Rows[row].Cells["Column_WeatherTraditionalChinese"].Value = from_LangGetDic_zh_CHT;

                        _weatherList.WeatherList[row] = form.WeatherInfoChanging;
                    }
                }
            }
        }

        /// <summary>
        /// 编辑选中行，相当于 双击响应函数
        /// </summary>
        private void button_Edit_Click( object sender, EventArgs e )
        {
            EditDataGridView();
        }

        /// <summary>
        /// 响应双击事件
        /// </summary>
        private void dataGridView_WeatherInfo_CellDoubleClick( object sender, DataGridViewCellEventArgs e )
        {
            // Edits the selected row; the clicked cell's indexes are not used.
            EditDataGridView();
        }

        private void buttonEditor_Click( object sender, EventArgs e )
        {
            EditDataGridView();
        }

        /// <summary>
        /// 恢复成默认设置
        /// </summary>
        private void button_Clear_Click( object sender, EventArgs e )
        {
            // Yes loads the bundled DefaultWeatherInfo.xml into _weatherList and redraws the rows;
            // nothing is written until Apply. If that file cannot be read, the current list stays.
            if ( CustomMessageBox.ShowCustomMessageBox( this, _hsLanTable.GetLangText( "IsRestoreDefault", "是否恢复默认设置吗？" ), _hsLanTable.GetLangText( "Warning", "注意" ), MessageBoxButtons.YesNo ) == DialogResult.Yes )
            {
                XmlSerialize defaultWeatherXml = new XmlSerialize();
                defaultWeatherXml.StrFile = Application.StartupPath + @"\WeatherFile\Info\DefaultWeatherInfo.xml";
                _weatherList = defaultWeatherXml.DeSerialize() ?? _weatherList;

                Init();
            }
        }

        /// <summary>
        /// 联网更新图片
        /// </summary>
        private void button_refresh_Click( object sender, EventArgs e )
        {
            // Disabled first so a second click cannot start another thread. The no-connection,
            // failure and success paths each enable it again.
            button_refresh.Enabled = false;

            int connectionFlags;
            // The wininet call reports whether the system has a connection; it does not test the
            // icon host, which the per-request try in GetPic covers.
            bool isConnected = InternetGetConnectedState( out connectionFlags, 0 );
            if ( isConnected )
            {
                // Reset because an earlier close attempt may have set it to true, which would make
                // GetPic stop at once.
                _canStop = false;
                //设置屏蔽
                NoticePercentProcess.ProcessFormEnable( this, true, _hsLanTable.GetLangText( "UpdateFromInternet", "请稍后，正在从互联网更新" ) );
                // A new Thread is a foreground thread by default, so a running download keeps the
                // process alive until it finishes or sees _canStop.
                _threadGetPic = new Thread( GetPic );
                _threadGetPic.Start();
            }
            else
            {
                CustomMessageBox.ShowCustomMessageBox( this, _hsLanTable.GetLangText( "NoInternet", "未联网，更新失败" ) );
                button_refresh.Enabled = true;
            }
        }

        /// <summary>
        /// 取消时，直接关闭窗口，但是有联网更新时，如果未更新，且关闭会弹出询问框
        /// </summary>
        private void button_Cancel_Click( object sender, EventArgs e )
        {
            // Close raises FormClosing, which asks for confirmation while a download is running.
            Close();
        }

        /// <summary>
        /// 当窗口关闭时、如果线程有哪怕有一个未执行完，都会给出警告，选择是否要继续，如果继续那么就终止线程再关窗口
        /// </summary>
        private void Form_WetherInfoSeting_FormClosing( object sender, FormClosingEventArgs e )
        {
            // The thread is never aborted. Answering Yes only sets the flag that GetPic checks
            // between downloads. IsAlive: a thread waiting on the icon host is WaitSleepJoin, not Running.
            if ( _threadGetPic != null && _threadGetPic.IsAlive )
            {
                if ( CustomMessageBox.ShowCustomMessageBox( this, _hsLanTable.GetLangText( "IsOkStopRefresh", "更新图片未完成，此操作会停止更新，是否继续?" ), "", MessageBoxButtons.YesNo ) == DialogResult.Yes )
                {
                    //在点击取消的时候，如果还在运行就停止线程
                    _canStop = true;
                }
                else
                {
                    // Cancelling the close leaves the form open and the download running.
                    e.Cancel = true;
                }
            }
        } 
        #endregion
    }
}
