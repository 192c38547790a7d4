/*
 * Wraps a picture box, a name label and a monitor check box as one control, exposes them through
 * properties, and raises IsMonitorChanged whenever the box is checked or unchecked.
 */
using System;
using System.Windows.Forms;
using Nova.Resource.Language;

namespace GallaRex
{
    public partial class UC_SingleDisplayWindow : UserControl
    {
        //是否监控状态改变
        public event EventHandler IsMonitorChanged;

        public PictureBox_DrawPic DisplayControl
        {
            get { return pictureBox_Display; }
        }

        public string DisplayName
        {
            get { return label_DisplayName.Text; }
            set { label_DisplayName.Text = value; }
        }

        public bool IsMonitor
        {
            get { return checkBox_IsMonitor.Checked; }
            // Setting a different value here also raises IsMonitorChanged, because the check box's
            // change event fires.
            set { checkBox_IsMonitor.Checked = value; }
        }

        public UC_SingleDisplayWindow()
        {
            InitializeComponent();
            pictureBox_Display.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        private void checkBox_IsMonitor_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is copied to a local first, so it cannot become null between the null
            // check and the call.
            EventHandler handler = IsMonitorChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void UC_SingleDisplayWindow_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }
    }
}
