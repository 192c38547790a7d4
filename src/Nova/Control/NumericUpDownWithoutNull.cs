/*
 * When the edit text is empty or only whitespace, ValidateEditText rewrites it from the current
 * Value instead of letting the base class parse it.
 */
using System.Windows.Forms;

namespace Nova.Control
{
    /// <summary>
    /// 不允许为空的数字框: 文本被清空后, 离开或取值时恢复为当前值
    /// </summary>
    public class NumericUpDownWithoutNull : NumericUpDown
    {
        protected override void ValidateEditText()
        {
            if (string.IsNullOrEmpty(this.Text.Trim()))
            {
                this.UserEdit = false;
                this.UpdateEditText();
                return;
            }
            base.ValidateEditText();
        }
    }
}
