/*
 * Dialog that edits one weather entry: its icon path and its description in eight languages. The
 * caller assigns WeatherInfoChanging before showing the form. Load copies the entry's icon and
 * texts into the controls. button_ChangeIcon_Click previews a new picture and keeps its path in
 * _changedIcon. button_OK_Click writes the texts and any new icon back into the same entry, but
 * only when every box is filled. Cancel closes without touching the entry, and a failed OK sets
 * DialogResult to Abort, which the FormClosing handler turns into a cancelled close.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Nova.Resource.Language;
using Nova.Windows.Forms;

using DevComponents.DotNetBar;
using SelmeTro.Common;

namespace GallaRex
{
    /// <summary>
    /// 编辑天气信息的窗口
    /// </summary>
    public partial class Form_EditWeaChanging : Office2007Form
    {
        #region 字段

        /// <summary>
        /// 待修改的天气信息类
        /// </summary>
        private WeatherSpecificInfo _weatherInfoChanging = null;
        /// <summary>
        /// 错误的天气图标
        /// </summary>
        static private string s_errorPath = @"\WeatherFile\Info\WeatherCodeIcon\Error.gif";
        /// <summary>
        /// 哈希表
        /// </summary>
        private System.Collections.Hashtable _hsLanTable = null;
        /// <summary>
        /// 改动的天气图标, 确定时记录
        /// </summary>
        private string _changedIcon = null;

        #endregion

        #region 属性

        /// <summary>
        /// 代修改的天气信息类属性
        /// </summary>
        public WeatherSpecificInfo WeatherInfoChanging
        {
            set
            {
                // Must be assigned before the form is shown, because Load reads it once to fill
                // the controls and button_OK_Click writes the edits through it.
                _weatherInfoChanging = value;
            }
            get
            {
                return _weatherInfoChanging;
            }
        }

        #endregion

        #region 构造函数

        public Form_EditWeaChanging()
        {
            InitializeComponent();
        }

        #endregion

        #region 方法

        /// <summary>
        /// 更新语言
        /// </summary>
        public void UpdateLanguage()
        {
            //更新资源语言
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, "Form_EditWeaChanging", this);
            // Fills _hsLanTable from the Form_EditWeaChanging_Info section. Every message box in
            // this form looks its text up in this table by key, with a Chinese text passed
            // alongside each key.
            MultiLanguageUtils.ReadLanguageResource(FormMain.LangFilePath, "Form_EditWeaChanging_Info", ref _hsLanTable);
        }
        /// <summary>
        /// 更新字体
        /// </summary>
        public void UpdateFont(Font curFont)
        {
            // Child controls that have no Font of their own take this one, so the whole dialog
            // follows the new font.
            this.Font = curFont;
        }

        #endregion

        #region 控件事件

        /// <summary>
        ///  载入
        /// </summary>
        private void Form_EditChanging_Load(object sender, EventArgs e)
        {
            // With no entry assigned, nothing is read: the picture and all text boxes stay empty.
            if (_weatherInfoChanging != null)
            {
                // StretchImage fits an image of any size into the 65x49 picture box.
                pictureBox_Icon.SizeMode = PictureBoxSizeMode.StretchImage;
                //若天气图标为绝对路径
                if (File.Exists(_weatherInfoChanging.WeatherIcon))
                {
                    // ImageLocation loads the picture from this path; button_ChangeIcon_Click
                    // later replaces that image and disposes it.
                    pictureBox_Icon.ImageLocation = _weatherInfoChanging.WeatherIcon;
                }
                else
                {
                    //若天气图标为相对路径
                    string relaPath = Application.StartupPath + "\\" + _weatherInfoChanging.WeatherIcon;
                    // Example: a stored icon of WeatherFile/Icon/1.gif becomes
                    // StartupPath\WeatherFile\Icon\1.gif, so paths saved with forward slashes
                    // still resolve.
                    relaPath = relaPath.Replace("/", "\\");
                    //相对路径的图标存在
                    if (File.Exists(relaPath))
                    {
                        pictureBox_Icon.ImageLocation = relaPath;
                    }
                    //相对路径的图标不存在
                    else
                    {
                        // s_errorPath begins with a backslash because StartupPath has no trailing
                        // separator.
                        //略缩图显示警告图标
                        pictureBox_Icon.ImageLocation = Application.StartupPath + s_errorPath;
                    } 
                }
                string reValue = "";
                // These eight language codes must match the ones in button_OK_Click, or a text is
                // read from one key and saved under another.
                _weatherInfoChanging.FromLangGetDic("zh-CN", out reValue);
                // The Chinese and Traditional Chinese boxes are hidden but still filled here, and
                // OK requires them to be non-empty, so their stored text decides whether OK can
                // succeed.
                textBox_Chinese.Text = reValue;
                _weatherInfoChanging.FromLangGetDic("en", out reValue);
                textBox_English.Text = reValue;
                _weatherInfoChanging.FromLangGetDic("ru", out reValue);
                textBox_Russian.Text = reValue;
                _weatherInfoChanging.FromLangGetDic("fr", out reValue);
                textBox_French.Text = reValue;
                _weatherInfoChanging.FromLangGetDic("ja", out reValue);
                textBox_Japan.Text = reValue;
                _weatherInfoChanging.FromLangGetDic("es-es", out reValue);
                textBox_Spain.Text = reValue;
                _weatherInfoChanging.FromLangGetDic("ko-KR", out reValue);
                textBox_Korean.Text = reValue;
                _weatherInfoChanging.FromLangGetDic("zh-CHT", out reValue);
                textBox_TraditionChinese.Text = reValue;
            }
        }
        /// <summary>
        /// 确定
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // All eight boxes, visible or not, must be non-empty; text made only of spaces passes
            // this check.
            if (textBox_Chinese.Text == "" || textBox_English.Text == ""
                || textBox_Russian.Text == "" || textBox_French.Text == ""
                || textBox_Japan.Text == "" || textBox_Korean.Text == ""
                || textBox_Spain.Text == "" || textBox_TraditionChinese.Text == "")
            {
                //描述不可编辑为空
                CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(_hsLanTable, "NotNull", "错误: 天气描述不能为空"));
                // Abort makes FormClosing cancel the close, so the dialog stays open for correction.
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
            else
            {
                // The texts go straight into the entry passed in through WeatherInfoChanging, so
                // the caller sees them once the dialog returns OK.
                _weatherInfoChanging.FromLangSetDic("zh-CN", textBox_Chinese.Text);
                _weatherInfoChanging.FromLangSetDic("en", textBox_English.Text);
                _weatherInfoChanging.FromLangSetDic("ru", textBox_Russian.Text);
                _weatherInfoChanging.FromLangSetDic("fr", textBox_French.Text);
                _weatherInfoChanging.FromLangSetDic("ja", textBox_Japan.Text);
                _weatherInfoChanging.FromLangSetDic("es-es", textBox_Spain.Text);
                _weatherInfoChanging.FromLangSetDic("ko-KR", textBox_Korean.Text);
                _weatherInfoChanging.FromLangSetDic("zh-CHT", textBox_TraditionChinese.Text);
                // _changedIcon stays null unless button_ChangeIcon_Click decoded a picture, so the
                // stored path is kept when nothing new was chosen. A new path is the absolute path
                // returned by the file dialog.
                _weatherInfoChanging.WeatherIcon = _changedIcon ?? _weatherInfoChanging.WeatherIcon;
                // button_OK has no DialogResult of its own in the designer, so this assignment is
                // what closes the modal dialog.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
        /// <summary>
        /// 改变图标
        /// </summary>
        private void button_ChangeIcon_Click(object sender, EventArgs e)
        {
            //弹出对话框
            using (OpenFileDialog openFilePicStyle = new OpenFileDialog())
            {
                // Setting Filter throws on a malformed pattern; in that case the warning is shown
                // and the dialog opens with no filter.
                try
                {
                    //选择图片格式
                    openFilePicStyle.Filter = @"图片文件|*.jpg;*.png;*.jpeg;*.gif;*.bmp";
                }
                catch
                {
                    CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(_hsLanTable, "PicErrorStyle", "警告: 请选择bmp/jpg/gif/jpeg格式的图片"));
                }
                //确认打开图标界面中的图片
                if (openFilePicStyle.ShowDialog() == DialogResult.OK)
                {
                    // Picking the exact path already stored in the entry (case-sensitive compare)
                    // does nothing. A relative stored path never equals the absolute path the
                    // dialog returns.
                    if (!string.IsNullOrEmpty(openFilePicStyle.FileName))
                    {
                        //选中的图片路径
                        string picPath = openFilePicStyle.FileName;
                        //选中图片不是原图片
                        if (picPath.CompareTo(_weatherInfoChanging.WeatherIcon) != 0)
                        {
                            //文件类型
                            string fileType
                                = picPath.Substring(picPath.LastIndexOf(".") + 1,
                                picPath.Length - picPath.LastIndexOf(".") - 1);
                            // The extension is the text after the last dot, lowercased. For
                            // example, C:\pics\sun.PNG gives png and passes. A name with no dot
                            // makes LastIndexOf return -1, so the whole path is taken as the
                            // extension and rejected.
                            if ((fileType.ToLower().CompareTo("jpg") == 0)
                                || (fileType.ToLower().CompareTo("jpeg") == 0)
                                || (fileType.ToLower().CompareTo("png") == 0)
                                || (fileType.ToLower().CompareTo("gif") == 0)
                                || (fileType.ToLower().CompareTo("bmp") == 0))
                            {
                                // The image is loaded before the change is kept for OK, so a file
                                // that cannot be decoded leaves the icon unchanged.
                                try
                                {
                                    //显示图片; 读入内存, 不占用文件, 并销毁换下的图片
                                    Image oldImage = pictureBox_Icon.Image;
                                    // The MemoryStream is left open on purpose: GDI+ needs the
                                    // source stream for as long as the Image lives.
                                    pictureBox_Icon.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(picPath)));
                                    if (oldImage != null)
                                    {
                                        // The old image is disposed only after the swap, so the
                                        // PictureBox never holds a disposed image. This also frees
                                        // an image that Load set through ImageLocation.
                                        oldImage.Dispose();
                                    }
                                    //记录图标改动
                                    _changedIcon = picPath;
                                }
                                catch
                                {
                                    // _changedIcon keeps its earlier value here, so OK still
                                    // applies any picture chosen successfully before.
                                    CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(_hsLanTable, "NullPicture", "警告: 该图片无法使用"));
                                }
                            }
                            else
                            {
                                //弹出警告窗口
                                CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(_hsLanTable, "PicErrorStyle", "警告: 请选择bmp/jpg/gif/jpeg格式的图片"));
                            }
                        }
                    }
                }
            }
        }

        #endregion

        private void Form_EditWeaChanging_FormClosing(object sender, FormClosingEventArgs e)
        {
            //点击x按钮屏蔽操作
            if (this.DialogResult == System.Windows.Forms.DialogResult.Abort)
            {
                // Only a DialogResult of Abort, which button_OK_Click sets on a failed check,
                // keeps the form open; OK and Cancel results close it.
                e.Cancel = true;
            }
        }

    }
}
