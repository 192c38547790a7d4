/*
 * Builds the designer-laid-out dialog and adds no logic of its own.
 */
namespace Nova.Updater
{
    public partial class FrmDownLoad : DevComponents.DotNetBar.Office2007Form
    {
        public FrmDownLoad()
        {
            InitializeComponent();
        }
    }
}
