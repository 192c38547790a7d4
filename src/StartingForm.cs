/*
 * Shows a borderless, always-on-top splash window: a stretched background image fills a panel, and
 * a status label sits below it. Callers set the image and the status text through the write-only
 * properties. While the window is open, a 200 ms timer redraws the label as the status text
 * followed by a cycling run of dots. Each image setter keeps its own clone of the image, and
 * FormClosing detaches and disposes that clone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel;
using System.IO;


namespace GallaRex
{
    public class StartingForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.Label label_StartUpInfo;
        private System.Windows.Forms.Timer timer_Update;

        public Image StartingImg
        {
            set
            {
                // Stores a clone, so the caller stays the owner of the image it passed;
                // FormClosing disposes the clone.
                this.panel_Main.BackgroundImage = (Image)value.Clone();
            }
        }


        public string StartingImage
        {
            set
            {
                // A missing path is ignored silently, and the current background stays.
                if (System.IO.File.Exists(value))
                {
                    Image img = Image.FromFile(value);
                    if (img != null)
                    {
                        // Image.FromFile keeps the file locked until the image is disposed, so the
                        // panel gets a clone and the loaded image is disposed at once.
                        this.panel_Main.BackgroundImage = (Image)img.Clone();
                        img.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Base text that every timer tick rebuilds the label from, so the dots never pile up.
        /// </summary>
        private string _startingInf = "正在启动";
        public string StartingInfo
        {
            set
            {
                _startingInf = value;
                this.label_StartUpInfo.Text = value;
                this.label_StartUpInfo.Refresh();
            }
        }
        private int _circleCnt = 0;

        #region constructor

        public StartingForm(System.Drawing.Font font)
        {
            InitializeComponent();
            // Only the name and size come from the passed font; the style is always forced to
            // bold.
            this.label_StartUpInfo.Font = new Font(font.Name, font.Size, FontStyle.Bold);
        }
        #endregion

        private void timer_Update_Tick(object sender, EventArgs e)
        {
            _circleCnt++;
            // The counter runs 1 to 6 and then wraps: from 6 it steps to 7 and is reset to 0. That
            // gives seven states of 0 to 6 dots, a full cycle every 1.4 s.
            if (_circleCnt > 6)
            {
                _circleCnt = 0;
            }
            this.label_StartUpInfo.Text = _startingInf;
            for (int i = 0; i < _circleCnt; i++)
            {
                this.label_StartUpInfo.Text += ".";
            }
            this.label_StartUpInfo.Refresh();
        }

        private void StartingForm_Shown(object sender, EventArgs e)
        {
            this.timer_Update.Enabled = true;
        }

        private void StartingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Image img = this.panel_Main.BackgroundImage;
            // Detaches the image before disposing it, so the panel never paints an image that has
            // already been disposed.
            this.panel_Main.BackgroundImage = null;
            if (img != null)
            {
                img.Dispose();
                img = null;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartingForm));
            this.panel_Main = new System.Windows.Forms.Panel();
            this.label_StartUpInfo = new System.Windows.Forms.Label();
            this.timer_Update = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // panel_Main
            // 
            this.panel_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_Main.Location = new System.Drawing.Point(2, 2);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(351, 292);
            this.panel_Main.TabIndex = 0;
            // 
            // label_StartUpInfo
            // 
            this.label_StartUpInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_StartUpInfo.Location = new System.Drawing.Point(6, 294);
            this.label_StartUpInfo.Name = "label_StartUpInfo";
            this.label_StartUpInfo.Size = new System.Drawing.Size(347, 30);
            this.label_StartUpInfo.TabIndex = 1;
            this.label_StartUpInfo.Text = "正在启动";
            this.label_StartUpInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer_Update
            // 
            this.timer_Update.Enabled = true;
            this.timer_Update.Interval = 200;
            this.timer_Update.Tick += new System.EventHandler(this.timer_Update_Tick);
            // 
            // StartingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(354, 323);
            this.Controls.Add(this.label_StartUpInfo);
            this.Controls.Add(this.panel_Main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StartingForm";
            this.Text = "StartingForm";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.StartingForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartingForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
