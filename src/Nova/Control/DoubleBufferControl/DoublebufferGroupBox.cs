/*
 * GroupBox that only turns on double buffering, so it paints through an off-screen buffer to
 * reduce flicker.
 */
using System.Windows.Forms;

namespace Nova.Control.DoubleBufferControl
{
    /// <summary>
    /// 双缓冲绘制的分组框(避免重绘闪烁)
    /// </summary>
    public class DoublebufferGroupBox : GroupBox
    {
        public DoublebufferGroupBox()
        {
            this.DoubleBuffered = true;
        }
    }
}
