/*
 * A borderless busy window with a spinning indicator and a status label, centred over an owner
 * form. The indicator runs from Load until the form starts closing.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace GallaRex
{
    public partial class ProgressBar : Office2007Form
    {
        public ProgressBar()
        {
            InitializeComponent();
        }

        private void ProgressBar_Load(object sender, EventArgs e)
        {
            progressIndicator_Download.Start();
        }

        private void ProgressBar_FormClosing(object sender, FormClosingEventArgs e)
        {
            progressIndicator_Download.Stop();
        }

        public void ShowProcessText(Form parentFrm, string text, bool bShow)
        {
            // When bShow is false nothing happens, not even the text change.
            if (bShow)
            {
                Owner = parentFrm;

                StartPosition = FormStartPosition.Manual;
                // For example, a 400×300 parent at (100, 200) and this 218×44 window give
                // (100+200-109, 200+150-22) = (191, 328).
                Location = new System.Drawing.Point(parentFrm.Location.X + parentFrm.Width / 2 - this.Width / 2, parentFrm.Location.Y + parentFrm.Height / 2 - this.Height / 2);
                Show();
                // The label is set after Show, so calling again on a visible window moves it and
                // also updates the text.
                label_Download.Text = text;
            }
        }

        public void ChangeNoticeText(Form parentFrm, string text,bool bShow)
        {
            if (bShow)
            {
                Owner = parentFrm;

                StartPosition = FormStartPosition.Manual;
                // Centres on the parent, as ShowProcessText does.
                Location = new System.Drawing.Point(parentFrm.Location.X + parentFrm.Width / 2 - this.Width / 2, parentFrm.Location.Y + parentFrm.Height / 2 - this.Height / 2);
                Show();
                // Follows the same steps as ShowProcessText; when bShow is false the label keeps
                // its old text.
                label_Download.Text = text;
            }
        }
    }
}
