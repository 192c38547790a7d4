/*
 * A text box that raises an event whenever its text length is at or above a chosen count, and
 * mirrors that count into MaxLength.
 */
using System;
using System.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 限定字符数的文本框: 输入达到最大字符数时发出 MaxCountEvent
    /// </summary>
    public class CharCountTextBox : TextBox
    {
        #region 字段

        private uint _charMaxCount;

        #endregion

        #region 属性与事件

        /// <summary>
        /// 最大字符数(0 为不限)
        /// </summary>
        public uint CharMaxCount
        {
            get { return this._charMaxCount; }
            set
            {
                this._charMaxCount = value;
                // A value of 0 puts MaxLength back to 32767, and 20 sets it to 20.
                this.MaxLength = value > 0 ? (int)value : 32767;
            }
        }

        /// <summary>
        /// 文本长度达到 CharMaxCount 时发出
        /// </summary>
        public event EventHandler MaxCountEvent;

        #endregion

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // This fires on every change while the length stays at or past the limit, not only
            // once.
            if (this._charMaxCount > 0 && this.TextLength >= this._charMaxCount && this.MaxCountEvent != null)
            {
                this.MaxCountEvent(this, EventArgs.Empty);
            }
        }
    }
}
