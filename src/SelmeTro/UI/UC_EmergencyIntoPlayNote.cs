using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelmeTro.UI
{
    public partial class UC_EmergencyIntoPlayNote : UserControl
    {
        //提示内容
        public string Note
        {
            set { label_IntoPlayNotice.Text = value; }
        }

        //提示颜色
        public Color NoteColor
        {
            set { label_IntoPlayNotice.ForeColor = value; }
        }

        public UC_EmergencyIntoPlayNote()
        {
            InitializeComponent();
        }

        private void UC_EmergencyIntoPlayNote_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // The font is rebuilt each time the notice is shown, so it stays 12-point bold in
                // the control's current font family, and the one it replaces is disposed. Hiding
                // leaves it unchanged.
                Font oldFont = label_IntoPlayNotice.Font;
                label_IntoPlayNotice.Font = new Font(this.Font.Name, 12f, FontStyle.Bold);
                oldFont.Dispose();
            }
        }
    }
}
