/*
 * User control that offers two media preview choices, each as a pair of radio buttons in its own
 * panel so the pairs act independently. Each setter writes both buttons of its pair, and each
 * getter reads one.
 */
using System.Windows.Forms;

namespace GallaRex
{
    public partial class UC_PlaySetting_Media : UserControl
    {
        #region 属性

        public bool IsCyclePreview
        {
            set
            {
                // Writing both buttons keeps exactly one of the pair checked for either value.
                this.radioButton_CyclePlay.Checked = value;
                this.radioButton_PlayOneTimes.Checked = !value;
            }
            get
            {
                return this.radioButton_CyclePlay.Checked;
            }
        }

        public bool IsKeepLastShow
        {
            set
            {
                this.radioButton_BlackScreen.Checked = !value;
                this.radioButton_KeepLastShow.Checked = value;
            }
            get
            {
                return this.radioButton_KeepLastShow.Checked;
            }
        }
 
        #endregion

        #region 构造函数

        public UC_PlaySetting_Media()
        {
            InitializeComponent();
        }

        #endregion

    }
}
