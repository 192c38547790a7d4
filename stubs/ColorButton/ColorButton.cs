// Stand-in for the third-party ColorButton control (a button with a colour drop-down whose last
// entry, "More colours...", opens the colour dialog), as a plain button that keeps the entry's text.
using System.Windows.Forms;

namespace ColorButton
{
    public class ColorButton : Button
    {
        /// <summary>
        /// The text of the "more colours" entry, for every colour button.
        /// </summary>
        public static string MoreColors = "More Colors...";
    }
}
