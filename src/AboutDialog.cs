/*
 * A fixed-size about box whose picture and texts are pushed in by the caller through properties
 * that write straight into the designer-built controls. Nothing is cached, so every getter reads
 * the control back. Build it, set the properties and call UpdateFont, then show it. The OK button
 * serves as both accept and cancel button, so Enter and Esc both close it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 关于对话框: 图片、产品名、公司、网址、版权和说明. 文字全部由调用者给出(已翻译).
    /// </summary>
    public partial class AboutDialog : Form
    {
        #region 构造函数

        public AboutDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 图片文件(如OEM的关于图片); 文件不存在时保持原图片
        /// </summary>
        public string AboutPicturePath
        {
            set
            {
                // File.Exists is false for a null, empty or missing path, so such a value is
                // silently ignored and the current picture stays.
                if (File.Exists(value))
                {
                    // Read through a stream so the file is not kept locked by the image.
                    using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(value)))
                    {
                        // Going through AboutPicture shows the bitmap at once in the 100x200
                        // picture box, scaled by Zoom.
                        this.AboutPicture = new Bitmap(stream);
                    }
                }
            }
        }

        public Image AboutPicture
        {
            get { return this.pictureBox_About.Image; }
            set { this.pictureBox_About.Image = value; }
        }

        /// <summary>
        /// The new modifier hides the inherited read-only member, so code holding the dialog as a
        /// Form gets the base value, not this label text.
        /// </summary>
        public new string ProductName
        {
            get { return this.label_ProductName.Text; }
            set { this.label_ProductName.Text = value; }
        }

        public new string CompanyName
        {
            get { return this.label_CompanyName.Text; }
            set { this.label_CompanyName.Text = value; }
        }

        public string CompanyURLAddress
        {
            get { return this.label_URL.Text; }
            set { this.label_URL.Text = value; }
        }

        public string CopyRight
        {
            get { return this.label_CopyRight.Text; }
            set { this.label_CopyRight.Text = value; }
        }

        public string Description
        {
            get { return this.textBox_Description.Text; }
            set { this.textBox_Description.Text = value; }
        }

        public string FormTextTitle
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string OkButtonText
        {
            get { return this.button_OK.Text; }
            set { this.button_OK.Text = value; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 使用界面语言的字体; 产品名保持粗体
        /// </summary>
        public void UpdateFont(Font font)
        {
            if (font == null)
            {
                return;
            }
            this.Font = font;
            // This runs after the form font is set, so the label keeps its own bold copy, and
            // later form font changes reach it only through this method.
            this.label_ProductName.Font = new Font(font, FontStyle.Bold);
        }

        #endregion
    }
}
